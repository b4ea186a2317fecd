/*
 * A PictureBox that works as a hover button. Entering the control shows MouseOverImage and leaving
 * it shows NormalImage again, and each image is set before the base handler raises its event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MelneVo.MelneVoMessageCenter
{
    public class PictureBoxButton : PictureBox 
    {
        //声明按钮的两种图像 
        protected Image m_NormalImage;
        protected Image m_MouseOverImage;
        //定义属性 
        public Image NormalImage
        {
            get { return m_NormalImage; }
            set { m_NormalImage = value; }
        }

        public Image MouseOverImage
        {
            get { return m_MouseOverImage; }
            set { m_MouseOverImage = value; }
        }

        //重载OnMouseEnter方法、OnMouseLeave方法 
        protected override void OnMouseEnter(EventArgs e)
        {
            // If MouseOverImage was never set, this leaves the picture empty while the pointer is
            // over the control.
            Image = m_MouseOverImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Image = m_NormalImage;
            base.OnMouseLeave(e);
        }
    }
}
