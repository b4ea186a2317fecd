/*
 * Hosts the tabbed browser window, a borderless, rounded tool window. Its tab control is handed to
 * a WindowManager, and a panel of image buttons acts on that manager's active browser. The manager
 * drives the form through two events: CommandStateChanged toggles the back, forward, reload and
 * stop buttons, while OnClosed refreshes the owning BrowserControl's web browser, when one was set
 * through OwnerBrowserControl, and then closes the form. Button images are assigned in the Load
 * handler because the designer code leaves them null and the buttons disabled. Dispose detaches
 * the owner, moves focus to the tab control and releases the manager before releasing the cached
 * resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.Helpers;
using MelneVo.CustomWebBrowser.Properties;
using MelneVo.WidgetModel;
using System.Drawing.Drawing2D;
using MelneVo.EngineCore;


namespace MelneVo.CustomWebBrowser
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Side in pixels of the square hit area that tabControl_MouseDown tests for the selected
        /// tab's close mark.
        /// </summary>
        private const int CLOSE_SIZE = 17;



        /// <summary>
        /// Ratio of GlobalValue.GetDpi() to GlobalValue.StdDpi, taken once when the form is
        /// constructed.
        /// </summary>
        float m_DpiChangePercent = GlobalValue.GetDpi() / GlobalValue.StdDpi;

        public MainForm()
        {
            InitializeComponent();
            // Caps the size at the primary screen's working area, so a maximized borderless form
            // does not cover the taskbar.
            this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
           // The manager is built after InitializeComponent because it needs the tab control that
           // the designer code creates.
           _windowManager = new WindowManager(tabControl);
            _windowManager.CommandStateChanged += new EventHandler<CommandStateEventArgs>(_windowManager_CommandStateChanged);
            _windowManager.OnClosed += new EventHandler(_windowManager_OnClosed);
        }

        private void _windowManager_OnClosed(object sender, System.EventArgs e)
        {
            // Refreshes the owner's browser only when an owner was set, then drops the reference
            // so it is not used again. The form closes either way.
            if (this.m_OwnerBrowserControl != null)
            {
               this.m_OwnerBrowserControl.WebBrowser.Refresh();
      
                this.m_OwnerBrowserControl = null;
            }
            this.Close();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The rounded shape is rebuilt on every paint as well as on resize, so the region
            // always matches the current size.
            this.ResetRegion();
            base.OnPaint(pe);
        }

        protected override void OnResize(EventArgs e)
        {
            this.ResetRegion();
            base.OnResize(e);
        }

        private void ResetRegion()
        {
            // The rectangle starts one pixel outside the top-left corner and is one pixel larger
            // each way. For example, an 800×600 form gives (-1, -1, 801, 601), so the rounded
            // outline reaches every edge pixel.
            Rectangle formRect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
            GraphicsPath path = DrawingHelper.GetRoundedRectPath4(formRect, DrawingHelper.BrowserLauncherArc);
            Region formRegion = new Region(path);
            // The old region is kept until the new one is assigned and only then disposed, since
            // the form uses it up to that point.
            Region oldRegion = this.Region;
            this.Region = formRegion;
            if (oldRegion != null)
            {
                oldRegion.Dispose();
            }
            path.Dispose();
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cP = base.CreateParams;
                // 0x80 is the tool-window extended style, which keeps the window off the taskbar
                // and out of the Alt+Tab list.
                cP.ExStyle |= 0x80; //WS_EX_TOOLWINDOW
                return cP;
            }
        }

        void _windowManager_CommandStateChanged(object sender, CommandStateEventArgs e)
        {
            // Each button is enabled when its flag bit is set. For example, Back|Reload enables
            // btnGoBack and btnRef and disables btnPost and btnStop.
            btnGoBack.IsEnabled = (e.BrowserCommands & BrowserCommands.Back) == BrowserCommands.Back;
            btnPost.IsEnabled = (e.BrowserCommands & BrowserCommands.Forward) == BrowserCommands.Forward;
            btnRef.IsEnabled = (e.BrowserCommands & BrowserCommands.Reload) == BrowserCommands.Reload;
            btnStop.IsEnabled = (e.BrowserCommands & BrowserCommands.Stop) == BrowserCommands.Stop;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Fixed 214×34 tabs give DrawTabs and the close-mark hit test in tabControl_MouseDown
            // a stable tab rectangle.
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl.SizeMode = TabSizeMode.Fixed;
            tabControl.ItemSize = new Size(214, 34);
            InitCommandButtons();
        }

        /// <summary>
        /// Assigns the pressed, normal and hover images for each button and hooks its click
        /// handler. Close and resize get no normal image and are switched on here. The four
        /// navigation buttons stay disabled until CommandStateChanged reports their commands.
        /// </summary>
        private void InitCommandButtons()
        {
            btnGoBack.ActiveImage = Resources.goback_active;
            btnGoBack.NormalImage = Resources.goback;
            btnGoBack.OveredImage = Resources.goback_over;
            btnGoBack.Click += new EventHandler(btnGoBack_Click);
            btnPost.ActiveImage = Resources.forward_active;
            btnPost.NormalImage = Resources.forward;
            btnPost.OveredImage = Resources.forward_over;
            btnPost.Click += new EventHandler(btnPost_Click);
            btnRef.ActiveImage = Resources.reflash_active;
            btnRef.NormalImage =Resources.reflash;
            btnRef.OveredImage = Resources.reflash_over;
            btnRef.Click += new EventHandler(btnRef_Click);
            btnStop.ActiveImage = Resources.stop_active;
            btnStop.NormalImage = Resources.stop;
            btnStop.OveredImage = Resources.stop_over;
            btnStop.Click += new EventHandler(btnStop_Click);
            btnClose.ActiveImage = Resources.close_active;
            btnClose.OveredImage = Resources.close_over;
            btnClose.IsEnabled = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            btnResize.ActiveImage = Resources.normal_active;
            btnResize.OveredImage = Resources.normal_over;
            btnResize.IsEnabled = true;
            btnResize.Click += new EventHandler(btnResize_Click);
        }

        public WindowManager WindowManager
        {
            get { return _windowManager; }
        }

        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            
            // A left click acts only while more than one tab is open. A right click selects
            // whichever tab lies under the pointer.
            if (e.Button == MouseButtons.Left && tabControl.TabPages.Count > 1)
            {
                int xPos = e.X;
                int yPos = e.Y;

             
                // The box starts 20 pixels left of the selected tab's right edge and 2 below its
                // top. For example, a 214-wide tab at X 0 gives a box at X 194 to 211; because the
                // comparisons are strict, clicks at X 195 to 210 count.
                Rectangle closeRect = tabControl.GetTabRect(tabControl.SelectedIndex);
                closeRect.Offset(closeRect.Width - 20, 2);
                closeRect.Width = CLOSE_SIZE;
                closeRect.Height = CLOSE_SIZE;

                bool isInCloseRect = xPos > closeRect.X && xPos < closeRect.Right &&
                    yPos > closeRect.Y && yPos < closeRect.Bottom;

                if (isInCloseRect)
                {
                    _windowManager.Close(0);
                    return;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Tests each tab rectangle in order and selects the first that contains the
                // pointer. A right click outside every tab changes nothing.
                for (int i = 0; i < tabControl.TabPages.Count; i++)
                {
                    TabPage currPage = tabControl.TabPages[i];
                    if (tabControl.GetTabRect(i).Contains(new Point(e.X, e.Y)))
                    {
                        tabControl.SelectedTab = currPage;
                        return;
                    }
                }
            }
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // With one tab or none the form closes without asking. With more it asks for
            // confirmation, and on cancel it brings the form back to the front.
            if (tabControl.TabPages.Count <= 1)
            {
                Close();
                return;
            }
            else
            {
                DialogResult dr = MelneVoMessageBox.Show("提示！", "是否关闭网页浏览器？", Buttons.OKCancel,
                                    Icons.Success);
                if (dr == DialogResult.OK)
                {
                    Close();
                    return;
                }
                else
                {
                    this.BringToFront();
                    return;
                }
            }
        }

        private void btnResize_Click(object sender, EventArgs e)
        {
            // Toggles between maximized and normal and swaps the button images to match. Returning
            // to normal also recentres the form on screen using its current size.
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                this.btnResize.Image = Resources.max_active;
                btnResize.ActiveImage = Resources.max_active;
                btnResize.OveredImage = Resources.max_over;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                this.Location = ResolutionDPIHelper.GetCenterScreenPoint(this.Width, this.Height);                  
                this.btnResize.Image = Resources.normal_active;
                btnResize.ActiveImage = Resources.normal_active;
                btnResize.OveredImage = Resources.normal_over;
            }
        }

        /// <summary>
        /// Each navigation handler does nothing when there is no active browser. Stop, forward and
        /// back also check IsBusy, CanGoForward or CanGoBack first.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (_windowManager.ActiveBrowser != null)
            {
                if (_windowManager.ActiveBrowser.IsBusy)
                    _windowManager.ActiveBrowser.Stop();
            }
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            if (_windowManager.ActiveBrowser != null)
                _windowManager.ActiveBrowser.Refresh(WebBrowserRefreshOption.Normal);
        }

        private void btnPost_Click(object sender, EventArgs e)
        {
            if (_windowManager.ActiveBrowser != null)
            {
                if (_windowManager.ActiveBrowser.CanGoForward)
                    _windowManager.ActiveBrowser.GoForward();
            }
        }

        private void btnGoBack_Click(object sender, EventArgs e)
        {
            if (_windowManager.ActiveBrowser != null)
            {
                if (_windowManager.ActiveBrowser.CanGoBack)
                    _windowManager.ActiveBrowser.GoBack();
            }
        }

        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on the button panel acts as the resize button. That handler ignores
            // its sender and arguments, so null is passed for both.
            btnResize_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The owner is cleared before the window manager is released. The focus moves out of
            // the pages first, so removing the focused page does not make Mono hand the focus to
            // a tab control whose selection still names the removed tab.
            if (this._windowManager != null)
            {
                this.Owner = null;
                this.ActiveControl = this.tabControl;
                this._windowManager.Release();
                // Clearing the field makes a second Dispose call skip this block.
                this._windowManager = null;
            }
            // Runs after the window manager is released. It drops the resource manager's cached
            // resource sets, and any later access to Resources loads them again.
            Resources.ResourceManager.ReleaseAllResources();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl = new MelneVo.CustomWebBrowser.ucCustomTabControl();
            this.btnClose = new MelneVo.CustomWebBrowser.BrowserButton();
            this.btnResize = new MelneVo.CustomWebBrowser.BrowserButton();
            this.btnStop = new MelneVo.CustomWebBrowser.BrowserButton();
            this.btnRef = new MelneVo.CustomWebBrowser.BrowserButton();
            this.btnPost = new MelneVo.CustomWebBrowser.BrowserButton();
            this.btnGoBack = new MelneVo.CustomWebBrowser.BrowserButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGoBack)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnResize);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnRef);
            this.panel1.Controls.Add(this.btnPost);
            this.panel1.Controls.Add(this.btnGoBack);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.SystemColors.Control;
            this.panel1.Name = "panel1";
            this.panel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDoubleClick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.CausesValidation = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
          
            this.tabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.ActiveImage = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.IsEnabled = false;
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = null;
            this.btnClose.OveredImage = null;
            this.btnClose.TabStop = false;
            // 
            // btnResize
            // 
            this.btnResize.ActiveImage = null;
            resources.ApplyResources(this.btnResize, "btnResize");
            this.btnResize.IsEnabled = false;
            this.btnResize.Name = "btnResize";
            this.btnResize.NormalImage = null;
            this.btnResize.OveredImage = null;
            this.btnResize.TabStop = false;
            // 
            // btnStop
            // 
            this.btnStop.ActiveImage = null;
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.ForeColor = System.Drawing.Color.Transparent;
            this.btnStop.IsEnabled = false;
            this.btnStop.Name = "btnStop";
            this.btnStop.NormalImage = null;
            this.btnStop.OveredImage = null;
            this.btnStop.TabStop = false;
            // 
            // btnRef
            // 
            this.btnRef.ActiveImage = null;
            resources.ApplyResources(this.btnRef, "btnRef");
            this.btnRef.ForeColor = System.Drawing.Color.Transparent;
            this.btnRef.IsEnabled = false;
            this.btnRef.Name = "btnRef";
            this.btnRef.NormalImage = null;
            this.btnRef.OveredImage = null;
            this.btnRef.TabStop = false;
            // 
            // btnPost
            // 
            this.btnPost.ActiveImage = null;
            resources.ApplyResources(this.btnPost, "btnPost");
            this.btnPost.ForeColor = System.Drawing.Color.Transparent;
            this.btnPost.IsEnabled = false;
            this.btnPost.Name = "btnPost";
            this.btnPost.NormalImage = null;
            this.btnPost.OveredImage = null;
            this.btnPost.TabStop = false;
            // 
            // btnGoBack
            // 
            this.btnGoBack.ActiveImage = null;
            resources.ApplyResources(this.btnGoBack, "btnGoBack");
            this.btnGoBack.ForeColor = System.Drawing.Color.Transparent;
            this.btnGoBack.IsEnabled = false;
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.NormalImage = null;
            this.btnGoBack.OveredImage = null;
            this.btnGoBack.TabStop = false;
            this.btnGoBack.Tag = "";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(8, 11, 2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGoBack)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private ucCustomTabControl tabControl;
        private BrowserButton btnGoBack;
        private BrowserButton btnStop;

        private BrowserButton btnRef;
        private BrowserButton btnPost;
        private BrowserButton btnClose;
        private BrowserButton btnResize;
        private BrowserControl m_OwnerBrowserControl;
        private WindowManager _windowManager;
        /// <summary>
        /// Set by the code that opens this form. While set, its WebBrowser is refreshed when the
        /// window manager raises OnClosed.
        /// </summary>
        public BrowserControl OwnerBrowserControl
        {
            set
            {
                this.m_OwnerBrowserControl = value;
            }
            get { return this.m_OwnerBrowserControl; }
        }
    }
}
