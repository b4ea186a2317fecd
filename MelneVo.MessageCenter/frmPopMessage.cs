/*
 * A borderless, topmost popup that lists unread messages in the bottom-right corner of the screen
 * and acts as the message center's main window. Load reads the message file, fills the list and
 * starts a timer timed by the Rss ttl. Each timer tick or refresh click repeats that cycle and
 * shows the form only when there are items to list. Clicking a title marks it read and opens a
 * message center window on it. WndProc accepts WM_COPYDATA strings from other processes, which
 * find this window by its title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.MelneVoMessageCenter;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// 消息中心主窗体：托盘区上方弹出未读消息，按Rss的ttl定时刷新，接收WM_COPYDATA
    /// </summary>
    public class frmPopMessage : Form
    {
        private const int m_WM_COPYDATA = 0x004A;

        private PictureBoxButton pbClose;
        private PictureBoxButton pbMore;
        private PictureBoxButton pbRefresh;
        private Panel pnlMessages;
        private Timer timerRefresh;

        public frmPopMessage()
        {
            this.pbClose = CreateButton(Properties.Resources.PopClose_n, Properties.Resources.PopClose_h, Properties.Resources.PopClose_c, new Point(236, 8));
            this.pbRefresh = CreateButton(Properties.Resources.refresh_n, Properties.Resources.refresh_h, Properties.Resources.refresh_c, new Point(10, 154));
            this.pbMore = CreateButton(Properties.Resources.more_n, Properties.Resources.more_h, Properties.Resources.more_c, new Point(200, 154));
            this.pbClose.Click += new EventHandler(this.pbClose_Click);
            this.pbRefresh.Click += new EventHandler(this.pbRefresh_Click);
            this.pbMore.Click += new EventHandler(this.pbMore_Click);
            this.pnlMessages = new Panel();
            this.pnlMessages.AutoScroll = true;
            this.pnlMessages.BackColor = Color.Transparent;
            this.pnlMessages.Location = new Point(10, 30);
            this.pnlMessages.Size = new Size(240, 118);
            this.timerRefresh = new Timer();
            this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);

            this.BackgroundImage = Properties.Resources.PopBg;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(260, 180);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbRefresh);
            this.Controls.Add(this.pbMore);
            this.Controls.Add(this.pnlMessages);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            // 程序和停靠条按此标题查找本窗体
            this.Text = "zenmerex提示";
            this.TopMost = true;
            this.Load += new EventHandler(this.frmPopMessage_Load);
            this.Shown += new EventHandler(this.frmPopMessage_Shown);
            this.Activated += new EventHandler(this.frmPopMessage_Activated);
        }

        /// <summary>
        /// Only the pressed image is wired here, on MouseDown, and nothing in this method restores
        /// another image. That is why pbClose_Click resets the close button's image itself.
        /// </summary>
        private PictureBoxButton CreateButton(Image normal, Image hover, Image down, Point location)
        {
            PictureBoxButton button = new PictureBoxButton();
            button.NormalImage = normal;
            button.MouseOverImage = hover;
            button.Image = normal;
            button.Location = location;
            button.Size = new Size(16, 16);
            button.SizeMode = PictureBoxSizeMode.StretchImage;
            button.BackColor = Color.Transparent;
            button.Cursor = Cursors.Hand;
            button.MouseDown += delegate { button.Image = down; };
            return button;
        }

        /// <summary>
        /// Messages must be loaded before LoadPopMessages lists them. The timer starts only after
        /// this first list is built, so the first automatic refresh comes one ttl later.
        /// </summary>
        private void frmPopMessage_Load(object sender, EventArgs e)
        {
            MessageItemService.Instance.LoadLocalMessagesFile();
            this.LoadPopMessages();
            this.StartRefresh();
        }

        /// <summary>
        /// When the list is empty the form hides right after it is first shown. The message loop
        /// and the timer keep running, so a later refresh can show it again.
        /// </summary>
        private void frmPopMessage_Shown(object sender, EventArgs e)
        {
            if (this.pnlMessages.Controls.Count == 0)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Mono下Load里弹出过对话框时，窗口管理器在Hide之后才映射并激活窗体：隐藏着的窗体被激活时重新显示再隐藏，真正收起
        /// </summary>
        private void frmPopMessage_Activated(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                this.Show();
                this.Hide();
            }
        }

        /// <summary>
        /// 按Rss的ttl（分钟）定时刷新
        /// </summary>
        private void StartRefresh()
        {
            int ttl;
            // A failed parse leaves ttl at 0, and Math.Max lifts anything below 1 up to 1. A ttl
            // of "30" gives 30 × 60000 = 1,800,000 ms, while an empty or non-numeric ttl gives
            // 60,000 ms.
            int.TryParse(RssLoadService.Instance.GetTtl(), out ttl);
            this.timerRefresh.Interval = Math.Max(ttl, 1) * 60000;
            this.timerRefresh.Start();
        }

        /// <summary>
        /// 重新读取Rss，弹出未读消息
        /// </summary>
        private void RefreshMessages()
        {
            MessageItemService.Instance.LoadLocalMessagesFile();
            this.LoadPopMessages();
            // Visibility follows whether anything was listed, so a refresh can bring the hidden
            // popup back or hide it once nothing is left to show.
            this.Visible = this.pnlMessages.Controls.Count > 0;
            this.StartRefresh();
        }

        /// <summary>
        /// 列出未读消息，窗体放到托盘区上方
        /// </summary>
        private void LoadPopMessages()
        {
            // Old rows are removed first, so each call rebuilds the whole list. A null result
            // leaves the panel empty and the form where it was.
            this.pnlMessages.Controls.Clear();
            List<MessageItem> messageItems = MessageItemService.Instance.PopMessageShow();
            if (messageItems == null)
            {
                return;
            }
            // Each message takes one 22-pixel row: a marker icon at x 0, a 200-wide title at x 16
            // and a tip icon at x 220. The third row therefore starts at 44, and rows beyond the
            // 118-pixel panel are reached by scrolling.
            int top = 0;
            foreach (MessageItem messageItem in messageItems)
            {
                PictureBox pbPreRead = new PictureBox();
                pbPreRead.Image = Properties.Resources.msgPreRead;
                pbPreRead.SizeMode = PictureBoxSizeMode.StretchImage;
                pbPreRead.Location = new Point(0, top + 4);
                pbPreRead.Size = new Size(12, 12);

                Label lbTitle = new Label();
                lbTitle.AutoEllipsis = true;
                lbTitle.BackColor = Color.Transparent;
                lbTitle.Cursor = Cursors.Hand;
                lbTitle.ForeColor = Color.White;
                lbTitle.Location = new Point(16, top);
                lbTitle.Size = new Size(200, 20);
                lbTitle.Text = messageItem.Title;
                // The message rides in the label's Tag so the click handler knows which one was
                // chosen.
                lbTitle.Tag = messageItem;
                lbTitle.Click += new EventHandler(this.lbTitle_Click);

                PictureBox pbCurTip = new PictureBox();
                pbCurTip.Image = Properties.Resources.CurTip;
                pbCurTip.SizeMode = PictureBoxSizeMode.StretchImage;
                pbCurTip.Location = new Point(220, top + 4);
                pbCurTip.Size = new Size(12, 12);

                this.pnlMessages.Controls.Add(pbPreRead);
                this.pnlMessages.Controls.Add(lbTitle);
                this.pnlMessages.Controls.Add(pbCurTip);
                top += 22;
            }
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Places the form in the bottom-right corner of the primary screen's working area. For
            // a 1920 × 1040 working area at the origin, the 260 × 180 form lands at (1660, 860).
            this.Location = new Point(workingArea.Right - this.Width, workingArea.Bottom - this.Height);
        }

        /// <summary>
        /// 打开消息中心并显示这条消息，标记为已读
        /// </summary>
        private void lbTitle_Click(object sender, EventArgs e)
        {
            MessageItem messageItem = (MessageItem)((Label)sender).Tag;
            // Marking the message read comes before the rebuild below, so the rebuilt list already
            // reflects the new read state.
            MessageItemService.Instance.Read(messageItem.Guid);
            new frmMessageCenter(messageItem.Guid, messageItem.Category, MessageItemService.Instance.GetMessageIndex(messageItem.Guid, messageItem.Category)).Show();
            this.LoadPopMessages();
            this.Visible = this.pnlMessages.Controls.Count > 0;
        }

        private void pbMore_Click(object sender, EventArgs e)
        {
            new frmMessageCenter().Show();
        }

        private void pbRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshMessages();
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            // Puts back the normal image that MouseDown replaced, so the button does not look
            // pressed when the popup reappears. Hiding keeps the process and the timer alive.
            this.pbClose.Image = Properties.Resources.PopClose_n;
            this.Hide();
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            this.RefreshMessages();
        }

        /// <summary>
        /// "ShowMessageCenter"打开消息中心；停靠条发来的消息Guid完成未完成的更新
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == m_WM_COPYDATA)
            {
                Program.COPYDATASTRUCT cds = (Program.COPYDATASTRUCT)m.GetLParam(typeof(Program.COPYDATASTRUCT));
                if (cds.lpData == "ShowMessageCenter")
                {
                    new frmMessageCenter().Show();
                }
                else if (!MessageItemService.Instance.IsShowUpdateBox)
                {
                    // Any string other than "ShowMessageCenter" is taken as the Guid of a
                    // downloaded critical update. IsShowUpdateBox, which the update window sets on
                    // creation and clears on close, keeps a second update window from starting
                    // while one is open.
                    frmProBarUpdate frmProUpdate = new frmProBarUpdate();
                    frmProUpdate.Show();
                    // StartSetup closes the window at its end, and closing clears IsShowUpdateBox
                    // again.
                    frmProUpdate.StartSetup(cds.lpData, "Critical");
                }
            }
            base.WndProc(ref m);
        }
    }
}
