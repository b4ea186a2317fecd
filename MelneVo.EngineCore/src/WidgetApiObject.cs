using System;
using System.Security.Permissions;

namespace MelneVo.EngineCore
{
    /// <summary>
    /// The object a widget page scripts as System (window.external).
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class WidgetApiObject
    {
        public event OpenWebBrowserHandler OnOpenWebBrowser;

        private WidgetApiClass m_Widget;

        public WidgetApiObject()
        {
            m_Widget = new WidgetApiClass(this);
        }

        public WidgetApiClass Widget
        {
            get { return m_Widget; }
        }

        public void Open(OpenWebBrowserArgs args)
        {
            if (OnOpenWebBrowser != null)
            {
                OnOpenWebBrowser(args);
            }
        }
    }

    public class OpenWebBrowserArgs
    {
        public string Url { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }

    /// <summary>
    /// System.Widget.Flyout: the page sets show to open or close its flyout.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FlyoutApiClass
    {
        public event EventHandler<FlyoutArgs> onFlyoutVisibleChanged;

        public object document { get; set; }

        public object onShow { get; set; }

        public object onHide { get; set; }

        public object WebBrowserControl { get; set; }

        public bool show
        {
            set
            {
                if (onFlyoutVisibleChanged != null)
                {
                    onFlyoutVisibleChanged(WebBrowserControl, new FlyoutArgs { IsShowFlyout = value });
                }
            }
        }
    }

    /// <summary>
    /// System.Widget.Offline: the page sets show to show or hide its offline view.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class OffelineApiClass
    {
        public event EventHandler<OfflineArgs> onOfflineVisibleChanged;

        public object document { get; set; }

        public object onOffLine { get; set; }

        public bool show
        {
            set
            {
                if (onOfflineVisibleChanged != null)
                {
                    onOfflineVisibleChanged(this, new OfflineArgs { IsShowOffline = value });
                }
            }
        }
    }

    public class FlyoutArgs : EventArgs
    {
        public bool IsShowFlyout { get; set; }
    }

    public class OfflineArgs : EventArgs
    {
        public bool IsShowOffline { get; set; }
    }
}
