/*
 * Keeps one process-wide manager that opens browser windows above a dimming mask and records at
 * most one window per channel type. ShowWebBrowser first gets a mask form owned by ChannelForm,
 * then a MainForm owned by that mask, and finally records the pair. When the channel already has a
 * recorded window, the existing forms are returned and the URL opens as a new tab in that window.
 * The shared flag m_IsNeedRecordBrowserInfo carries CreateMainForm's outcome to
 * RecordWebBrowserInfo, so the two must run in that order on each call. Closing a MainForm closes
 * its mask, brings the channel form forward and drops the matching record.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.Helpers;

namespace MelneVo.CustomWebBrowser
{
    /// <summary>
    /// 浏览器的管理类，控制所有浏览器的显示和关闭行为等。
    /// </summary>
    public class WebBrowserManager
    {
        /// <summary>
        /// 创建一个静态的该类的实例
        /// </summary>
        private static WebBrowserManager _instance;

        /// <summary>
        /// Lock used only by Instance, so that two threads racing on first access create a single
        /// manager.
        /// </summary>
        private static object lockObject = new object();
        
        /// <summary>
        /// Records of open windows, at most one per ChannelTypes value; GetWebBrowserInfoIndex
        /// searches it with a linear scan and mf_Closing removes entries from it.
        /// </summary>
        private List<WebBrowserInfo> m_lstWebBrowserInfos = new List<WebBrowserInfo>();

        private Form m_ChannelForm;

        private ChannelTypes m_CurChannelType;

        /// <summary>
        /// Set by CreateMainForm: true when it built a new window, false when it reused a recorded
        /// one. RecordWebBrowserInfo reads it right afterwards, so the value only means something
        /// between those two calls.
        /// </summary>
        private bool m_IsNeedRecordBrowserInfo;

        /// <summary>
        /// 取得一个静态的该类的实例
        /// </summary>
        public static WebBrowserManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (lockObject)
                    {
                        // Second check inside the lock: a thread that waited on the lock while
                        // another thread created the instance must not create a second one.
                        if (_instance == null)
                        {
                            _instance = new WebBrowserManager();
                        }
                    }
                }
                return _instance;
            }
        }

        public List<WebBrowserInfo> WebBrowserInfoLst
        {
            get
            {
                return m_lstWebBrowserInfos;
            }
            set
            {
                m_lstWebBrowserInfos = value;
            }
        }

        public Form ChannelForm
        {
            get
            {
                return m_ChannelForm;
            }
            set
            {
                m_ChannelForm = value;
            }
        }

        public ChannelTypes CurChannelType
        {
            get
            {
                return m_CurChannelType;
            }
            set
            {
                m_CurChannelType = value;
            }
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// 根据类型创建浏览器遮罩层form.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="channelTypes"></param>
        /// <returns></returns>
        public Form CreateMaskForm(Form owner, ChannelTypes channelTypes = ChannelTypes.None)
        { 
            // 如果是打开过的，直接设置到趴上打开。
            int iIdx = GetWebBrowserInfoIndex(channelTypes);
            // A recorded channel reuses its mask as it is. The mask is returned without being
            // shown again or re-owned, so the owner argument only applies to new masks.
            if (iIdx != -1 && m_lstWebBrowserInfos[iIdx].WebBrowserMask != null)
            {
                return m_lstWebBrowserInfos[iIdx].WebBrowserMask;
            }


            // 使用刚才作的窗体类作为父窗体（owner）  
            Form formMask = new Form
                {
                    Opacity = .5,// 设置该窗口不透明度  
                    BackColor = Color.Black,// 设置该窗口背景色  
                    FormBorderStyle = FormBorderStyle.None,// 设置该窗口无边框  
                    MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width,Screen.PrimaryScreen.WorkingArea.Height),// 设置窗口最大化时不会遮挡任务栏  
                    WindowState = FormWindowState.Maximized,// 设置窗口最大化窗口  
                    ShowIcon = false,
                    ShowInTaskbar = false
                };
            // The mask is maximized at 50% opacity and capped to the primary screen's working
            // area; with an owner it stays above that form. It is shown before the browser form
            // that it will own.
            if (owner != null)
            {
                formMask.Owner = owner;
            }
            
            // 显示该窗体   
            formMask.Show();
            return formMask;
        }

        private Form CreateMainForm(Form backForm, string urlStr, ChannelTypes channelTypes = ChannelTypes.None)
        {
            // Assume a new window until a recorded one for this channel is found below.
            m_IsNeedRecordBrowserInfo = true;
            // 如果是打开过的，直接设置到趴上打开。
            int iIdx = GetWebBrowserInfoIndex(channelTypes);
            if (iIdx != -1 && m_lstWebBrowserInfos[iIdx].WebBrowserForm != null)
            {
                m_IsNeedRecordBrowserInfo = false;
                // RecordWebBrowserInfo builds its records from MainForm instances, so the cast
                // holds for them. The URL opens as another tab in the existing window instead of
                // in a new window.
                MainForm tf = (MainForm)m_lstWebBrowserInfos[iIdx].WebBrowserForm;
                tf.WindowManager.Open(urlStr);
                return m_lstWebBrowserInfos[iIdx].WebBrowserForm;

            }
            MainForm mf = new MainForm();
            // New windows get the configured default size and are centered by ResolutionDPIHelper;
            // the caller may resize them afterwards.
            Size size = new Size(GlobalValue.CustBrowserWidth, GlobalValue.CustBrowserHeight);
            mf.StartPosition = FormStartPosition.Manual;
            mf.Size = size;
            mf.Location = ResolutionDPIHelper.GetCenterScreenPoint(mf.Width,mf.Height);
            // Making the mask the owner keeps the browser above the dimmed layer, and lets
            // mf_Closing reach the mask through Owner.
            mf.Owner = backForm;
            // Only new windows get the Closing handler, so a reused window is not subscribed
            // twice.
            mf.Closing += new System.ComponentModel.CancelEventHandler(mf_Closing);
            mf.WindowManager.Open(urlStr);
            mf.Show();
            return mf;
        }


        public void ShowWebBrowser(string urlStr)
        {
            // Uses ChannelTypes.None and never records the window. A later call therefore finds no
            // record and builds a fresh mask and window, unless another overload has recorded a
            // None entry.
            Form maskForm = CreateMaskForm(ChannelForm);

            CreateMainForm(maskForm, urlStr);

        }

        public void ShowWebBrowser(string urlStr, ChannelTypes channelType, BrowserControl ownerBrowser = null)
        {
            Form maskForm = CreateMaskForm(ChannelForm, channelType);

            MainForm tf = (MainForm)CreateMainForm(maskForm, urlStr, channelType);
            
            // Also set on reused windows, where it replaces the previous owner control.
            tf.OwnerBrowserControl = ownerBrowser;

            // Must follow CreateMainForm, which sets the flag this call reads.
            RecordWebBrowserInfo(maskForm, tf, channelType);
        }

        public void ShowWebBrowser(int width, int height, string urlStr, ChannelTypes channelType, BrowserControl ownerBrowser = null)
        {      
            Form maskForm = CreateMaskForm(ChannelForm, channelType);

            MainForm tf = (MainForm)CreateMainForm(maskForm, urlStr, channelType);

            tf.OwnerBrowserControl = ownerBrowser;
            // A page that asks for no size (0) keeps the window's own size.
            if (width > 0 && height > 0)
            {
                // Example: 800 by 600 resizes and re-centers the window, including a reused one;
                // 800 by -1 is treated like 0.
                tf.Size = new Size(width, height);
                tf.Location = ResolutionDPIHelper.GetCenterScreenPoint(tf.Width, tf.Height);
            }

            RecordWebBrowserInfo(maskForm, tf, channelType);
        }

        /// <summary>
        /// 记录浏览器窗体相关信息的列表
        /// </summary>
        /// <param name="maskForm"></param>
        /// <param name="mf"></param>
        /// <param name="channelType"></param>
        private void RecordWebBrowserInfo(Form maskForm, MainForm mf, ChannelTypes channelType)
        {
            // Skips reused windows and channels that already have a record, so the list never
            // holds two records for one channel.
            if (!m_IsNeedRecordBrowserInfo || IsChannelRecorded(channelType))
            {
                return;
            }
            WebBrowserInfo webBrowserInfo = new WebBrowserInfo
                {
                    WebBrowserForm = mf,
                    WebBrowserMask = maskForm,
                    ChannelType = channelType
                };
            m_lstWebBrowserInfos.Add(webBrowserInfo);
        }

        /// <summary>
        /// Closing handler of every MainForm created by CreateMainForm; it runs before the form
        /// closes and cancels nothing.
        /// </summary>
        private void mf_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 浏览器关闭时，带上频道窗口
            m_ChannelForm.BringToFront();

            Form tb=(Form)sender;
            // The owner is the mask made in ShowWebBrowser, so closing the browser also closes its
            // dimming layer.
            tb.Owner.Close();
            // 浏览器关闭时，释放
            foreach (WebBrowserInfo webBrowserInfo in m_lstWebBrowserInfos)
            {
                // The entry to release is the closing form's own; a window that was never
                // recorded releases none.
                if (webBrowserInfo.WebBrowserForm == tb)
                {
                    // Removing inside foreach is only sound because the loop breaks right after;
                    // continuing would make the enumerator throw. Both forms are disposed here as
                    // well as closed.
                    m_lstWebBrowserInfos.Remove(webBrowserInfo);
                    webBrowserInfo.WebBrowserForm.Dispose();
                    webBrowserInfo.WebBrowserMask.Dispose();
                    break;
                }
            }
        }

        private bool IsChannelRecorded(ChannelTypes channelTypes)
        {
            // A channel counts as recorded when any list entry has the same ChannelTypes value.
            if (GetWebBrowserInfoIndex(channelTypes)==-1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据类型得到浏览器信息的索引
        /// </summary>
        /// <param name="channelTypes"></param>
        /// <returns></returns>
        private int GetWebBrowserInfoIndex(ChannelTypes channelTypes)
        {
            // Linear scan that returns the first match's position, or -1 when none matches.
            // Example: with a record for None followed by one for another channel, looking up that
            // other channel returns 1.
            int iIdx = 0;
            foreach (WebBrowserInfo webBrowserInfo in m_lstWebBrowserInfos)
            {
                if (webBrowserInfo.ChannelType == channelTypes)
                {
                    return iIdx;
                }
                iIdx++;
            }
            return -1;
        }
    }
}
