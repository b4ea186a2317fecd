namespace MelneVo.Controls
{
    partial class ucDeskPage
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tbLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tbPicture = new System.Windows.Forms.TableLayoutPanel();
            this.lbChannelType = new System.Windows.Forms.Label();
            this.pnlDropList = new System.Windows.Forms.Panel();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.lbExit = new System.Windows.Forms.Label();
            this.lbCopyRight = new System.Windows.Forms.Label();
            this.lbContactUs = new System.Windows.Forms.Label();
            this.lbAboutUs = new System.Windows.Forms.Label();
            this.lbSystemCfg = new System.Windows.Forms.Label();
            this.pbDroplist = new System.Windows.Forms.PictureBox();
            this.pbAddWidget = new System.Windows.Forms.PictureBox();
            this.pnlDropList.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDroplist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddWidget)).BeginInit();
            this.SuspendLayout();
            // 
            // tbLayoutPanel
            // 
            this.tbLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tbLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tbLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbLayoutPanel.ColumnCount = 8;
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tbLayoutPanel.Location = new System.Drawing.Point(190, 231);
            this.tbLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tbLayoutPanel.Name = "tbLayoutPanel";
            this.tbLayoutPanel.RowCount = 4;
            this.tbLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbLayoutPanel.Size = new System.Drawing.Size(200, 100);
            this.tbLayoutPanel.TabIndex = 0;
            // 
            // tbPicture
            // 
            this.tbPicture.BackColor = System.Drawing.Color.Transparent;
            this.tbPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbPicture.ColumnCount = 8;
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tbPicture.Location = new System.Drawing.Point(190, 111);
            this.tbPicture.Name = "tbPicture";
            this.tbPicture.RowCount = 4;
            this.tbPicture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPicture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPicture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPicture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPicture.Size = new System.Drawing.Size(200, 100);
            this.tbPicture.TabIndex = 9;
            // 
            // lbChannelType
            // 
            this.lbChannelType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbChannelType.AutoSize = true;
            this.lbChannelType.Font = new System.Drawing.Font("Microsoft YaHei", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbChannelType.ForeColor = System.Drawing.Color.Gainsboro;
            this.lbChannelType.Location = new System.Drawing.Point(138, 124);
            this.lbChannelType.Margin = new System.Windows.Forms.Padding(0);
            this.lbChannelType.Name = "lbChannelType";
            this.lbChannelType.Size = new System.Drawing.Size(0, 35);
            this.lbChannelType.TabIndex = 10;
            // 
            // pnlDropList
            // 
            this.pnlDropList.AutoSize = true;
            this.pnlDropList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDropList.Controls.Add(this.pnlMenu);
            this.pnlDropList.Controls.Add(this.pbDroplist);
            this.pnlDropList.Controls.Add(this.pbAddWidget);
            this.pnlDropList.Location = new System.Drawing.Point(15, 5);
            this.pnlDropList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDropList.Name = "pnlDropList";
            this.pnlDropList.Size = new System.Drawing.Size(100, 234);
            this.pnlDropList.TabIndex = 11;
            // 
            // pnlMenu
            // 
            this.pnlMenu.AutoSize = true;
            this.pnlMenu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMenu.Controls.Add(this.lbExit);
            this.pnlMenu.Controls.Add(this.lbCopyRight);
            this.pnlMenu.Controls.Add(this.lbContactUs);
            this.pnlMenu.Controls.Add(this.lbAboutUs);
            this.pnlMenu.Controls.Add(this.lbSystemCfg);
            this.pnlMenu.Location = new System.Drawing.Point(0, 54);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(97, 177);
            this.pnlMenu.TabIndex = 10;
            this.pnlMenu.Visible = false;
            // 
            // lbExit
            // 
            this.lbExit.AutoSize = true;
            this.lbExit.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbExit.ForeColor = System.Drawing.Color.White;
            this.lbExit.Location = new System.Drawing.Point(0, 156);
            this.lbExit.Name = "lbExit";
            this.lbExit.Size = new System.Drawing.Size(52, 21);
            this.lbExit.TabIndex = 4;
            this.lbExit.Text = "退  出";
            this.lbExit.Click += new System.EventHandler(this.lbExit_Click);
            this.lbExit.MouseEnter += new System.EventHandler(this.lbExit_MouseEnter);
            this.lbExit.MouseLeave += new System.EventHandler(this.lbExit_MouseLeave);
            // 
            // lbCopyRight
            // 
            this.lbCopyRight.AutoSize = true;
            this.lbCopyRight.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCopyRight.ForeColor = System.Drawing.Color.White;
            this.lbCopyRight.Location = new System.Drawing.Point(0, 117);
            this.lbCopyRight.Margin = new System.Windows.Forms.Padding(0);
            this.lbCopyRight.Name = "lbCopyRight";
            this.lbCopyRight.Size = new System.Drawing.Size(74, 21);
            this.lbCopyRight.TabIndex = 3;
            this.lbCopyRight.Text = "版权政策";
            this.lbCopyRight.Click += new System.EventHandler(this.lbCopyRight_Click);
            this.lbCopyRight.MouseEnter += new System.EventHandler(this.lbCopyRight_MouseEnter);
            this.lbCopyRight.MouseLeave += new System.EventHandler(this.lbCopyRight_MouseLeave);
            // 
            // lbContactUs
            // 
            this.lbContactUs.AutoSize = true;
            this.lbContactUs.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbContactUs.ForeColor = System.Drawing.Color.White;
            this.lbContactUs.Location = new System.Drawing.Point(0, 78);
            this.lbContactUs.Name = "lbContactUs";
            this.lbContactUs.Size = new System.Drawing.Size(74, 21);
            this.lbContactUs.TabIndex = 2;
            this.lbContactUs.Text = "联系我们";
            this.lbContactUs.Click += new System.EventHandler(this.lbContactUs_Click);
            this.lbContactUs.MouseEnter += new System.EventHandler(this.lbContactUs_MouseEnter);
            this.lbContactUs.MouseLeave += new System.EventHandler(this.lbContactUs_MouseLeave);
            // 
            // lbAboutUs
            // 
            this.lbAboutUs.AutoSize = true;
            this.lbAboutUs.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAboutUs.ForeColor = System.Drawing.Color.White;
            this.lbAboutUs.Location = new System.Drawing.Point(0, 39);
            this.lbAboutUs.Margin = new System.Windows.Forms.Padding(0);
            this.lbAboutUs.Name = "lbAboutUs";
            this.lbAboutUs.Size = new System.Drawing.Size(97, 21);
            this.lbAboutUs.TabIndex = 1;
            this.lbAboutUs.Text = "关于melnevo";
            this.lbAboutUs.Click += new System.EventHandler(this.lbAboutUs_Click);
            this.lbAboutUs.MouseEnter += new System.EventHandler(this.lbAboutUs_MouseEnter);
            this.lbAboutUs.MouseLeave += new System.EventHandler(this.lbAboutUs_MouseLeave);
            // 
            // lbSystemCfg
            // 
            this.lbSystemCfg.AutoSize = true;
            this.lbSystemCfg.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSystemCfg.ForeColor = System.Drawing.Color.White;
            this.lbSystemCfg.Location = new System.Drawing.Point(0, 0);
            this.lbSystemCfg.Margin = new System.Windows.Forms.Padding(0);
            this.lbSystemCfg.Name = "lbSystemCfg";
            this.lbSystemCfg.Size = new System.Drawing.Size(74, 21);
            this.lbSystemCfg.TabIndex = 0;
            this.lbSystemCfg.Text = "系统配置";
            this.lbSystemCfg.Click += new System.EventHandler(this.lbSystemCfg_Click);
            this.lbSystemCfg.MouseEnter += new System.EventHandler(this.lbSystemCfg_MouseEnter);
            this.lbSystemCfg.MouseLeave += new System.EventHandler(this.lbSystemCfg_MouseLeave);
            // 
            // pbDroplist
            // 
            this.pbDroplist.Location = new System.Drawing.Point(0, 0);
            this.pbDroplist.Name = "pbDroplist";
            this.pbDroplist.Size = new System.Drawing.Size(31, 31);
            this.pbDroplist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDroplist.TabIndex = 9;
            this.pbDroplist.TabStop = false;
            this.pbDroplist.Click += new System.EventHandler(this.pbDroplist_Click);
            this.pbDroplist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbDroplist_MouseDown);
            this.pbDroplist.MouseEnter += new System.EventHandler(this.pbDroplist_MouseEnter);
            this.pbDroplist.MouseLeave += new System.EventHandler(this.pbDroplist_MouseLeave);
            // 
            // pbAddWidget
            // 
            this.pbAddWidget.Location = new System.Drawing.Point(47, 0);
            this.pbAddWidget.Name = "pbAddWidget";
            this.pbAddWidget.Size = new System.Drawing.Size(31, 31);
            this.pbAddWidget.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAddWidget.TabIndex = 8;
            this.pbAddWidget.TabStop = false;
            this.pbAddWidget.Click += new System.EventHandler(this.pbAddWidget_Click);
            this.pbAddWidget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbAddWidget_MouseDown);
            this.pbAddWidget.MouseEnter += new System.EventHandler(this.pbAddWidget_MouseEnter);
            this.pbAddWidget.MouseLeave += new System.EventHandler(this.pbAddWidget_MouseLeave);
            // 
            // ucDeskPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlDropList);
            this.Controls.Add(this.lbChannelType);
            this.Controls.Add(this.tbLayoutPanel);
            this.Controls.Add(this.tbPicture);
            this.DoubleBuffered = true;
            this.Name = "ucDeskPage";
            this.Size = new System.Drawing.Size(428, 398);
            this.pnlDropList.ResumeLayout(false);
            this.pnlDropList.PerformLayout();
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDroplist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddWidget)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tbLayoutPanel;
        private System.Windows.Forms.PictureBox pbAddWidget;
        private System.Windows.Forms.TableLayoutPanel tbPicture;
        private System.Windows.Forms.Label lbChannelType;
        private System.Windows.Forms.Panel pnlDropList;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Label lbExit;
        private System.Windows.Forms.Label lbCopyRight;
        private System.Windows.Forms.Label lbContactUs;
        private System.Windows.Forms.Label lbAboutUs;
        private System.Windows.Forms.Label lbSystemCfg;
        private System.Windows.Forms.PictureBox pbDroplist;
    }
}
