/*
 * Holds one record per recorded browser window: the browser form, the mask form that owns it, and
 * the channel it was opened for. WebBrowserManager adds these records in RecordWebBrowserInfo,
 * finds them by ChannelType, and removes them and disposes both forms when the window closes.
 */
using System.Windows.Forms;
using MelneVo.Helpers;

namespace MelneVo.CustomWebBrowser
{
    public class WebBrowserInfo
    {
        private Form m_WebBrowserForm;
        public Form WebBrowserForm
        {
            get
            {
                return m_WebBrowserForm;
            }
            set
            {
                m_WebBrowserForm = value;
            }
        }

        private Form m_WebBrowserMask;
        public Form WebBrowserMask
        {
            get
            {
                return m_WebBrowserMask;
            }
            set
            {
                m_WebBrowserMask = value;
            }
        }

        private ChannelTypes m_ChannelType;
        public ChannelTypes ChannelType
        {
            get
            {
                return m_ChannelType;
            }
            set
            {
                m_ChannelType = value;
            }
        }
    }
}
