using System;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.Helpers;

namespace MelneVo.Controls
{
    /// <summary>
    /// A picture box clipped to a launcher's rounded outline.
    /// </summary>
    public class RoundPictureBox : PictureBox
    {
        protected override void OnSizeChanged(EventArgs e)
        {
            Region = new Region(DrawingHelper.GetRoundedRectPath(new Rectangle(0, 0, Width, Height), DrawingHelper.BrowserLauncherArc));
            base.OnSizeChanged(e);
        }
    }
}
