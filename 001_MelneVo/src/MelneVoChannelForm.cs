using System;
using System.Windows.Forms;
using MelneVo.EngineCore;
using MelneVo.Helpers;

namespace MelneVo
{
    public class MelneVoChannelForm : Form
    {
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_CLOSE = 0xF060;

        public MelneVoChannelForm()
        {
            // User painting with double buffering reduces flicker on full-screen redraws.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Windows uses the low four bits of the command value internally, so they are
                // masked off before comparing.
                if (((int)m.WParam & 0xFFF0) == SC_CLOSE)
                {
                    // Only a close with lParam 0 is intercepted; any other close reaches
                    // base.WndProc unchanged.
                    if (m.LParam.ToInt32() == 0)//hotkey alt+F4
                    {
                        DialogResult dialogResult = MelneVoMessageBox.Show("提示!", "是否关闭MelneVo", EngineCore.Buttons.OKCancel, EngineCore.Icons.Info);
                        if (dialogResult == DialogResult.OK)
                        {
                            if (ChannelManager.Instance.DeskTopDock != null)
                            {
                                ChannelManager.Instance.DeskTopDock.Dispose();
                            }
                            // Ends the process at once rather than closing the form, so the dock
                            // is disposed first.
                            Environment.Exit(0);
                            return;
                        }
                        else
                        {
                            // Returning without calling base.WndProc discards the close request.
                            return;
                        }
                    }
                }
            }

            base.WndProc(ref m);
        }
    }
}
