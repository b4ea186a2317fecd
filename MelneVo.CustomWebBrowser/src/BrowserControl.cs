/*
 * Hosts an embedded web browser inside a user control that is clipped to a rounded rectangle,
 * wires the browser's download and new-window events, and bridges page script to a WidgetApiObject
 * exposed as the page's scripting object. After each download completes, the control suppresses
 * script errors and, when IsInjectScript is set, runs a namespace script in the page. SetApiObject
 * must be called before the Widget, Flyout and Offline setters or the On callbacks, because they
 * look up JavaScript functions on that object and call them by reflection. PopupBrowserControl and
 * HotSpotWebControl change what happens when a page opens a new window, and BrowserButton swaps
 * images by enabled and hover state.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using MelneVo.EngineCore;
using mshtml;
using Microsoft.Win32;
using System.Reflection;
using MelneVo.Helpers;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace MelneVo.CustomWebBrowser
{
    /// <summary>
    /// Every caller up the stack must hold the FullTrust permission set to use this class.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class BrowserControl : UserControl
    {
        /// <summary>
        /// Created in the constructor to fill the control; Dispose sets it to null after disposing
        /// it.
        /// </summary>
        protected WidgetsBroswer m_Browser;
        private WidgetApiObject m_ApiObject;
        private ChannelTypes m_ChannelType;
        /// <summary>
        /// Starts false, so InjectNameSpace does nothing until IsInjectScript is set to true.
        /// </summary>
        private bool m_IsInjectScript = false;
        public WidgetsBroswer WebBrowser
        {
            get
            {
                return m_Browser;
            }
        }

        /// <summary>
        /// The handlers subscribed here are the same ones Dispose removes, so the two lists must be
        /// kept in step.
        /// </summary>
        public BrowserControl()
        {
            m_Browser = new WidgetsBroswer();
            m_Browser.Dock = DockStyle.Fill;
            m_Browser.Downloading += Browser_Downloading;
            m_Browser.DownloadComplete += _browser_DownloadComplete;
            m_Browser.Navigated += _browser_Navigated;
            m_Browser.StartNewWindow += _browser_StartNewWindow;
            m_Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(m_Browser_DocumentCompleted);
            this.Controls.Add(m_Browser);
            InitializeComponent();
        }

        void m_Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }
        /// <summary>
        /// Unhooks the api object and every browser handler and clears ObjectForScripting so the
        /// page no longer reaches the api object, then disposes the browser; all of this runs
        /// whatever the disposing flag is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_ApiObject != null)
            {
                m_ApiObject.OnOpenWebBrowser -=m_ApiObject_OnOpenWebBrowser;
                m_ApiObject = null;
            }
            if (m_Browser != null)
            {
                m_Browser.Downloading -= Browser_Downloading;
                m_Browser.DownloadComplete -= _browser_DownloadComplete;
                m_Browser.Navigated -= _browser_Navigated;
                m_Browser.StartNewWindow -= _browser_StartNewWindow;
                // Removing a freshly built delegate works because delegates compare equal by
                // target and method.
                m_Browser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(m_Browser_DocumentCompleted);
                m_Browser.ObjectForScripting = null;
                m_Browser.Controls.Clear();
                m_Browser.Tag = null;
                m_Browser.Dispose();
                m_Browser = null;
            }

          
            base.Dispose(disposing);
        }
        protected void AddBrowserSubControls(Control control)
        {
            m_Browser.Controls.Add(control);
        }

        protected void SetScrollBarsEnabled(bool isEnabled)
        {
            m_Browser.ScrollBarsEnabled = isEnabled;
        }

        protected void SetAllowWebBrowserDrop(bool isAllowDrop)
        {
            m_Browser.AllowWebBrowserDrop = isAllowDrop;
        }

        /// <summary>
        /// new Uri(string) only accepts an absolute address and throws UriFormatException for a
        /// relative or malformed one, whereas Navigate hands the raw string to the browser.
        /// </summary>
        public void SetUrl(string url)
        {
            m_Browser.Url = new Uri(url);
        }

        public void Navigate(string url)
        {
            m_Browser.Navigate(url);
        }

        /// <summary>
        /// Rebuilding the region on every paint and resize keeps the rounded clip matched to the
        /// current size.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SetRegion();
            base.OnPaint(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            SetRegion();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Builds a rounded path over the full client bounds using the BrowserLauncherArc radius
        /// and makes it the control's region. The old region is disposed only after the swap,
        /// because until then the control still uses it.
        /// </summary>
        public void SetRegion()
        {
            Graphics g = CreateGraphics();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rc = new Rectangle(0, 0, Width, Height);
            GraphicsPath gp = DrawingHelper.GetRoundedRectPath(rc, DrawingHelper.BrowserLauncherArc);
            Region oldRegion = this.Region;
            this.Region = new Region(gp);
            if (oldRegion != null)
            {
                oldRegion.Dispose();
            }
            gp.Dispose();
            g.Dispose();
        }
        protected object GetApplication()
        {
            return m_Browser.Application;
        }
        public ChannelTypes ChannelType
        {
            get { return m_ChannelType; }
            set { m_ChannelType = value; }
        }

        /// <summary>
        /// Reads the ilWidth and ilHeight values from the query string; a missing value also leaves
        /// that side at 0. For example, a width of "320" with no height returns 320 by 0.
        /// </summary>
        protected Size GetBrowserSizeFromUrl(string queryStr)
        {
            Size browserSize = new Size(0, 0);
            string widthStr = MelneVoPathHelper.GetUrlQueryString(queryStr, GlobalValue.ilWidth);
            string heightStr = MelneVoPathHelper.GetUrlQueryString(queryStr, GlobalValue.ilHeight);
            // A value that is not a number leaves that side at 0.
            int size;
            if (widthStr != "" && int.TryParse(widthStr, out size))
            {
                browserSize.Width = size;
            }
            if (heightStr != "" && int.TryParse(heightStr, out size))
            {
                browserSize.Height = size;
            }
            return browserSize;
        }

        private void Browser_Downloading(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removing the error handler before adding it keeps a single subscription, even though
        /// this event fires on every completed download.
        /// </summary>
        protected virtual void _browser_DownloadComplete(object sender, EventArgs e)
        {
            if(WebBrowser != null && WebBrowser.Document != null && WebBrowser.Document.Window != null)
            {
                WebBrowser.Document.Window.Error -= new HtmlElementErrorEventHandler(Window_Error);
                WebBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
            }
            InjectNameSpace(WebBrowser);
           
        }

         /// <summary>
         /// Marking the error handled suppresses the browser's script error dialog.
         /// </summary>
         protected void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// If the browser is not hosted under a MainForm, the event is left untouched and default
        /// handling applies. For any request other than an HTML dialog, a new browser is taken from
        /// the window manager, and its Application object is handed back so the new page opens
        /// there.
        /// </summary>
        protected virtual void _browser_StartNewWindow(object sender, BrowserNavigatingEventArgs e)
        {
            MainForm mainForm = GetMainFormFromControl(sender as Control);
            if (mainForm == null)
            {
                return;
            }

            if ((e.NavigationContext & UrlContext.HtmlDialog) != UrlContext.HtmlDialog )
            {
                WidgetsBroswer newBrowser = mainForm.WindowManager.New();
                e.AutomationObject = newBrowser.Application;
            }
        }
        private void _browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
        }
        /// <summary>
        /// Runs only when injection is enabled and the document and its window exist, then executes
        /// GlobalValue.InjectNameSpace as JavaScript in the page's window.
        /// </summary>
        private void InjectNameSpace(WebBrowser webBrowser)
        {
             if (!m_IsInjectScript)
             {
                 return;
             }
            if (webBrowser.Document == null)
            {
                return;
            }
            if (webBrowser.Document.Window == null)
            {
                return;
            }

            HTMLWindow2 window = (HTMLWindow2)webBrowser.Document.Window.DomWindow;
            window.execScript(GlobalValue.InjectNameSpace, "Javascript");
        }
        /// <summary>
        /// Walks up the Parent chain, starting with the control itself, and returns the first
        /// MainForm found, or null if none exists.
        /// </summary>
        protected static MainForm GetMainFormFromControl(System.Windows.Forms.Control control)
        {
            while (control != null)
            {
                if (control is MainForm)
                {
                    break;
                }
                control = control.Parent;
            }
            return control as MainForm;
        }
        public WidgetApiObject ApiObject
        {
            set { m_ApiObject = value; }
            get { return m_ApiObject; }
        }

        /// <summary>
        /// Invoking the member named "" on a script function object calls its default member, which
        /// runs the JavaScript function with args. A null target, meaning the page assigned no
        /// handler, is skipped.
        /// </summary>
        private void InvokeJSFun(object target, object[] args)
        {
            if (target != null)
            {
                target.GetType().InvokeMember("", BindingFlags.InvokeMethod, null, target, args);
            }
        }

        /// <summary>
        /// Setting ObjectForScripting makes the api object visible to page script as
        /// window.external.
        /// </summary>
        public void SetApiObject(WidgetApiObject apiObject)
        {
            ApiObject = apiObject;
            ApiObject.OnOpenWebBrowser += new OpenWebBrowserHandler(m_ApiObject_OnOpenWebBrowser);
            m_Browser.ObjectForScripting = apiObject;
        }

        /// <summary>
        /// Opens a browser through WebBrowserManager with the requested size and URL, tagged with
        /// this control's channel and passing null rather than an owning control.
        /// </summary>
        void m_ApiObject_OnOpenWebBrowser(OpenWebBrowserArgs e)
        {                      
            WebBrowserManager.Instance.ShowWebBrowser(e.Width, e.Height, e.Url, m_ChannelType, null);
        }

        /// <summary>
        /// These setters write through ApiObject.Widget, so they throw NullReferenceException if no
        /// api object has been set.
        /// </summary>
        public object WidgetDocument
        {
            set
            {
                ApiObject.Widget.document = value;
            }
        }
        public object WidgetName
        {
            set
            {
                ApiObject.Widget.name = value;
            }
        }
        public object WidgetPlatformVersion
        {
            set
            {
                ApiObject.Widget.platformVersion = value;
            }
        }
        public object WidgetVersion
        {
            set
            {
                ApiObject.Widget.version = value;
            }
        }
        /// <summary>
        /// Passes the shared ClosingEvent object to the page's onSettingsClosed function and then
        /// reads back its cancel flag. Any exception, such as a missing api object or a non-bool
        /// cancel value, yields false.
        /// </summary>
        public bool OnSettingClosed()
        {
            try
            {
                object[] args = new object[1];
                args[0] = m_ApiObject.Widget.Settings.ClosingEvent;
                InvokeJSFun(m_ApiObject.Widget.onSettingsClosed, args);
                return (bool)m_ApiObject.Widget.Settings.ClosingEvent.cancel;
            }
            catch
            {
            }
            return false;

        }
        /// <summary>
        /// Works like OnSettingClosed but calls onSettingsClosing; true means the page set cancel
        /// on the closing event.
        /// </summary>
        public bool OnSettingsClosing()
        {
            try
            {
                object[] args = new object[1];
                args[0] = m_ApiObject.Widget.Settings.ClosingEvent;
                InvokeJSFun(m_ApiObject.Widget.onSettingsClosing, args);
                return (bool)m_ApiObject.Widget.Settings.ClosingEvent.cancel;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Passes a single null argument; any exception is swallowed.
        /// </summary>
        public void OnShowSettings()
        {
            try
            {
                object[] args = new object[1];
                InvokeJSFun(m_ApiObject.Widget.onShowSettings, args);
            }
            catch
            {
            }
        }

        //flyout
        public object FlyoutDocument
        {
            set
            {
                ApiObject.Widget.Flyout.document = value;
            }
        }
        /// <summary>
        /// Unlike the settings callbacks, the flyout and offline callbacks have no try block, so
        /// exceptions reach the caller.
        /// </summary>
        public void OnFlyoutShow()
        {
            object[] args = new object[1];
            InvokeJSFun(m_ApiObject.Widget.Flyout.onShow, args);
        }
        public void OnFlyoutHide()
        {
            object[] args = new object[1];
            InvokeJSFun(m_ApiObject.Widget.Flyout.onHide, args);
        }

        //offline
        public object OfflineDocument
        {
            set
            {
                ApiObject.Widget.Offline.document = value;
            }
        }

        public bool IsInjectScript
        {
            get { return m_IsInjectScript; }
            set { m_IsInjectScript = value; }
        }
        public void OnOffLine()
        {
            object[] args = new object[1];
            InvokeJSFun(m_ApiObject.Widget.Offline.onOffLine, args);
        
        }

        /// <summary>
        /// Double buffering reduces flicker when the region is rebuilt during paint.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DoubleBuffered = true;
            this.Name = "BrowserControl";
            this.ResumeLayout(false);
        }
     
    }
    /// <summary>
    /// A browser without scrollbars or drag-and-drop whose new windows are shown through
    /// WebBrowserManager.
    /// </summary>
    public class PopupBrowserControl : BrowserControl {
        public PopupBrowserControl()
        {
            SetScrollBarsEnabled(false);
            SetAllowWebBrowserDrop(false);

        }

        /// <summary>
        /// For requests other than HTML dialogs, the browser hands back its own Application object
        /// instead of creating a browser. It then asks WebBrowserManager to show the URL, passing
        /// itself as owner, with the size taken from the query. For example, a query with a width
        /// of 400 and no height gives ShowWebBrowser(400, 0, ...).
        /// </summary>
        protected override void _browser_StartNewWindow(object sender, BrowserNavigatingEventArgs e)
        {
            if ((e.NavigationContext & UrlContext.HtmlDialog) != UrlContext.HtmlDialog)
            {
                e.AutomationObject = this.GetApplication();
                string queryStr = e.Url.Query;
                Size browserSize = GetBrowserSizeFromUrl(queryStr);

                WebBrowserManager.Instance.ShowWebBrowser(browserSize.Width, browserSize.Height, e.Url.ToString(), ChannelType, this);
            }
        }
    }
    public class HotSpotWebControl : PopupBrowserControl {

      

        public delegate void LinkClickedHandler(object sender, UrlArgs e);
        public event LinkClickedHandler OnLinkClicked;

        /// <summary>
        /// Reports the URL through OnLinkClicked, if anyone subscribed, and then cancels the
        /// request so no window opens; HTML dialogs keep default handling.
        /// </summary>
        protected override void _browser_StartNewWindow(object sender, BrowserNavigatingEventArgs e)
        {
            if ((e.NavigationContext & UrlContext.HtmlDialog) != UrlContext.HtmlDialog)
            {
                e.AutomationObject = this.GetApplication();
                if (OnLinkClicked != null)
                {
                    UrlArgs arg = new UrlArgs();
                    arg.Url = e.Url.ToString();
                    OnLinkClicked(this, arg);
                }
                e.Cancel = true;
            }
        }

        public class UrlArgs
        {
            private String m_Url;
            public String Url
            {
                get { return m_Url; }
                set { m_Url = value; }
            }
        }
    }
    /// <summary>
    /// When enabled, the button shows ActiveImage, switches to OveredImage while hovered and
    /// returns to ActiveImage on leave. When disabled, it shows NormalImage and ignores hover.
    /// </summary>
    public class BrowserButton : PictureBox
    {
        private bool m_IsEnabled;

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                m_IsEnabled = value;
                // The image only changes here, so images assigned after IsEnabled do not appear
                // until IsEnabled is set again or the mouse passes over.
                this.Image = m_IsEnabled ? m_ActiveImage : m_NormalImage;
            }
        }

        private Image m_ActiveImage;
        public Image ActiveImage
        {
            get { return m_ActiveImage; }
            set { m_ActiveImage = value; }
        }
        private Image m_OveredImage;
        public Image OveredImage
        {
            get { return m_OveredImage; }
            set { m_OveredImage = value; }
        }
        private Image m_NormalImage;
        public Image NormalImage
        {
            get { return m_NormalImage; }
            set { m_NormalImage = value; }
        }
       
        protected override void OnMouseEnter(EventArgs e)
        {
            if (m_IsEnabled)
            {
                this.Image = m_OveredImage;
            }
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            if (m_IsEnabled)
            {
                this.Image = m_ActiveImage;
            }
            base.OnMouseLeave(e);
        }
    }
}
