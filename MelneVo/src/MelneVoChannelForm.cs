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
        private const int WM_CLOSE = 0x10;

        // Set while a close answered 取消 may still be followed by its WM_CLOSE.
        private bool closeCancelled;

        public MelneVoChannelForm()
        {
            // User painting with double buffering reduces flicker on full-screen redraws.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void WndProc(ref Message m)
        {
            // Mono's X11 driver follows a window manager's SC_CLOSE with WM_CLOSE whatever was done
            // with it, so the message right after a close answered 取消 is discarded when it is WM_CLOSE.
            bool closeCancelled = this.closeCancelled;
            this.closeCancelled = false;
            if (m.Msg == WM_CLOSE && closeCancelled)
            {
                return;
            }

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
                            this.closeCancelled = true;
                            return;
                        }
                    }
                }
            }

            base.WndProc(ref m);
        }
    }
}
