/*
 * Hosts a widget page in a browser control and overlays a hidden title strip with a close button,
 * plus a setting button when the widget's store folder holds a Setting.html. Assigning WidgetInfo
 * builds the strip. Mouse enter and leave events from the strip, its buttons and the page body
 * raise two counters. The strip is shown while entries outnumber exits, and hidden with both
 * counters reset once they balance. Button clicks raise the close and setting events; each
 * finished download rebinds the body handlers, stores the document and raises the
 * document-completed event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using mshtml;
using System.IO;
using Microsoft.Win32;
using MelneVo.WidgetModel;
using MelneVo.Helpers;

namespace MelneVo.CustomWebBrowser
{
    /// <summary>
    /// Adds to the base popup control a hover title strip whose buttons report to subscribers
    /// through the three events below.
    /// </summary>
    public class WebBrowserLauncher : PopupBrowserControl
    {

        #region control event

        public delegate void WidgetCloseClickHandler(object sender, EventArgs e);

        private WidgetCloseClickHandler OnWidgetCloseClick;
        
        /// <summary>
        /// Subscribing combines the handler into a snapshot of the list and publishes it with
        /// CompareExchange. If another thread changed the field in between, CompareExchange returns
        /// that newer list, which differs from the snapshot, so the loop retries on it and no
        /// subscription is lost without a lock.
        /// </summary>
        public event WidgetCloseClickHandler OnWidgetClose
        {
            add
            {
                WidgetCloseClickHandler dEvent = OnWidgetCloseClick;
                WidgetCloseClickHandler dPreviousEvent;

                do
                {
                    dPreviousEvent = dEvent;
                    WidgetCloseClickHandler dNewEvent = (WidgetCloseClickHandler)Delegate.Combine(dPreviousEvent, value);
                    dEvent = Interlocked.CompareExchange<WidgetCloseClickHandler>(ref this.OnWidgetCloseClick, dNewEvent, dPreviousEvent);

                } while (dEvent != dPreviousEvent);
            }
            // Same retry loop with Delegate.Remove; removing a handler that was never added leaves
            // the list as it was.
            remove
            {
                WidgetCloseClickHandler dEvent = OnWidgetCloseClick;
                WidgetCloseClickHandler dPreviousEvent;

                do
                {
                    dPreviousEvent = dEvent;
                    WidgetCloseClickHandler dNewEvent = (WidgetCloseClickHandler)Delegate.Remove(dPreviousEvent, value);
                    dEvent = Interlocked.CompareExchange<WidgetCloseClickHandler>(ref this.OnWidgetCloseClick, dNewEvent, dPreviousEvent);

                } while (dEvent != dPreviousEvent);
            }
        }

        public delegate void WidgetSettingClickHandler(object sender, EventArgs e);

        private WidgetSettingClickHandler OnWidgetSettingClick;

        /// <summary>
        /// Uses the same lock-free retry pattern as the close event.
        /// </summary>
        public event WidgetSettingClickHandler OnWidgetSetting
        {
            add
            {
                WidgetSettingClickHandler dEvent = OnWidgetSettingClick;
                WidgetSettingClickHandler dPreviousEvent;

                do
                {
                    dPreviousEvent = dEvent;
                    WidgetSettingClickHandler dNewEvent = (WidgetSettingClickHandler)Delegate.Combine(dPreviousEvent, value);
                    dEvent = Interlocked.CompareExchange<WidgetSettingClickHandler>(ref this.OnWidgetSettingClick, dNewEvent, dPreviousEvent);

                } while (dEvent != dPreviousEvent);
            }
            remove
            {
                WidgetSettingClickHandler dEvent = OnWidgetSettingClick;
                WidgetSettingClickHandler dPreviousEvent;

                do
                {
                    dPreviousEvent = dEvent;
                    WidgetSettingClickHandler dNewEvent = (WidgetSettingClickHandler)Delegate.Remove(dPreviousEvent, value);
                    dEvent = Interlocked.CompareExchange<WidgetSettingClickHandler>(ref this.OnWidgetSettingClick, dNewEvent, dPreviousEvent);

                } while (dEvent != dPreviousEvent);
            }
        }

        public delegate void WidgetDocumentCompleted(object sender, EventArgs e);

        private WidgetDocumentCompleted OnWidgetDocumentCompleted;

        /// <summary>
        /// Raised after a download completes and the body handlers are bound; it passes the
        /// browser's sender, not this control.
        /// </summary>
        public event WidgetDocumentCompleted OnWidgetDocCompleted
        {
            add
            {
                WidgetDocumentCompleted dEvent = OnWidgetDocumentCompleted;
                WidgetDocumentCompleted dPreviousEvent;

                do
                {
                    dPreviousEvent = dEvent;
                    WidgetDocumentCompleted dNewEvent = (WidgetDocumentCompleted)Delegate.Combine(dPreviousEvent, value);
                    dEvent = Interlocked.CompareExchange<WidgetDocumentCompleted>(ref this.OnWidgetDocumentCompleted, dNewEvent, dPreviousEvent);

                } while (dEvent != dPreviousEvent);
            }
            remove
            {
                WidgetDocumentCompleted dEvent = OnWidgetDocumentCompleted;
                WidgetDocumentCompleted dPreviousEvent;

                do
                {
                    dPreviousEvent = dEvent;
                    WidgetDocumentCompleted dNewEvent = (WidgetDocumentCompleted)Delegate.Remove(dPreviousEvent, value);
                    dEvent = Interlocked.CompareExchange<WidgetDocumentCompleted>(ref this.OnWidgetDocumentCompleted, dNewEvent, dPreviousEvent);

                } while (dEvent != dPreviousEvent);
            }
        }

        #endregion
        
        #region property

        /// <summary>
        /// Counts mouse entries into the strip, its buttons or the page body, while m_Leave counts
        /// exits. As long as m_Enter exceeds m_Leave, the pointer is treated as over the widget.
        /// </summary>
        private int m_Enter;
        private int m_Leave;
        /// <summary>
        /// Set on every enter handler; cleared by IsVisibleTitle once the counts balance.
        /// </summary>
        private bool m_IsTitleVisible;

        public bool IsTitleVisible
        {
            get { return m_IsTitleVisible; }
            set { m_IsTitleVisible = value; }
        }

        #endregion

        #region Component Properties

        private Panel m_Title;

        private PictureBox m_pbloading;
        private Label m_lbloading;
        #endregion

        #region widget Properties

        /// <summary>
        /// Written only by the int constructor; nothing here reads it.
        /// </summary>
        private int m_WidgetType;

        private WidgetInfoModel m_WidgetInfo;
        private WidgetLayoutModel m_WidgetLayout;
        private WidgetConfigModel m_WidgetConfig;
        private bool m_IsShowSetting;
        private PictureBox m_pbWidgetSetting;
        private PictureBox m_pbWidgetClose;
        #endregion

        #region Constructors

        public WebBrowserLauncher()
            : base()
        {
        }

        public WebBrowserLauncher(string url)
            : this()
        {
            SetUrl(url);
        }

        /// <summary>
        /// Does not chain to the url constructor, so no URL is set here; the base parameterless
        /// constructor still runs implicitly.
        /// </summary>
        public WebBrowserLauncher(int type)
        {
            m_WidgetType = type;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// The cleanup runs whether or not disposing is true. Button handlers can be detached with
        /// newly built delegates, because delegates with the same target and method compare equal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_pbWidgetSetting != null)
            {
                m_pbWidgetSetting.Click -= new System.EventHandler(this.pbWidgetSetting_Click);
                m_pbWidgetSetting.MouseEnter -= new System.EventHandler(this.pbWidgetSetting_MouseEnter);
                m_pbWidgetSetting.MouseLeave -= new System.EventHandler(this.pbWidgetSetting_MouseLeave);
            }

            if (m_pbWidgetClose != null)
            {
                m_pbWidgetClose.Click -= new System.EventHandler(this.pbWidgetClose_Click);
                m_pbWidgetClose.MouseEnter -= new System.EventHandler(this.pbWidgetClose_MouseEnter);
                m_pbWidgetClose.MouseLeave -= new System.EventHandler(this.pbWidgetClose_MouseLeave);
            }

            m_pbWidgetSetting = null;
            m_pbWidgetClose = null;
            m_WidgetInfo = null;
            m_WidgetLayout = null;
            m_WidgetConfig = null;
            if (m_Title != null)
            {
                // The children are copied out first, because removing from Controls while
                // enumerating it would change the collection under the loop.
                Control[] titleControls = new Control[m_Title.Controls.Count];
                m_Title.Controls.CopyTo(titleControls, 0);
                foreach (Control con in titleControls)
                {
                    m_Title.Controls.Remove(con);
                    con.Dispose();
                }
                m_Title = null;
            }
            
            
            // Releases the resource sets cached by the shared resource manager that supplies the
            // button images.
            Properties.Resources.ResourceManager.ReleaseAllResources();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Drops every subscriber of all three events at once by clearing the backing fields,
        /// bypassing the remove loops.
        /// </summary>
        public void ReleaseEvents()
        {
            OnWidgetCloseClick = null;
            OnWidgetSettingClick = null;
            OnWidgetDocumentCompleted = null;
        }
        
        #endregion

        #region set widget property

        public WidgetInfoModel WidgetInfo
        {
            get { return m_WidgetInfo; }
            set 
            { 
                m_WidgetInfo = value;
                // The setting button appears only if Setting.html exists directly under the
                // widget's path in the store folder at the moment of assignment. The value must
                // not be null, since its Path is read here.
                m_IsShowSetting = File.Exists(MelneVoPathHelper.WidgetStorePath + m_WidgetInfo.Path + "/" + "Setting" + ".html");
                // Each assignment builds a new title strip and adds another Navigating handler.
                InitTitle();
            }
        }

        public WidgetLayoutModel WidgetLayout
        {
            get { return m_WidgetLayout; }
            set { m_WidgetLayout = value; }
        }

        public WidgetConfigModel WidgetConfig
        {
            get { return m_WidgetConfig; }
            set 
            {   
                m_WidgetConfig = value;
                if (m_WidgetConfig != null)
                {
                    // A null config leaves the previously set name, version and platform version
                    // unchanged.
                    WidgetName = m_WidgetConfig.Name;
                    WidgetVersion = m_WidgetConfig.Version;
                    WidgetPlatformVersion = GlobalValue.EngineVersion;
                }
            }
        }
        #endregion

        #region Initial Component

        #region title

        /// <summary>
        /// Builds the strip hidden, so it appears only through the mouse counters. It must run
        /// after m_IsShowSetting is set, which the WidgetInfo setter ensures.
        /// </summary>
        private void InitTitle()
        {
            WebBrowser.Navigating += new WebBrowserNavigatingEventHandler(WebBrowser_Navigating);
            m_Title = new Panel()
            {
                Dock = DockStyle.Top,
                Name = "pTitle",
                BackColor = Color.FromArgb(108, 108, 108),
                Width = this.Width,
                Height = 32,
                Visible = false
            };

            m_Title.MouseEnter += new System.EventHandler(this.m_Title_MouseEnter);
            m_Title.MouseLeave += new System.EventHandler(this.m_Title_MouseLeave);
            
            m_lbloading = new Label()
            {
                Name = "lbloading",
                AutoSize = true,
                Text = "     加载中",
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                Font = new System.Drawing.Font("Microsoft YaHei", 10.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)))
            };

            m_pbloading = new PictureBox()
            {
                Dock = DockStyle.Fill,
                Name = "pbloading",
                BackColor = Color.Gray
            };

            // Centres the label in the control; for example, a 300 by 200 control with an 80 by 20
            // label places it at (110, 90).
            m_lbloading.Location = new Point((this.Width - m_lbloading.Width) / 2, (this.Height - m_lbloading.Height) / 2);
            m_pbloading.Controls.Add(m_lbloading);
            this.Controls.Add(m_pbloading);
            // Index 0 puts the loading picture box at the top of the z-order, covering the browser
            // area.
            this.Controls.SetChildIndex(m_pbloading, 0);
            m_pbloading.BringToFront();

            #region widget setting
            if (m_IsShowSetting)
            {
                // The coordinates are kept in fields because ResetTitleRegion clips to them. On a
                // 300 pixel wide strip, the setting button sits at x 267 and the close button at
                // 283; both are 16 wide, leaving one pixel at the right edge.
                m_SettingX = m_Title.Width - 33;
                m_SettingY = 8;
                PictureBox pbWidgetSetting = new PictureBox()
                {
                    Name = "pbWidgetSetting",
                    Anchor = AnchorStyles.Right,
                    TabStop = false,
                    Size = new Size(16, 16),
                    Location = new Point(m_SettingX, m_SettingY),
                    Image = Properties.Resources.WidgetSetting_n
                };
                
                pbWidgetSetting.Click += new EventHandler(this.pbWidgetSetting_Click);
                pbWidgetSetting.MouseEnter += new System.EventHandler(this.pbWidgetSetting_MouseEnter);
                pbWidgetSetting.MouseLeave += new System.EventHandler(this.pbWidgetSetting_MouseLeave);
                pbWidgetSetting.BringToFront();
                m_pbWidgetSetting = pbWidgetSetting;
                // At this point the close button may not exist yet, so the region can cover only
                // the setting button. IsVisibleTitle recomputes it with both buttons whenever the
                // strip is shown.
                ResetTitleRegion();
                m_Title.Controls.Add(pbWidgetSetting);
            }
            #endregion

            #region widget close
            m_CloseX = m_Title.Width - 17;
            m_CloseY = 8;
            PictureBox pbWidgetClose = new PictureBox()
            {
                Name = "pbWidgetClose",
                Anchor = AnchorStyles.Right,
                Size = new Size(16, 16),
                Location = new Point(m_CloseX, m_CloseY),
                TabStop = false
            };
            pbWidgetClose.Image = Properties.Resources.WidgetClose_n;
            
            pbWidgetClose.BringToFront();
            pbWidgetClose.Click += new EventHandler(this.pbWidgetClose_Click);
            pbWidgetClose.MouseEnter += new System.EventHandler(this.pbWidgetClose_MouseEnter);
            pbWidgetClose.MouseLeave += new System.EventHandler(this.pbWidgetClose_MouseLeave);
            m_pbWidgetClose = pbWidgetClose;
            m_Title.Controls.Add(pbWidgetClose);
            #endregion

            // Passes the finished strip to the base control's AddBrowserSubControls.
            AddBrowserSubControls(m_Title);
        }

        /// <summary>
        /// Each navigation lowers the entry count by one, never below zero, so fewer exits are
        /// needed afterwards for the counts to balance and hide the strip.
        /// </summary>
        void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            m_Enter--;
            if (m_Enter < 0)
                m_Enter = 0;
        }


        private int m_SettingX;
        private int m_SettingY;

        private int m_CloseX;
        private int m_CloseY;
        /// <summary>
        /// Clips the title panel to circles inscribed in the close and setting buttons, so only
        /// those round areas of the strip are drawn and take the mouse. After the swap, the
        /// previous region is disposed unless it is the same object.
        /// </summary>
        private void ResetTitleRegion()
        {
            Region region = m_Title.Region;
            if (m_pbWidgetClose != null)
            {
                GraphicsPath pathClose = new GraphicsPath();
                RectangleF rectClose = new RectangleF(m_CloseX, m_CloseY, m_pbWidgetClose.Width, m_pbWidgetClose.Height);
                pathClose.AddEllipse(rectClose);
                region = new Region(pathClose);
                pathClose.Dispose();
            }

            if (m_pbWidgetSetting != null)
            {
                GraphicsPath pathSetting = new GraphicsPath();
                RectangleF rectSetting = new RectangleF(m_SettingX, m_SettingY, m_pbWidgetSetting.Width, m_pbWidgetSetting.Height);
                pathSetting.AddEllipse(rectSetting);

                // With no close button, region is still the panel's current one and is widened in
                // place; the identity check below then keeps it from being disposed.
                if (region != null)
                    region.Union(pathSetting);
                else
                    region = new Region(pathSetting);
                pathSetting.Dispose();
            }

            Region oldRegion = m_Title.Region;
            m_Title.Region = region;
            if (oldRegion != null && oldRegion != region)
            {
                oldRegion.Dispose();
            }
        }


        #endregion


        #endregion

        #region Component Behaviors

        /// <summary>
        /// When the counts balance, it clears the flag, which has already hidden the strip.
        /// Otherwise, if an enter set the flag, it shows the strip and reclips it.
        /// </summary>
        private void IsVisibleTitle()
        {
            if (IsMouseLeave())
            {
                m_IsTitleVisible = false;
            }

            if (m_IsTitleVisible && m_Title != null)
            {
                SetTitleVisible(true);
                ResetTitleRegion();
            }
        }

        /// <summary>
        /// Example: entering the body gives counts (1, 0), so the strip shows; leaving it gives (1,
        /// 1), a difference of 0, so both counts reset to 0 and the strip hides. Returning true
        /// always carries this reset as a side effect.
        /// </summary>
        private bool IsMouseLeave()
        {
            int mouseStatic = m_Enter - m_Leave;
            if (mouseStatic <= 0)
            {
                InitState();
                return true;
            }
            return false;
        }

        private void SetTitleVisible(bool visible)
        {
            if (m_Title != null)
                m_Title.Visible = visible;
        }

        public void InitState()
        {
            m_Enter = m_Leave = 0;
            SetTitleVisible(false);
        }

        #endregion

        #region widget event

        /// <summary>
        /// Subscribers run before the button switches to its hover image.
        /// </summary>
        private void pbWidgetSetting_Click(object sender, EventArgs e)
        {
            if (OnWidgetSettingClick != null)
                OnWidgetSettingClick(this, e);

            PictureBox btn = sender as PictureBox;
            if (btn != null)
            {
                btn.Image = Properties.Resources.WidgetSetting_h;
            }
        }

        private void pbWidgetClose_MouseLeave(object sender, EventArgs e)
        {
            m_Leave++;
            IsVisibleTitle();
            PictureBox btn = sender as PictureBox;
            if (btn != null)
            {
                btn.Image = Properties.Resources.WidgetClose_n;
            }
        }

        private void pbWidgetSetting_MouseLeave(object sender, EventArgs e)
        {
            m_Leave++;
            IsVisibleTitle();
            PictureBox btn = sender as PictureBox;
            if (btn != null)
            {
                btn.Image = Properties.Resources.WidgetSetting_n;
            }
        }

        private void pbWidgetClose_MouseEnter(object sender, EventArgs e)
        {
            m_Enter++;
            m_IsTitleVisible = true;
            IsVisibleTitle();

            PictureBox btn = sender as PictureBox;
            if (btn != null)
            {
                btn.Image = Properties.Resources.WidgetClose_h;
            }
        }

        private void pbWidgetSetting_MouseEnter(object sender, EventArgs e)
        {
            m_Enter++;
            m_IsTitleVisible = true;
            IsVisibleTitle();
            PictureBox btn = sender as PictureBox;
            if (btn != null)
            {
                btn.Image = Properties.Resources.WidgetSetting_h;
            }
        }

        #endregion

        #region component event

        private void pbWidgetClose_Click(object sender, EventArgs e)
        {
            if (OnWidgetCloseClick != null)
                OnWidgetCloseClick(this, e);

            PictureBox btn = sender as PictureBox;
            if (btn != null)
            {
                btn.Image = Properties.Resources.WidgetClose_h;
            }
        }

        private void m_Title_MouseLeave(object sender, EventArgs e)
        {
            m_Leave++;
            IsVisibleTitle();
        }

        private void m_Title_MouseEnter(object sender, EventArgs e)
        {
            m_Enter++;
            m_IsTitleVisible = true;
            IsVisibleTitle();
        }

        private void Body_MouseLeave(Object sender, HtmlElementEventArgs e)
        {
            m_Leave++;
            IsVisibleTitle();
        }

        /// <summary>
        /// The widget whose Id equals GlobalValue.HotNewsId never counts body entries, so hovering
        /// its page does not show the strip. Its body exits are still counted, and IsMouseLeave
        /// resets the resulting negative difference to zero.
        /// </summary>
        private void Body_MouseOver(Object sender, HtmlElementEventArgs e)
        {
            if (WidgetInfo.Id == GlobalValue.HotNewsId)
                return;

            m_Enter++;
            m_IsTitleVisible = true;
            IsVisibleTitle();
        }

        protected override void _browser_DownloadComplete(object sender, EventArgs e)
        {
            base._browser_DownloadComplete(sender, e);
            if (WebBrowser == null || WebBrowser.Document == null || WebBrowser.Document.Body == null)
                return;
            // These handlers are attached on each completed download, once per body. If the page
            // was replaced, they bind to the new body.
            WebBrowser.Document.Body.MouseEnter -= new System.Windows.Forms.HtmlElementEventHandler(this.Body_MouseOver);
            WebBrowser.Document.Body.MouseLeave -= new System.Windows.Forms.HtmlElementEventHandler(this.Body_MouseLeave);
            WebBrowser.Document.Body.MouseEnter += new System.Windows.Forms.HtmlElementEventHandler(this.Body_MouseOver);
            WebBrowser.Document.Body.MouseLeave += new System.Windows.Forms.HtmlElementEventHandler(this.Body_MouseLeave);
            // Stores the loaded document in the base's WidgetDocument before subscribers are
            // notified.
            WidgetDocument = WebBrowser.Document;
            if (OnWidgetDocumentCompleted != null)
                OnWidgetDocumentCompleted(sender, e);
        }

        /// <summary>
        /// Always returns null; the widgetType argument is not read.
        /// </summary>
        private Image TitleColor(int widgetType)
        {
            Image img = null;

            return img;
        }

        #endregion
        #region back up code

        /// <summary>
        /// Only sets the control's name between suspending and resuming layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WebBrowserLauncher
            // 
            this.Name = "WebBrowserLauncher";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
