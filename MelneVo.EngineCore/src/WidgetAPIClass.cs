/*
 * Defines dialog icon and button choices and a COM-visible widget API object that bundles its own
 * flyout, settings and offline helpers with loosely typed name, version, document and
 * settings-callback slots. Every property of WidgetApiClass only stores a value; open forwards a
 * URL and window size to the WidgetApiObject given at construction.
 */
using System.Security.Permissions;


namespace MelneVo.EngineCore
{
    public enum Icons
    {
        Warning,
        Question,
        Stop,
        Error,
        Information,
        Info,
        Success
    }

    public enum Buttons
    {
        OK,
        OKCancel,
        CancelOnly
    }


    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class WidgetApiClass
    {
        /// <summary>
        /// These object-typed values are only stored and returned; the class never reads them
        /// itself.
        /// </summary>
        private object m_Document;
        private object m_Name;
        private object m_PlatformVersion;
        private object m_Version;
        private object m_OnSettingsClosed;
        private object m_OnSettingsClosing;
        private object m_OnShowSettings;

        private WidgetApiObject m_WidgetApiObj;
        /// <summary>
        /// The passed object is kept without a null check; open is its only user, so a null one
        /// fails only when open is called.
        /// </summary>
        public WidgetApiClass(WidgetApiObject widgetApiObject)
        {
            m_WidgetApiObj = widgetApiObject;
        }

        private FlyoutApiClass m_Flyout = new FlyoutApiClass();
        public FlyoutApiClass Flyout
        {
            get { return m_Flyout; }
            set { m_Flyout = value; }
        }

        /// <summary>
        /// Each instance builds its own SettingAPIClass; until its WidgetPath is assigned, reads
        /// and writes use the base store path directly.
        /// </summary>
        private SettingAPIClass m_Setting = new SettingAPIClass();
        public SettingAPIClass Settings
        {
            get { return m_Setting; }
            set { m_Setting = value; }
        }


        private OffelineApiClass m_Offline = new OffelineApiClass();
        public OffelineApiClass Offline
        {
            get { return m_Offline; }
            set { m_Offline = value; }
        }


        public object document
        {
            get { return m_Document; }
            set { m_Document = value; }
        }
        public object name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public object platformVersion
        {
            get { return m_PlatformVersion; }
            set { m_PlatformVersion = value; }
        }
        public object version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public object onSettingsClosed
        {
            get { return m_OnSettingsClosed; }
            set { m_OnSettingsClosed = value; }
        }
        public object onSettingsClosing
        {
            get { return m_OnSettingsClosing; }
            set { m_OnSettingsClosing = value; }
        }
        public object onShowSettings
        {
            get { return m_OnShowSettings; }
            set { m_OnShowSettings = value; }
        }

        /// <summary>
        /// Width and height pass through unchecked into OpenWebBrowserArgs.
        /// </summary>
        public void open(string url, int width, int height)
        {
            OpenWebBrowserArgs args = new OpenWebBrowserArgs {Url = url, Width = width, Height = height};

            m_WidgetApiObj.Open(args);
        }
    }
}
