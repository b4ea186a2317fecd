using System.Windows.Forms;

namespace MelneVo.Helpers
{
    public class TaskBarHelper
    {
        /// <summary>
        /// The height a taskbar docked at the top of the screen takes from it; 0 elsewhere.
        /// </summary>
        public static int TopDockHeight
        {
            get { return Screen.PrimaryScreen.WorkingArea.Top - Screen.PrimaryScreen.Bounds.Top; }
        }
    }
}
