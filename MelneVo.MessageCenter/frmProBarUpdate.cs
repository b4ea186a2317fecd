/*
 * A small topmost window that shows the status of an update while its package is downloaded or
 * unpacked, then closes itself. Creating it sets the shared IsShowUpdateBox flag and subscribes to
 * the static UnPackage event. Closing it unsubscribes and clears the flag, so each instance must
 * close before another update window is allowed. DownLoadStart and StartSetup both do their work
 * and then call Close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// 更新进度窗体：下载更新包，解压更新包
    /// </summary>
    public class frmProBarUpdate : Form
    {
        private Label lbStatus;
        private ProgressBar proBarUpdate;

        public frmProBarUpdate()
        {
            this.lbStatus = new Label();
            this.proBarUpdate = new ProgressBar();
            this.lbStatus.AutoSize = true;
            this.lbStatus.BackColor = Color.Transparent;
            this.lbStatus.ForeColor = Color.White;
            this.lbStatus.Location = new Point(20, 20);
            this.proBarUpdate.Location = new Point(20, 50);
            this.proBarUpdate.Size = new Size(320, 16);
            this.BackgroundImage = Properties.Resources.DownLoadBackGround;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(360, 90);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.proBarUpdate);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MelneVo更新";
            this.TopMost = true;

            // 同一时间只有一个更新窗体
            MessageItemService.Instance.IsShowUpdateBox = true;
            MelneVoUpdate.UnPackage += MelneVoUpdate_UnPackage;
            this.FormClosed += frmProBarUpdate_FormClosed;
        }

        /// <summary>
        /// 下载更新包，下载完成后记录IsDownload；紧急更新静默下载，下载期间不能进行其他更新
        /// </summary>
        public void DownLoadStart(string guid, string link, string category)
        {
            this.lbStatus.Text = "正在下载更新...";
            // Repaints now so the status text shows before the work below starts.
            this.Refresh();
            bool isCritical = category == "Critical";
            if (isCritical)
            {
                // IsCriticalDown is false only while a critical download runs, and it is set true
                // afterwards for every category.
                MessageItemService.Instance.IsCriticalDown = false;
            }
            new MelneVoUpdate().DownLoad(guid, link, isCritical);
            // The download counts as done only if the package file is found at the local path
            // derived from the link. Otherwise IsDownload is not recorded.
            if (File.Exists(MelneVoUpdate.GetLocalPath(link)))
            {
                MessageItemService.Instance.SetDownload(guid);
            }
            MessageItemService.Instance.IsCriticalDown = true;
            this.Close();
        }

        /// <summary>
        /// 解压已下载的更新包，记录IsSetup
        /// </summary>
        public void StartSetup(string guid, string category)
        {
            this.lbStatus.Text = "正在安装更新...";
            this.Refresh();
            new MelneVoUpdate().Setup(guid);
            MessageItemService.Instance.SetSetup(guid);
            this.Close();
        }

        private void MelneVoUpdate_UnPackage(int fileTotal, int progress)
        {
            // With fileTotal 0 the maximum becomes 1, and with 40 files and a progress of 45 the
            // bar stops at 40.
            this.proBarUpdate.Maximum = Math.Max(fileTotal, 1);
            this.proBarUpdate.Value = Math.Min(progress, this.proBarUpdate.Maximum);
        }

        private void frmProBarUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The event is static, so without this unsubscribe it would keep referencing this
            // closed form and calling its handler.
            MelneVoUpdate.UnPackage -= MelneVoUpdate_UnPackage;
            MessageItemService.Instance.IsShowUpdateBox = false;
        }
    }
}
