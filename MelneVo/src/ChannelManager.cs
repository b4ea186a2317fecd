/*
 * Lazily creates one shared manager that owns a single frmChannel window with two page containers
 * and drives channel transitions through a FormAnimation helper. GetChannel loads a fresh
 * ucDeskPage into the container not holding the current channel, so the outgoing and incoming
 * pages sit in different boxes. FirstSwitch, MoreChannelSwitch and EndChannelSwitch set the
 * helper's in and out channels and start it. frmHotTodayStar also stores a URL that the helper's
 * end event opens in a browser. SwitchWidgetViewMode updates the global offline flag and passes it
 * to the current desk page.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using MelneVo.CustomWebBrowser;
using MelneVo.EngineCore;
using MelneVo.Controls;
using MelneVo.Helpers;
using MelneVo.Resources.VirtualDesktop;


namespace MelneVo
{
    /// <summary>
    /// 频道管理类，包含桌面窗了切换动画，频道切换时的动作
    /// </summary>
    public class ChannelManager
    {
        /// <summary>
        /// 本地的屏幕Width
        /// </summary>
        private int m_screenWidth = GlobalValue.WorkingAreaWidth;
        /// <summary>
        /// 本地的屏幕Height
        /// </summary>
        private int m_screenHeight = GlobalValue.WorkingAreaHeight;
        /// <summary>
        /// Guards the first creation of the shared instance in Instance.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// 频道管理类的实例
        /// </summary>
        private static ChannelManager _instance;
        /// <summary>
        /// 当前显示的频道
        /// </summary>
        private Channel m_CurChannel;
        /// <summary>
        /// 当前显示的频道
        /// </summary>
        public Channel CurChannel
        {
            get { return m_CurChannel; }
            set { m_CurChannel = value; }
        }

        private FormAnimation m_AnimationHelper;

        /// <summary>
        /// Static and created by InitData, so every caller of Instance shares one channel window.
        /// </summary>
        private static frmChannel m_ChannelContainer;

        private static List<Image> m_lst_BackGroundImages = new List<Image>();

        /// <summary>
        /// Set by frmHotTodayStar and cleared by the end handler after it opens the browser, so the
        /// URL is opened for one switch only.
        /// </summary>
        private bool m_IsHotSpotVisible;
        private string m_HotSpotUrl;

        /// <summary>
        /// 频道的容器
        /// </summary>
        public frmChannel ChannelContainer
        {
            get { return m_ChannelContainer; }
        }

        private frmDesktopDock m_DeskTopDock;

        /// <summary>
        /// 停靠条
        /// </summary>
        public frmDesktopDock DeskTopDock
        {
            get { return m_DeskTopDock; }
            set { m_DeskTopDock = value; }
        }

        /// <summary>
        /// 频道切换时，滑出去的图片
        /// </summary>
        public PictureBox PbxSwitchOut
        {
            get;
            set;
        }

        /// <summary>
        /// 频道切换时，滑进来的图片
        /// </summary>
        public PictureBox PbxSwitchIn
        {
            get;
            set;
        }

        /// <summary>
        /// 频道管理类的实例
        /// </summary>
        public static ChannelManager Instance {
            get {
                // Double-checked so the lock is taken only while no instance exists; InitData runs
                // once, right after that first construction.
                if (_instance == null)
                {
                    lock (lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new ChannelManager();
                            InitData();
                        }
                    }
                }
                return _instance;
            }
        }

        private ChannelManager() {
            // Three of the arguments scale with the working-area width; for example, a 1600-pixel
            // area gives 1600 / 160 = 10 and 1600 / 20 = 80.
            m_AnimationHelper = new FormAnimation(30, GlobalValue.WorkingAreaWidth / 160, 2, GlobalValue.WorkingAreaWidth / 20);
            m_AnimationHelper.SwitchEndShowHotTodayForm += new FormAnimation.ShowHotTodayForm(m_AnimationHelper_SwitchEndShowHotTodayForm);
        }

        /// <summary>
        /// 频道动画结束时显示热点网页
        /// </summary>
        private void m_AnimationHelper_SwitchEndShowHotTodayForm(object sender, string url)
        {
            // Without the flag, every ordinary channel switch would also open the last stored URL.
            if (m_IsHotSpotVisible)
            {
                WebBrowserManager.Instance.ShowWebBrowser(m_HotSpotUrl);
                m_IsHotSpotVisible = false;
            }
        }

        private static void InitData()
        {
            m_ChannelContainer = new frmChannel();

            // Only one image is added, so index 0 is the only index that GetBackgroundImage can
            // resolve to an image.
            m_lst_BackGroundImages.Add(VirtualDesktop.virtualDesktop_BG);
        }

        /// <summary>
        /// 返回一个频道
        /// </summary>
        public Channel GetChannel(ChannelTypes index)
        {
            Channel retChannel = new Channel()
                                {
                                    PbxChannel = GetChannelForm(index),
                                    ChannelName = index.ToString(),
                                    ChannelIndex = index
                                };
            return retChannel;
        }

        /// <summary>
        /// 根据频道类型和频道的大小创建一个子频道页
        /// </summary>
        /// <param name="index">频道类型</param>
        /// <returns>返回一个子频道页</returns>
        private PictureBox GetChannelForm(ChannelTypes index)
        {
            // A new desk page is built on each call, so a channel never reuses an earlier page
            // instance.
            UserControl _ucChannel = new ucDeskPage(index);

            
            PictureBox retContainer;
            // With no current channel, container one is used. If the current channel is in
            // container one, the new page goes to container two, and otherwise back to one. This
            // way the page being replaced keeps its content while the new one is prepared.
            if (m_CurChannel == null)//当前没有频道
                retContainer = m_ChannelContainer.DeskPageContainerOne;
            else if (IsContainerOneCurChannel())//当前一个容器中的频道是当前频道
                retContainer = m_ChannelContainer.DeskPageContainerTwo;
            else
                retContainer = m_ChannelContainer.DeskPageContainerOne;

            // The box is hidden, sized to the full screen and placed one screen width to the
            // right, so it starts outside the visible area.
            retContainer.Visible = false;
            retContainer.Size = ResolutionDPIHelper.GetFullScreenSize();
            retContainer.Image = GetBackgroundImage(0);
            retContainer.SizeMode = PictureBoxSizeMode.StretchImage;
            retContainer.Location = new Point(retContainer.Size.Width, 0);

            // The new page replaces whatever page the reused box held before.
            retContainer.Controls.Clear();
            retContainer.Controls.Add(_ucChannel);

            return retContainer;
        }

        /// <summary>
        /// 当前一个容器中的频道是当前频道
        /// </summary>
        public bool IsContainerOneCurChannel()
        {
            // Also returns true when there is no current channel, matching GetChannelForm's choice
            // of container one in that case.
            return m_CurChannel == null ||
                    m_CurChannel.PbxChannel == m_ChannelContainer.DeskPageContainerOne;
        }


        /// <summary>
        /// 释放PictureBox资源
        /// </summary>
        private void ReleasePic(PictureBox pictureBox)
        {
            // Children are disposed as well as detached, while the box itself stays in place for
            // reuse.
            foreach (Control ctl in pictureBox.Controls)
            {
                pictureBox.Controls.Remove(ctl);
                ctl.Dispose();
            }
        }

        /// <summary>
        /// 根据下标获取背景图片
        /// </summary>
        private Image GetBackgroundImage(int index)
        {
            // An out-of-range index returns null instead of throwing, which leaves the container
            // without an image.
            if (index >= m_lst_BackGroundImages.Count || index < 0) 
                return null;
            return m_lst_BackGroundImages[index];
        }


        /// <summary>
        /// 第一频道进入
        /// </summary>
        public void FirstSwitch(Channel channel)
        {
            m_ChannelContainer.IsShowBackground = true;
            m_ChannelContainer.AllowTransparency = true;
            // Pixels painted in the form's back color become see-through, so only the channel
            // pages and the background show.
            m_ChannelContainer.TransparencyKey = m_ChannelContainer.BackColor;

            m_AnimationHelper.SlideInChannel = channel;
            // A null out-channel marks this as an entry with nothing leaving the screen.
            m_AnimationHelper.SlideOutChannel = null;
            m_AnimationHelper.Switch(false);
        }

        /// <summary>
        /// 切频道调用
        /// </summary>
        public void MoreChannelSwitch(Channel channel)
        {
            // Assumes a current channel exists; choosing the channel already shown does nothing.
            if (m_CurChannel.ChannelIndex != channel.ChannelIndex)
            {
                m_AnimationHelper.SlideInChannel = channel;
                m_AnimationHelper.SlideOutChannel = m_CurChannel;
                m_AnimationHelper.Switch(false);
            }
        }

        /// <summary>
        /// 退出频道
        /// </summary>
        public void EndChannelSwitch()
        {
            if (m_CurChannel != null)
            {
                // Only an outgoing channel is set here, and this is the only entry point that
                // passes true to Switch.
                m_AnimationHelper.SlideInChannel = null;
                m_AnimationHelper.SlideOutChannel = m_CurChannel;
                m_AnimationHelper.Switch(true);
            }
        }

        /// <summary>
        /// 进入频道并在动画结束后打开热点浏览器
        /// </summary>
        public void frmHotTodayStar(string url)
        {
            // The hot-spot page is an ordinary desk page of type None, entered as a first switch.
            Channel _HotTodayChannel = this.GetChannel(ChannelTypes.None);
            this.FirstSwitch(_HotTodayChannel);
            m_IsHotSpotVisible = true;
            m_HotSpotUrl = url;
        }

        /// <summary>
        /// 根据子频道，在子频道中取出桌面窗窗体
        /// </summary>
        public ucDeskPage GetDeskPage(Control control)
        {
            if (control == null) return null;
            // Only direct children are searched, and the first ucDeskPage found is returned.
            foreach (Control _control in control.Controls)
            {
                if (_control is ucDeskPage)
                {
                    return _control as ucDeskPage;
                }
            }

            return null;
        }

        public bool SwitchWidgetViewMode(bool isOffLine)
        {
            // Asking for online mode without a connection shows a message, forces offline mode and
            // returns false without touching the desk page.
            if (!isOffLine && !CommunicationHelper.IsConnectedLine())
            {
                MelneVoMessageBox.Show("当前您的计算机可能没有与互联网连接，只能使用部分本地小应用，请返回系统桌面检查网络连接后重新进入。", Icons.Information);
                GlobalValue.IsOffLineMode = true;
                return false;
            }

            // The global flag is stored before the current desk page, if any, is told to switch.
            GlobalValue.IsOffLineMode = isOffLine;
            ucDeskPage _ucDeskPage = null;
            if (m_CurChannel != null)
            { _ucDeskPage = GetDeskPage(m_CurChannel.PbxChannel); }

            if (_ucDeskPage != null)
            { 
                _ucDeskPage.SwitchWidgetViewMode(isOffLine);
            }
            return true;
        }
    }
}
