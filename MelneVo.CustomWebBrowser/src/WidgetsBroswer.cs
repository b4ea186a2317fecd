using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelneVo.CustomWebBrowser
{
    /// <summary>
    /// The browser every BrowserControl hosts: a WebBrowser that also reports the Internet
    /// Explorer control's download, new window and window closing events. They are hooked in the
    /// sink override; where the control has no ActiveX instance, none is raised.
    /// </summary>
    public class WidgetsBroswer : WebBrowser
    {
        private AxHost.ConnectionPointCookie m_Cookie;

        public event EventHandler Downloading;
        public event EventHandler DownloadComplete;
        public event EventHandler<BrowserNavigatingEventArgs> StartNewWindow;
        public event EventHandler Quit;

        /// <summary>
        /// The browser's automation object, handed to a new window.
        /// </summary>
        public object Application
        {
            get { return ActiveXInstance == null ? null : ActiveXInstance.GetType().InvokeMember("Application", BindingFlags.GetProperty, null, ActiveXInstance, null); }
        }

        /// <summary>
        /// Zooms the page (OLECMDID_OPTICAL_ZOOM, without prompting).
        /// </summary>
        public void Zoom(double factor)
        {
            if (ActiveXInstance != null)
            {
                ActiveXInstance.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, ActiveXInstance, new object[] { 63, 2, (int)(factor * 100), IntPtr.Zero });
            }
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            if (ActiveXInstance != null)
            {
                m_Cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new EventSink(this), typeof(DWebBrowserEvents2));
            }
        }

        protected override void DetachSink()
        {
            if (m_Cookie != null)
            {
                m_Cookie.Disconnect();
                m_Cookie = null;
            }
            base.DetachSink();
        }

        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        private interface DWebBrowserEvents2
        {
            [DispId(106)]
            void DownloadBegin();

            [DispId(104)]
            void DownloadComplete();

            [DispId(263)]
            void WindowClosing(bool isChildWindow, ref bool cancel);

            [DispId(273)]
            void NewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl);
        }

        [ClassInterface(ClassInterfaceType.None)]
        private class EventSink : DWebBrowserEvents2
        {
            private readonly WidgetsBroswer m_Browser;

            public EventSink(WidgetsBroswer browser)
            {
                m_Browser = browser;
            }

            public void DownloadBegin()
            {
                m_Browser.Downloading?.Invoke(m_Browser, EventArgs.Empty);
            }

            public void DownloadComplete()
            {
                m_Browser.DownloadComplete?.Invoke(m_Browser, EventArgs.Empty);
            }

            public void WindowClosing(bool isChildWindow, ref bool cancel)
            {
                m_Browser.Quit?.Invoke(m_Browser, EventArgs.Empty);
            }

            public void NewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
            {
                BrowserNavigatingEventArgs args = new BrowserNavigatingEventArgs(ppDisp, new Uri(bstrUrl), null, (UrlContext)dwFlags);
                m_Browser.StartNewWindow?.Invoke(m_Browser, args);
                ppDisp = args.AutomationObject;
                cancel = args.Cancel;
            }
        }
    }
}
