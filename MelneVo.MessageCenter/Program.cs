/*
 * Starts the message center as a single instance. Main first refuses to run under the Windows
 * Guest account, then looks for another process with the same name. If none exists it runs the
 * popup form; otherwise it forwards a request to the running copy through WM_COPYDATA and exits.
 * The forwarding path depends on the running copy owning a top-level window with the fixed title
 * that FindMainWindowAndSendMsg searches for.
 */
using System;

using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;
using System.Runtime.InteropServices;
using MelneVo.Helpers;
using MelneVo.MelneVoMessageCenter;

namespace MelneVo.MessageCenter
{
    internal static class Program
    {
        /// <summary>
        /// Managed mirror of the Win32 COPYDATASTRUCT; lpData is marshaled as a null-terminated
        /// ANSI string, so cbData must count its bytes plus the terminator.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        private const int m_WM_COPYDATA = 0x004A;

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, // handle to destination window
         int Msg, // message
         int wParam, // first message parameter
         ref COPYDATASTRUCT lParam // second message parameter
        );

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            WindowsPrincipal p = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            // Guest accounts always exit here; the warning is skipped only when the first argument
            // is exactly "autostart", so an automatic start stays silent while an empty or any
            // other argument shows it.
            if (p.IsInRole(WindowsBuiltInRole.Guest))
            {
                if (arg.Length > 0)
                {
                    if (!string.IsNullOrEmpty(arg[0]))
                    {
                        if (arg[0] != "autostart")
                        {
                            MelneVoMessageBox.Show("您当前正在使用Windows来宾账户，无法启动MelneVo消息中心。", Icons.Warning);
                        }
                    }
                    else
                    {
                        MelneVoMessageBox.Show("您当前正在使用Windows来宾账户，无法启动MelneVo消息中心。", Icons.Warning);
                    }
                }
                else
                {
                    MelneVoMessageBox.Show("您当前正在使用Windows来宾账户，无法启动MelneVo消息中心。", Icons.Warning);
                }

                Environment.Exit(0);
            }

            Process process = Program.RunningInstance();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (process == null)
            {
                if (arg.Length > 0)
                {
                    if (!string.IsNullOrEmpty(arg[0]) && arg[0] == "setupfinish")
                    {
                        MessageItemService.Instance.SetSetupFinish();
                    }
                }

                MelneVo.Helpers.RegistryKeyHelper.MelneVoKeyIsExist();
                Application.Run(new frmPopMessage());
            }
            else
            {
                // With no arguments the request is forwarded so the running copy shows itself;
                // with "autostart" this copy just exits, and with any other argument Main returns
                // without starting a form.
                if (arg.Length == 0)
                {
                    Program.FindMainWindowAndSendMsg(process, "ShowMessageCenter");

                    Environment.Exit(0);
                }
                else
                {
                    if (arg[0] == "autostart")
                    {
                        Environment.Exit(0);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first process that shares this process's name but has a different Id, or
        /// null when this is the only one; matching is by name alone.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);
            foreach (Process process in processes)
            {
                if (process.Id != current.Id)
                {
                    return process;
                }
            }
            return null;
        }

        private static void FindMainWindowAndSendMsg(Process process, string message)
        {
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)100;
            // FindWindow with a null class name matches on the window title only; a result of 0
            // means no such window, and nothing is sent.
            int iHandle = FindWindow(null, "zenmerex提示");
            if (iHandle != 0)
            {
                byte[] arr = System.Text.Encoding.Default.GetBytes(message);
                int len = arr.Length;
                cds.lpData = message;
                // Byte length comes from the default ANSI encoding to match the LPStr marshaling,
                // plus one for the null terminator; "ShowMessageCenter" gives 17 bytes, so cbData
                // is 18.
                cds.cbData = len + 1;
                // SendMessage blocks until the target window has processed the message, and its
                // return value is ignored.
                SendMessage(iHandle, m_WM_COPYDATA, 0, ref cds);
            }
        }
    }
}
