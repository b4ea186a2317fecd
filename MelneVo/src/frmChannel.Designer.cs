namespace MelneVo
{
    partial class frmChannel
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MelneVo.ChannelPictureBox pbxSlideIn;
        private MelneVo.ChannelPictureBox pbxSlideOut;
        private MelneVo.ChannelPictureBox pbxCurShapShot;
        private MelneVo.ChannelPictureBox pbxDefault;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing"> 如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChannel));
            this.pbxSlideOut = new MelneVo.ChannelPictureBox();
            this.pbxSlideIn = new MelneVo.ChannelPictureBox();
            this.pbxCurShapShot = new MelneVo.ChannelPictureBox();
            this.pbxDefault = new MelneVo.ChannelPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSlideOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSlideIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCurShapShot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxSlideOut
            // 
            this.pbxSlideOut.Location = new System.Drawing.Point(-100, -92);
            this.pbxSlideOut.Name = "pbxSlideOut";
            this.pbxSlideOut.Size = new System.Drawing.Size(10, 10);
            this.pbxSlideOut.TabIndex = 1;
            this.pbxSlideOut.TabStop = false;
            // 
            // pbxSlideIn
            // 
            this.pbxSlideIn.Location = new System.Drawing.Point(-100, -92);
            this.pbxSlideIn.Name = "pbxSlideIn";
            this.pbxSlideIn.Size = new System.Drawing.Size(10, 10);
            this.pbxSlideIn.TabIndex = 0;
            this.pbxSlideIn.TabStop = false;
            // 
            // pbxCurShapShot
            // 
            this.pbxCurShapShot.Location = new System.Drawing.Point(-547, -276);
            this.pbxCurShapShot.Name = "pbxCurShapShot";
            this.pbxCurShapShot.Size = new System.Drawing.Size(100, 50);
            this.pbxCurShapShot.TabIndex = 2;
            this.pbxCurShapShot.TabStop = false;
            // 
            // pbxDefault
            // 
            this.pbxDefault.Location = new System.Drawing.Point(-497, -330);
            this.pbxDefault.Name = "pbxDefault";
            this.pbxDefault.Size = new System.Drawing.Size(100, 50);
            this.pbxDefault.TabIndex = 3;
            this.pbxDefault.TabStop = false;
            // 
            // frmChannel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.pbxDefault);
            this.Controls.Add(this.pbxCurShapShot);
            this.Controls.Add(this.pbxSlideOut);
            this.Controls.Add(this.pbxSlideIn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChannel";
            this.ShowInTaskbar = false;
            this.Text = "MelneVo";
            ((System.ComponentModel.ISupportInitialize)(this.pbxSlideOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSlideIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCurShapShot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDefault)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
