using System.Windows.Forms;

namespace MelneVo.EngineCore
{
    /// <summary>
    /// The dock's message box: hands on to the message center's, whose Icons and Buttons this
    /// part's enums mirror value for value.
    /// </summary>
    public class MelneVoMessageBox
    {
        public static DialogResult Show(string title, string message, Buttons buttons, Icons icon)
        {
            return MelneVoMessageCenter.MelneVoMessageBox.Show(title, message, (MelneVoMessageCenter.Buttons)buttons, (MelneVoMessageCenter.Icons)icon);
        }

        public static DialogResult Show(string message, Icons icon)
        {
            return MelneVoMessageCenter.MelneVoMessageBox.Show(message, (MelneVoMessageCenter.Icons)icon);
        }

        public static DialogResult Show(string message)
        {
            return MelneVoMessageCenter.MelneVoMessageBox.Show(message);
        }
    }
}
