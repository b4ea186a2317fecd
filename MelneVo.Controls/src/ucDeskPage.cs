/*
 * Shows one channel's widgets as web-browser launchers placed in an 8×4 table, loading their cells
 * from WidgetLayoutService on the first tick of a short timer started by Load. Adding and deleting
 * a widget updates the stored layout, then adds or removes the launcher at its stored column and
 * row. Opening a widget's settings or flyout builds a popup browser and swaps the live table for a
 * picture snapshot (SnapWeb). It then covers the desk picture box with a screen capture and a dark
 * mask, and moves the launcher into a shaped panel beside the popup. Clicking the mask runs
 * CloseWidgetView, which puts the launcher back and swaps the live table in again (ResumeDesk).
 * The open view lives in single fields (m_WbFlyoutLauncher, m_WidgetViewer, m_WidgetViewType and
 * the m_pbx fields), so they describe one view at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.Controls.Resources.DeskPage;
using MelneVo.Controls.Resources.HotToday;
using MelneVo.Controls.Resources.SearchBar;
using MelneVo.Controls.Resources.Setting;
using MelneVo.Controls.SystemTray;
using MelneVo.CustomWebBrowser;
using MelneVo.DAL;
using MelneVo.EngineCore;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using Application = System.Windows.Forms.Application;
using Padding = System.Windows.Forms.Padding;

namespace MelneVo.Controls
{
    public partial class ucDeskPage : UserControl
    {
        /// <summary>
        /// Picks which stored layouts load, and is cast to int for every service call;
        /// AddWidgetInDesk compares that int with a widget's WidgetType.
        /// </summary>
        public ChannelTypes ChannelType { get; set; }
        /// <summary>
        /// True from the start of ShowWidgetView until CloseWidgetView finishes; CloseBlackMask
        /// leaves it unchanged.
        /// </summary>
        public bool IsNotClosed
        {
            get { return m_IsNotClosed; }
            set { m_IsNotClosed = value; }
        }

        #region Private members

        /// <summary>
        /// Reference DPI; ZoomWeb treats anything above it as a high-DPI screen.
        /// </summary>
        private const float m_NorDpi = 96f;
        private float m_CurDpi = GlobalValue.GetDpi();//获取当前dpi
        /// <summary>
        /// Ratio of current to reference DPI, read once at construction, e.g. 144 dpi gives 144 /
        /// 96 = 1.5.
        /// </summary>
        private float m_DpiChangePercent = GlobalValue.GetDpi() / m_NorDpi;

        /// <summary>
        /// Launcher whose settings or flyout view is open; null when no view is open, which
        /// AutoAdapt uses to decide whether to close one.
        /// </summary>
        private WebBrowserLauncher m_WbFlyoutLauncher;
        /// <summary>
        /// Popup browser built by GetViewControl for the open view; disposed and set to null in
        /// CloseWidgetView.
        /// </summary>
        private BrowserControl m_WidgetViewer;
        /// <summary>
        /// Chooses the popup size in GetViewControl, whether a mask click asks OnSettingClosed
        /// first, and whether closing refreshes the launcher or hides its flyout.
        /// </summary>
        private WidgetViewTypes m_WidgetViewType;

        /// <summary>
        /// Path of the widget last built by GetCustomWebBrowserLauncher; Navigate reads it, so it
        /// has to be set just before each Navigate call.
        /// </summary>
        private string m_TempWidgetPath;

        /// <summary>
        /// Anchor of the open view, computed in GetViewControl from launcher, table and page
        /// locations; ShowWidgetView places the viewer panel relative to it.
        /// </summary>
        private int m_WbShowSettingX;
        private int m_WbShowSettingY;
        private Panel pnlBG;
        private ucSearchBar ucSearchBar;

        /// <summary>
        /// Static, so all pages share the last add-widget form opened from any of them; AutoAdapt
        /// closes whichever form it holds.
        /// </summary>
        public static frmAddWidget m_widgetManager;
        /// <summary>
        /// Nearest PictureBox ancestor of the launcher; the capture and mask are added to it while
        /// a view is open.
        /// </summary>
        private PictureBox m_pbxDeskPage;
        /// <summary>
        /// Holds a capture of the desk picture box as background, with the mask inside it; removing
        /// and disposing this one box takes down the whole overlay.
        /// </summary>
        private PictureBox m_pbxParentBg;
        private PictureBox m_pbxBlackMask;
        private Panel m_pnlWidgetViewer;

        private bool m_IsNotClosed;
        /// <summary>
        /// One-shot 10 ms timer that defers LoadWidgetLayout until after Load.
        /// </summary>
        private Timer m_Timer;
        /// <summary>
        /// Set at the end of AdaptResolution; AutoAdapt does nothing while it is false.
        /// </summary>
        private bool IsCompleted;
        #endregion


        /// <summary>
        /// Unhooks this page's handlers from each launcher still in the table and from the popup
        /// browser, clears the grid styles, and releases the four resource sets. It then disposes
        /// the capture and mask boxes and the timer, and finally the designer components and base.
        /// A launcher moved into the viewer panel is not among the table's controls at that point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_pbxBlackMask != null)
            {
                m_pbxBlackMask.MouseClick -= m_PicBox_MouseClick;
            }
            Load -= UcDeskPageLoad;
            m_Timer.Tick -= m_Timer_Tick;
            // Non-launcher controls in the table are skipped by the as-cast.
            foreach (Control control in tbLayoutPanel.Controls)
            {
                var wbLauncher = control as WebBrowserLauncher;
                if (wbLauncher != null)
                {
                    if (wbLauncher.WebBrowser != null)
                    {
                        wbLauncher.WebBrowser.DocumentCompleted -= WebBrowser_DocumentCompleted;
                    }
                    // The API object is set in GetCustomWebBrowserLauncher; the check covers
                    // launchers where that step did not run.
                    if (wbLauncher.ApiObject != null)
                    {
                        wbLauncher.ApiObject.Widget.Flyout.onFlyoutVisibleChanged -= Flyout_onFlyoutVisibleChanged;
                        wbLauncher.ApiObject.Widget.Offline.onOfflineVisibleChanged -= Offline_onOfflineVisibleChanged;
                    }
                    wbLauncher.OnWidgetClose -= webBrowserLauncher_OnWidgetCloseHandler;
                    wbLauncher.OnWidgetSetting -= customWebBrowserLauncher_OnWidgetSetting;
                    wbLauncher.OnWidgetDocCompleted -= m_TempWebControl_OnWidgetDocCompleted;
                }
            }
            if (m_WidgetViewer != null && m_WidgetViewer.WebBrowser != null)
            {
                m_WidgetViewer.WebBrowser.DocumentCompleted -= WebBrowser_DocumentCompleted;
            }
            tbLayoutPanel.RowStyles.Clear();
            tbLayoutPanel.ColumnStyles.Clear();
            tbPicture.RowStyles.Clear();
            tbPicture.ColumnStyles.Clear();

            // Called on each page's disposal, not only the last one.
            DeskPage.ResourceManager.ReleaseAllResources();
            SeachBar.ResourceManager.ReleaseAllResources();
            HotToday.ResourceManager.ReleaseAllResources();
            Setting.ResourceManager.ReleaseAllResources();

            m_WbFlyoutLauncher = null;
            m_WidgetViewer = null;
            m_pbxDeskPage = null;
            if (m_pbxParentBg != null)
            {
                m_pbxParentBg.Dispose();
                m_pbxParentBg = null;
            }
            if (m_pbxBlackMask != null)
            {
                m_pbxBlackMask.Dispose();
                m_pbxBlackMask = null;
            }
            m_pnlWidgetViewer = null;
            if (pnlBG != null)
            {
                pnlBG = null;
            }
            m_Timer.Dispose();
            m_Timer = null;
            // Only the designer components depend on disposing; all the cleanup above runs on both
            // paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load is hooked first and the search bar is created before AdaptResolution, which
        /// positions ucSearchBar and would fail on a null bar. pnlBG is made after AdaptResolution
        /// so that it copies the table's adapted location and size.
        /// </summary>
        public ucDeskPage(ChannelTypes channelType)
        {
            ChannelType = channelType;
            Load += UcDeskPageLoad;
            InitializeComponent();
            InitSearchBar(channelType);
            InitDropList();
            this.AdaptResolution();   //窗体初始化时调用

            // A background panel with the table's bounds, brought to the front; AutoAdapt keeps
            // its bounds in step with the table.
            this.pnlBG = new Panel
            {
                BackColor = System.Drawing.Color.Transparent,
                BackgroundImage = DeskPage.tblayoutBG,
                BackgroundImageLayout = ImageLayout.Stretch,
                Location = this.tbLayoutPanel.Location,
                Size = this.tbLayoutPanel.Size
            };
            this.Controls.Add(pnlBG);
            this.pnlBG.BringToFront();
            // The channel label starts at the table's left edge, at the top of the page.
            this.lbChannelType.Location = new Point(tbLayoutPanel.Location.X, 0);
            // One label text per listed channel; a channel not listed here, such as None, leaves
            // the label with no text.
            if (channelType == ChannelTypes.HotSpot)
            {
                lbChannelType.Text = "热点";
            }
            if (channelType == ChannelTypes.Game)
            {
                lbChannelType.Text = "游戏";
            }
            if (channelType == ChannelTypes.Media)
            {
                lbChannelType.Text = "影音";
            }
            if (channelType == ChannelTypes.Read)
            {
                lbChannelType.Text = "阅读";
            }
            if (channelType == ChannelTypes.LifeNet)
            {
                lbChannelType.Text = "生活";
            }
            if (channelType == ChannelTypes.Community)
            {
                lbChannelType.Text = "云应用";
            }
            lbChannelType.BringToFront();
            // Created stopped; UcDeskPageLoad starts it.
            m_Timer = new Timer { Interval = 10 };
            m_Timer.Tick += m_Timer_Tick;
            this.SizeChanged += DeskPage_SizeChanged;
        }

        private void DeskPage_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a fresh search bar for the channel and adds it to the page; AdaptResolution sets
        /// its location afterwards. AutoAdapt calls this again after removing and disposing the old
        /// bar.
        /// </summary>
        private void InitSearchBar(ChannelTypes channelType)
        {
            this.ucSearchBar = new ucSearchBar(channelType)
            {
                Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right)),
                BackColor = System.Drawing.Color.Transparent,
                BackgroundImage = SeachBar.SeachBarBackground,
                BackgroundImageLayout = ImageLayout.Stretch,
                Name = "ucSearchBar",
                TabIndex = 7
            };
            Controls.Add(this.ucSearchBar);
        }

        /// <summary>
        /// Sets the normal-state images and replaces the designer's menu texts with spaced
        /// versions.
        /// </summary>
        private void InitDropList()
        {
            pbDroplist.Image = DeskPage.logo_n;
            pbAddWidget.Image = DeskPage.AddWidget_n;
            lbSystemCfg.Text = "系 统 配 置";
            lbAboutUs.Text = "关于melnevo";
            lbContactUs.Text = "联 系 我 们";
            lbCopyRight.Text = "版 权 政 策";
            lbExit.Text = "退        出";
        }

        #region Initialize
        /// <summary>
        /// Stops first so the 10 ms tick fires once; a repeating tick would load the layouts again
        /// and add a second set of launchers.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            m_Timer.Stop();
            LoadWidgetLayout();
        }

        /// <summary>
        /// Lays the page out from 1366×768 reference numbers through ResolutionDPIHelper. The grid
        /// is 8 columns of 12.5% and 4 rows of 25%, so at 1120×640 each cell is 140×160.
        /// IsCompleted is set last, so AutoAdapt does nothing until this has run once.
        /// </summary>
        public void AdaptResolution()//根据当前屏幕的分辨率设置控件的大小和位置
        {
            // Set before each batch of ResolutionDPIHelper conversions, here and in
            // GetCustomWebBrowserLauncher.
            ResolutionDPIHelper.IsNeedInit = true;
            // The page is sized from the standard screen numbers and centred on the screen.
            this.Size = ResolutionDPIHelper.GetTransSize(GlobalValue.StdScreenWidth, GlobalValue.StdScreenHeight);
            this.Location = ResolutionDPIHelper.GetCenterScreenPoint(this.Width, this.Height);
            tbLayoutPanel.BackgroundImage = DeskPage.tblayoutBG;
            tbLayoutPanel.Size = ResolutionDPIHelper.GetTransSize(1120, 640);
            // The table is centred in the page, and tbPicture copies its bounds so that a snapshot
            // lies exactly over the live table.
            tbLayoutPanel.Location = ResolutionDPIHelper.GetCenterParent(tbLayoutPanel.Width, tbLayoutPanel.Height, this);

            tbPicture.BackgroundImage = DeskPage.tblayoutBG;
            tbPicture.Location = tbLayoutPanel.Location;
            tbPicture.Size = tbLayoutPanel.Size;

            // Right-aligns the search bar with the table and sits it just above. E.g. table at
            // (123, 64), width 1120, bar 300×40, inset (10, 15): X = 123 + 1120 − 300 − 10 = 933,
            // Y = 64 − 40 − 15 = 9.
            var searchBarInset = ResolutionDPIHelper.GetTransPoint(10, 15);
            this.ucSearchBar.Location = new Point(tbLayoutPanel.Location.X + tbLayoutPanel.Width - this.ucSearchBar.Width - searchBarInset.X, tbLayoutPanel.Location.Y - this.ucSearchBar.Height - searchBarInset.Y);
            pbAddWidget.Location = ResolutionDPIHelper.GetTransPoint(47, 0);
            pbDroplist.Size = ResolutionDPIHelper.GetTransSize(31, 31);
            pbAddWidget.Size = ResolutionDPIHelper.GetTransSize(31, 31);

            // Set before the font conversions, just as IsNeedInit is set before the size
            // conversions.
            ResolutionDPIHelper.IsNeedInitFont = true;
            lbChannelType.Font = ResolutionDPIHelper.GetTransFont(20f);
            var menuFont = ResolutionDPIHelper.GetTransFont(12f);
            lbSystemCfg.Font = menuFont;
            lbAboutUs.Font = menuFont;
            lbContactUs.Font = menuFont;
            lbCopyRight.Font = menuFont;
            lbExit.Font = menuFont;
            IsCompleted = true;
        }

        /// <summary>
        /// Re-lays the page for a new resolution. It closes any open view and the add-widget form
        /// and hides the page. It then rebuilds the search bar, re-adapts, realigns pnlBG and the
        /// label, and reloads the launchers before showing the page again.
        /// </summary>
        public void AutoAdapt()
        {
            if (IsCompleted)
            {
                if (m_WbFlyoutLauncher != null)
                {
                    CloseWidgetView();
                }
                if (m_widgetManager != null)
                {
                    m_widgetManager.Close();
                }
                Visible = false;
                Controls.Remove(ucSearchBar);
                ucSearchBar.Dispose();
                this.InitSearchBar(ChannelType);
                this.AdaptResolution();

                pnlBG.Location = tbLayoutPanel.Location;
                pnlBG.Size = tbLayoutPanel.Size;
                lbChannelType.Location = new Point(tbLayoutPanel.Location.X, 0);
                // Emptied so that LoadWidgetLayout does not add a second set of launchers over the
                // first.
                tbLayoutPanel.Controls.Clear();
                LoadWidgetLayout();
                Visible = true;
            }
        }

        /// <summary>
        /// Layout loading is left to the timer's first tick instead of running inside Load.
        /// </summary>
        private void UcDeskPageLoad(object sender, EventArgs e)
        {
            m_Timer.Start();
        }

        /// <summary>
        /// An unknown id returns silently. HotSpot accepts any widget, while other channels accept
        /// only widgets whose WidgetType equals the channel's int value; e.g. channel value 3 and
        /// widget type 5 is rejected with no message. WidgetManager.AddWidget returns the new cell,
        /// or null, which leads to the message that the channel is full.
        /// </summary>
        public void AddWidgetInDesk(string id)
        {
            var widgetInfo = WidgetGalleryService.Instance.GetWidgetInfo(id);
            if (widgetInfo == null)
            {
                return;
            }
            if ((ChannelType != ChannelTypes.HotSpot) && ((int)ChannelType != widgetInfo.WidgetType))
            {
                return;
            }

            var widgetLayout = WidgetManager.AddWidget(widgetInfo, (int)ChannelType);
            if (widgetLayout != null)
            {
                var wbLauncher = GetCustomWebBrowserLauncher(widgetLayout, widgetInfo);
                // TableLayoutPanel spans must be at least 1, so a zero span is skipped and the
                // default span of 1 remains.
                if (widgetLayout.RowSpan != 0)
                {
                    tbLayoutPanel.SetRowSpan(wbLauncher, widgetLayout.RowSpan);
                }
                if (widgetLayout.ColSpan != 0)
                {
                    tbLayoutPanel.SetColumnSpan(wbLauncher, widgetLayout.ColSpan);
                }
                // Controls.Add with column and row places the launcher at its stored cell.
                tbLayoutPanel.Controls.Add(wbLauncher, widgetLayout.Col, widgetLayout.Row);
                MelneVoMessageBox.Show("提示", "添加成功", Buttons.OK, Icons.Information);
            }
            else
            {
                MelneVoMessageBox.Show("提示", "当前栏目已经满了，请删除一些不常用的", Buttons.OK, Icons.Information);
            }

        }

        /// <summary>
        /// Adds one launcher per stored layout whose widget info still exists and skips the rest.
        /// Layout is suspended across the adds so that the table arranges once, and the returned
        /// list is cleared after use.
        /// </summary>
        private void LoadWidgetLayout()
        {
            var widgetLayouts = WidgetLayoutService.Instance.GetWidgetLayouts((int)ChannelType);
            if (widgetLayouts == null)
            {
                return;
            }
            tbLayoutPanel.SuspendLayout();
            foreach (var widgetLayout in widgetLayouts)
            {
                var widgetInfo = WidgetGalleryService.Instance.GetWidgetInfo(widgetLayout.Id);
                if (widgetInfo != null)
                {
                    var wbLauncher = GetCustomWebBrowserLauncher(widgetLayout, widgetInfo);
                    tbLayoutPanel.SetColumnSpan(wbLauncher, widgetLayout.ColSpan);
                    tbLayoutPanel.SetRowSpan(wbLauncher, widgetLayout.RowSpan);
                    tbLayoutPanel.Controls.Add(wbLauncher, widgetLayout.Col, widgetLayout.Row);
                }
            }
            tbLayoutPanel.ResumeLayout();
            widgetLayouts.Clear();
        }

        /// <summary>
        /// Raises the table, search bar and add button above the page's other controls.
        /// </summary>
        public void ShowWidgetItems()
        {
            tbLayoutPanel.BringToFront();
            ucSearchBar.BringToFront();
            pbAddWidget.BringToFront();
        }

        /// <summary>
        /// Builds a launcher for one widget. It wires an API object whose flyout refers back to the
        /// launcher, then hooks flyout and offline changes. It sets m_TempWidgetPath before
        /// Navigate, which builds the URL from it, then hooks close, setting and document events
        /// before setting size, layout, info and config. An exception in these steps is shown in a
        /// message box, and the partly set-up launcher is still returned.
        /// </summary>
        private BrowserControl GetCustomWebBrowserLauncher(WidgetLayoutModel widgetLayoutModel, WidgetInfoModel widgetInfo)
        {
            ResolutionDPIHelper.IsNeedInit = true;
            var wbLauncher = new WebBrowserLauncher(widgetInfo.WidgetType)
            {
                Margin = new Padding(0)
            };
            try
            {
                var widgetApiObject = new WidgetApiObject();
                wbLauncher.SetApiObject(widgetApiObject);
                wbLauncher.ApiObject.Widget.Flyout.WebBrowserControl = wbLauncher;
                wbLauncher.ApiObject.Widget.Flyout.onFlyoutVisibleChanged += Flyout_onFlyoutVisibleChanged;
                wbLauncher.ApiObject.Widget.Offline.onOfflineVisibleChanged += Offline_onOfflineVisibleChanged;

                wbLauncher.ApiObject.Widget.Settings.WidgetPath = widgetInfo.Path;
                m_TempWidgetPath = widgetInfo.Path;
                this.Navigate(wbLauncher);
                wbLauncher.OnWidgetClose += webBrowserLauncher_OnWidgetCloseHandler;
                wbLauncher.OnWidgetSetting += customWebBrowserLauncher_OnWidgetSetting;

                wbLauncher.OnWidgetDocCompleted += m_TempWebControl_OnWidgetDocCompleted;

                // The width is the widget width minus GetDpiPercent / SizePercent, truncated to
                // int, then scaled; e.g. width 280 with both values 1.25 gives 280 − 1 = 279
                // before scaling.
                wbLauncher.Size = ResolutionDPIHelper.GetTransSize((int)(widgetInfo.Width - GlobalValue.GetDpiPercent() / GlobalValue.SizePercent),
                    (int)(widgetInfo.Height - GlobalValue.GetDpiPercent() / GlobalValue.SizePercent));


                wbLauncher.ChannelType = ChannelType;
                wbLauncher.WidgetLayout = widgetLayoutModel;
                wbLauncher.WidgetInfo = widgetInfo;
                // Builds store path \ widget path \ config.xml.
                var path = string.Format("{0}\\{1}\\config.xml",
                    MelneVoPathHelper.WidgetStorePath,
                    widgetInfo.Path);
                wbLauncher.WidgetConfig = WidgetConfigService.Instance.GetWidgetConfig(path);
                wbLauncher.Location = new Point(0, 0);
                wbLauncher.IsInjectScript = true;
                wbLauncher.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
            }
            catch (Exception ex)
            {
                MelneVoMessageBox.Show("异常!", ex.Message, Buttons.OK, Icons.Information);

            }
            return wbLauncher;
        }

        /// <summary>
        /// Loads index.html only when offline mode is off and the network is up; any other case
        /// loads Offline.html. The URL is server root / m_TempWidgetPath / page name.
        /// </summary>
        private void Navigate(BrowserControl browserControl)
        {
            var htmlName = !GlobalValue.IsOffLineMode && GlobalValue.IsNetWorkOK ? "index.html" : "Offline.html";
            browserControl.Navigate(MelneVoPathHelper.WidgetServerRoot + "/" + m_TempWidgetPath + "/" + htmlName);
        }

        /// <summary>
        /// Passes launcher document completion to the one-argument overload, which zooms and hides
        /// a control.
        /// </summary>
        void m_TempWebControl_OnWidgetDocCompleted(object sender, EventArgs e)
        {
            WebBrowser_DocumentCompleted(sender);
        }

        private void Offline_onOfflineVisibleChanged(object sender, OfflineArgs args)
        {
            var isShowOffline = args.IsShowOffline;
        }

        /// <summary>
        /// Zooms the page, then hides the first child control of the browser's parent. When the
        /// sender is not a WidgetsBroswer, ZoomWeb returns early and nothing is hidden.
        /// </summary>
        private void WebBrowser_DocumentCompleted(object sender)
        {
            var swbrowser = sender as WidgetsBroswer;
            this.ZoomWeb(swbrowser, GlobalValue.SizePercent);
            if (swbrowser != null)
            {
                swbrowser.Parent.Controls[0].Visible = false;
            }
        }

        /// <summary>
        /// Returns early unless a body has loaded. At 144 dpi (ratio 1.5) with per 1.0 and zoom
        /// needed, it zooms to 1.5, then to 1.0 / 1.5 ≈ 0.67 when DPI scaling is in use. Without
        /// zoom it uses 1, then 1 / 1.5. At 96 dpi or less it zooms to per only when zoom is
        /// needed, and otherwise makes no call.
        /// </summary>
        private void ZoomWeb(WidgetsBroswer wbrowser, double per)
        {
            if (wbrowser == null || wbrowser.Document == null || wbrowser.Document.Body == null)
            {
                return;
            }
            if (ResolutionDPIHelper.IsNeedZoom() && this.m_CurDpi > m_NorDpi)
            {

                wbrowser.Zoom(per * m_DpiChangePercent);

                if (ResolutionDPIHelper.IsUseDpiScaling())
                {

                    wbrowser.Zoom(per / m_DpiChangePercent);
                }

            }
            else if (!ResolutionDPIHelper.IsNeedZoom() && this.m_CurDpi > m_NorDpi)
            {
                wbrowser.Zoom(1);
                if (ResolutionDPIHelper.IsUseDpiScaling())
                {
                    wbrowser.Zoom(1 / m_DpiChangePercent);
                }

            }
            if (ResolutionDPIHelper.IsNeedZoom() && this.m_CurDpi <= m_NorDpi)
            {
                wbrowser.Zoom(per);
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// The view type is set before GetViewControl, which picks the popup size by type; a sender
        /// that is not a launcher is ignored.
        /// </summary>
        private void customWebBrowserLauncher_OnWidgetSetting(object sender, EventArgs e)
        {
            m_WbFlyoutLauncher = sender as WebBrowserLauncher;
            if (m_WbFlyoutLauncher == null)
            {
                return;
            }
            m_WidgetViewType = WidgetViewTypes.Settings;
            GetViewControl("Setting.html");
            m_WbFlyoutLauncher.OnShowSettings();
            ShowWidgetView(m_WidgetViewer, m_WbFlyoutLauncher);
        }
        #region event flyout
        /// <summary>
        /// Showing builds and opens the flyout view for the sending launcher; hiding closes
        /// whatever view is open.
        /// </summary>
        private void Flyout_onFlyoutVisibleChanged(object sender, FlyoutArgs args)
        {
            // switch into Flyout widget view 
            m_WbFlyoutLauncher = sender as WebBrowserLauncher;
            if (m_WbFlyoutLauncher != null)
            {
                if (args.IsShowFlyout)
                {
                    m_WidgetViewType = WidgetViewTypes.Flyout;
                    this.GetViewControl("Flyout.html");
                    m_WbFlyoutLauncher.OnFlyoutShow();
                    ShowWidgetView(m_WidgetViewer, m_WbFlyoutLauncher);
                }
                else
                {
                    CloseWidgetView();
                }
            }
        }
        #endregion
        /// <summary>
        /// Creates the popup browser for m_WbFlyoutLauncher. A config read failure is swallowed,
        /// and the widget's own size is used in that case; otherwise the config's settings or
        /// flyout size applies. The popup shares the launcher's API object. The anchor sums the
        /// launcher, table and page locations, e.g. (140, 160) + (123, 64) + (0, 0) gives X 263 and
        /// Y 160 + 64 − 20 = 204.
        /// </summary>
        private void GetViewControl(string view)
        {
            var widgetInfo = m_WbFlyoutLauncher.WidgetInfo;
            WidgetConfigModel widgetConfigModel = null;
            try
            {
                var path = string.Format("{0}{1}\\config.xml", MelneVoPathHelper.WidgetStorePath, widgetInfo.Path);
                widgetConfigModel = WidgetConfigService.Instance.GetWidgetConfig(path);
            }
            catch
            {
            }
            var width = widgetInfo.Width;
            var height = widgetInfo.Height;
            if (widgetConfigModel != null)
            {
                switch (this.m_WidgetViewType)
                {
                    case WidgetViewTypes.Settings:
                        width = widgetConfigModel.SettingSize.Width;
                        height = widgetConfigModel.SettingSize.Height;
                        break;
                    case WidgetViewTypes.Flyout:
                        width = widgetConfigModel.FlyoutSize.Width;
                        height = widgetConfigModel.FlyoutSize.Height;
                        break;
                }
            }
            m_WidgetViewer = new PopupBrowserControl
            {
                IsInjectScript = true,
                ChannelType = ChannelType,
                Width = width,
                Height = height
            };
            m_WidgetViewer.SetApiObject(m_WbFlyoutLauncher.ApiObject);
            m_WidgetViewer.SetUrl(MelneVoPathHelper.WidgetServerRoot + "/" + widgetInfo.Path + "/" + view);
            m_WbShowSettingX = m_WbFlyoutLauncher.Location.X + tbLayoutPanel.Location.X + this.Location.X;
            m_WbShowSettingY = m_WbFlyoutLauncher.Location.Y + tbLayoutPanel.Location.Y + Location.Y - 20;
        }

        /// <summary>
        /// Snapshots and masks the desk, then moves the launcher, disabled, into a new panel next
        /// to the popup. Adding it there takes it out of the table, since a control has one parent.
        /// The panel's width is the two widths + 40 and its height is the larger height + 40; e.g.
        /// a 280×160 launcher and a 300×400 popup give 620×440.
        /// </summary>
        public void ShowWidgetView(BrowserControl browser, WebBrowserLauncher wbLauncher)
        {
            m_IsNotClosed = true;
            this.m_pbxDeskPage = GetDeskPictureBox(wbLauncher);

            this.ShowMask(m_pbxDeskPage);
            this.m_pnlWidgetViewer = new Panel
            {
                BackgroundImage = DeskPage.SettingBG,
                BackgroundImageLayout = ImageLayout.Stretch
            };
            m_pnlWidgetViewer.Controls.Add(wbLauncher);

            m_pnlWidgetViewer.Controls.Add(browser);

            wbLauncher.Enabled = false;
            // The popup's config size is scaled here; the launcher already has its scaled size.
            browser.Size = ResolutionDPIHelper.GetTransSize(browser.Width, browser.Height);

            m_pnlWidgetViewer.Size = new Size(wbLauncher.Width + browser.Width + 40, Math.Max(wbLauncher.Height, browser.Height) + 40);
            browser.WebBrowser.DocumentCompleted += WebBrowser_DocumentCompleted;

            var direction = ViewerDriection.RightDown;
            wbLauncher.Location = new Point(15, 15);
            browser.Location = new Point(wbLauncher.Width + 15 + 10, 15);

            // Puts the launcher, drawn at (15, 15) in the panel, back over its anchor; the + 20
            // undoes the − 20 applied in GetViewControl.
            m_pnlWidgetViewer.Location = new Point(m_WbShowSettingX - 15, m_WbShowSettingY - 15 + 20);

            int tempCount = 0;

            // If the panel passes the right edge of the primary screen's working area, the popup
            // goes on the left and the panel shifts left by the popup width + 10.
            if (m_pnlWidgetViewer.Location.X + m_pnlWidgetViewer.Width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                wbLauncher.Location = new Point(browser.Width + 15 + 10, 15);
                browser.Location = new Point(15, 15);
                m_pnlWidgetViewer.Location = new Point(m_WbShowSettingX - 15 - browser.Width - 10, m_WbShowSettingY - 15 + 20);
                direction = ViewerDriection.LeftDown;
                tempCount++;
            }

            // If the panel passes the bottom edge, the launcher moves down to line up with the
            // popup's bottom and the panel moves up. If both edges overflow, the count of 2
            // selects LeftUp.
            if (m_pnlWidgetViewer.Location.Y + m_pnlWidgetViewer.Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                wbLauncher.Location = new Point(wbLauncher.Location.X, browser.Height - wbLauncher.Height + 15);
                browser.Location = new Point(browser.Location.X, browser.Location.Y);
                m_pnlWidgetViewer.Location = new Point(m_pnlWidgetViewer.Location.X, m_pnlWidgetViewer.Location.Y + wbLauncher.Height - m_pnlWidgetViewer.Height + 20 + 20);

                direction = ViewerDriection.RightUp;

                tempCount++;
            }

            if (tempCount == 2)
            {
                direction = ViewerDriection.LeftUp;
            }

            // Clips the panel to a shape joining the two rectangles, with 5 as both numeric
            // arguments, and the chosen direction.
            var graphicsPath = DrawingHelper.GetWidgetViewerBgPath(new Rectangle(wbLauncher.Location.X, wbLauncher.Location.Y, wbLauncher.Width, wbLauncher.Height),
                new Rectangle(browser.Location.X, browser.Location.Y, browser.Width, browser.Height), 5, 5, direction);

            m_pnlWidgetViewer.Region = new Region(graphicsPath);

            this.m_pbxBlackMask.Controls.Add(m_pnlWidgetViewer);

            // Each open creates a new mask, so the click handler is attached to that mask only.
            m_pbxBlackMask.MouseClick += m_PicBox_MouseClick;
            m_pnlWidgetViewer.BringToFront();
        }
        #endregion
        /// <summary>
        /// SnapWeb runs first, so the capture shows picture snapshots instead of live browsers. The
        /// capture is taken before the overlay is added to the desk box, so it does not include
        /// itself. Setting the mask's Parent is replaced when the mask is added into m_pbxParentBg.
        /// </summary>
        private void ShowMask(PictureBox pbxDeskPage)
        {
            this.SnapWeb();
            this.m_pbxBlackMask = new PictureBox
            {
                Image = DeskPage.FormBG,
                BackColor = System.Drawing.Color.Transparent,
                Size = ResolutionDPIHelper.GetFullScreenSize(),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Location = new Point(0, 0),
                Visible = true,
                Parent = pbxDeskPage.Parent
            };
            this.m_pbxParentBg = new PictureBox
            {
                BackColor = System.Drawing.Color.Transparent,
                BackgroundImage = ScreenCapture.CaptureScreen(pbxDeskPage),
                Size = ResolutionDPIHelper.GetFullScreenSize(),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Location = new Point(0, 0),
                Visible = true,

            };
            m_pbxParentBg.Controls.Add(m_pbxBlackMask);
            pbxDeskPage.Controls.Add(m_pbxParentBg);
            m_pbxParentBg.BringToFront();
        }

        /// <summary>
        /// Document completion for the popup browser hooked in ShowWidgetView; applies the same
        /// zoom as the launchers.
        /// </summary>
        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var browser = (WidgetsBroswer)sender;
            this.ZoomWeb(browser, GlobalValue.SizePercent);
        }

        /// <summary>
        /// In the settings view a true result from OnSettingClosed keeps the view open; any other
        /// click closes it.
        /// </summary>
        private void m_PicBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.m_WidgetViewType == WidgetViewTypes.Settings)
            {
                if (m_WidgetViewer.OnSettingClosed())
                {
                    return;
                }
            }

            this.CloseWidgetView();
        }

        /// <summary>
        /// Disposes the popup and returns the launcher to its stored cell and spans. It removes and
        /// disposes the overlay and its images, then re-enables the launcher and swaps the live
        /// table back in. Last, it refreshes the launcher after settings or hides its flyout, then
        /// clears m_WbFlyoutLauncher.
        /// </summary>
        public void CloseWidgetView()
        {
            m_WidgetViewer.Dispose();
            m_WidgetViewer = null;
            var widgetLayout = m_WbFlyoutLauncher.WidgetLayout;
            this.tbLayoutPanel.SuspendLayout();
            // The launcher goes back into the table before m_pbxParentBg is disposed; left inside
            // the viewer panel, it would be disposed along with it.
            tbLayoutPanel.Controls.Add(m_WbFlyoutLauncher, widgetLayout.Col, widgetLayout.Row);
            tbLayoutPanel.SetColumnSpan(m_WbFlyoutLauncher, widgetLayout.ColSpan);
            tbLayoutPanel.SetRowSpan(m_WbFlyoutLauncher, widgetLayout.RowSpan);
            this.tbLayoutPanel.ResumeLayout();
            if (m_pbxDeskPage != null)
            {
                m_pbxDeskPage.Controls.Remove(m_pbxParentBg);
            }


            if (m_pbxBlackMask != null)
            {
                m_pbxBlackMask.Image.Dispose();
            }

            if (m_pbxParentBg != null && m_pbxParentBg.BackgroundImage != null)
            {
                m_pbxParentBg.BackgroundImage.Dispose();
            }
            if (m_pbxParentBg != null)
            {
                // Disposes the mask and the viewer panel that it holds.
                m_pbxParentBg.Dispose();
            }
            if (m_WbFlyoutLauncher != null)
            {
                m_WbFlyoutLauncher.InitState();
                m_WbFlyoutLauncher.Enabled = true;
            }
            this.ResumeDesk();
            m_IsNotClosed = false;

            if (m_WbFlyoutLauncher != null)
            {
                if (m_WidgetViewType == WidgetViewTypes.Settings)
                {
                    // Reloads the launcher's page after the settings view closes.
                    m_WbFlyoutLauncher.WebBrowser.Refresh();
                }
                else
                {
                    m_WbFlyoutLauncher.OnFlyoutHide();
                }
            }
            m_WbFlyoutLauncher = null;
        }

        /// <summary>
        /// Walks up from the control itself through its parents and returns the first PictureBox,
        /// or null when none is found.
        /// </summary>
        protected static PictureBox GetDeskPictureBox(Control control)
        {
            while (control != null)
            {
                if (control is PictureBox)
                {
                    break;
                }
                control = control.Parent;
            }
            return control as PictureBox;
        }



        /// <summary>
        /// A close request from a launcher becomes a delete of that launcher's stored layout.
        /// </summary>
        private void webBrowserLauncher_OnWidgetCloseHandler(object sender, EventArgs e)
        {
            var wbLauncher = sender as WebBrowserLauncher;
            if (wbLauncher != null)
            {
                var widgetLayout = wbLauncher.WidgetLayout;
                DeleteWidgetInDesk(widgetLayout);
            }
        }

        /// <summary>
        /// Cancel changes nothing. On OK, the control at the stored column and row is removed from
        /// the table and disposed, and the layout is deleted for this channel.
        /// </summary>
        public void DeleteWidgetInDesk(WidgetLayoutModel widgetLayoutModel)
        {
            var dlgrt = MelneVoMessageBox.Show("删除", "是否删除？", Buttons.OKCancel, Icons.Information);
            if (dlgrt == DialogResult.OK)
            {
                var control = tbLayoutPanel.GetControlFromPosition(widgetLayoutModel.Col, widgetLayoutModel.Row);
                tbLayoutPanel.Controls.RemoveAt(tbLayoutPanel.Controls.GetChildIndex(control));
                control.Dispose();
                WidgetLayoutService.Instance.DeleteWidgetLayout(widgetLayoutModel.Id, (int)ChannelType);
            }
        }

        /// <summary>
        /// Removes the overlay, disposes its two images and swaps the live table back. It does not
        /// dispose the overlay boxes, return a launcher or clear IsNotClosed.
        /// </summary>
        public void CloseBlackMask()
        {
            m_pbxDeskPage.Controls.Remove(m_pbxParentBg);
            m_pbxBlackMask.Image.Dispose();
            m_pbxParentBg.BackgroundImage.Dispose();
            ResumeDesk();
        }

        /// <summary>
        /// Closing the add-widget form also closes its owner form, then brings the page's
        /// grandparent control to the front.
        /// </summary>
        private void widgetManager_Closing(object sender, CancelEventArgs e)
        {
            var form = (Form)sender;
            form.Owner.Close();
            if (Parent != null && Parent.Parent != null)
            {
                Parent.Parent.BringToFront();
            }
        }

        #region SnapShot

        /// <summary>
        /// Rebuilds tbPicture off-screen at (-1900, -1000) with one RoundPictureBox per launcher,
        /// each placed at that launcher's cell and spans. It then swaps places: the snapshot goes
        /// to the table's location and the table goes off-screen. An item that throws, such as a
        /// non-launcher at that index or an index beyond the table's controls, is skipped.
        /// </summary>
        public void SnapWeb()
        {
            var widgetLayouts = WidgetLayoutService.Instance.GetWidgetLayouts((int)ChannelType);
            tbPicture.Location = new Point(-1900, -1000);
            tbPicture.Controls.Clear();
            tbPicture.Size = tbLayoutPanel.Size;
            if (widgetLayouts == null)
            {
                return;
            }
            tbPicture.SuspendLayout();
            for (var i = 0; i < widgetLayouts.Count; i++)
            {
                try
                {
                    var picBox = new RoundPictureBox();
                    // Controls are read by index i, so this relies on the table holding launchers
                    // in the same count as the stored layouts.
                    var wbLauncher = (WebBrowserLauncher)tbLayoutPanel.Controls[i];
                    picBox.Size = wbLauncher.Size;
                    picBox.Margin = new Padding(0);
                    picBox.Image = ScreenCapture.CaptureWebBrowser(wbLauncher.WebBrowser);
                    tbPicture.Controls.Add(picBox, wbLauncher.WidgetLayout.Col, wbLauncher.WidgetLayout.Row);
                    tbPicture.SetColumnSpan(picBox, wbLauncher.WidgetLayout.ColSpan);
                    tbPicture.SetRowSpan(picBox, wbLauncher.WidgetLayout.RowSpan);
                }
                catch
                {
                }
            }
            tbPicture.ResumeLayout();
            tbPicture.Location = tbLayoutPanel.Location;
            tbLayoutPanel.Location = new Point(-1900, -1000);
            widgetLayouts.Clear();
        }

        /// <summary>
        /// Undoes SnapWeb's swap; the table takes the location tbPicture had, and the snapshot
        /// moves off-screen.
        /// </summary>
        public void ResumeDesk()
        {
            tbLayoutPanel.Location = tbPicture.Location;
            tbPicture.Location = new Point(-1900, -1000);
        }
        #endregion

        /// <summary>
        /// Looks the table up by its child index, which returns the same instance as tbLayoutPanel.
        /// </summary>
        public TableLayoutPanel GetTabLayoutPanel()
        {
            int idtPanel = this.Controls.GetChildIndex(tbLayoutPanel);
            return (TableLayoutPanel)this.Controls[idtPanel];
        }

        /// <summary>
        /// Reloads every launcher with Offline.html or index.html, using each launcher's own widget
        /// path.
        /// </summary>
        public void SwitchWidgetViewMode(bool isOffLine)
        {
            foreach (Control control in tbLayoutPanel.Controls)
            {
                if (control is WebBrowserLauncher)
                {
                    var wbLauncher = (WebBrowserLauncher)control;
                    var htmlName = isOffLine ? "Offline.html" : "index.html";
                    var path = wbLauncher.WidgetInfo.Path;
                    wbLauncher.WebBrowser.Navigate(MelneVoPathHelper.WidgetServerRoot + "/" + path + "/" + htmlName);
                }
            }
        }

        #region Event
        /// <summary>
        /// 添加Widget
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void pbAddWidget_Click(object sender, EventArgs e)
        {
            // The hover image is set on click; the MouseDown, Enter and Leave handlers below
            // switch among pressed, hover and normal images.
            this.pbAddWidget.Image = DeskPage.AddWidget_h;
            var maskForm = WebBrowserManager.Instance.CreateMaskForm(WebBrowserManager.Instance.ChannelForm, ChannelTypes.None);
            // The button's parent is pnlDropList and its parent is this page; the static field is
            // replaced on every click.
            m_widgetManager = new frmAddWidget((ucDeskPage)pbAddWidget.Parent.Parent, maskForm);

            m_widgetManager.Closing += widgetManager_Closing;

            m_widgetManager.Show();
        }

        public void pbAddWidget_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbAddWidget.Image = DeskPage.AddWidget_c;
        }

        public void pbAddWidget_MouseEnter(object sender, EventArgs e)
        {
            this.pbAddWidget.Image = DeskPage.AddWidget_h;
        }

        public void pbAddWidget_MouseLeave(object sender, EventArgs e)
        {
            this.pbAddWidget.Image = DeskPage.AddWidget_n;
        }

        private void pbDroplist_Click(object sender, EventArgs e)
        {
            this.pbDroplist.Image = DeskPage.logo_h;
            // Each click toggles the menu panel, which the designer starts hidden.
            pnlMenu.Visible = !pnlMenu.Visible;
        }

        private void pbDroplist_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbDroplist.Image = DeskPage.logo_c;
        }

        private void pbDroplist_MouseEnter(object sender, EventArgs e)
        {
            this.pbDroplist.Image = DeskPage.logo_h;
        }

        private void pbDroplist_MouseLeave(object sender, EventArgs e)
        {
            this.pbDroplist.Image = DeskPage.logo_n;
        }

        /// <summary>
        /// GetInstance may return null, in which case nothing is shown; otherwise the settings form
        /// opens modally and centred.
        /// </summary>
        private void lbSystemCfg_Click(object sender, EventArgs e)
        {
            var systemsettings = frmSystemSettings.GetInstance();
            if (systemsettings != null)
            {
                systemsettings.StartPosition = FormStartPosition.CenterScreen;
                systemsettings.ShowDialog();
            }
        }

        /// <summary>
        /// Menu labels turn orange on hover and back to white on leave.
        /// </summary>
        private void lbSystemCfg_MouseEnter(object sender, EventArgs e)
        {
            this.lbSystemCfg.ForeColor = Color.Orange;
        }

        private void lbSystemCfg_MouseLeave(object sender, EventArgs e)
        {
            this.lbSystemCfg.ForeColor = Color.White;
        }

        /// <summary>
        /// Opens the about page modally, with its own background image.
        /// </summary>
        private void lbAboutUs_Click(object sender, EventArgs e)
        {
            var frmAbout = new frmAboutChild(MelneVoPathHelper.HtmlAboutUsPath, DeskPage.trayAboutUsbg)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            frmAbout.ShowDialog();
        }

        private void lbAboutUs_MouseEnter(object sender, EventArgs e)
        {
            this.lbAboutUs.ForeColor = Color.Orange;
        }

        private void lbAboutUs_MouseLeave(object sender, EventArgs e)
        {
            this.lbAboutUs.ForeColor = Color.White;
        }

        private void lbContactUs_Click(object sender, EventArgs e)
        {
            // Opens the contact page in the browser window for this channel.
            WebBrowserManager.Instance.ShowWebBrowser("http://desk.example/aboutus/contactus.html", ChannelType, null);
        }

        private void lbContactUs_MouseEnter(object sender, EventArgs e)
        {
            this.lbContactUs.ForeColor = Color.Orange;
        }

        private void lbContactUs_MouseLeave(object sender, EventArgs e)
        {
            this.lbContactUs.ForeColor = Color.White;
        }

        private void lbCopyRight_Click(object sender, EventArgs e)
        {
            var frmCopyRight = new frmAboutChild(MelneVoPathHelper.HtmlCopyrightPolicyPath, DeskPage.trayCopyrightPolicybg) { StartPosition = FormStartPosition.CenterScreen };
            frmCopyRight.ShowDialog();
        }

        private void lbCopyRight_MouseEnter(object sender, EventArgs e)
        {
            this.lbCopyRight.ForeColor = Color.Orange;
        }

        private void lbCopyRight_MouseLeave(object sender, EventArgs e)
        {
            this.lbCopyRight.ForeColor = Color.White;
        }

        /// <summary>
        /// Exits the application only after OK in the confirmation box.
        /// </summary>
        private void lbExit_Click(object sender, EventArgs e)
        {
            var dlgrt = MelneVoMessageBox.Show("提示", "确定要退出吗?", Buttons.OKCancel, Icons.Information);
            if (dlgrt == DialogResult.OK)
            {
                Application.Exit();
            }
        }

        private void lbExit_MouseEnter(object sender, EventArgs e)
        {
            this.lbExit.ForeColor = Color.Orange;
        }

        private void lbExit_MouseLeave(object sender, EventArgs e)
        {
            this.lbExit.ForeColor = Color.White;
        }
        #endregion
    }
}
