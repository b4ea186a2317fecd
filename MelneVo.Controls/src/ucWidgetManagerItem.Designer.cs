namespace MelneVo.Controls
{
    partial class ucWidgetManagerItem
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lblWidgetName = new System.Windows.Forms.Label();
            this.picWidgetIco = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picWidgetIco)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWidgetName
            // 
            this.lblWidgetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWidgetName.AutoSize = true;
            this.lblWidgetName.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWidgetName.Location = new System.Drawing.Point(48, 119);
            this.lblWidgetName.Name = "lblWidgetName";
            this.lblWidgetName.Size = new System.Drawing.Size(0, 20);
            this.lblWidgetName.TabIndex = 1;
            // 
            // picWidgetIco
            // 
            this.picWidgetIco.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picWidgetIco.Location = new System.Drawing.Point(22, 14);
            this.picWidgetIco.Name = "picWidgetIco";
            this.picWidgetIco.Size = new System.Drawing.Size(90, 90);
            this.picWidgetIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWidgetIco.TabIndex = 0;
            this.picWidgetIco.TabStop = false;
            this.picWidgetIco.Click += new System.EventHandler(this.picWidgetIco_Click);
            // 
            // ucWidgetManagerItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lblWidgetName);
            this.Controls.Add(this.picWidgetIco);
            this.Name = "ucWidgetManagerItem";
            this.Size = new System.Drawing.Size(134, 139);
            ((System.ComponentModel.ISupportInitialize)(this.picWidgetIco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picWidgetIco;
        private System.Windows.Forms.Label lblWidgetName;
    }
}
