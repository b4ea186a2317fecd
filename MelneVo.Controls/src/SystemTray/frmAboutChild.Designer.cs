namespace MelneVo.Controls.SystemTray
{
    partial class frmAboutChild
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAboutChild));
            this.lbl_Version = new System.Windows.Forms.Label();
            this.lbl_VersionForm = new System.Windows.Forms.Label();
            this.lbl_Copyright = new System.Windows.Forms.Label();
            this.pal_textBG = new System.Windows.Forms.Panel();
            this.webB_Copyright = new System.Windows.Forms.WebBrowser();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.pic_OkClick = new System.Windows.Forms.PictureBox();
            this.lbl_http = new System.Windows.Forms.LinkLabel();
            this.pal_textBG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_OkClick)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Version
            // 
            this.lbl_Version.AutoSize = true;
            this.lbl_Version.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Version.Location = new System.Drawing.Point(17, 48);
            this.lbl_Version.Name = "lbl_Version";
            this.lbl_Version.Size = new System.Drawing.Size(53, 12);
            this.lbl_Version.TabIndex = 11;
            this.lbl_Version.Text = "melnevo";
            // 
            // lbl_VersionForm
            // 
            this.lbl_VersionForm.AutoSize = true;
            this.lbl_VersionForm.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_VersionForm.Location = new System.Drawing.Point(17, 69);
            this.lbl_VersionForm.Name = "lbl_VersionForm";
            this.lbl_VersionForm.Size = new System.Drawing.Size(251, 12);
            this.lbl_VersionForm.TabIndex = 12;
            this.lbl_VersionForm.Text = "版权所有：示例(北京)有限公司 保留所有权利";
            // 
            // lbl_Copyright
            // 
            this.lbl_Copyright.AutoSize = true;
            this.lbl_Copyright.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Copyright.Location = new System.Drawing.Point(17, 85);
            this.lbl_Copyright.Name = "lbl_Copyright";
            this.lbl_Copyright.Size = new System.Drawing.Size(251, 12);
            this.lbl_Copyright.TabIndex = 13;
            this.lbl_Copyright.Text = "Copyright© 2011 Example Corp.All Right Reserved";
            // 
            // pal_textBG
            // 
            this.pal_textBG.Controls.Add(this.webB_Copyright);
            this.pal_textBG.Location = new System.Drawing.Point(18, 135);
            this.pal_textBG.Name = "pal_textBG";
            this.pal_textBG.Size = new System.Drawing.Size(352, 141);
            this.pal_textBG.TabIndex = 15;
            // 
            // webB_Copyright
            // 
            this.webB_Copyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webB_Copyright.Location = new System.Drawing.Point(0, 0);
            this.webB_Copyright.MinimumSize = new System.Drawing.Size(20, 20);
            this.webB_Copyright.Name = "webB_Copyright";
            this.webB_Copyright.Size = new System.Drawing.Size(352, 141);
            this.webB_Copyright.TabIndex = 0;
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Image = ((System.Drawing.Image)(resources.GetObject("picClose.Image")));
            this.picClose.Location = new System.Drawing.Point(361, 12);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(14, 15);
            this.picClose.TabIndex = 3;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.TitleClose_Click);
            this.picClose.MouseLeave += new System.EventHandler(this.TitleClose_MouseLeave);
            this.picClose.MouseHover += new System.EventHandler(this.TitleClose_MouseHover);
            // 
            // pic_OkClick
            // 
            this.pic_OkClick.Location = new System.Drawing.Point(274, 296);
            this.pic_OkClick.Name = "pic_OkClick";
            this.pic_OkClick.Size = new System.Drawing.Size(86, 36);
            this.pic_OkClick.TabIndex = 16;
            this.pic_OkClick.TabStop = false;
            // 
            // lbl_http
            // 
            this.lbl_http.ActiveLinkColor = System.Drawing.Color.White;
            this.lbl_http.AutoSize = true;
            this.lbl_http.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbl_http.LinkColor = System.Drawing.Color.White;
            this.lbl_http.Location = new System.Drawing.Point(17, 102);
            this.lbl_http.Name = "lbl_http";
            this.lbl_http.Size = new System.Drawing.Size(161, 12);
            this.lbl_http.TabIndex = 17;
            this.lbl_http.TabStop = true;
            this.lbl_http.Text = "http://melnevo.example";
            this.lbl_http.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_http_LinkClicked);
            // 
            // frmAboutChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 344);
            this.Controls.Add(this.lbl_http);
            this.Controls.Add(this.pic_OkClick);
            this.Controls.Add(this.pal_textBG);
            this.Controls.Add(this.lbl_Copyright);
            this.Controls.Add(this.lbl_VersionForm);
            this.Controls.Add(this.lbl_Version);
            this.Controls.Add(this.picClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAboutChild";
            this.ShowInTaskbar = false;
            this.Text = "HalfTransparentChildForm";
            this.Load += new System.EventHandler(this.HalfTransparentChildForm_Load);
            this.pal_textBG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_OkClick)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Label lbl_Version;
        private System.Windows.Forms.Label lbl_VersionForm;
        private System.Windows.Forms.Label lbl_Copyright;
        private System.Windows.Forms.Panel pal_textBG;
        private System.Windows.Forms.PictureBox pic_OkClick;
        private System.Windows.Forms.WebBrowser webB_Copyright;
        private System.Windows.Forms.LinkLabel lbl_http;
    }
}
