/*
 * A PictureBox that paints itself with double buffering and skips background painting entirely,
 * because OnPaintBackground is left empty.
 */
using System.Windows.Forms;

namespace MelneVo
{
    /// <summary>
    /// 双缓冲、不绘制背景的频道图片框
    /// </summary>
    public class ChannelPictureBox : PictureBox
    {
        public ChannelPictureBox()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
