/*
 * Starts the desktop dock once per executable path. Main refuses Windows guest accounts and scales
 * the global screen sizes when DPI scaling is in use. It then calls Update, which starts the
 * message-center process if it is not running; if an update is still pending, it sends a Guid to
 * the message-center window over WM_COPYDATA and exits. If no other process runs the same
 * executable, Main shows the dock and runs the message loop; otherwise it ends this process. The
 * first argument selects autostart, post-update or a value handed to the dock.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MelneVo.EngineCore;
using MelneVo.Helpers;
using MelneVo.Properties;
using MelneVo.MessageCenter;
using System.Configuration;

namespace MelneVo
{
    static class Program
    {
        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT; lpData is marshalled as an ANSI string pointer, and
        /// cbData must count its bytes including the terminating null.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        private const int m_WM_COPYDATA = 0x004A;

        /// <summary>
        /// Full path of the message-center executable, set by Update from the registry install
        /// directory.
        /// </summary>
        private static string m_MainInstancePath;
        /// <summary>
        /// Executable name without extension, read from the application settings; used both to find
        /// running processes and to build m_MainInstancePath.
        /// </summary>
        private static string m_MainInstanceName = ConfigurationManager.AppSettings["melnevoMessageCenterInstanceName"];

        /// <summary>
        /// Scale factor applied to the global sizes in Main when DPI scaling is on; a factor of 1.5
        /// turns a 1280 pixel width into 1920.
        /// </summary>
        private static float m_DpiChangePercent = GlobalValue.GetDpi() / GlobalValue.StdDpi;


        [STAThread]
        static void Main(string[] args)
        {
            #region 禁止在guest账户下运行MelneVo
            WindowsPrincipal windowsIdentity = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (windowsIdentity.IsInRole(WindowsBuiltInRole.Guest))
            {
                // An autostart launch exits silently; any other launch under a guest account shows
                // the message first.
                if (args.Length > 0 && !string.IsNullOrEmpty(args[0]) && args[0] == "autostart")
                {
                }
                else
                {
                    MelneVoMessageBox.Show("您当前正在使用Windows来宾账户，无法启动MelneVo。", EngineCore.Icons.Info);
                }
                Environment.Exit(0);
            }
            #endregion

            // A non-null result means another process already runs this same executable.
            Process proc = RunningInstance();

            #region dpi change percent
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (ResolutionDPIHelper.IsUseDpiScaling())
            {
                // Convert.ToInt32 rounds each scaled size to the nearest whole pixel.
                GlobalValue.WorkingAreaWidth = Convert.ToInt32(GlobalValue.WorkingAreaWidth * m_DpiChangePercent);
                GlobalValue.WorkingAreaHeight = Convert.ToInt32(GlobalValue.WorkingAreaHeight * m_DpiChangePercent);
                GlobalValue.ScreenWidth = Convert.ToInt32(GlobalValue.ScreenWidth * m_DpiChangePercent);
                GlobalValue.ScreenHeight = Convert.ToInt32(GlobalValue.ScreenHeight * m_DpiChangePercent);
            }
            #endregion

            // Must be set before Update runs, which starts the message center with setupfinish
            // only when it is true.
            m_isUpdateMessageCenter = false;

            if (args.Length > 0
                && !string.IsNullOrEmpty(args[0])
                && args[0] == "updatefinish")
            {
                // After an update, Main waits 25 seconds before telling the user and going on.
                Thread.Sleep(25000);
                MelneVoMessageBox.Show("MelneVo更新完成。", EngineCore.Icons.Info);
                m_isUpdateMessageCenter = true;
            }

            // Update may end the process itself when an update is still pending.
            Update(CheckUpdate.Instance.Update());

            if (proc == null)
            {
                frmDesktopDock dockBar;
                if (args.Length > 0)
                {
                    if (!string.IsNullOrEmpty(args[0]))
                    {
                        // autostart marks the dock as auto-run; updatefinish and an empty argument
                        // use the plain dock; any other value goes to the dock's constructor.
                        if (args[0] == "autostart")
                        {
                            dockBar = new frmDesktopDock();
                            dockBar.isAutoRun = true;
                        }
                        else if (args[0] == "updatefinish")
                        {
                            dockBar = new frmDesktopDock();
                        }
                        else
                        {
                            dockBar = new frmDesktopDock(args[0]);
                        }
                    }
                    else
                    {
                        dockBar = new frmDesktopDock();
                    }
                }
                else
                {
                    dockBar = new frmDesktopDock();
                }
                Application.EnableVisualStyles();
                Application.DoEvents();
                // Blocks until Application.Exit ends the message loop. The dock is shown first and
                // is not the loop's main form: under Mono a main form that was disabled while it
                // loaded (the first slide) is never enabled again.
                dockBar.Show();
                Application.Run();
            }
            else
            {
                if (args.Length <= 0)
                {
                    MelneVoMessageBox.Show("程序已启动", EngineCore.Icons.Info);
                }
                // RunningInstance returns the current process, so this ends the second launch
                // itself; without arguments the user is told first.
                proc.Kill();
            }

            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }

        /// <summary>
        /// Looks for another process with the same name whose main module path equals this
        /// assembly's path after slashes become backslashes; the string comparison is
        /// case-sensitive. On a match it returns the current process, not the other one.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            foreach (Process process in processes)
            {
                if (process.Id != current.Id)
                {
                    if (Assembly.GetExecutingAssembly().
                        Location.Replace("/", "\\") ==
                        process.MainModule.FileName)
                    {
                        return current;
                    }
                }
            }
            return null;
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Finds the window by its title and does nothing when it is absent. An empty message is
        /// sent as "0". cbData is the byte count in the default ANSI code page plus one for the
        /// terminating null, so "abc" gives 4.
        /// </summary>
        private static void FindMainWindowAndSendMsg(string messages)
        {
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)100;
            int hWndMsg = 0;
            hWndMsg = FindWindow(null, "zenmerex提示");
            if (hWndMsg == 0)
            {
                return;
            }
            byte[] sarr;

            int len;
            if (messages.Length == 0)
            {
                sarr = System.Text.Encoding.Default.GetBytes("0");
                len = sarr.Length;
                cds.lpData = "0";
                cds.cbData = len + 1;
                SendMessage(hWndMsg, m_WM_COPYDATA, 0, ref cds);
            }
            else
            {
                sarr = System.Text.Encoding.Default.GetBytes(messages);
                len = sarr.Length;
                cds.lpData = messages;
                cds.cbData = len + 1;
                SendMessage(hWndMsg, m_WM_COPYDATA, 0, ref cds);
            }
        }

        private static bool m_isUpdateMessageCenter;

        /// <summary>
        /// Without the registry install directory it only shows a message. Otherwise it starts the
        /// message center if no process with its name runs, then asks CheckUpdate again. When an
        /// update is pending, it shows a message, sends messageItem's Guid to the message-center
        /// window and exits.
        /// </summary>
        private static void Update(MessageItem messageItem)
        {
            if (!string.IsNullOrEmpty(MelneVoPathHelper.GetRegString(RegItem.InstallDir)))
            {
                m_MainInstancePath = System.IO.Path.GetFullPath(MelneVoPathHelper.GetRegString(RegItem.InstallDir) + "\\messagecenter\\" + m_MainInstanceName + ".exe");

                Process[] procs = Process.GetProcessesByName(m_MainInstanceName);
                if (procs.Length == 0)
                {
                    if (m_isUpdateMessageCenter)
                    {
                        OpenOneNewProcess(m_MainInstancePath, "setupfinish");
                    }
                    else
                    {
                        OpenOneNewProcess(m_MainInstancePath, null);
                    }

                    if (CheckUpdate.Instance.Update() != null)
                    {
                        // A freshly started message center gets three seconds before its window is
                        // looked up.
                        Thread.Sleep(3000);
                        MelneVoMessageBox.Show("melnevo有未完成的更新，现在将为您完成更新", EngineCore.Icons.Info);
                        FindMainWindowAndSendMsg(messageItem.Guid);
                        Environment.Exit(0);
                    }
                }
                else
                {
                    if (CheckUpdate.Instance.Update() != null)
                    {
                        MelneVoMessageBox.Show("melnevo有未完成的更新，现在将为您完成更新", EngineCore.Icons.Info);
                        FindMainWindowAndSendMsg(messageItem.Guid);
                        Environment.Exit(0);
                    }
                }
            }
            else
            {
                MelneVoMessageBox.Show("缺少注册表键值，无法找到消息中心执行路径", EngineCore.Icons.Info);
            }
        }

        /// <summary>
        /// Failures to start the process are shown to the user instead of thrown, so Update carries
        /// on either way.
        /// </summary>
        private static void OpenOneNewProcess(string runPath, string args)
        {
            try
            {
                if (string.IsNullOrEmpty(args))
                {
                    Process.Start(runPath);
                }
                else
                {
                    Process.Start(runPath, args);
                }
            }
            catch (Exception ex)
            {
                MelneVoMessageBox.Show(ex.Message);
            }
        }
    }
}
