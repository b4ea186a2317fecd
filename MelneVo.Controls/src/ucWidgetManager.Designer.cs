using System.Windows.Forms;

namespace MelneVo.Controls
{
    partial class ucWidgetManager
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWidgetManager));
            this.tlpWidgetManager = new System.Windows.Forms.TableLayoutPanel();
            this.lblPage = new System.Windows.Forms.Label();
            this.picAddToDesk = new System.Windows.Forms.PictureBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.picPageDown = new System.Windows.Forms.PictureBox();
            this.picPageUp = new System.Windows.Forms.PictureBox();
            this.palPageBackground = new System.Windows.Forms.Panel();
            this.lblWidgetName = new System.Windows.Forms.Label();
            this.lblWidgetDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picAddToDesk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPageDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPageUp)).BeginInit();
            this.palPageBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpWidgetManager
            // 
            this.tlpWidgetManager.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlpWidgetManager.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpWidgetManager.BackColor = System.Drawing.Color.White;
            this.tlpWidgetManager.ColumnCount = 6;
            this.tlpWidgetManager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpWidgetManager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpWidgetManager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpWidgetManager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpWidgetManager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpWidgetManager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpWidgetManager.Location = new System.Drawing.Point(97, 113);
            this.tlpWidgetManager.Name = "tlpWidgetManager";
            this.tlpWidgetManager.RowCount = 2;
            this.tlpWidgetManager.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpWidgetManager.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpWidgetManager.Size = new System.Drawing.Size(840, 342);
            this.tlpWidgetManager.TabIndex = 0;
            // 
            // lblPage
            // 
            this.lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(34, 6);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(110, 17);
            this.lblPage.TabIndex = 4;
            this.lblPage.Text = "第 1 页，共 1 页";
            // 
            // picAddToDesk
            // 
            this.picAddToDesk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picAddToDesk.BackColor = System.Drawing.Color.Transparent;
            this.picAddToDesk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAddToDesk.BackgroundImage")));
            this.picAddToDesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picAddToDesk.Location = new System.Drawing.Point(783, 533);
            this.picAddToDesk.Margin = new System.Windows.Forms.Padding(0);
            this.picAddToDesk.Name = "picAddToDesk";
            this.picAddToDesk.Size = new System.Drawing.Size(117, 32);
            this.picAddToDesk.TabIndex = 9;
            this.picAddToDesk.TabStop = false;
            this.picAddToDesk.Visible = false;
            this.picAddToDesk.Click += new System.EventHandler(this.picAddToDesk_Click);
            this.picAddToDesk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picAddToDesk_MouseDown);
            this.picAddToDesk.MouseEnter += new System.EventHandler(this.picAddToDesk_MouseEnter);
            this.picAddToDesk.MouseLeave += new System.EventHandler(this.picAddToDesk_MouseLeave);
            this.picAddToDesk.MouseHover += new System.EventHandler(this.picAddToDesk_MouseHover);
            this.picAddToDesk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picAddToDesk_MouseUp);
            // 
            // picClose
            // 
            this.picClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picClose.BackgroundImage")));
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picClose.Location = new System.Drawing.Point(972, 15);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(18, 17);
            this.picClose.TabIndex = 11;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseDown);
            this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            this.picClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseUp);
            // 
            // picPageDown
            // 
            this.picPageDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picPageDown.Image = ((System.Drawing.Image)(resources.GetObject("picPageDown.Image")));
            this.picPageDown.Location = new System.Drawing.Point(153, 2);
            this.picPageDown.Name = "picPageDown";
            this.picPageDown.Size = new System.Drawing.Size(24, 24);
            this.picPageDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPageDown.TabIndex = 12;
            this.picPageDown.TabStop = false;
            this.picPageDown.Click += new System.EventHandler(this.picPageDown_Click);
            this.picPageDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPageDown_MouseDown);
            this.picPageDown.MouseEnter += new System.EventHandler(this.picPageDown_MouseEnter);
            this.picPageDown.MouseLeave += new System.EventHandler(this.picPageDown_MouseLeave);
            // 
            // picPageUp
            // 
            this.picPageUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picPageUp.Image = ((System.Drawing.Image)(resources.GetObject("picPageUp.Image")));
            this.picPageUp.Location = new System.Drawing.Point(2, 2);
            this.picPageUp.Name = "picPageUp";
            this.picPageUp.Size = new System.Drawing.Size(24, 24);
            this.picPageUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPageUp.TabIndex = 12;
            this.picPageUp.TabStop = false;
            this.picPageUp.Click += new System.EventHandler(this.picPageUp_Click);
            this.picPageUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPageUp_MouseDown);
            this.picPageUp.MouseEnter += new System.EventHandler(this.picPageUp_MouseEnter);
            this.picPageUp.MouseLeave += new System.EventHandler(this.picPageUp_MouseLeave);
            // 
            // palPageBackground
            // 
            this.palPageBackground.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.palPageBackground.BackColor = System.Drawing.Color.Transparent;
            this.palPageBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("palPageBackground.BackgroundImage")));
            this.palPageBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.palPageBackground.Controls.Add(this.picPageDown);
            this.palPageBackground.Controls.Add(this.lblPage);
            this.palPageBackground.Controls.Add(this.picPageUp);
            this.palPageBackground.Location = new System.Drawing.Point(47, 615);
            this.palPageBackground.Name = "palPageBackground";
            this.palPageBackground.Size = new System.Drawing.Size(180, 27);
            this.palPageBackground.TabIndex = 15;
            // 
            // lblWidgetName
            // 
            this.lblWidgetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWidgetName.AutoSize = true;
            this.lblWidgetName.BackColor = System.Drawing.Color.Transparent;
            this.lblWidgetName.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWidgetName.Location = new System.Drawing.Point(62, 491);
            this.lblWidgetName.Name = "lblWidgetName";
            this.lblWidgetName.Size = new System.Drawing.Size(0, 17);
            this.lblWidgetName.TabIndex = 16;
            // 
            // lblWidgetDescription
            // 
            this.lblWidgetDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWidgetDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblWidgetDescription.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWidgetDescription.Location = new System.Drawing.Point(62, 513);
            this.lblWidgetDescription.Name = "lblWidgetDescription";
            this.lblWidgetDescription.Size = new System.Drawing.Size(485, 69);
            this.lblWidgetDescription.TabIndex = 18;
            // 
            // ucWidgetManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::MelneVo.Controls.Resources.WidgetManager.WidgetManager.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lblWidgetDescription);
            this.Controls.Add(this.picAddToDesk);
            this.Controls.Add(this.lblWidgetName);
            this.Controls.Add(this.palPageBackground);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.tlpWidgetManager);
            this.Name = "ucWidgetManager";
            this.Size = new System.Drawing.Size(1012, 656);
            this.Load += new System.EventHandler(this.ucWidgetManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAddToDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPageDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPageUp)).EndInit();
            this.palPageBackground.ResumeLayout(false);
            this.palPageBackground.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel tlpWidgetManager;
        private Label lblPage;
        private PictureBox picAddToDesk;
        private PictureBox picClose;
        private PictureBox picPageDown;
        private PictureBox picPageUp;
        private Panel palPageBackground;
        private Label lblWidgetName;
        private Label lblWidgetDescription;
    }
}
