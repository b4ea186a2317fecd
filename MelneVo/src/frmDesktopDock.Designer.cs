namespace MelneVo
{
    partial class frmDesktopDock
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesktopDock));
            this.pic_Life = new MelneVo.DockButton();
            this.pic_Book = new MelneVo.DockButton();
            this.pic_Game = new MelneVo.DockButton();
            this.pic_Music = new MelneVo.DockButton();
            this.picHot = new MelneVo.DockButton();
            this.pic_Window = new MelneVo.DockButton();
            this.pic_Last = new System.Windows.Forms.PictureBox();
            this.contextMenuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuOpenIdea = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSystemMode = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuOffline = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSystemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuLeSIE = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuAboutUs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuCopyrightPolicy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuContactUs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.timerHot = new System.Windows.Forms.Timer(this.components);
            this.notifyTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuNull = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.picSix = new MelneVo.DockButton();
            this.pic_Logo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Life)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Book)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Game)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Music)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Window)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Last)).BeginInit();
            this.contextMenuTray.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_Life
            // 
            this.pic_Life.BackColor = System.Drawing.Color.Transparent;
            this.pic_Life.ChannelType = MelneVo.Helpers.ChannelTypes.HotSpot;
            this.pic_Life.CheckedImage = null;
            this.pic_Life.Image = ((System.Drawing.Image)(resources.GetObject("pic_Life.Image")));
            this.pic_Life.IsChecked = false;
            this.pic_Life.IsGoWindowIcon = false;
            this.pic_Life.Location = new System.Drawing.Point(230, 11);
            this.pic_Life.MouseOverImage = null;
            this.pic_Life.Name = "pic_Life";
            this.pic_Life.NormalImage = null;
            this.pic_Life.Size = new System.Drawing.Size(21, 21);
            this.pic_Life.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Life.TabIndex = 6;
            this.pic_Life.TabStop = false;
            // 
            // pic_Book
            // 
            this.pic_Book.BackColor = System.Drawing.Color.Transparent;
            this.pic_Book.ChannelType = MelneVo.Helpers.ChannelTypes.HotSpot;
            this.pic_Book.CheckedImage = null;
            this.pic_Book.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.Life_n;
            this.pic_Book.IsChecked = false;
            this.pic_Book.IsGoWindowIcon = false;
            this.pic_Book.Location = new System.Drawing.Point(202, 11);
            this.pic_Book.MouseOverImage = null;
            this.pic_Book.Name = "pic_Book";
            this.pic_Book.NormalImage = null;
            this.pic_Book.Size = new System.Drawing.Size(21, 21);
            this.pic_Book.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Book.TabIndex = 7;
            this.pic_Book.TabStop = false;
            // 
            // pic_Game
            // 
            this.pic_Game.BackColor = System.Drawing.Color.Transparent;
            this.pic_Game.ChannelType = MelneVo.Helpers.ChannelTypes.HotSpot;
            this.pic_Game.CheckedImage = null;
            this.pic_Game.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.Read_n;
            this.pic_Game.IsChecked = false;
            this.pic_Game.IsGoWindowIcon = false;
            this.pic_Game.Location = new System.Drawing.Point(174, 11);
            this.pic_Game.MouseOverImage = null;
            this.pic_Game.Name = "pic_Game";
            this.pic_Game.NormalImage = null;
            this.pic_Game.Size = new System.Drawing.Size(21, 21);
            this.pic_Game.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Game.TabIndex = 4;
            this.pic_Game.TabStop = false;
            // 
            // pic_Music
            // 
            this.pic_Music.BackColor = System.Drawing.Color.Transparent;
            this.pic_Music.ChannelType = MelneVo.Helpers.ChannelTypes.HotSpot;
            this.pic_Music.CheckedImage = null;
            this.pic_Music.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.Music_n;
            this.pic_Music.IsChecked = false;
            this.pic_Music.IsGoWindowIcon = false;
            this.pic_Music.Location = new System.Drawing.Point(118, 11);
            this.pic_Music.MouseOverImage = null;
            this.pic_Music.Name = "pic_Music";
            this.pic_Music.NormalImage = null;
            this.pic_Music.Size = new System.Drawing.Size(21, 21);
            this.pic_Music.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Music.TabIndex = 1;
            this.pic_Music.TabStop = false;
            this.pic_Music.Click += new System.EventHandler(this.pic_Music_Click);
            // 
            // picHot
            // 
            this.picHot.BackColor = System.Drawing.Color.Transparent;
            this.picHot.ChannelType = MelneVo.Helpers.ChannelTypes.HotSpot;
            this.picHot.CheckedImage = null;
            this.picHot.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.Hot_n;
            this.picHot.InitialImage = null;
            this.picHot.IsChecked = false;
            this.picHot.IsGoWindowIcon = false;
            this.picHot.Location = new System.Drawing.Point(90, 11);
            this.picHot.MouseOverImage = null;
            this.picHot.Name = "picHot";
            this.picHot.NormalImage = null;
            this.picHot.Size = new System.Drawing.Size(21, 21);
            this.picHot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picHot.TabIndex = 2;
            this.picHot.TabStop = false;
            // 
            // pic_Window
            // 
            this.pic_Window.BackColor = System.Drawing.Color.Transparent;
            this.pic_Window.ChannelType = MelneVo.Helpers.ChannelTypes.SystemDesktop;
            this.pic_Window.CheckedImage = null;
            this.pic_Window.Image = ((System.Drawing.Image)(resources.GetObject("pic_Window.Image")));
            this.pic_Window.IsChecked = false;
            this.pic_Window.IsGoWindowIcon = false;
            this.pic_Window.Location = new System.Drawing.Point(57, 12);
            this.pic_Window.MouseOverImage = null;
            this.pic_Window.Name = "pic_Window";
            this.pic_Window.NormalImage = null;
            this.pic_Window.Size = new System.Drawing.Size(22, 20);
            this.pic_Window.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Window.TabIndex = 3;
            this.pic_Window.TabStop = false;
            // 
            // pic_Last
            // 
            this.pic_Last.BackColor = System.Drawing.Color.Transparent;
            this.pic_Last.ContextMenuStrip = this.contextMenuTray;
            this.pic_Last.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.melnevo_n;
            this.pic_Last.Location = new System.Drawing.Point(241, 5);
            this.pic_Last.Name = "pic_Last";
            this.pic_Last.Size = new System.Drawing.Size(0, 0);
            this.pic_Last.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Last.TabIndex = 3;
            this.pic_Last.TabStop = false;
            // 
            // contextMenuTray
            // 
            this.contextMenuTray.BackColor = System.Drawing.Color.White;
            this.contextMenuTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuOpenIdea,
            this.toolStripMenuSystemMode,
            this.toolStripMenuSystemSettings,
            this.toolStripMenuLeSIE,
            this.toolStripMenuHelp,
            this.ToolStripMenuClose});
            this.contextMenuTray.Name = "contextMenuStrip1";
            this.contextMenuTray.Size = new System.Drawing.Size(185, 134);
            // 
            // toolStripMenuOpenIdea
            // 
            this.toolStripMenuOpenIdea.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuOpenIdea.Image")));
            this.toolStripMenuOpenIdea.Name = "toolStripMenuOpenIdea";
            this.toolStripMenuOpenIdea.ShowShortcutKeys = false;
            this.toolStripMenuOpenIdea.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuOpenIdea.Text = "打开 MelneVo";
            this.toolStripMenuOpenIdea.Click += new System.EventHandler(this.toolStripMenuOpenIdea_Click);
            // 
            // toolStripMenuSystemMode
            // 
            this.toolStripMenuSystemMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuNormal,
            this.ToolStripMenuOffline});
            this.toolStripMenuSystemMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuSystemMode.Image")));
            this.toolStripMenuSystemMode.Name = "toolStripMenuSystemMode";
            this.toolStripMenuSystemMode.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripMenuSystemMode.Size = new System.Drawing.Size(184, 20);
            this.toolStripMenuSystemMode.Text = "系统模式";
            // 
            // ToolStripMenuNormal
            // 
            this.ToolStripMenuNormal.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuNormal.Image")));
            this.ToolStripMenuNormal.Name = "ToolStripMenuNormal";
            this.ToolStripMenuNormal.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuNormal.Text = "正常模式";
            this.ToolStripMenuNormal.Click += new System.EventHandler(this.ToolStripMenuNormal_Click);
            // 
            // ToolStripMenuOffline
            // 
            this.ToolStripMenuOffline.Name = "ToolStripMenuOffline";
            this.ToolStripMenuOffline.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuOffline.Text = "Offline模式";
            this.ToolStripMenuOffline.Click += new System.EventHandler(this.ToolStripMenuOffline_Click);
            // 
            // toolStripMenuSystemSettings
            // 
            this.toolStripMenuSystemSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuSystemSettings.Image")));
            this.toolStripMenuSystemSettings.Name = "toolStripMenuSystemSettings";
            this.toolStripMenuSystemSettings.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuSystemSettings.Text = "系统配置";
            this.toolStripMenuSystemSettings.Click += new System.EventHandler(this.toolStripMenuSystemSettings_Click);
            // 
            // toolStripMenuLeSIE
            // 
            this.toolStripMenuLeSIE.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuLeSIE.Image")));
            this.toolStripMenuLeSIE.Name = "toolStripMenuLeSIE";
            this.toolStripMenuLeSIE.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuLeSIE.Text = "示例软件安装直通车";
            this.toolStripMenuLeSIE.Click += new System.EventHandler(this.toolStripMenuLeSIE_Click);
            // 
            // toolStripMenuHelp
            // 
            this.toolStripMenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuAboutUs,
            this.ToolStripMenuCopyrightPolicy,
            this.toolStripMenuContactUs});
            this.toolStripMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuHelp.Image")));
            this.toolStripMenuHelp.Name = "toolStripMenuHelp";
            this.toolStripMenuHelp.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuHelp.Text = "支持";
            // 
            // ToolStripMenuAboutUs
            // 
            this.ToolStripMenuAboutUs.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuAboutUs.Image")));
            this.ToolStripMenuAboutUs.Name = "ToolStripMenuAboutUs";
            this.ToolStripMenuAboutUs.Size = new System.Drawing.Size(163, 22);
            this.ToolStripMenuAboutUs.Text = "关于MelneVo2.5";
            this.ToolStripMenuAboutUs.Click += new System.EventHandler(this.ToolStripMenuAboutUs_Click);
            // 
            // ToolStripMenuCopyrightPolicy
            // 
            this.ToolStripMenuCopyrightPolicy.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ToolStripMenuCopyrightPolicy.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuCopyrightPolicy.Image")));
            this.ToolStripMenuCopyrightPolicy.Name = "ToolStripMenuCopyrightPolicy";
            this.ToolStripMenuCopyrightPolicy.Size = new System.Drawing.Size(163, 22);
            this.ToolStripMenuCopyrightPolicy.Text = "版权政策";
            this.ToolStripMenuCopyrightPolicy.Click += new System.EventHandler(this.ToolStripMenuCopyrightPolicy_Click);
            // 
            // toolStripMenuContactUs
            // 
            this.toolStripMenuContactUs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuContactUs.Image")));
            this.toolStripMenuContactUs.Name = "toolStripMenuContactUs";
            this.toolStripMenuContactUs.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuContactUs.Text = "联系我们";
            this.toolStripMenuContactUs.Click += new System.EventHandler(this.toolStripMenuContactUs_Click);
            // 
            // ToolStripMenuClose
            // 
            this.ToolStripMenuClose.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuClose.Image")));
            this.ToolStripMenuClose.Name = "ToolStripMenuClose";
            this.ToolStripMenuClose.Size = new System.Drawing.Size(184, 22);
            this.ToolStripMenuClose.Text = "退出";
            this.ToolStripMenuClose.ToolTipText = "关闭";
            this.ToolStripMenuClose.Click += new System.EventHandler(this.ToolStripMenuClose_Click);
            // 
            // timerHot
            // 
            this.timerHot.Interval = 10000;
            this.timerHot.Tick += new System.EventHandler(this.timerHot_Tick);
            // 
            // notifyTray
            // 
            this.notifyTray.ContextMenuStrip = this.contextMenuTray;
            this.notifyTray.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyTray.Icon")));
            this.notifyTray.Text = "MelneVo";
            this.notifyTray.Visible = true;
            this.notifyTray.DoubleClick += new System.EventHandler(this.notifyTray_DoubleClick);
            this.notifyTray.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyTray_MouseDown);
            // 
            // contextMenuNull
            // 
            this.contextMenuNull.Name = "contextMenuStrip1";
            this.contextMenuNull.Size = new System.Drawing.Size(61, 4);
            // 
            // picSix
            // 
            this.picSix.BackColor = System.Drawing.Color.Transparent;
            this.picSix.ChannelType = MelneVo.Helpers.ChannelTypes.HotSpot;
            this.picSix.CheckedImage = null;
            this.picSix.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.Game_n;
            this.picSix.IsChecked = false;
            this.picSix.IsGoWindowIcon = false;
            this.picSix.Location = new System.Drawing.Point(146, 11);
            this.picSix.MouseOverImage = null;
            this.picSix.Name = "picSix";
            this.picSix.NormalImage = null;
            this.picSix.Size = new System.Drawing.Size(21, 21);
            this.picSix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSix.TabIndex = 8;
            this.picSix.TabStop = false;
            // 
            // pic_Logo
            // 
            this.pic_Logo.Image = global::MelneVo.Resources.DesktopDock.DesktopDock.logo_melnevo;
            this.pic_Logo.Location = new System.Drawing.Point(15, 5);
            this.pic_Logo.Name = "pic_Logo";
            this.pic_Logo.Size = new System.Drawing.Size(28, 26);
            this.pic_Logo.TabIndex = 9;
            this.pic_Logo.TabStop = false;
            this.pic_Logo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Logo_MouseDown);
            this.pic_Logo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_Logo_MouseMove);
            this.pic_Logo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Logo_MouseUp);
            // 
            // frmDesktopDock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(269, 34);
            this.ControlBox = false;
            this.Controls.Add(this.pic_Logo);
            this.Controls.Add(this.picSix);
            this.Controls.Add(this.pic_Life);
            this.Controls.Add(this.pic_Book);
            this.Controls.Add(this.pic_Game);
            this.Controls.Add(this.pic_Music);
            this.Controls.Add(this.pic_Last);
            this.Controls.Add(this.pic_Window);
            this.Controls.Add(this.picHot);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(269, 34);
            this.MinimizeBox = false;
            this.Name = "frmDesktopDock";
            this.ShowInTaskbar = false;
            this.Text = "frmDesktopDock";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Black;
            this.Load += new System.EventHandler(this.frmDesktopDock_Load);
            this.Shown += new System.EventHandler(this.frmDesktopDock_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDesktopDock_MouseDown);
            this.MouseEnter += new System.EventHandler(this.frmDesktopDock_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.frmDesktopDock_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDesktopDock_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmDesktopDock_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Life)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Book)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Game)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Music)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Window)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Last)).EndInit();
            this.contextMenuTray.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DockButton pic_Life;
        private DockButton pic_Book;
        private DockButton pic_Game;
        private DockButton pic_Music;
        private DockButton picHot;
        private DockButton pic_Window;
        private System.Windows.Forms.PictureBox pic_Last;
        private System.Windows.Forms.Timer timerHot;
        private System.Windows.Forms.NotifyIcon notifyTray;
        private System.Windows.Forms.ContextMenuStrip contextMenuTray;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuClose;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuOpenIdea;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuAboutUs;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuCopyrightPolicy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuContactUs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuSystemMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuSystemSettings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuLeSIE;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuNormal;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuOffline;
        private System.Windows.Forms.ContextMenuStrip contextMenuNull;
        private DockButton picSix;
        private System.Windows.Forms.PictureBox pic_Logo;
        
    }
}
