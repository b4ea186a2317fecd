using System;
using System.Windows.Forms;
using System.Drawing;

namespace MelneVo.MelneVoMessageCenter
{
    public class PictureBoxButton : PictureBox 
    {
        //声明按钮的两种图像 
        protected Image m_NomalImage;
        protected Image m_MouserOverImage;
        //定义属性 
        public Image NomalImage
        {
            get { return m_NomalImage; }
            set { m_NomalImage = value; }
        }

        public Image MouserOverImage
        {
            get { return m_MouserOverImage; }
            set { m_MouserOverImage = value; }
        }

        //重载OnMouseEnter方法、OnMouseLeave方法 
        protected override void OnMouseEnter(EventArgs e)
        {
            Image = m_MouserOverImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Image = m_NomalImage;
            base.OnMouseLeave(e);
        }
    }
}
