/*
 * Runs the tabs of one browser window. Each tab page holds a BrowserControl whose WidgetsBroswer
 * is wired to handlers here, and the page and the control point at each other through Tag.
 * Navigation, history, document-completed and tab-selection events all lead to CheckCommandState,
 * which rebuilds a BrowserCommands mask for the selected tab and raises CommandStateChanged. Tabs
 * close through Close or through the page's own Quit event; when the last tab goes, the TabControl
 * is hidden, and in the Quit case OnClosed is also raised. Release tears everything down and must
 * be the last call, because it clears the TabControl reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MelneVo.Helpers;

namespace MelneVo.CustomWebBrowser
{
    public class WindowManager
    {
        #region 初始化

        /// <summary>
        /// The TabControl passed to the constructor. All tab state lives in its TabPages rather
        /// than in a separate list here.
        /// </summary>
        private TabControl m_TabControl;

        /// <summary>
        /// Win32 call used by Release; passing -1 for both sizes asks Windows to trim the process
        /// working set.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, IntPtr min, IntPtr max);
            
            
        public WindowManager(TabControl tabControl)
        {
            m_TabControl = tabControl;
            // Selecting another tab refreshes the command state; Release removes this same
            // handler.
            m_TabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
        }

        /// <summary>
        /// 释放浏览器事件
        /// </summary>
        /// <param name="tabPage"></param>
        public void ReleaseBrowserEvent(TabPage tabPage)
        {
            // Only direct children of the page are checked, which matches New adding the
            // BrowserControl straight to the page. Each -= with a new delegate still removes the
            // handler added in New, because delegates compare equal by target and method.
            foreach (Control tabCtrlCollection in tabPage.Controls)
            {
                if (tabCtrlCollection is BrowserControl)
                {
                    BrowserControl browserCtrl = (BrowserControl)tabCtrlCollection;
                    browserCtrl.WebBrowser.StatusTextChanged -= new EventHandler(WebBrowser_StatusTextChanged);
                    browserCtrl.WebBrowser.DocumentTitleChanged -= new EventHandler(WebBrowser_DocumentTitleChanged);
                    browserCtrl.WebBrowser.CanGoBackChanged -= new EventHandler(WebBrowser_CanGoBackChanged);
                    browserCtrl.WebBrowser.CanGoForwardChanged -= new EventHandler(WebBrowser_CanGoForwardChanged);
                    browserCtrl.WebBrowser.Navigated -= new WebBrowserNavigatedEventHandler(WebBrowser_Navigated);
                    browserCtrl.WebBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(WebBrowser_DocumentCompleted);
                    browserCtrl.WebBrowser.Quit -= new EventHandler(WebBrowser_Quit);
                }
            }
        }

        /// <summary>
        /// 关闭Tab页面
        /// </summary>
        /// <param name="i">
        /// 0关闭当前页，1关闭其他页，2关闭全部
        /// </param>
        public void Close(int i)
        {
            // Both values are read before any removal, so idx is the closed tab's old position.
            TabPage tabPage = m_TabControl.SelectedTab;
            int idx = m_TabControl.SelectedIndex;

            if (tabPage != null)
            {
                // Any other value of i closes nothing. With no selected tab the method does
                // nothing at all, not even hide the control.
                switch (i)
                {
                    case 0:
                        ReleaseBrowserEvent(tabPage);
                        m_TabControl.TabPages.Remove(tabPage);
                        // Chooses the neighbour to select. Example: with tabs A, B, C, closing B
                        // (idx 1) leaves two tabs and 1 < 2, so C is selected; closing C (idx 2)
                        // gives 2 < 2 false, so B at 1 is selected; closing the only tab selects
                        // nothing.
                        if (idx < m_TabControl.TabCount)
                        {
                            m_TabControl.SelectTab(idx);
                        }
                        else if (idx > 0)
                        {
                            m_TabControl.SelectTab(idx - 1);
                        }

                        tabPage.Dispose();
                        break;

                    case 1:
                        // Iterates a copied list, because removing pages from the live collection
                        // while enumerating it would throw.
                        foreach (TabPage tpg in m_TabControl.TabPages.Cast<TabPage>().ToList())
                        {
                            if (tpg != tabPage)
                            {
                                ReleaseBrowserEvent(tpg);
                                m_TabControl.TabPages.Remove(tpg);
                                tpg.Dispose();
                            }
                        }

                        break;

                    case 2:
                        foreach (TabPage tpg in m_TabControl.TabPages.Cast<TabPage>().ToList())
                        {
                            ReleaseBrowserEvent(tpg);
                            m_TabControl.TabPages.Remove(tpg);
                            tpg.Dispose();
                        }

                        break;

                    default:
                        break;
                }

                //Browser关闭时会关闭其所属TabPage，如果最后一个TabPage被关闭时，将TabControl隐藏
                if (m_TabControl.TabPages.Count == 0)
                {
                    // The control is only hidden; unlike the Quit path, this path does not raise
                    // OnClosed.
                    m_TabControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// 新建Tab页面
        /// </summary>
        public WidgetsBroswer New()
        {
            // Each call adds one page, so New never reuses an existing tab.
            TabPage tpg = new TabPage();
            tpg.Text = Properties.Resources.DefaultBrowserTitle;
            tpg.BorderStyle = BorderStyle.None;

            // Add BrowserControl
            BrowserControl browserControl = new BrowserControl
            {
                Tag = tpg,
                IsInjectScript = false,
                Dock = DockStyle.Fill
            };
            // Two-way link: ActiveBrowser goes from page to control through tpg.Tag, and the event
            // handlers go from control back to page through browserControl.Tag.
            tpg.Tag = browserControl;
            tpg.Controls.Add(browserControl);
            // StatusText Event
            browserControl.WebBrowser.StatusTextChanged += new EventHandler(WebBrowser_StatusTextChanged);
            // DocumentTitle Event
            browserControl.WebBrowser.DocumentTitleChanged += new EventHandler(WebBrowser_DocumentTitleChanged);
            // CanGoBack Event
            browserControl.WebBrowser.CanGoBackChanged += new EventHandler(WebBrowser_CanGoBackChanged);
            // CanGoForward Event
            browserControl.WebBrowser.CanGoForwardChanged += new EventHandler(WebBrowser_CanGoForwardChanged);
            // Navigated Event
            browserControl.WebBrowser.Navigated += new WebBrowserNavigatedEventHandler(WebBrowser_Navigated);
            // DocumentCompleted Event
            browserControl.WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WebBrowser_DocumentCompleted);
            // Quit Event
            browserControl.WebBrowser.Quit += new EventHandler(WebBrowser_Quit);

            // Adding and then selecting the page makes the new tab active, so ActiveBrowser
            // returns its browser right after New. The control is shown again in case it was
            // hidden when its last tab closed.
            m_TabControl.TabPages.Add(tpg);
            m_TabControl.SelectedTab = tpg;

            m_TabControl.Visible = true;
            
            // Returns the browser before any navigation; Open is what navigates it.
            return browserControl.WebBrowser;
        }

      

        public void Release()
        {
            // Closes all tabs first so their browser handlers are detached. It then drops the
            // selection handler and all event subscribers by clearing the backing fields.
            Close(2);
            m_TabControl.SelectedIndexChanged -= new EventHandler(tabControl_SelectedIndexChanged);
            m_TabControl = null;
            _OnCommandStateChanged = null;
            _OnClosed = null;
            // Forces a collection and waits for finalizers, then trims the working set on
            // NT-family systems so that freed browser memory leaves the process's resident pages.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
            }

        }
        #endregion       

        #region WebBrowser_Quit

        void WebBrowser_Quit(object sender, EventArgs e)
        {
            // Senders of another type, browsers outside a BrowserControl and controls without a
            // page Tag are all ignored.
            WidgetsBroswer wb = sender as WidgetsBroswer;
            if (wb == null)
            {
                return;
            }
            BrowserControl browserControl = BrowserControlFromBrowser(wb);
            if (browserControl == null)
            {
                return;
            }
            TabPage tp = browserControl.Tag as TabPage;
            if (tp == null)
            {
                return;
            }
            // Removes the page of the browser that quit, whichever tab is selected.
            m_TabControl.TabPages.Remove(tp);
            tp.Dispose();

            if (m_TabControl.TabPages.Count == 0)
            {
                m_TabControl.Visible = false;

                // OnClosed fires only here, after the last tab quits, and passes on the Quit
                // event's own arguments.
                if (_OnClosed != null)
                {
                    _OnClosed(this, e);
                }
            }
        }
        #endregion

        #region Open
        /// <summary>
        /// 打开新地址并创建新Tab页面
        /// </summary>
        /// <param name="url">当前页面打开的URL</param>
        public void Open(String url)
        {
            // Each Open adds a tab; WebBrowserManager relies on this to put another URL into an
            // existing window.
            WidgetsBroswer wb = this.New();

            wb.Navigate(url);
        }

       
        /// <summary>
        /// DocumentCompleted 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            CheckCommandState();
        }

        #endregion

        #region CheckCommandState
        /// <summary>
        /// Events are exposed through explicit add/remove over private fields, so Release can drop
        /// every subscriber by setting those fields to null.
        /// </summary>
        private event EventHandler _OnClosed;

        public event EventHandler OnClosed
        {
            add { _OnClosed += value; }
            remove { _OnClosed -= value; }
        }

        private event EventHandler<CommandStateEventArgs> _OnCommandStateChanged;

        public event EventHandler<CommandStateEventArgs> CommandStateChanged
        {
            add { _OnCommandStateChanged += value; }
            remove { _OnCommandStateChanged -= value; }
        }

        #region WebBrowser_CanGoBackChanged
        void WebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            CheckCommandState();
        }
        void WebBrowser_CanGoForwardChanged(object sender, EventArgs e)
        {
            CheckCommandState();
        }

        void WebBrowser_CanGoBackChanged(object sender, EventArgs e)
        {
            CheckCommandState();
        }

        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckCommandState();
        }

        private void CheckCommandState()
        {
            // With no selected tab the mask stays None, and subscribers receive None.
            BrowserCommands state = BrowserCommands.None;
            if (ActiveBrowser != null)
            {
                if (ActiveBrowser.CanGoBack)
                    state |= BrowserCommands.Back;
                if (ActiveBrowser.CanGoForward)
                    state |= BrowserCommands.Forward;
                if (ActiveBrowser.IsBusy)
                    state |= BrowserCommands.Stop;

                // These five flags are set whenever a tab is selected. Example: a browser that can
                // go back, cannot go forward and is idle gives
                // Back|Home|Search|Reload|Print|PrintPreview = 0xE7.
                state |= BrowserCommands.Home; // 主页 
                state |= BrowserCommands.Search; // 搜索
                state |= BrowserCommands.Print; // 打印
                state |= BrowserCommands.PrintPreview; //打印预览
                state |= BrowserCommands.Reload; //刷新
            }
            OnCommandStateChanged(new CommandStateEventArgs(state));
        }
        #endregion

        #region WebBrowser_DocumentTitleChanged

        void WebBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
            WidgetsBroswer wb = sender as WidgetsBroswer;
            if (wb == null)
            {
                return;
            }
            BrowserControl browserControl = BrowserControlFromBrowser(wb);
            if (browserControl == null)
            {
                return;
            }
            TabPage tp = browserControl.Tag as TabPage;
            if (tp == null)
            {
                return;
            }
            
            // Only the tab text is shortened; the tooltip keeps the whole title. A title of
            // exactly ten characters is kept whole.
            string title = wb.DocumentTitle;
            if (string.IsNullOrEmpty(title))
            {
                title = Properties.Resources.DefaultBrowserTitle;
            }
            else if (title.Length > 10)
            {
                //在2008的系统电脑测试缩放150%时 文字显示出来过长,新版dpi缩放算法下是正常的；
                if (!ResolutionDPIHelper.IsUseDpiScaling() && GlobalValue.GetDpiPercent() == 1.5)
                {
                    // Example: at 150% without the new DPI scaling, 'Hello World Page' becomes
                    // 'Hello Wo...'.
                    title = title.Substring(0, 8) + "...";
                }
                else
                {
                    // Example: 'Hello World Page' (16 characters) becomes 'Hello Worl...'.
                    title = title.Substring(0, 10) + "...";

                }
            }
            // A leading space pads the tab text. IsNeedInitFont is set before GetTransFont is
            // called, on every title change.
            tp.Text = " " + title;
            ResolutionDPIHelper.IsNeedInitFont = true;
            tp.Font = ResolutionDPIHelper.GetTransFont(7f);
            tp.ToolTipText = wb.DocumentTitle;
        }
        #endregion

        #region WebBrowser_StatusTextChanged
        void WebBrowser_StatusTextChanged(object sender, EventArgs e)
        {
            WidgetsBroswer wb = sender as WidgetsBroswer;
            if (wb == null)
            {
                return;
            }

            BrowserControl browserControl = BrowserControlFromBrowser(wb);
            if (browserControl == null)
            {
                return;
            }

            TabPage tp = browserControl.Tag as TabPage;
        }
        #endregion
        #endregion

        #region ActiveBrowser
        /// <summary>
        /// 获得当前浏览器实例
        /// </summary>
        public WidgetsBroswer ActiveBrowser
        {
            get
            {
                // Reads the browser through the page Tag set in New; a page without a
                // BrowserControl Tag yields null. This dereferences m_TabControl, so it cannot be
                // used after Release.
                TabPage currentPage = m_TabControl.SelectedTab;
                if (currentPage != null)
                {
                    BrowserControl bc = currentPage.Tag as BrowserControl;
                    if (bc != null)
                        return bc.WebBrowser;
                }
                return null;
            }
        }


        private static BrowserControl BrowserControlFromBrowser(WidgetsBroswer browser)
        {
            if (browser == null)
            {
                return null;
            }

            // Starts at the browser's parent and climbs until it finds a BrowserControl ancestor.
            // If there is none, the loop ends with null and null is returned.
            Control control = browser.Parent;
            while (control != null)
            {
                if (control is BrowserControl)
                {
                    break;
                }

                control = control.Parent;
            }

            return control as BrowserControl;
        }
        #endregion


        protected virtual void OnCommandStateChanged(CommandStateEventArgs e)
        {
            // The check makes a raise with no subscribers do nothing, including after Release has
            // cleared them. Overriding this method lets a subclass see each state change.
            if (_OnCommandStateChanged != null)
            {
                _OnCommandStateChanged(this, e);
            }
        }
    }
}
