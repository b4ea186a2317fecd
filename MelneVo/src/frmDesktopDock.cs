/*
 * Runs a small dock bar whose picture buttons each carry a channel type and show which channel is
 * current, together with a tray icon and menu for opening, mode, settings, support and exit
 * actions. The constructor registers the dock with the ChannelManager singleton and makes the
 * shared channel container its owner. The Load handler then sets up the buttons and opens either a
 * channel named at start-up or the HotSpot channel. Channel requests from another process arrive
 * as WM_COPYDATA and go through CheckAndOpenForms, which unchecks every button before checking the
 * target and calling GoChannel. On a display change, WndProc recomputes the screen and
 * working-area sizes in GlobalValue and resizes the container, the current channel page and the
 * browser windows. While a settings or about dialog is open, m_IsOpenTray and the tray menu are
 * switched off, and a shared Closing handler restores them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MelneVo.Controls;
using MelneVo.Controls.SystemTray;
using MelneVo.CustomWebBrowser;
using MelneVo.EngineCore;
using MelneVo.Helpers;

using MelneVo.Resources.DesktopDock;

namespace MelneVo
{

    /// <summary>
    /// 桌面入口窗体
    /// </summary>
    public partial class frmDesktopDock : MelneVoChannelForm
    {
        /// <summary>
        /// 传递参数结构
        /// </summary>
        struct COPYDATASTRUCT
        {
            /// <summary>
            /// 需要传递的数值
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// 需要传递的字符长度
            /// </summary>
            public int cbData;

            /// <summary>
            /// 切换通道代码
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// Argument-less delegates that IsFlashOpen hands to BeginInvoke, so the opacity changes
        /// run on the form's UI thread instead of the loop's own thread.
        /// </summary>
        private delegate void delegateFlashF();
        private delegate void delegateFlashT();

        /// <summary>
        /// With SM_CXSCREEN or SM_CYSCREEN this returns the primary screen's width or height in
        /// pixels; WndProc uses it to refresh GlobalValue.ScreenWidth and ScreenHeight.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int GetSystemMetrics(int nIndex);
        private const int SM_CXSCREEN = 0;
        private const int SM_CYSCREEN = 1;

        /// <summary>
        /// Returns nonzero on success; Rectangle is passed by ref because its four ints occupy the
        /// same memory as a Win32 RECT.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int SystemParametersInfo(int uAction, int uParam, ref Rectangle lpvParam, int fuWinIni);
        private const int SPI_GETWORKAREA = 48;
        public const int SPIF_UPDATEINIFILE = 0x01;

        /// <summary>
        /// WM_COPYDATA carries a channel name from another process into DefWndProc;
        /// WM_SETTINGCHANGE is matched there only to fall through unchanged.
        /// </summary>
        private const Int32 WM_COPYDATA = 0x4A; //复制数据
        private const Int32 WM_SETTINGCHANGE = 0x1a;

        /// <summary>
        /// Computed once, when the form instance is created, so a later DPI change is not reflected
        /// in this field.
        /// </summary>
        float m_DpiChangePercent = GlobalValue.GetDpi() / GlobalValue.StdDpi;//dpi变化比例

        /// <summary>
        /// 托盘菜单是否可用
        /// </summary>
        private bool m_IsOpenTray = true;

        /// <summary>
        /// 启动时指定的通道
        /// </summary>
        private string m_channeltype;

        /// <summary>
        /// The dock is registered and the container is shown before it becomes Owner; an owned form
        /// is kept in front of its owner and is minimized and closed along with it.
        /// </summary>
        public frmDesktopDock()
        {
            InitializeComponent();
            // Hides the installer menu item, but its Click handler stays wired.
            toolStripMenuLeSIE.Visible = false;

            //初始化管理类的容器窗体
            ChannelManager.Instance.DeskTopDock = this;
            ChannelManager.Instance.ChannelContainer.IsShowBackground = true;
            // Using the container's own BackColor as TransparencyKey makes every pixel painted in
            // that colour see-through.
            ChannelManager.Instance.ChannelContainer.TransparencyKey = ChannelManager.Instance.ChannelContainer.BackColor;
            ChannelManager.Instance.ChannelContainer.Show();

            // Browser windows opened through WebBrowserManager are tied to the same container the
            // dock is owned by.
            WebBrowserManager.Instance.ChannelForm = ChannelManager.Instance.ChannelContainer;
            Owner = ChannelManager.Instance.ChannelContainer;

            // The thread and both delegates for IsFlashOpen are created together; keeping the
            // delegates in fields spares the loop a new allocation on every pass.
            FlashThread = new Thread(IsFlashOpen);
            dockVisibleT = new delegateFlashT(dockVisibT);
            dockVisibleF = new delegateFlashF(dockVisibF);
        }

        /// <summary>
        /// 给系统桌面给予通道切换提示
        /// </summary>
        public frmDesktopDock(string channeltype)
            : this()
        {
            // The chained this() call does all the normal setup first; Load then opens this
            // channel instead of the default HotSpot start whenever the value is non-empty.
            m_channeltype = channeltype;
        }

        /// <summary>
        /// 截取消息事件
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            // DefWndProc only sees messages that reach default processing; both handled cases
            // still fall through to base.DefWndProc below.
            switch (m.Msg)
            {
                case WM_SETTINGCHANGE: break;
                case WM_COPYDATA:         //接受切换通道消息
                    // GetLParam copies the sender's struct into managed memory, and lpData is read
                    // as a null-terminated single-byte (LPStr) string, so it must hold a
                    // ChannelTypes name such as "Media".
                    COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    CheckAndOpenForms(cds.lpData);
                    break;
            }

            // Every message is forwarded, including the two handled above.
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 切换到其他通道
        /// </summary>
        /// <param name="channeltype">目标通道</param>
        private void CheckAndOpenForms(string channeltype)
        {
            // Because every button is cleared first, at most one stays checked afterwards. A name
            // that matches nothing, or SetSys, leaves all seven unchecked, pic_Window included.
            RecoverButtonState();
            // The channel-to-button pairing must match the ChannelType set in InitPicButtons, not
            // the control names. For example, Community goes to picSix and LifeNet goes to
            // pic_Life.
            if (channeltype == ChannelTypes.HotSpot.ToString())
            {
                // Names are compared against enum ToString output. For example "Read" calls
                // GoChannel(ChannelTypes.Read) and then checks pic_Book.
                this.GoChannel(ChannelTypes.HotSpot);
                picHot.IsChecked = true;
            }
            else if (channeltype == ChannelTypes.LifeNet.ToString())
            {
                this.GoChannel(ChannelTypes.LifeNet);
                this.pic_Life.IsChecked = true;
            }
            else if (channeltype == ChannelTypes.Media.ToString())
            {
                this.GoChannel(ChannelTypes.Media);
                this.pic_Music.IsChecked = true;

            }
            else if (channeltype == ChannelTypes.Game.ToString())
            {
                this.GoChannel(ChannelTypes.Game);
                this.pic_Game.IsChecked = true;

            }
            else if (channeltype == ChannelTypes.Community.ToString())
            {
                this.GoChannel(ChannelTypes.Community);
                this.picSix.IsChecked = true;
            }
            else if (channeltype == ChannelTypes.Read.ToString())
            {
                this.GoChannel(ChannelTypes.Read);
                this.pic_Book.IsChecked = true;
            }
            else if (channeltype == ChannelTypes.SetSys.ToString())
            {
                // The settings form is shown modally, so this call returns only after that dialog
                // closes.
                this.OpenSettingForm();
            }
        }

        /// <summary>
        /// 恢复所有按钮为非选中状态
        /// </summary>
        public void RecoverButtonState()
        {
            // Covers the seven DockButtons; pic_Logo and pic_Last are plain PictureBoxes with no
            // checked state.
            picHot.IsChecked = false;
            pic_Window.IsChecked = false;
            pic_Music.IsChecked = false;
            pic_Life.IsChecked = false;
            pic_Game.IsChecked = false;
            pic_Book.IsChecked = false;
            picSix.IsChecked = false;
        }

        /// <summary>
        /// 窗体第一次载入
        /// </summary>
        private void frmDesktopDock_Load(object sender, EventArgs e)
        {
            // Marks ResolutionDPIHelper for reinitialisation before it is queried below, as
            // WndProc also does on a display change.
            ResolutionDPIHelper.IsNeedInit = true;

            //检查分辨率大小
            if (ResolutionDPIHelper.IsSmallThanMinResolution())
            {
                // The dock cannot run at this resolution, so the user is warned and
                // Application.Exit is called. The return skips button setup and channel opening
                // for the rest of Load.
                MelneVoMessageBox.Show("提示", "分辨率小于正常显示最小分辨率,请退出重置。", Buttons.OK, Icons.Warning);
                Application.Exit();
                return;
            }

            //初始化按钮
            InitPicButtons();

            //调整窗体位置
            Location = ResolutionDPIHelper.GetCenterScreenX(Width, 5);

            // Matches pic_Window, which InitPicButtons has just marked as checked.
            pic_Window.Image = DesktopDock.windows_c;
            // Refreshed here for the current screen; WndProc refreshes it again after any display
            // change.
            GlobalValue.SizePercent = GlobalValue.GetSizePercent();

            // A channel name passed at start-up takes precedence over isAutoRun. With isAutoRun
            // true and no name, no channel is opened and pic_Window stays checked; with neither,
            // HotSpot opens.
            if (!string.IsNullOrEmpty(m_channeltype))
            {
                CheckAndOpenForms(m_channeltype); //该标志位指定这次启动只切换特定通道
            }
            else if (!isAutoRun)
            {
                GoHotSpotChannel();
            }

            // The background is assigned last, after any channel switch has been started.
            BackgroundImage = DesktopDock.Dock_background_h;
        }

        /// <summary>
        /// A public flag the creator sets before the form loads; it is read only in
        /// frmDesktopDock_Load.
        /// </summary>
        public bool isAutoRun;
        /// <summary>
        /// 系统入口界面按钮
        /// </summary>
        private void InitPicButtons()
        {
            //Tip
            var toolTip = new ToolTip();
            // One ToolTip serves all seven buttons. ShowAlways lets the tips appear even when the
            // dock is not the active form.
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(pic_Window, GlobalValue.DeskWindows);
            toolTip.SetToolTip(picHot, GlobalValue.DeskHot);
            toolTip.SetToolTip(pic_Music, GlobalValue.DeskMusic);
            toolTip.SetToolTip(pic_Game, GlobalValue.DeskGame);
            toolTip.SetToolTip(pic_Book, GlobalValue.DeskBook);
            toolTip.SetToolTip(pic_Life, GlobalValue.DeskLife);
            toolTip.SetToolTip(picSix, GlobalValue.DeskCloud);

            //Windows按钮
            pic_Window.NormalImage = DesktopDock.windows_n;
            // Every button gets normal, hover and checked images, a checked state and a channel
            // type. Image sets do not follow control names: picSix uses the Game images, pic_Game
            // the Read images, pic_Book the Life images and pic_Life the _6 images.
            pic_Window.MouseOverImage = DesktopDock.windows_h;
            pic_Window.CheckedImage = DesktopDock.windows_c;
            pic_Window.IsChecked = true;
            // Only pic_Window starts checked and has IsGoWindowIcon set to true.
            pic_Window.ChannelType = ChannelTypes.SystemDesktop;
            pic_Window.IsGoWindowIcon = true;

            //热点按钮
            picHot.NormalImage = DesktopDock.Hot_n;
            picHot.MouseOverImage = DesktopDock.Hot_h;
            picHot.CheckedImage = DesktopDock.Hot_c;
            picHot.IsChecked = false;
            picHot.ChannelType = ChannelTypes.HotSpot;

            //音乐按钮
            pic_Music.NormalImage = DesktopDock.Music_n;
            pic_Music.MouseOverImage = DesktopDock.Music_h;
            pic_Music.CheckedImage = DesktopDock.Music_c;
            pic_Music.IsChecked = false;
            pic_Music.ChannelType = ChannelTypes.Media;

            //游戏按钮
            picSix.NormalImage = DesktopDock.Game_n;
            picSix.MouseOverImage = DesktopDock.Game_h;
            picSix.CheckedImage = DesktopDock.Game_c;
            picSix.IsChecked = false;
            picSix.ChannelType = ChannelTypes.Community;

            //应用图标
            pic_Game.NormalImage = DesktopDock.Read_n;
            pic_Game.MouseOverImage = DesktopDock.Read_h;
            pic_Game.CheckedImage = DesktopDock.Read_c;
            pic_Game.IsChecked = false;
            pic_Game.ChannelType = ChannelTypes.Game;

            //新闻图标
            pic_Book.NormalImage = DesktopDock.Life_n;
            pic_Book.MouseOverImage = DesktopDock.Life_h;
            pic_Book.CheckedImage = DesktopDock.Life_c;
            pic_Book.IsChecked = false;
            pic_Book.ChannelType = ChannelTypes.Read;

            //概述图标
            pic_Life.NormalImage = DesktopDock._6_n;
            pic_Life.MouseOverImage = DesktopDock._6_h;
            pic_Life.CheckedImage = DesktopDock._6_c;
            pic_Life.IsChecked = false;
            pic_Life.ChannelType = ChannelTypes.LifeNet;
        }



        /// <summary>
        /// WM_DISPLAYCHANGE is handled here before base.WndProc, so every shared size is updated
        /// before any later layout code reads it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            //显示设置改变时，重新调整系统桌面位置
            if (GlobalValue.WM_DISPLAYCHANGE == m.Msg)
            {
                //取得分辦率修改状態
                ResolutionDPIHelper.IsNeedInit = true;
                // The framework's working area is the starting value and the fallback if the call
                // below fails.
                Rectangle _workingArea = Screen.PrimaryScreen.WorkingArea;

                // SPI_GETWORKAREA fills a RECT of left, top, right and bottom, so Width and Height
                // here receive the right and bottom edges and are turned back into a width and
                // height. On failure the Screen.PrimaryScreen.WorkingArea value from the line
                // above is kept.
                if (SystemParametersInfo(SPI_GETWORKAREA, 0, ref _workingArea, 0) != 0)
                {
                    _workingArea = Rectangle.FromLTRB(_workingArea.X, _workingArea.Y, _workingArea.Width, _workingArea.Height);
                }

                // Used only in the scaling branch; for example a 1280-pixel width with a percent
                // of 1.25 becomes 1600. Convert.ToInt32 rounds halves to the nearest even number.
                float _percent = GlobalValue.GetDpiPercent();

                #region 当DPI为125%和150%时的解决方法

                //如果Dpi改变,工展区宽高 = 工作区宽高 *　当前的Dpi　／　96

                if (ResolutionDPIHelper.IsUseDpiScaling())//如果Dpi改变
                {
                    //工作区宽高
                    
                    GlobalValue.WorkingAreaWidth = Convert.ToInt32(_workingArea.Width * _percent);
                    GlobalValue.WorkingAreaHeight = Convert.ToInt32(_workingArea.Height * _percent);

                    // Screen dimensions get the same scaling as the working area, so the drag
                    // clamps keep comparing like with like.
                    GlobalValue.ScreenWidth = Convert.ToInt32(GetSystemMetrics(SM_CXSCREEN) * _percent);
                    GlobalValue.ScreenHeight = Convert.ToInt32(GetSystemMetrics(SM_CYSCREEN) * _percent);
                }

                    //其他dpi切换代码          
                else
                {
                    //工作区宽高
                    GlobalValue.WorkingAreaWidth = _workingArea.Width;
                    GlobalValue.WorkingAreaHeight = _workingArea.Height;

                    GlobalValue.ScreenWidth = GetSystemMetrics(SM_CXSCREEN);
                    GlobalValue.ScreenHeight = GetSystemMetrics(SM_CYSCREEN);
                }

                // Recomputed after all four sizes are stored, since they may feed into it.
                GlobalValue.SizePercent = GlobalValue.GetSizePercent();

                #endregion
                // The container is hidden while being resized. Setting Size, MinimumSize and
                // MaximumSize to the same full-screen value pins it at that size.
                ChannelManager.Instance.ChannelContainer.Visible = false;
                ChannelManager.Instance.ChannelContainer.Size = ResolutionDPIHelper.GetFullScreenSize();
                ChannelManager.Instance.ChannelContainer.MinimumSize = ResolutionDPIHelper.GetFullScreenSize();
                ChannelManager.Instance.ChannelContainer.MaximumSize = ResolutionDPIHelper.GetFullScreenSize();
                ChannelManager.Instance.ChannelContainer.Visible = true;

                //调整窗体位置
                Location = ResolutionDPIHelper.GetCenterScreenX(322, 5);

                //通道界面大小自适应
                if (ChannelManager.Instance.CurChannel != null)
                {
                    // Only runs when a channel is current and its page is found. The switch-in and
                    // switch-out picture boxes are resized before page.AutoAdapt, and the
                    // channel's own picture box after it.
                    ucDeskPage page = ChannelManager.Instance.GetDeskPage(ChannelManager.Instance.CurChannel.PbxChannel);

                    if (page != null)
                    {
                        if (null != ChannelManager.Instance.PbxSwitchIn)
                            ChannelManager.Instance.PbxSwitchIn.Size = ResolutionDPIHelper.GetFullScreenSize();

                        if (null != ChannelManager.Instance.PbxSwitchOut)
                            ChannelManager.Instance.PbxSwitchOut.Size = ResolutionDPIHelper.GetFullScreenSize();

                        page.AutoAdapt();

                        ChannelManager.Instance.CurChannel.PbxChannel.Size = ResolutionDPIHelper.GetFullScreenSize();
                    }
                }

                //浏览器大小自适应
                if (WebBrowserManager.Instance.WebBrowserInfoLst != null)
                {
                    // Each browser window and its mask are hidden, capped at the new working area,
                    // re-centred, and shown again only if they belong to the current channel.
                    foreach (WebBrowserInfo inf in WebBrowserManager.Instance.WebBrowserInfoLst)
                    {
                        inf.WebBrowserForm.Visible = false;
                        inf.WebBrowserMask.Visible = false;
                        inf.WebBrowserMask.MaximumSize = new Size(GlobalValue.WorkingAreaWidth, GlobalValue.WorkingAreaHeight);//设置最大值,将"玩全屏"的窗体还原

                        inf.WebBrowserForm.MaximumSize = new Size(GlobalValue.WorkingAreaWidth, GlobalValue.WorkingAreaHeight);//设置最大值,将"玩全屏"的窗体还原

                        // A maximized browser is given the custom browser size.
                        if (inf.WebBrowserForm.WindowState == FormWindowState.Maximized)
                        {
                            inf.WebBrowserForm.Size = new Size(GlobalValue.CustBrowserWidth, GlobalValue.CustBrowserHeight);//解决LAYOUT窗体逻辑有问题
                        }

                        // Centring uses the window's size after any change above, so a window
                        // restored from maximized is centred at its custom size.
                        inf.WebBrowserForm.Location = ResolutionDPIHelper.GetCenterScreenPoint(inf.WebBrowserForm.Width, inf.WebBrowserForm.Height);

                        // The enum name of the browser's channel is compared with the current
                        // channel's name; browsers of other channels stay hidden.
                        if (ChannelManager.Instance.CurChannel != null && inf.ChannelType.ToString() == ChannelManager.Instance.CurChannel.ChannelName)
                        {
                            inf.WebBrowserMask.Visible = true;
                            inf.WebBrowserForm.Visible = true;
                        }
                    }

                }

            }

            // Every message, including WM_DISPLAYCHANGE, still goes on to the base handler.
            base.WndProc(ref m);
        }

        #region 通道切换代码



        /// <summary>
        /// Shared default path for Load, the tray menu and tray clicks. It clears all buttons,
        /// checks picHot and then switches; the order is the reverse of CheckAndOpenForms, which
        /// switches before checking.
        /// </summary>
        private void GoHotSpotChannel()
        {
            //切换系统桌面
            //如果上次是启动窗体是系统桌面那么要调用热点通道“看这里”
            //初始化按钮为非选中状态
            RecoverButtonState();
            picHot.IsChecked = true;
            this.GoChannel(ChannelTypes.HotSpot);

        }

        /// <summary>
        /// 通道切换方法
        /// </summary>
        /// <param name="channelType">需要切换到的目标通道</param>
        /// <param name="isEnd">是否为切换完成函数</param>
        public void GoChannel(ChannelTypes channelType, bool isEnd = false)
        {
            // Only the first switch may force offline mode: it warns the user and moves the tray
            // menu's marker image to the offline item. Later calls just refresh IsNetWorkOK. The
            // first-switch flag is cleared either way.
            if (GlobalValue.IsFirstSwitchChannel == true)
            {
                if (!CommunicationHelper.IsConnectedLine())
                {
                    GlobalValue.IsNetWorkOK = false;
                    GlobalValue.IsOffLineMode = true;
                    ToolStripMenuNormal.Image = null;
                    ToolStripMenuOffline.Image = DesktopDock.trayOpenmelnevo;
                    MelneVoMessageBox.Show("当前您的计算机可能没有与互联网连接，只能使用部分本地小应用，请返回系统桌面检查网络连接后重新进入。", Icons.Warning);
                }
                else
                {
                    GlobalValue.IsNetWorkOK = true;
                }
                GlobalValue.IsFirstSwitchChannel = false;
            }
            else
            {
                GlobalValue.IsNetWorkOK = CommunicationHelper.IsConnectedLine();
            }
            //通道切换结束后执行的代码
            if (isEnd)
            {
                ChannelManager.Instance.EndChannelSwitch();

            }
            else
            {
                //判断是否第一次切换通道,获取切换的目标通道
                Channel fc = null;
                // With no current channel FirstSwitch starts the switch. Otherwise
                // MoreChannelSwitch runs only for a different channel, so asking for the current
                // channel does nothing.
                if (ChannelManager.Instance.CurChannel == null)
                {
                    fc = ChannelManager.Instance.GetChannel(channelType);
                    ChannelManager.Instance.FirstSwitch(fc);//开始切换代码
                }
                else if (ChannelManager.Instance.CurChannel.ChannelIndex != channelType)
                {
                    Channel mc = ChannelManager.Instance.GetChannel(channelType);
                    ChannelManager.Instance.MoreChannelSwitch(mc);//开始切换代码
                }
            }
        }

        #endregion



        #region 窗体拖动代码

        /// <summary>
        /// 窗体的拖动偏移值
        /// </summary>
        private Point m_MouseOffset = new Point();

        /// <summary>
        /// 是否已经点击
        /// </summary>
        private bool m_IsMouseDown;

        /// <summary>
        /// The offset is stored negated, so mouse position plus offset gives the form's top-left. A
        /// press at client (40,10) followed by the mouse at screen (500,300) places the form at
        /// (460,290).
        /// </summary>
        private void frmDesktopDock_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_MouseOffset = new Point(-e.X, -e.Y);
                m_IsMouseDown = true;
            }
        }

        private void frmDesktopDock_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_IsMouseDown)
            {
                // Clamping uses the cached GlobalValue screen size. For example, with ScreenWidth
                // 1920 and Width 269, X can be at most 1651.
                Point pntMouseOffset = Control.MousePosition;
                pntMouseOffset.Offset(m_MouseOffset.X, m_MouseOffset.Y);

                //判断是否是否出屏幕
                if (pntMouseOffset.X < 0)
                    pntMouseOffset.X = 0;

                if (pntMouseOffset.X + this.Width > GlobalValue.ScreenWidth)
                    pntMouseOffset.X = GlobalValue.ScreenWidth - this.Width;

                if (pntMouseOffset.Y < 0)
                    pntMouseOffset.Y = 0;

                if (pntMouseOffset.Y + this.Height > GlobalValue.ScreenHeight)
                    pntMouseOffset.Y = GlobalValue.ScreenHeight - this.Height;

                Location = pntMouseOffset;

            }
        }

        private void frmDesktopDock_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a left-button release ends the drag started by a left press.
                m_IsMouseDown = false;
            }
        }

        /// <summary>
        /// 提升自己的透明度
        /// </summary>
        public void HoverTop()
        {
            // MouseLeave also fires when the pointer moves onto a child button, so the bounds
            // check keeps the dock opaque while the pointer is still over it.
            if (Bounds.Contains(Cursor.Position))
                Opacity = 1;
        }

        /// <summary>
        /// 降低自己的透明度
        /// </summary>
        public void LeaveTop()
        {
            // Dims to 40% only when the pointer is really outside the form's bounds.
            if (!Bounds.Contains(Cursor.Position))
                Opacity = 0.40;
        }

        private void frmDesktopDock_MouseEnter(object sender, EventArgs e)
        {
            this.HoverTop();
        }

        private void frmDesktopDock_MouseLeave(object sender, EventArgs e)
        {
            this.LeaveTop();
        }
        #endregion

        #region 热点通道计时器

        private void timerHot_Tick(object sender, EventArgs e)
        {

        }
        #endregion

      

        private void frmDesktopDock_Shown(object sender, EventArgs e)
        {
               
        }

        #region 系统右键菜单

        /// <summary>
        /// 退出MelneVo
        /// </summary>
        private void ToolStripMenuClose_Click(object sender, EventArgs e)
        {
            // Exits only on OK; Cancel or closing the box leaves the dock running.
            if (MelneVoMessageBox.Show("提示", "确定要退出吗?", Buttons.OKCancel, Icons.Warning) == DialogResult.OK)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// 打开MelneVo
        /// </summary>
        private void toolStripMenuOpenIdea_Click(object sender, EventArgs e)
        {
                // Same action as a left click on the tray icon, except that it also runs while a
                // channel is already current.
                GoHotSpotChannel();        

        }

        /// <summary>
        /// 系统支持>联系我们
        /// </summary>
        private void toolStripMenuContactUs_Click(object sender, EventArgs e)
        {
            // The contact page opens tied to the current channel when there is one, otherwise
            // without a channel.
            if (ChannelManager.Instance.CurChannel != null)
            {
                var curChannel = ChannelManager.Instance.CurChannel.ChannelIndex;
                WebBrowserManager.Instance.ShowWebBrowser("http://support.example/aboutus/contactus.html", curChannel);
            }
            else
            {
                WebBrowserManager.Instance.ShowWebBrowser("http://support.example/aboutus/contactus.html");
            }

        }

        private void toolStripMenuLeSIE_Click(object sender, EventArgs e)
        {
            // The install directory is read from the registry; if it is non-empty, the tool's path
            // is built by appending a fixed subfolder and file name, otherwise the user is warned.
            if (!string.IsNullOrEmpty(MelneVoPathHelper.GetRegString(RegItem.InstallDir)))
            {
                System.Diagnostics.Process.Start(MelneVoPathHelper.GetRegString(RegItem.InstallDir) + "\\lesie\\LeSIE.exe");
            }
            else
            {
                MelneVoMessageBox.Show("缺少注册表键值，无法找到示例软件安装直通车的执行路径", Icons.Warning);
            }
        }

        /// <summary>
        /// 系统支持>关于我们
        /// </summary>
        private void ToolStripMenuAboutUs_Click(object sender, EventArgs e)
        {
            // While the modal about form is open, m_IsOpenTray is false and the tray shows an
            // empty menu; formSystemSetting_Closing restores both. The form is disposed after
            // ShowDialog returns, because a modal form is not disposed on close.
            var formSystemSetting = new frmAboutChild(MelneVoPathHelper.HtmlAboutUsPath, DesktopDock.trayAboutUsbg);
            m_IsOpenTray = false;          
            notifyTray.ContextMenuStrip = contextMenuNull;
            formSystemSetting.StartPosition = FormStartPosition.CenterScreen;
            formSystemSetting.Closing += formSystemSetting_Closing;
            formSystemSetting.ShowDialog();
            formSystemSetting.Dispose();
        }

        /// <summary>
        /// 系统配置界面
        /// </summary>
        private void toolStripMenuSystemSettings_Click(object sender, EventArgs e)
        {
            OpenSettingForm();
        }
        private void OpenSettingForm()
        {
            // If GetInstance returns null nothing opens and the tray stays enabled. Otherwise the
            // tray menu is removed until formSystemSetting_Closing restores it.
            frmSystemSettings formSystemSetting = frmSystemSettings.GetInstance();
            if (formSystemSetting != null)
            {
                formSystemSetting.StartPosition = FormStartPosition.CenterScreen;
                m_IsOpenTray = false;               
                notifyTray.ContextMenuStrip = null;
                formSystemSetting.Closing += formSystemSetting_Closing;
                formSystemSetting.ShowDialog();                      
            }
        }

        private void formSystemSetting_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_IsOpenTray = true;
            notifyTray.ContextMenuStrip = contextMenuTray;
        }

        /// <summary>
        /// 支持>版权政策
        /// </summary>
        private void ToolStripMenuCopyrightPolicy_Click(object sender, EventArgs e)
        {
            // Follows the same lock, modal show and dispose sequence as
            // ToolStripMenuAboutUs_Click.
            frmAboutChild formSystemSetting = new frmAboutChild(MelneVoPathHelper.HtmlCopyrightPolicyPath, DesktopDock.trayCopyrightPolicybg);                
                formSystemSetting.StartPosition = FormStartPosition.CenterScreen;

                m_IsOpenTray = false;              
                notifyTray.ContextMenuStrip = contextMenuNull;
                formSystemSetting.Closing += formSystemSetting_Closing;
                formSystemSetting.ShowDialog();          
                formSystemSetting.Dispose();
        }

        #region 托盘图标事件

        private void notifyTray_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press opens HotSpot only when no channel is current and no dialog holds the
            // tray locked.
            if (e.Button == MouseButtons.Left)
            {
                if (ChannelManager.Instance.CurChannel == null && m_IsOpenTray)
                {
                    GoHotSpotChannel();
                }
            }
        }

        //切换Online模式
        private void ToolStripMenuNormal_Click(object sender, EventArgs e)
        {
            ChangeWidgetsMode(false);
        }

        //切换Offline模式
        private void ToolStripMenuOffline_Click(object sender, EventArgs e)
        {
            ChangeWidgetsMode(true);
        }

        /// <summary>
        /// 切换Widget模式
        /// </summary>
        private void ChangeWidgetsMode(bool IsOffline)
        {
            
            // The trayOpenmelnevo image marks the active mode. Going offline moves the marker
            // before switching. Going online moves it only if SwitchWidgetViewMode(false) returns
            // true, so on failure the menu is unchanged.
            if (IsOffline)
            {
                ToolStripMenuNormal.Image = null;
                ToolStripMenuOffline.Image = DesktopDock.trayOpenmelnevo;
                ChannelManager.Instance.SwitchWidgetViewMode(true);
            }
            else
            {
                if (!ChannelManager.Instance.SwitchWidgetViewMode(false))
                {
                    return;
                }
                ToolStripMenuNormal.Image = DesktopDock.trayOpenmelnevo;
                ToolStripMenuOffline.Image = null;
            }
        }

        private void notifyTray_DoubleClick(object sender, EventArgs e)
        {
            // If the arguments are not MouseEventArgs, me is null and nothing opens. A current
            // channel or a locked tray also stops this handler.
            MouseEventArgs me = e as MouseEventArgs;
            if (m_IsOpenTray)
            {
                if (ChannelManager.Instance.CurChannel != null)
                    return;
                if (me != null && me.Button == MouseButtons.Left)
                {
                   GoHotSpotChannel();
                }
            }
        }
        #endregion

        #endregion

        //音乐按钮点击事件
        private void pic_Music_Click(object sender, EventArgs e)
        {

        }
        #region 当systembar的应用会终端播放窗口被激活时，隐藏systembar
        private Thread FlashThread;
        private delegateFlashT dockVisibleT;
        private delegateFlashF dockVisibleF;
        /// <summary>
        /// dockVisibT hides the dock by setting Opacity to 0; dockVisibF sets Opacity back to 1,
        /// which also overrides the 0.40 dim from LeaveTop.
        /// </summary>
        private void dockVisibT()
        {
            Opacity = 0;
        }
        private void dockVisibF()
        {
            Opacity = 1;
        }
        private void IsFlashOpen()
        {
            // About once a second the loop checks this process's main window title. A match hides
            // the dock; a non-match restores it, except on the first pass and the pass right after
            // a match, because capture is reset there.
            bool capture = false;
            while (true)
            {
                // The pattern is anchored at both ends, so the whole title must end with the fixed
                // suffix.
                Regex r = new Regex("^.* - Adobe Flash Player$");
                // A fresh Process object is taken and disposed on each pass, so the title is
                // current on each check.
                Process p = Process.GetCurrentProcess();
                if (r.IsMatch(p.MainWindowTitle))
                {
                    capture = false;
                    BeginInvoke(dockVisibleT);
                }
                p.Dispose();
                if (capture)
                {
                    // Any exception from queuing the restore is swallowed, so the loop keeps
                    // running.
                    try
                    {
                        BeginInvoke(dockVisibleF);
                    }
                    catch
                    {

                    }
                }
                capture = true;
                // The loop has no exit condition; each pass ends with a one-second sleep.
                Thread.Sleep(1000);
            }
        }
        #endregion

        private void pic_Logo_MouseDown(object sender, MouseEventArgs e)
        {        
             if (e.Button == MouseButtons.Left)
            {
                // e is in logo coordinates, so the logo's position is subtracted as well. A press
                // at (5,5) on a logo at (15,5) gives offset (-20,-10), the same as a form press at
                // (20,10).
                m_MouseOffset = new Point(-e.X - pic_Logo.Location.X, -e.Y - pic_Logo.Location.Y);
                m_IsMouseDown = true;
            }
        }

        private void pic_Logo_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_IsMouseDown)
            {
                // Shares m_MouseOffset and m_IsMouseDown with the form's drag handlers and clamps
                // the same way.
                Point pntMouseOffset = Control.MousePosition;
                pntMouseOffset.Offset(m_MouseOffset.X, m_MouseOffset.Y);

                //判断是否是否出屏幕
                if (pntMouseOffset.X < 0)
                    pntMouseOffset.X = 0;

                if (pntMouseOffset.X + this.Width > GlobalValue.ScreenWidth)
                    pntMouseOffset.X = GlobalValue.ScreenWidth - this.Width;

                if (pntMouseOffset.Y < 0)
                    pntMouseOffset.Y = 0;

                if (pntMouseOffset.Y + this.Height > GlobalValue.ScreenHeight)
                    pntMouseOffset.Y = GlobalValue.ScreenHeight - this.Height;

                Location = pntMouseOffset;

            }
        }

        private void pic_Logo_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release ends a drag started on the logo.
            if (e.Button == MouseButtons.Left)
            {
                m_IsMouseDown = false;
            }

        }
    }
}
