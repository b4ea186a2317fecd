using System.Drawing;
using MelneVo.MelneVoMessageCenter;

namespace MelneVo.EngineCore
{
    /// <summary>
    /// A picture button that can stay checked, showing its checked image while it is.
    /// </summary>
    public class ImageButton : PictureBoxButton
    {
        private Image m_CheckedImage;
        private bool m_IsChecked;

        public Image CheckedImage
        {
            get { return m_CheckedImage; }
            set { m_CheckedImage = value; }
        }

        public bool IsChecked
        {
            get { return m_IsChecked; }
            set
            {
                m_IsChecked = value;
                Image = m_IsChecked ? m_CheckedImage : m_NormalImage;
            }
        }
    }
}
