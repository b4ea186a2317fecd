/*
 * A fixed-size, topmost modal dialog built entirely in code. The constructor lays out an icon, a
 * message label and a right-to-left button strip. Show fills these from its arguments, adds the
 * buttons, and then blocks in ShowDialog until a button is pressed or the dialog is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelneVo.MelneVoMessageCenter
{
    /// <summary>
    /// The program's own modal message box: the title, an icon, the message and the buttons.
    /// </summary>
    public class MelneVoMessageBoxNew : Form
    {
        private readonly PictureBox m_Icon = new PictureBox { Location = new Point(20, 20), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.StretchImage };
        private readonly Label m_Message = new Label { Location = new Point(64, 20), Size = new Size(276, 72) };
        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8, 6, 8, 6) };

        public MelneVoMessageBoxNew()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 140);
            Controls.Add(m_Icon);
            Controls.Add(m_Message);
            Controls.Add(m_Buttons);
        }

        public DialogResult Show(string title, string message, Buttons buttons, Icons icon)
        {
            Text = title;
            m_Message.Text = message;
            m_Icon.Image = GetIcon(icon).ToBitmap();
            // OK is added for every value except CancelOnly, and Cancel for every value except OK,
            // so any other Buttons value gets both. Because the strip flows right to left, OK,
            // which is added first, sits at the far right.
            if (buttons != Buttons.CancelOnly)
            {
                AcceptButton = AddButton("确定", DialogResult.OK);
            }
            if (buttons != Buttons.OK)
            {
                // Setting CancelButton makes the Esc key close the dialog with
                // DialogResult.Cancel.
                CancelButton = AddButton("取消", DialogResult.Cancel);
            }
            return ShowDialog();
        }

        private Button AddButton(string text, DialogResult result)
        {
            Button button = new Button { Text = text, DialogResult = result, Width = 80 };
            m_Buttons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Stop maps to the hand icon, and Information, Info and Success share the information
        /// icon. Any other value falls back to the warning icon.
        /// </summary>
        private static Icon GetIcon(Icons icon)
        {
            switch (icon)
            {
                case Icons.Question:
                    return SystemIcons.Question;
                case Icons.Stop:
                    return SystemIcons.Hand;
                case Icons.Error:
                    return SystemIcons.Error;
                case Icons.Information:
                case Icons.Info:
                case Icons.Success:
                    return SystemIcons.Information;
                default:
                    return SystemIcons.Warning;
            }
        }
    }
}
