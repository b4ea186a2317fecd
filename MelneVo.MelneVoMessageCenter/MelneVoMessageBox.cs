/*
 * Shows the application's custom message dialog through static Show overloads that all funnel into
 * the four-argument version, which keeps one static dialog instance and replaces it on each call.
 */
using System.Windows.Forms;

namespace MelneVo.MelneVoMessageCenter
{
    public class MelneVoMessageBox
    {
        /// <summary>
        /// Holds the most recent dialog; the four-argument Show reads and replaces it, so an
        /// earlier dialog can be closed before the next one appears.
        /// </summary>
        private static MelneVoMessageBoxNew m_MessageBox;

        public static DialogResult Show(string title, string message, Buttons buttons, Icons icon)
        {
            if(null==m_MessageBox||m_MessageBox.IsDisposed)
            {
                m_MessageBox = new MelneVoMessageBoxNew();
            }
            else
            {
                // A live earlier dialog is hidden and closed before a fresh one is built, so only
                // one instance is held at a time.
                m_MessageBox.Visible = false;
                m_MessageBox.Close();
                m_MessageBox = new MelneVoMessageBoxNew();
            }
            
            return m_MessageBox.Show(title, message, buttons, icon);
        }

        /// <summary>
        /// Defaults here are an empty title, the OK button and the warning icon.
        /// </summary>
        public static DialogResult Show(string message) 
        {
            return MelneVoMessageBox.Show("", message, Buttons.OK, Icons.Warning);
        }

        public static DialogResult Show(string message, Icons icon)
        {
            return MelneVoMessageBox.Show("", message, Buttons.OK, icon);
        }

        public static DialogResult Show(string message,string title, Buttons buttons)
        {
            return MelneVoMessageBox.Show(title, message, buttons, Icons.Warning);
        }

        public static DialogResult Show(string message, string title, Icons icon)
        {
            return MelneVoMessageBox.Show(title, message, Buttons.OK, icon);
        }
    }
}
