/*
 * Slides one channel off the screen and another on, driven by a timer. Switch hides the live
 * channels and browser forms. In their place it puts a screenshot of the outgoing channel and a
 * full-screen background picture, then starts the timer. Each tick grows the step and moves both
 * pictures left until the background reaches the left edge, or the screenshot clears it when there
 * is no incoming channel. The next tick shows the incoming channel, makes it ChannelManager's
 * current channel, raises SwitchEndShowHotTodayForm and calls Release, which disposes the images
 * and channels used.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelneVo.Controls;
using MelneVo.CustomWebBrowser;
using MelneVo.DAL;
using MelneVo.Helpers;

namespace MelneVo
{
    public class FormAnimation
    {
        /// <summary>
        /// Passing -1 as both minimum and maximum tells Windows to trim as many pages as possible
        /// from the process working set; Switch and Release call it only on Win32NT platforms.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, IntPtr min, IntPtr max);

        public delegate void ShowHotTodayForm(Object sender, string url);
        /// <summary>
        /// Raised once per switch by the finishing tick, before Release runs, always with a null
        /// url; nothing is raised while the pictures are still moving.
        /// </summary>
        public event ShowHotTodayForm SwitchEndShowHotTodayForm;

        /// <summary>
        /// interval is the timer period in milliseconds; initStep, speed and maxStep set the pixels
        /// moved per tick (see IsLastStep).
        /// </summary>
        public FormAnimation(int interval, int initStep, int speed, int maxStep)
        {
            // The timer is created stopped; only Switch starts it, and the finishing tick stops
            // it.
            m_SwitchTimer = new Timer();
            m_SwitchTimer.Tick += m_SwitchTimer_Tick;
            m_SwitchTimer.Interval = interval;
            m_InitStep = initStep;
            m_Speed = speed;
            m_MaxStep = maxStep;
        }

        public Channel SlideInChannel
        {
            get { return m_slideInChannel; }
            set { m_slideInChannel = value; }
        }

        public Channel SlideOutChannel
        {
            get { return m_slideOutChannel; }
            set { m_slideOutChannel = value; }
        }

        /// <summary>
        /// Forwards to the timer, so a change takes effect on the next tick even during a slide.
        /// </summary>
        public int Interval
        {
            get { return m_SwitchTimer.Interval; }
            set { m_SwitchTimer.Interval = value; }
        }

        /// <summary>
        /// Pixels moved on the current tick; Switch resets it to InitStep and IsLastStep grows it
        /// on every tick.
        /// </summary>
        public int Step
        {
            get { return m_Step; }
            set { m_Step = value; }
        }

        public int InitStep
        {
            get { return m_InitStep; }
            set { m_InitStep = value; }
        }

        /// <summary>
        /// Multiplier applied to Step on each tick: 1 keeps the step constant, 2 doubles it until
        /// MaxStep caps it. With an InitStep or Speed of 0 the step stays 0 and the pictures do not
        /// move.
        /// </summary>
        public int Speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public int MaxStep
        {
            get { return m_MaxStep; }
            set { m_MaxStep = value; }
        }
        /// <summary>
        /// Switch Channel
        /// </summary>
        /// <param name="isEnd">whether the desktop is shown again after the switch</param>
        public void Switch(bool isEnd)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Trims the working set before the screen captures below.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
            }
            // The container owns both sliding pictures and is raised to the front before they are
            // used.
            ChannelManager.Instance.ChannelContainer.BringToFront();

            // Below the minimum resolution the program exits instead of sliding; the return stops
            // the setup because Application.Exit only asks the message loop to end.
            if (ResolutionDPIHelper.IsSmallThanMinResolution())
            {
                EngineCore.MelneVoMessageBox.Show("提示", "分辨率小于正常显示最小分辨率,请退出重置。", EngineCore.Buttons.OK, EngineCore.Icons.Info);
                Application.Exit();
                return;
            }

            // Cleared here so the first ticks move the pictures; IsLastStep sets it again when the
            // end position is reached.
            m_IsStop = false;
            // Kept for Release, which frees the incoming channel and all browsers only when this
            // is true.
            m_IsShowWinDesk = isEnd;
            // The snapshot picture stays hidden while its image is rebuilt and is shown again once
            // it sits at the origin.
            m_CurPic = ChannelManager.Instance.ChannelContainer.PbxCurShapShot;
            m_CurPic.Visible = false;

            m_DefaultPic = ChannelManager.Instance.ChannelContainer.PbxDefault;

            // Every switch restarts at InitStep; the first tick multiplies it by Speed before
            // moving anything.
            Step = m_InitStep;

            if (m_slideOutChannel != null)
            {
                m_slideOutChannel.PbxChannel.Size = ResolutionDPIHelper.GetFullScreenSize();
                // The outgoing channel's desk page, if any, has its widget view closed and SnapWeb
                // called before the capture below, and is resumed by the finishing tick.
                m_SlideOutDesk = ChannelManager.Instance.GetDeskPage(m_slideOutChannel.PbxChannel);
                if (m_SlideOutDesk != null)
                {
                    if (m_SlideOutDesk.IsNotClosed)
                    {
                        m_SlideOutDesk.CloseWidgetView();
                    }
                    m_SlideOutDesk.SnapWeb();
                }
            }

            m_DefaultPic.Image = Resources.VirtualDesktop.VirtualDesktop.slidebg;
            m_DefaultPic.SizeMode = PictureBoxSizeMode.StretchImage;
            m_DefaultPic.Size = ResolutionDPIHelper.GetFullScreenSize();
            // Starts one screen width to the right, fully off screen, and slides left until
            // IsLastStep stops it at x = 0; on a 1920 pixel screen it starts at 1920.
            m_DefaultPic.Location = new Point(m_DefaultPic.Width, 0);

            if (m_slideOutChannel != null)
            {
                m_CurPic.Size = ResolutionDPIHelper.GetFullScreenSize();
                m_CurPic.SizeMode = PictureBoxSizeMode.StretchImage;
                // The outgoing channel is captured while still visible; this image is what slides
                // off, and the real channel is hidden further down.
                m_CurPic.Image = ScreenCapture.CaptureControl(m_slideOutChannel.PbxChannel);

                if (ucDeskPage.m_widgetManager != null)
                {
                    ucDeskPage.m_widgetManager.Close();
                }

                if (WebBrowserManager.Instance.WebBrowserInfoLst != null)
                {

                    foreach (WebBrowserInfo webBrowserInfo in WebBrowserManager.Instance.WebBrowserInfoLst)
                    {
                        // Only browser forms of ChannelManager's current channel are drawn into
                        // the snapshot.
                        if (webBrowserInfo.ChannelType == ChannelManager.Instance.CurChannel.ChannelIndex)
                        {
                            PictureBox webBrowserBox = new PictureBox();
                            webBrowserBox.Image = ScreenCapture.CaptureControl(webBrowserInfo.WebBrowserForm);
                            webBrowserBox.Size = new Size(webBrowserInfo.WebBrowserForm.Width, webBrowserInfo.WebBrowserForm.Height);
                            webBrowserBox.Location = new Point(webBrowserInfo.WebBrowserForm.Location.X, webBrowserInfo.WebBrowserForm.Location.Y);
                            webBrowserBox.BackColor = Color.Transparent;

                            // Layering: this background box becomes a child of the snapshot
                            // picture, the snapshot is captured with it into tempBox, and the
                            // browser image is added to tempBox at the form's own location, so the
                            // final capture shows channel, background and browser in that order.
                            PictureBox webBrowserBKBox = new PictureBox();
                            webBrowserBKBox.Image = Resources.VirtualDesktop.VirtualDesktop.FormBG;
                            webBrowserBKBox.BackColor = Color.Transparent;
                            webBrowserBKBox.SizeMode = PictureBoxSizeMode.StretchImage;
                            webBrowserBKBox.Size = ResolutionDPIHelper.GetFullScreenSize();
                            // This background box stays a child of the snapshot picture;
                            // ReleaseCurPic removes and disposes it.
                            m_CurPic.Controls.Add(webBrowserBKBox);

                            PictureBox tempBox = new PictureBox();
                            tempBox.Image = ScreenCapture.CaptureControl(m_CurPic);
                            tempBox.Size = ResolutionDPIHelper.GetFullScreenSize();
                            tempBox.Controls.Add(webBrowserBox);

                            // The image still shown by the snapshot picture is replaced before it
                            // is disposed, so the control never paints a disposed image.
                            Image channelSnapshot = m_CurPic.Image;
                            m_CurPic.Image = ScreenCapture.CaptureControl(tempBox);
                            channelSnapshot.Dispose();
                            tempBox.Image.Dispose();
                            webBrowserBox.Image.Dispose();
                            // Disposes webBrowserBox with it.
                            tempBox.Dispose();

                            // The real browser form and its owner are hidden so only the picture
                            // of them slides.
                            if (webBrowserInfo.WebBrowserForm.Owner != null)
                            {
                                webBrowserInfo.WebBrowserForm.Owner.Visible = false;
                            }
                            webBrowserInfo.WebBrowserForm.Visible = false;
                        }
                    }
                }
                m_CurPic.Location = new Point(0, 0);
                m_CurPic.Visible = true;
                if (isEnd)
                {
                    // With isEnd the container turns transparent wherever it paints its BackColor,
                    // so the desktop shows through once the pictures leave.
                    ChannelManager.Instance.ChannelContainer.IsShowBackground = true;
                    ChannelManager.Instance.ChannelContainer.AllowTransparency = true;
                    ChannelManager.Instance.ChannelContainer.TransparencyKey = ChannelManager.Instance.ChannelContainer.BackColor;
                }
                // From here on the snapshot stands in for the outgoing channel.
                m_slideOutChannel.PbxChannel.Visible = false;
            }

            if (m_slideInChannel != null)
            {
                m_slideInChannel.PbxChannel.Size = ResolutionDPIHelper.GetFullScreenSize();
                // The incoming channel stays hidden while the background picture slides in for it;
                // the finishing tick shows it at the origin.
                m_slideInChannel.PbxChannel.Visible = false;
            }

            m_DefaultPic.Visible = true;
            m_SwitchTimer.Start();
            // The dock stays disabled for the whole slide and is enabled again by the finishing
            // tick after Release.
            ChannelManager.Instance.DeskTopDock.Enabled = false;
        }

        /// <summary>
        /// While m_IsStop is false a tick moves the pictures. The tick after the last move takes
        /// the stop branch, so the final positions stay on screen for one interval before the
        /// channels are swapped.
        /// </summary>
        void m_SwitchTimer_Tick(object sender, EventArgs e)
        {
            if (m_IsStop)
            {
                m_SwitchTimer.Stop();

                if (m_slideInChannel != null)
                {
                    m_slideInChannel.PbxChannel.Location = new Point(0, 0);
                    m_slideInChannel.PbxChannel.Visible = true;
                    WebBrowserManager.Instance.CurChannelType = m_slideInChannel.ChannelIndex;
                }

                if (m_slideOutChannel != null)
                {
                    // The outgoing snapshot and channel are parked one working-area width to the
                    // left, off screen.
                    m_CurPic.Location = new Point(-GlobalValue.WorkingAreaWidth, 0);
                    m_slideOutChannel.PbxChannel.Location = new Point(-GlobalValue.WorkingAreaWidth, 0);
                    if (m_SlideOutDesk != null)
                    {
                        m_SlideOutDesk.ResumeDesk();
                    }
                }

                m_DefaultPic.Visible = false;
                // The incoming channel, possibly null, becomes current. With a channel,
                // TransparencyKey is cleared so the container paints normally; without one,
                // BackColor stays transparent.
                ChannelManager.Instance.CurChannel = m_slideInChannel;
                ChannelManager.Instance.ChannelContainer.TransparencyKey = ChannelManager.Instance.CurChannel != null ? Color.Empty : ChannelManager.Instance.ChannelContainer.BackColor;

                if (ChannelManager.Instance.CurChannel != null)
                {
                    ucDeskPage ucDeskPage = ChannelManager.Instance.GetDeskPage(ChannelManager.Instance.CurChannel.PbxChannel);
                    if(ucDeskPage != null)
                    {
                        ucDeskPage.ShowWidgetItems();
                    }

                    // Only the first browser form of the new channel that has an owner is shown
                    // again, centred on screen; the loop stops there.
                    foreach (WebBrowserInfo webBrowserInfo in WebBrowserManager.Instance.WebBrowserInfoLst)
                    {
                        if (webBrowserInfo.ChannelType == ChannelManager.Instance.CurChannel.ChannelIndex && webBrowserInfo.WebBrowserForm.Owner != null)
                        {
                            webBrowserInfo.WebBrowserForm.Owner.Visible = true;
                            webBrowserInfo.WebBrowserForm.Location = ResolutionDPIHelper.GetCenterScreenPoint(webBrowserInfo.WebBrowserForm.Width, webBrowserInfo.WebBrowserForm.Height);
                            webBrowserInfo.WebBrowserForm.Visible = true;
                            break;
                        }
                    }
                }

                // Handlers run before Release, while the channel objects are not yet disposed.
                if (SwitchEndShowHotTodayForm != null)
                {
                    SwitchEndShowHotTodayForm(this, null);
                }
                Release();
                ChannelManager.Instance.DeskTopDock.Enabled = true;
            }
            else
            {
                // IsLastStep also updates m_Step. On the final tick it cuts the step so the moving
                // picture lands on its end position.
                if (IsLastStep())
                {
                    m_IsStop = true;
                }

                // The snapshot moves only when there is an outgoing channel and the background
                // only when there is an incoming one. With both, they move by the same step, so
                // the snapshot ends at -Width as the background reaches 0.
                if (m_slideOutChannel != null)
                {
                    m_CurPic.Location = new Point(m_CurPic.Location.X - m_Step, 0);
                }

                if (m_slideInChannel != null)
                {
                    m_DefaultPic.Location = new Point(m_DefaultPic.Location.X - m_Step, 0);
                }
                // The snapshot is hidden after its last move; the finishing tick parks it off
                // screen.
                if (m_IsStop)
                {
                    m_CurPic.Visible = false;
                }
            }
        }

        /// <summary>
        /// Frees what a switch used: pictures first, then the outgoing channel, then, only after a
        /// switch made with isEnd, the current and incoming channels and all browsers. The widget
        /// services, a GC run and a working-set trim follow on every call.
        /// </summary>
        public void Release()
        {
            ReleaseDefaultPic();
            ReleaseCurPic();
            ReleaseSlideOutChannel();
            if (m_IsShowWinDesk)
            {
                ReleaseCurChannel();
                ReleaseSlideInChannel();
                WebBrowserManager.Instance.Dispose();
                WebBrowserManager.Instance.CurChannelType = ChannelTypes.None;
            }

            MelneVo.DAL.WidgetLayoutService.Instance.Dispose();
            MelneVo.DAL.WidgetConfigService.Instance.Dispose();
            MelneVo.DAL.WidgetGalleryService.Instance.Dispose();

            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
            }
        }

        private void ReleaseDefaultPic()
        {
            #region
            // Disposes the image and forgets the picture box only when it holds an image; the box
            // itself belongs to the container and is not disposed here.
            if (m_DefaultPic != null && m_DefaultPic.Image != null)
            {
                m_DefaultPic.Image.Dispose();
                m_DefaultPic = null;
            }
            #endregion
        }
        private void ReleaseCurPic()
        {
            #region
            if (m_CurPic != null)
            {
                // Children are removed from the last index down, so removing one never shifts
                // those still to visit; these are the background boxes Switch added.
                for (int i = m_CurPic.Controls.Count - 1; i >= 0; i--)
                {
                    Control control = m_CurPic.Controls[i];
                    m_CurPic.Controls.Remove(control);
                    control.Dispose();
                }

                if (m_CurPic.Image != null)
                {
                    m_CurPic.Image.Dispose();
                    m_CurPic = null;
                }
            }
            #endregion
        }

        private void ReleaseCurChannel()
        {
            if (ChannelManager.Instance.CurChannel != null)
            {
                ChannelManager.Instance.CurChannel.Dispose();
                ChannelManager.Instance.CurChannel = null;
            }
        }

        /// <summary>
        /// Besides the incoming channel, clears and disposes the images of both desk page
        /// containers; nothing happens when there is no incoming channel.
        /// </summary>
        public void ReleaseSlideInChannel()
        {
            #region
            if (m_slideInChannel != null)
            {
                m_slideInChannel.Dispose();
                m_slideInChannel = null;
                if (ChannelManager.Instance.ChannelContainer.DeskPageContainerOne.Image != null)
                {
                    ChannelManager.Instance.ChannelContainer.DeskPageContainerOne.Image.Dispose();
                    ChannelManager.Instance.ChannelContainer.DeskPageContainerOne.Image = null;
                }
                if (ChannelManager.Instance.ChannelContainer.DeskPageContainerTwo.Image != null)
                {
                    ChannelManager.Instance.ChannelContainer.DeskPageContainerTwo.Image.Dispose();
                    ChannelManager.Instance.ChannelContainer.DeskPageContainerTwo.Image = null;
                }
            }
            #endregion
        }

        private void ReleaseSlideOutChannel()
        {
            // The desk page reference is dropped even when there is no outgoing channel.
            m_SlideOutDesk = null;
            if (m_slideOutChannel != null)
            {
                m_slideOutChannel.Dispose();
                m_slideOutChannel = null;
            }
        }

        /// <summary>
        /// Multiplies m_Step by Speed and caps it at MaxStep. It returns true when that step would
        /// carry the leading picture to or past its end, and then shortens m_Step to the exact
        /// remaining distance. With InitStep 2, Speed 2 and MaxStep 100, the steps run 4, 8, 16,
        /// 32, 64, 100, 100 and so on.
        /// </summary>
        private bool IsLastStep()
        {
            #region
            m_Step = m_Speed * m_Step;
            m_Step = Math.Min(MaxStep, m_Step);
            bool tmpStop = false;
            if (m_slideInChannel == null)
            {
                Point curPicPoint = m_CurPic.Location;
                // No incoming channel: the end is the snapshot fully past the left edge. With
                // Width 1920, X at -1900 and a step of 64, -1964 <= -1920, so the step becomes 20
                // and X lands on -1920.
                if (curPicPoint.X - m_Step <= -m_CurPic.Width)
                {
                    m_Step = m_CurPic.Location.X + m_CurPic.Width;
                    tmpStop = true;
                }
            }
            else
            {
                // Otherwise the end is the background at x = 0. With X at 96 and a step of 100, 96
                // - 100 <= 0, so the step becomes 96.
                Point defPicPoint = m_DefaultPic.Location;
                if (defPicPoint.X - m_Step <= 0)
                {
                    m_Step = m_DefaultPic.Location.X;
                    tmpStop = true;
                }
            }
            return tmpStop;
            #endregion
        }

        #region 属性成员

        private Channel m_slideInChannel;
        private Channel m_slideOutChannel;
        private int m_Step;
        private int m_InitStep;
        private int m_MaxStep;
        private int m_Speed;
        /// <summary>
        /// Set by the tick whose step reached the end; the next tick finishes the switch.
        /// </summary>
        private bool m_IsStop;
        private bool m_IsShowWinDesk;
        private Timer m_SwitchTimer;
        /// <summary>
        /// Desk page of the outgoing channel, looked up in Switch, resumed by the finishing tick
        /// and cleared by Release.
        /// </summary>
        private ucDeskPage m_SlideOutDesk;
        /// <summary>
        /// The container's background picture that slides in from the right.
        /// </summary>
        private PictureBox m_DefaultPic;
        /// <summary>
        /// The container's snapshot picture that carries the outgoing channel off to the left.
        /// </summary>
        private PictureBox m_CurPic;
        #endregion
    }
}
