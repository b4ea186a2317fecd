/*
 * Shows a borderless message window: the left side lists messages from MessageItemService in four
 * collapsible groups, keyed Critical, Recommend, Reminder and Info, and the right side shows the
 * details of one selected message. The constructor builds one clickable row per message in each
 * group and fills the count badges, and nothing is reloaded while the form stays open. Selecting a
 * row first runs ChangeStatusRead on the previous selection and then ChangeStatusReading on the
 * new one. ChangeStatusReading stores the row's parts in the four selection fields and fills the
 * detail pane through OneMessageShow, and the click handlers then pass the row's Guid to Read. The
 * setup button depends on those fields and can close this form, handing a download or install to a
 * new frmProBarUpdate. The second constructor opens the form with one message already selected and
 * its group expanded.
 */
using MelneVo.MelneVoMessageCenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.Helpers;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// The form keeps its state in its controls and in the selection fields below. Rows and counts
    /// are built once in the constructor, so they reflect the service only as it was when the form
    /// was created.
    /// </summary>
    public class frmMessageCenter : Form
    {
        #region 字段
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null here and Dispose
        /// skips it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// These four category keys are passed to MessageItemService.MessageShow and compared with
        /// MessageItem.Category. Every comparison is exact, case-sensitive string equality.
        /// </summary>
        private const string m_Info = "Info";
        private const string m_Reminder = "Reminder";
        private const string m_Recommend = "Recommend";
        private const string m_Critical = "Critical";
        /// <summary>
        /// These four fields hold the currently selected row's parts. They are read to restore that
        /// row when another is selected.
        /// </summary>
        private List<MessageItem> m_ItemList;
        /// <summary>
        /// This is the selected row's status picture. Its Parent is the row panel, whose Name is
        /// the message Guid, and pbSetup_Click reaches the Guid through it.
        /// </summary>
        private PictureBox m_pbPoint;
        private Label m_lbTitle;
        private Label m_lbPubdate;
        /// <summary>
        /// This is the selected row's tip picture. ChangeStatusRead clears its image when a
        /// different row is chosen.
        /// </summary>
        private PictureBox m_pbCurTip;
        /// <summary>
        /// This is the cursor position inside pnlDrag at the moment the left button went down.
        /// pnlDrag_MouseMove measures the drag from it.
        /// </summary>
        private static Point m_MousedownPoint;
        /// <summary>
        /// Ratio of the screen DPI to the 96 DPI design base, e.g. 120 / 96 = 1.25. It is static,
        /// so it is computed once and shared by all instances.
        /// </summary>
        private static float m_DpiChangePercent = GlobalValue.GetDpi() / GlobalValue.StdDpi;
        #endregion

        #region 重载方法
        /// <summary>
        /// 创建参数重载
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // The OR adds one extended-style bit and leaves the other bits from the base
                // parameters as they were.
                CreateParams cp = base.CreateParams;
                // As a tool window the form gets no taskbar button.
                cp.ExStyle |= 0x00000080;  //WS_EX_TOOLWINDOW
                return cp;
            }
        }
        /// <summary>
        /// 重写Dispose方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose always runs, so the form and its child controls are released even when
            // components is null.
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体组件
        /// <summary>
        /// 关闭按钮
        /// </summary>
        private PictureBox pbClose;
        /// <summary>
        /// This transparent strip is docked across the top 28 px of the background. Its MouseDown
        /// and MouseMove handlers move the borderless window, since there is no title bar.
        /// </summary>
        private Panel pnlDrag;
        /// <summary>
        /// 通知消息面板
        /// </summary>
        private FlowLayoutPanel flowLayoutPanelTongzhi;
        /// <summary>
        /// Each category has a header panel, a 7×7 tip picture, a count badge label and a caption
        /// label. Clicks on the panel, the tip or the badge all toggle the same group.
        /// </summary>
        private Panel pnlTongzhi;
        private PictureBox tipTongzhi;
        private Label lbTongzhiCount;
        private Label label4;
        private Panel pnlTixing;
        private PictureBox tipTixing;
        private Label lbTixingCount;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanelTuijian;
        private Panel pnlTuijian;
        private PictureBox tipTuijian;
        private Label lbTuijianCount;
        private Label label2;
        private FlowLayoutPanel flowLayoutPanelJinji;
        /// <summary>
        /// This top-down container on the left holds the four headers, each followed by its list.
        /// Its AutoSize is GrowAndShrink and its height is capped at 435 px.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel pnlJinji;
        private PictureBox tipJinji;
        private Label lbJinjiCount;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanelTixing;
        private Label lbversion;
        private Panel panel1;
        /// <summary>
        /// This is the install or download button in the detail pane. It starts disabled with no
        /// image, and only ChangeStatusReading enables it.
        /// </summary>
        private PictureBox pbSetup;
        /// <summary>
        /// The link label's first link carries the selected message's Link as LinkData, and
        /// lnklbLink_LinkClicked reads it from there.
        /// </summary>
        private LinkLabel lnklbLink;
        private Label lbFullDescription;
        private Panel pnlFullCategory;
        private Label lbFullCategory;
        private PictureBox pbFullStatus;
        /// <summary>
        /// This is the right-hand detail pane. From top to bottom it stacks the title, the category
        /// badge, the description, the link, and the panel holding the setup button.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel2;
        private Label lbFullTitle;
        /// <summary>
        /// This picture box fills the whole form and parents every other control. Its stretched
        /// background image is what the user sees as the window.
        /// </summary>
        private PictureBox pbxBg;
        #endregion
        /// <summary>
        /// The four headers sit at y 0, 30, 60 and 90 in a top-down flow, each followed by its
        /// hidden message list, so opening a list pushes the headers below it down.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMessageCenter));
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanelTongzhi = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTongzhi = new System.Windows.Forms.Panel();
            this.tipTongzhi = new System.Windows.Forms.PictureBox();
            this.lbTongzhiCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlTixing = new System.Windows.Forms.Panel();
            this.tipTixing = new System.Windows.Forms.PictureBox();
            this.lbTixingCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.flowLayoutPanelTuijian = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTuijian = new System.Windows.Forms.Panel();
            this.tipTuijian = new System.Windows.Forms.PictureBox();
            this.lbTuijianCount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanelJinji = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlJinji = new System.Windows.Forms.Panel();
            this.tipJinji = new System.Windows.Forms.PictureBox();
            this.lbJinjiCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanelTixing = new System.Windows.Forms.FlowLayoutPanel();
            this.lbversion = new System.Windows.Forms.Label();
            this.pnlDrag = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbSetup = new System.Windows.Forms.PictureBox();
            this.lnklbLink = new System.Windows.Forms.LinkLabel();
            this.lbFullDescription = new System.Windows.Forms.Label();
            this.pnlFullCategory = new System.Windows.Forms.Panel();
            this.lbFullCategory = new System.Windows.Forms.Label();
            this.pbFullStatus = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbFullTitle = new System.Windows.Forms.Label();
            this.pbxBg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.pnlTongzhi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipTongzhi)).BeginInit();
            this.pnlTixing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipTixing)).BeginInit();
            this.pnlTuijian.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipTuijian)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlJinji.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipJinji)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetup)).BeginInit();
            this.pnlFullCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullStatus)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBg)).BeginInit();
            this.pbxBg.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDrag
            // 
            this.pnlDrag.BackColor = System.Drawing.Color.Transparent;
            this.pnlDrag.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDrag.Location = new System.Drawing.Point(0, 0);
            this.pnlDrag.Name = "pnlDrag";
            this.pnlDrag.Size = new System.Drawing.Size(640, 28);
            this.pnlDrag.TabIndex = 10;
            this.pnlDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlDrag_MouseDown);
            this.pnlDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlDrag_MouseMove);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::MelneVo.MessageCenter.Properties.Resources.MsgCenterClose_n;
            this.pbClose.Location = new System.Drawing.Point(619, 10);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(11, 10);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 8;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            // 
            // lbversion
            // 
            this.lbversion.AutoSize = true;
            this.lbversion.BackColor = System.Drawing.Color.Transparent;
            this.lbversion.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbversion.ForeColor = System.Drawing.Color.White;
            this.lbversion.Location = new System.Drawing.Point(12, 474);
            this.lbversion.Name = "lbversion";
            this.lbversion.Size = new System.Drawing.Size(56, 17);
            this.lbversion.TabIndex = 9;
            this.lbversion.Text = "版本号：";
            // 
            // flowLayoutPanelTongzhi
            // 
            this.flowLayoutPanelTongzhi.AutoScroll = true;
            this.flowLayoutPanelTongzhi.AutoSize = true;
            this.flowLayoutPanelTongzhi.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanelTongzhi.Location = new System.Drawing.Point(0, 120);
            this.flowLayoutPanelTongzhi.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelTongzhi.MaximumSize = new System.Drawing.Size(319, 310);
            this.flowLayoutPanelTongzhi.MinimumSize = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelTongzhi.Name = "flowLayoutPanelTongzhi";
            this.flowLayoutPanelTongzhi.Size = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelTongzhi.TabIndex = 5;
            this.flowLayoutPanelTongzhi.Visible = false;
            // 
            // pnlTongzhi
            // 
            this.pnlTongzhi.BackColor = System.Drawing.Color.Transparent;
            this.pnlTongzhi.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTongzhi.BackgroundImage")));
            this.pnlTongzhi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTongzhi.Controls.Add(this.tipTongzhi);
            this.pnlTongzhi.Controls.Add(this.lbTongzhiCount);
            this.pnlTongzhi.Controls.Add(this.label4);
            this.pnlTongzhi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTongzhi.Location = new System.Drawing.Point(0, 90);
            this.pnlTongzhi.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTongzhi.Name = "pnlTongzhi";
            this.pnlTongzhi.Size = new System.Drawing.Size(319, 30);
            this.pnlTongzhi.TabIndex = 4;
            this.pnlTongzhi.Click += new System.EventHandler(this.pnlTongzhi_Click);
            // 
            // tipTongzhi
            // 
            this.tipTongzhi.Location = new System.Drawing.Point(12, 11);
            this.tipTongzhi.Name = "tipTongzhi";
            this.tipTongzhi.Size = new System.Drawing.Size(7, 7);
            this.tipTongzhi.TabIndex = 8;
            this.tipTongzhi.TabStop = false;
            this.tipTongzhi.Click += new System.EventHandler(this.tipTongzhi_Click);
            // 
            // lbTongzhiCount
            // 
            this.lbTongzhiCount.Font = new System.Drawing.Font("Microsoft YaHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbTongzhiCount.ForeColor = System.Drawing.Color.White;
            this.lbTongzhiCount.Location = new System.Drawing.Point(287, 5);
            this.lbTongzhiCount.Name = "lbTongzhiCount";
            this.lbTongzhiCount.Size = new System.Drawing.Size(21, 21);
            this.lbTongzhiCount.TabIndex = 7;
            this.lbTongzhiCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbTongzhiCount.Click += new System.EventHandler(this.lbTongzhiCount_Click);
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(20, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "通 知";
            // 
            // pnlTixing
            // 
            this.pnlTixing.BackColor = System.Drawing.Color.Transparent;
            this.pnlTixing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTixing.BackgroundImage")));
            this.pnlTixing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTixing.Controls.Add(this.tipTixing);
            this.pnlTixing.Controls.Add(this.lbTixingCount);
            this.pnlTixing.Controls.Add(this.label3);
            this.pnlTixing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTixing.Location = new System.Drawing.Point(0, 60);
            this.pnlTixing.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTixing.Name = "pnlTixing";
            this.pnlTixing.Size = new System.Drawing.Size(319, 30);
            this.pnlTixing.TabIndex = 3;
            this.pnlTixing.Click += new System.EventHandler(this.pnlTixing_Click);
            // 
            // tipTixing
            // 
            this.tipTixing.Location = new System.Drawing.Point(12, 11);
            this.tipTixing.Name = "tipTixing";
            this.tipTixing.Size = new System.Drawing.Size(7, 7);
            this.tipTixing.TabIndex = 8;
            this.tipTixing.TabStop = false;
            this.tipTixing.Click += new System.EventHandler(this.tipTixing_Click);
            // 
            // lbTixingCount
            // 
            this.lbTixingCount.Font = new System.Drawing.Font("Microsoft YaHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbTixingCount.ForeColor = System.Drawing.Color.White;
            this.lbTixingCount.Location = new System.Drawing.Point(287, 5);
            this.lbTixingCount.Name = "lbTixingCount";
            this.lbTixingCount.Size = new System.Drawing.Size(21, 21);
            this.lbTixingCount.TabIndex = 7;
            this.lbTixingCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbTixingCount.Click += new System.EventHandler(this.lbTixingCount_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(20, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "提 醒";
            // 
            // flowLayoutPanelTuijian
            // 
            this.flowLayoutPanelTuijian.AutoScroll = true;
            this.flowLayoutPanelTuijian.AutoSize = true;
            this.flowLayoutPanelTuijian.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelTuijian.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanelTuijian.Location = new System.Drawing.Point(0, 60);
            this.flowLayoutPanelTuijian.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelTuijian.MaximumSize = new System.Drawing.Size(319, 315);
            this.flowLayoutPanelTuijian.MinimumSize = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelTuijian.Name = "flowLayoutPanelTuijian";
            this.flowLayoutPanelTuijian.Size = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelTuijian.TabIndex = 2;
            this.flowLayoutPanelTuijian.Visible = false;
            // 
            // pnlTuijian
            // 
            this.pnlTuijian.BackColor = System.Drawing.Color.Transparent;
            this.pnlTuijian.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTuijian.BackgroundImage")));
            this.pnlTuijian.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTuijian.Controls.Add(this.tipTuijian);
            this.pnlTuijian.Controls.Add(this.lbTuijianCount);
            this.pnlTuijian.Controls.Add(this.label2);
            this.pnlTuijian.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTuijian.Location = new System.Drawing.Point(0, 30);
            this.pnlTuijian.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTuijian.Name = "pnlTuijian";
            this.pnlTuijian.Size = new System.Drawing.Size(319, 30);
            this.pnlTuijian.TabIndex = 2;
            this.pnlTuijian.Click += new System.EventHandler(this.pnlTuijian_Click);
            // 
            // tipTuijian
            // 
            this.tipTuijian.Location = new System.Drawing.Point(12, 11);
            this.tipTuijian.Name = "tipTuijian";
            this.tipTuijian.Size = new System.Drawing.Size(7, 7);
            this.tipTuijian.TabIndex = 3;
            this.tipTuijian.TabStop = false;
            this.tipTuijian.Click += new System.EventHandler(this.tipTuijian_Click);
            // 
            // lbTuijianCount
            // 
            this.lbTuijianCount.Font = new System.Drawing.Font("Microsoft YaHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbTuijianCount.ForeColor = System.Drawing.Color.White;
            this.lbTuijianCount.Location = new System.Drawing.Point(287, 5);
            this.lbTuijianCount.Name = "lbTuijianCount";
            this.lbTuijianCount.Size = new System.Drawing.Size(21, 21);
            this.lbTuijianCount.TabIndex = 2;
            this.lbTuijianCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbTuijianCount.Click += new System.EventHandler(this.lbTuijianCount_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(20, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "推 荐";
            // 
            // flowLayoutPanelJinji
            // 
            this.flowLayoutPanelJinji.AutoScroll = true;
            this.flowLayoutPanelJinji.AutoSize = true;
            this.flowLayoutPanelJinji.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelJinji.Location = new System.Drawing.Point(0, 30);
            this.flowLayoutPanelJinji.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelJinji.MaximumSize = new System.Drawing.Size(319, 315);
            this.flowLayoutPanelJinji.MinimumSize = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelJinji.Name = "flowLayoutPanelJinji";
            this.flowLayoutPanelJinji.Size = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelJinji.TabIndex = 1;
            this.flowLayoutPanelJinji.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.pnlJinji);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanelJinji);
            this.flowLayoutPanel1.Controls.Add(this.pnlTuijian);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanelTuijian);
            this.flowLayoutPanel1.Controls.Add(this.pnlTixing);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanelTixing);
            this.flowLayoutPanel1.Controls.Add(this.pnlTongzhi);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanelTongzhi);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 32);
            this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(319, 435);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(319, 120);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // pnlJinji
            // 
            this.pnlJinji.BackColor = System.Drawing.Color.Transparent;
            this.pnlJinji.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlJinji.BackgroundImage")));
            this.pnlJinji.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlJinji.Controls.Add(this.tipJinji);
            this.pnlJinji.Controls.Add(this.lbJinjiCount);
            this.pnlJinji.Controls.Add(this.label1);
            this.pnlJinji.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlJinji.Location = new System.Drawing.Point(0, 0);
            this.pnlJinji.Margin = new System.Windows.Forms.Padding(0);
            this.pnlJinji.Name = "pnlJinji";
            this.pnlJinji.Size = new System.Drawing.Size(319, 30);
            this.pnlJinji.TabIndex = 0;
            this.pnlJinji.Click += new System.EventHandler(this.pnlJinji_Click);
            // 
            // tipJinji
            // 
            this.tipJinji.Location = new System.Drawing.Point(12, 11);
            this.tipJinji.Name = "tipJinji";
            this.tipJinji.Size = new System.Drawing.Size(7, 7);
            this.tipJinji.TabIndex = 2;
            this.tipJinji.TabStop = false;
            this.tipJinji.Click += new System.EventHandler(this.tipJinji_Click);
            // 
            // lbJinjiCount
            // 
            this.lbJinjiCount.Font = new System.Drawing.Font("Microsoft YaHei", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbJinjiCount.ForeColor = System.Drawing.Color.White;
            this.lbJinjiCount.Location = new System.Drawing.Point(287, 5);
            this.lbJinjiCount.Name = "lbJinjiCount";
            this.lbJinjiCount.Size = new System.Drawing.Size(21, 21);
            this.lbJinjiCount.TabIndex = 1;
            this.lbJinjiCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbJinjiCount.Click += new System.EventHandler(this.lbJinjiCount_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(20, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "紧 急";
            // 
            // flowLayoutPanelTixing
            // 
            this.flowLayoutPanelTixing.AutoScroll = true;
            this.flowLayoutPanelTixing.AutoSize = true;
            this.flowLayoutPanelTixing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelTixing.Location = new System.Drawing.Point(0, 90);
            this.flowLayoutPanelTixing.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelTixing.MaximumSize = new System.Drawing.Size(319, 315);
            this.flowLayoutPanelTixing.MinimumSize = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelTixing.Name = "flowLayoutPanelTixing";
            this.flowLayoutPanelTixing.Size = new System.Drawing.Size(319, 0);
            this.flowLayoutPanelTixing.TabIndex = 2;
            this.flowLayoutPanelTixing.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbSetup);
            this.panel1.Location = new System.Drawing.Point(3, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 55);
            this.panel1.TabIndex = 4;
            // 
            // pbSetup
            // 
            this.pbSetup.Enabled = false;
            this.pbSetup.Location = new System.Drawing.Point(81, 3);
            this.pbSetup.Name = "pbSetup";
            this.pbSetup.Size = new System.Drawing.Size(100, 50);
            this.pbSetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSetup.TabIndex = 3;
            this.pbSetup.TabStop = false;
            this.pbSetup.Click += new System.EventHandler(this.pbSetup_Click);
            this.pbSetup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSetup_MouseDown);
            this.pbSetup.MouseEnter += new System.EventHandler(this.pbSetup_MouseEnter);
            this.pbSetup.MouseLeave += new System.EventHandler(this.pbSetup_MouseLeave);
            // 
            // lnklbLink
            // 
            this.lnklbLink.ActiveLinkColor = System.Drawing.Color.White;
            this.lnklbLink.AutoSize = true;
            this.lnklbLink.LinkColor = System.Drawing.Color.White;
            this.lnklbLink.Location = new System.Drawing.Point(3, 64);
            this.lnklbLink.Name = "lnklbLink";
            this.lnklbLink.Size = new System.Drawing.Size(0, 12);
            this.lnklbLink.TabIndex = 5;
            this.lnklbLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lnklbLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklbLink_LinkClicked);
            // 
            // lbFullDescription
            // 
            this.lbFullDescription.AutoSize = true;
            this.lbFullDescription.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFullDescription.ForeColor = System.Drawing.Color.White;
            this.lbFullDescription.Location = new System.Drawing.Point(3, 47);
            this.lbFullDescription.Name = "lbFullDescription";
            this.lbFullDescription.Size = new System.Drawing.Size(0, 17);
            this.lbFullDescription.TabIndex = 2;
            // 
            // pnlFullCategory
            // 
            this.pnlFullCategory.AutoSize = true;
            this.pnlFullCategory.Controls.Add(this.lbFullCategory);
            this.pnlFullCategory.Controls.Add(this.pbFullStatus);
            this.pnlFullCategory.Location = new System.Drawing.Point(3, 20);
            this.pnlFullCategory.Name = "pnlFullCategory";
            this.pnlFullCategory.Size = new System.Drawing.Size(31, 24);
            this.pnlFullCategory.TabIndex = 1;
            // 
            // lbFullCategory
            // 
            this.lbFullCategory.AutoSize = true;
            this.lbFullCategory.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFullCategory.ForeColor = System.Drawing.Color.Orange;
            this.lbFullCategory.Location = new System.Drawing.Point(28, 4);
            this.lbFullCategory.Name = "lbFullCategory";
            this.lbFullCategory.Size = new System.Drawing.Size(0, 17);
            this.lbFullCategory.TabIndex = 1;
            // 
            // pbFullStatus
            // 
            this.pbFullStatus.Location = new System.Drawing.Point(4, 4);
            this.pbFullStatus.Name = "pbFullStatus";
            this.pbFullStatus.Size = new System.Drawing.Size(17, 17);
            this.pbFullStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbFullStatus.TabIndex = 0;
            this.pbFullStatus.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel2.Controls.Add(this.lbFullTitle);
            this.flowLayoutPanel2.Controls.Add(this.pnlFullCategory);
            this.flowLayoutPanel2.Controls.Add(this.lbFullDescription);
            this.flowLayoutPanel2.Controls.Add(this.lnklbLink);
            this.flowLayoutPanel2.Controls.Add(this.panel1);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(330, 44);
            this.flowLayoutPanel2.MaximumSize = new System.Drawing.Size(299, 430);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(299, 421);
            this.flowLayoutPanel2.TabIndex = 7;
            // 
            // lbFullTitle
            // 
            this.lbFullTitle.AutoSize = true;
            this.lbFullTitle.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFullTitle.ForeColor = System.Drawing.Color.White;
            this.lbFullTitle.Location = new System.Drawing.Point(3, 0);
            this.lbFullTitle.Name = "lbFullTitle";
            this.lbFullTitle.Size = new System.Drawing.Size(0, 17);
            this.lbFullTitle.TabIndex = 0;
            // 
            // pbxBg
            // 
            this.pbxBg.BackColor = System.Drawing.Color.Transparent;
            this.pbxBg.BackgroundImage = global::MelneVo.MessageCenter.Properties.Resources.msgCenterBg;
            this.pbxBg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxBg.Controls.Add(this.pbClose);
            this.pbxBg.Controls.Add(this.pnlDrag);
            this.pbxBg.Controls.Add(this.lbversion);
            this.pbxBg.Controls.Add(this.flowLayoutPanel2);
            this.pbxBg.Controls.Add(this.flowLayoutPanel1);
            this.pbxBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxBg.Location = new System.Drawing.Point(0, 0);
            this.pbxBg.Name = "pbxBg";
            this.pbxBg.Size = new System.Drawing.Size(640, 500);
            this.pbxBg.TabIndex = 11;
            this.pbxBg.TabStop = false;
            // 
            // frmMessageCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(640, 500);
            this.Controls.Add(this.pbxBg);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMessageCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso消息和软件更新中心";
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.pnlTongzhi.ResumeLayout(false);
            this.pnlTongzhi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipTongzhi)).EndInit();
            this.pnlTixing.ResumeLayout(false);
            this.pnlTixing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipTixing)).EndInit();
            this.pnlTuijian.ResumeLayout(false);
            this.pnlTuijian.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipTuijian)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlJinji.ResumeLayout(false);
            this.pnlJinji.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipJinji)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetup)).EndInit();
            this.pnlFullCategory.ResumeLayout(false);
            this.pnlFullCategory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullStatus)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBg)).EndInit();
            this.pbxBg.ResumeLayout(false);
            this.pbxBg.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmMessageCenter()
        {
            // The designer controls must exist before any of the steps below touch them.
            InitializeComponent();

            // Transparency has to be allowed before TransparencyKey can make the back color
            // see-through.
            this.AllowTransparency = true;
            // The form's back color becomes see-through, so only the pbxBg image shows and the
            // borderless window takes that image's outline.
            this.TransparencyKey = this.BackColor;
            // The designer backgrounds of the four headers are replaced with the shared pnlBorder
            // image, so each header and each row built from pnlTixing share one look.
            this.pnlJinji.BackgroundImage = Properties.Resources.pnlBorder;
            this.pnlTuijian.BackgroundImage = Properties.Resources.pnlBorder;
            this.pnlTixing.BackgroundImage = Properties.Resources.pnlBorder;
            this.pnlTongzhi.BackgroundImage = Properties.Resources.pnlBorder;
            // Every group starts closed, which the CategoryTip_n image shows. The Display methods
            // switch it to CategoryTip_c when a group opens.
            this.tipJinji.Image = Properties.Resources.CategoryTip_n;
            this.tipTuijian.Image = Properties.Resources.CategoryTip_n;
            this.tipTixing.Image = Properties.Resources.CategoryTip_n;
            this.tipTongzhi.Image = Properties.Resources.CategoryTip_n;
            // This must run after the four header backgrounds are replaced above, because every
            // row copies pnlTixing's background image and size when it is built.
            this.ReadMessagesInCategory(flowLayoutPanelJinji, m_Critical);
            this.ReadMessagesInCategory(flowLayoutPanelTuijian, m_Recommend);
            this.ReadMessagesInCategory(flowLayoutPanelTixing, m_Reminder);
            this.ReadMessagesInCategory(flowLayoutPanelTongzhi, m_Info);
            // The counts are worked out separately from the rows by calling MessageShow again for
            // each category.
            this.ReadMessagesCount();
            // The version text is the fixed prefix followed by whatever the registry helper
            // returns for RegItem.Version.
            this.lbversion.Text = "版本号：" + MelneVoPathHelper.GetRegString(RegItem.Version);
            // The handler is attached only after the rows are built, so it reacts only to later
            // changes of window state.
            this.SizeChanged += new EventHandler(frmMessageCenter_SizeChanged);
        }

        /// <summary>
        /// 构造函数，打开并显示指定的消息
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="category"></param>
        /// <param name="index"></param>
        public frmMessageCenter(string guid, string category, int index) : this()
        {          
            // Precondition: index must be the row's position in that group's list, which follows
            // the order MessageShow returned. guid must be the one that row was built from,
            // because children are found by the names guid + "0", "1" and "2". An index outside
            // the row count throws. A category matching none of the four constants only opens the
            // window.
            if (category == m_Critical)
            {
                // Controls[index] is the row panel, and Controls[guid + 0] finds its child by
                // name. A guid that names no child gives null, and ChangeStatusReading then throws
                // on its first line.
                PictureBox statusImg = (PictureBox)(this.flowLayoutPanelJinji.Controls[index].Controls[guid + 0]);
                Label lbTitle = (Label)(this.flowLayoutPanelJinji.Controls[index].Controls[guid + 1]);
                Label lbPubDate = (Label)(this.flowLayoutPanelJinji.Controls[index].Controls[guid + 2]);
                // This highlights the row and fills the detail pane. Unlike a mouse click, this
                // path does not call MessageItemService.Read.
                ChangeStatusReading(statusImg, lbTitle, lbPubDate);
                // DisplayJinji toggles the group. Every list starts hidden, so at this point it
                // opens the group.
                DisplayJinji();
            }
            // The four checks are separate ifs, but the constants differ, so at most one branch
            // runs.
            if (category == m_Recommend)
            {
                // This is the same name lookup as above, done in the recommended list.
                PictureBox statusImg1 = (PictureBox)(this.flowLayoutPanelTuijian.Controls[index].Controls[guid + 0]);
                Label lbTitle1 = (Label)(this.flowLayoutPanelTuijian.Controls[index].Controls[guid + 1]);
                Label lbPubDate1 = (Label)(this.flowLayoutPanelTuijian.Controls[index].Controls[guid + 2]);
                ChangeStatusReading(statusImg1, lbTitle1, lbPubDate1);
                DisplayTuijian();
            }
            if (category == m_Reminder)
            {
                // This is the same name lookup, done in the reminder list.
                PictureBox statusImg2 = (PictureBox)(this.flowLayoutPanelTixing.Controls[index].Controls[guid + 0]);
                Label lbTitle2 = (Label)(this.flowLayoutPanelTixing.Controls[index].Controls[guid + 1]);
                Label lbPubDate2 = (Label)(this.flowLayoutPanelTixing.Controls[index].Controls[guid + 2]);
                ChangeStatusReading(statusImg2, lbTitle2, lbPubDate2);
                DisplayTixing();
            }
            if (category == m_Info)
            {
                // This is the same name lookup, done in the notices list.
                PictureBox statusImg3 = (PictureBox)(this.flowLayoutPanelTongzhi.Controls[index].Controls[guid + 0]);
                Label lbTitle3 = (Label)(this.flowLayoutPanelTongzhi.Controls[index].Controls[guid + 1]);
                Label lbPubDate3 = (Label)(this.flowLayoutPanelTongzhi.Controls[index].Controls[guid + 2]);
                ChangeStatusReading(statusImg3, lbTitle3, lbPubDate3);
                DisplayTongzhi();
            }
        }

        /// <summary>
        /// 窗体尺寸改变事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMessageCenter_SizeChanged(object sender, EventArgs e)
        {
            
            // The window cannot stay maximized or minimized: any size change into either state is
            // reverted to Normal.
            if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Minimized)
            {
                // If this assignment raises SizeChanged again, the state is then Normal and the
                // handler does nothing more.
                WindowState = FormWindowState.Normal;
            }
        }

        #region 读取消息方法
        /// <summary>
        /// 读取消息数目方法
        /// </summary>
        private void ReadMessagesCount()
        {
            // A null list counts as "0". The chosen text also picks the badge background below.
            string jinjicount = MessageItemService.Instance.MessageShow(m_Critical) != null ? MessageItemService.Instance.MessageShow(m_Critical).Count.ToString() : "0";
            // Each of these lines calls MessageShow twice, once for the null test and once for
            // Count.
            string tuijiancount = MessageItemService.Instance.MessageShow(m_Recommend) != null ? MessageItemService.Instance.MessageShow(m_Recommend).Count.ToString() : "0";
            string tixingcount = MessageItemService.Instance.MessageShow(m_Reminder) != null ? MessageItemService.Instance.MessageShow(m_Reminder).Count.ToString() : "0";
            string tongzhicount = MessageItemService.Instance.MessageShow(m_Info) != null ? MessageItemService.Instance.MessageShow(m_Info).Count.ToString() : "0";

            this.lbJinjiCount.Text = jinjicount;
            this.lbTuijianCount.Text = tuijiancount;
            this.lbTixingCount.Text = tixingcount;
            this.lbTongzhiCount.Text = tongzhicount;

            // Stretch makes the badge image fill the 21×21 label whatever the image's own size.
            this.lbJinjiCount.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbTuijianCount.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbTixingCount.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbTongzhiCount.BackgroundImageLayout = ImageLayout.Stretch;
            // The test is on the text, so an empty list and a null list both give "0" and pick
            // MsgNumBg_0. For example, three messages give "3" and MsgNumBg_n.
            if (jinjicount != "0")
            {

                this.lbJinjiCount.BackgroundImage = Properties.Resources.MsgNumBg_n;
            }
            else
            {
                this.lbJinjiCount.BackgroundImage = Properties.Resources.MsgNumBg_0;
            }
            if (tuijiancount != "0")
            {
                this.lbTuijianCount.BackgroundImage = Properties.Resources.MsgNumBg_n;
            }
            else
            {
                this.lbTuijianCount.BackgroundImage = Properties.Resources.MsgNumBg_0;
            }
            if (tixingcount != "0")
            {
                this.lbTixingCount.BackgroundImage = Properties.Resources.MsgNumBg_n;
            }
            else
            {
                this.lbTixingCount.BackgroundImage = Properties.Resources.MsgNumBg_0;
            }
            if (tongzhicount != "0")
            {
                this.lbTongzhiCount.BackgroundImage = Properties.Resources.MsgNumBg_n;
            }
            else
            {
                this.lbTongzhiCount.BackgroundImage = Properties.Resources.MsgNumBg_0;
            }
        }
        /// <summary>
        /// 读取消息内容方法
        /// </summary>
        /// <param name="control"></param>
        /// <param name="category"></param>
        private void ReadMessagesInCategory(Control control, string category)
        {
            // When a category has no list, no rows are added and its group stays empty.
            // ReadMessagesCount shows "0" for it.
            if (MessageItemService.Instance.MessageShow(category) == null)
            {
                return;
            }
           
            // m_ItemList is overwritten by each category, so after construction it holds the
            // notices list.
            this.m_ItemList = MessageItemService.Instance.MessageShow(category);
            // One row is built per message, in the order the list returns them. That order is what
            // the index in the second constructor counts.
            foreach (MessageItem messageItem in m_ItemList)
            {
                // Rows copy pnlTixing's size and background so they match the headers. A row
                // starts 319×30, before any narrowing further down.
                Panel pnlTixingItem = new Panel();
                pnlTixingItem.Size = this.pnlTixing.Size;
                pnlTixingItem.BackColor = Color.Transparent;
                pnlTixingItem.BackgroundImage = this.pnlTixing.BackgroundImage;

                pnlTixingItem.BackgroundImageLayout = this.pnlTixing.BackgroundImageLayout;
                pnlTixingItem.Cursor = Cursors.Hand;
                pnlTixingItem.Margin = new Padding(0);
                // Clicks on the row's empty area go to pnlItem_Click. The title and date labels
                // have their own handlers, and the two pictures have none.
                pnlTixingItem.Click += new EventHandler(pnlItem_Click);
                // The row panel carries the message Guid as its name. Read and OneMessageShow are
                // keyed on it.
                pnlTixingItem.Name = messageItem.Guid;

                // The status picture starts 10×0 with no image. Only ChangeStatusRead gives it an
                // image (msgRead), once a different row has been selected after it.
                PictureBox pbxToMyService = new PictureBox();
                pbxToMyService.Location = new Point(8, 6);
                pbxToMyService.BackColor = Color.Transparent;
                pbxToMyService.Size = new Size(10, 0);
                pbxToMyService.Image = null;
                // The int is appended as text, so the status picture is named "<Guid>0", the title
                // "<Guid>1" and the date "<Guid>2". The second constructor looks children up by
                // exactly these names.
                pbxToMyService.Name = messageItem.Guid+0;
                

                Label lbtxtToMyService = new Label();
                lbtxtToMyService.AutoSize = true;
                // MaximumSize caps the title label at 160×30 even though AutoSize is on.
                lbtxtToMyService.MaximumSize = new Size(160, 30);
                lbtxtToMyService.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                // The title starts right after the status picture, at x 8 + 10 = 18.
                lbtxtToMyService.Location = new Point(pbxToMyService.Width + pbxToMyService.Location.X, 6);
                lbtxtToMyService.ForeColor = Color.White;
                lbtxtToMyService.BackColor = Color.Transparent;
                lbtxtToMyService.Click += new EventHandler(lbTitle_Click);
                // Titles longer than 11 characters are cut to 11 plus "...", e.g. a 15-character
                // title shows 11 characters and the dots.
                if (messageItem.Title.Length > 11)
                {
                    lbtxtToMyService.Text = messageItem.Title.Substring(0, 11) + "...";
                }
                else
                {
                    lbtxtToMyService.Text = messageItem.Title;
                }
                lbtxtToMyService.Name = messageItem.Guid + 1;

                Label LbPubdate = new Label();
                LbPubdate.AutoSize = true;
                ResolutionDPIHelper.IsNeedInitFont = true;
                LbPubdate.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                // Set before the position is worked out from the width the text needs.
                LbPubdate.Text = messageItem.PubDate;
                //未使用DPI缩放时按DPI比例修正日期位置
                if (ResolutionDPIHelper.IsUseDpiScaling())
	            {
		            // With DPI scaling on, the date ends 25 px before the row's right edge. For a
		            // 319 px row and a 60 px wide date, x is 319 - 60 - 25 = 234. The width used
		            // is the one before any narrowing, because narrowing happens further down.
		            LbPubdate.Location = new Point(pnlTixingItem.Width - LbPubdate.PreferredWidth-25, 6);
	            }
                else
                {
                    // Without DPI scaling the offset is divided by the ratio. At 144 DPI (ratio
                    // 1.5) an offset of 270 becomes 180.
                    LbPubdate.Location = new Point((int)((pnlTixingItem.Width - LbPubdate.PreferredWidth - 25) / m_DpiChangePercent), 6);
                }
                LbPubdate.ForeColor = Color.White;
                LbPubdate.BackColor = Color.Transparent;

                LbPubdate.Name = messageItem.Guid + 2;
                LbPubdate.Click += new EventHandler(lbPubDate_Click);

                // This is the tip picture for the row. It has no image until selection logic
                // changes it, and ChangeStatusRead sets it back to none.
                PictureBox pbTip = new PictureBox();
                pbTip.Size = new Size(12, 25);
                pbTip.AutoSize = true;
                // Its x is computed from the row width at this moment, which is the width before
                // any narrowing below.
                pbTip.Location = new Point(pnlTixingItem.Width - pbTip.Width, 4);
                pbTip.BringToFront(); 
                
                // Rows are 30 px high. The lists grow to at most 315 px (310 for notices), so 10
                // rows (300 px) fit and 11 rows (330 px) make the list scroll. Rows are then
                // narrowed from 319 to 299.
                if (MessageItemService.Instance.MessageShow(category).Count > 10)
                {
                    //DPI的影响
                    if (ResolutionDPIHelper.IsUseDpiScaling())
                    {
                        pnlTixingItem.Width = 299;
                    }
                    else
                    {
                        // Without DPI scaling the width is scaled up by the ratio, e.g. 299 × 1.25
                        // = 373 at 120 DPI.
                        pnlTixingItem.Width = (int)(299 * m_DpiChangePercent);
                    }
                }
                
                
                pnlTixingItem.Controls.Add(pbxToMyService);
                pnlTixingItem.Controls.Add(lbtxtToMyService);
                pnlTixingItem.Controls.Add(LbPubdate);
                pnlTixingItem.Controls.Add(pbTip);

                // ChangeStatusReading and the click handlers rely on this fixed order: index 0 is
                // the status picture, 1 the title, 2 the date and 3 the tip picture. Changing the
                // order breaks the casts there.
                pnlTixingItem.Controls.SetChildIndex(pbxToMyService, 0);
                pnlTixingItem.Controls.SetChildIndex(lbtxtToMyService, 1);
                pnlTixingItem.Controls.SetChildIndex(LbPubdate, 2);
                pnlTixingItem.Controls.SetChildIndex(pbTip, 3);
                
                // Each row is as wide as the list, so the list's default left-to-right flow wraps
                // every row onto its own line.
                control.Controls.Add(pnlTixingItem);
                // Only the exact string "true" marks a message as read (gray text). Any other
                // value leaves it white, the unread look.
                if (messageItem.IsRead == "true")
                {
                    // Only the title and the date turn gray for a read message. The status picture
                    // keeps no image until the row is selected.
                    lbtxtToMyService.ForeColor = Color.Gray;
                    LbPubdate.ForeColor = Color.Gray;
                }
            }  
        }
        #endregion

        #region 点击相关消息记录即时间事件处理
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbPubDate_Click(object sender, EventArgs e)
        {
            // This runs the same sequence as pnlItem_Click, entered from the date label: restore
            // the previous selection, highlight this row, then pass its Guid to Read.
            this.ChangeStatusRead();

            Label lbPubDate = (Label)sender;

            // The sender is the date label itself and is passed directly. Only the picture and the
            // title are taken from the row by index.
            this.ChangeStatusReading((PictureBox)lbPubDate.Parent.Controls[0], (Label)lbPubDate.Parent.Controls[1], lbPubDate);
            // The parent row's name is the Guid, so the service marks this message as read.
            MessageItemService.Instance.Read(lbPubDate.Parent.Name);
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbTitle_Click(object sender, EventArgs e)
        {
            // This mirrors lbPubDate_Click for the title label. Parent is the row panel whose Name
            // is the Guid.
            this.ChangeStatusRead();

            Label lbTitle = (Label)sender;

            // The date label is fetched at child index 2 and the sender is used as the title.
            this.ChangeStatusReading((PictureBox)lbTitle.Parent.Controls[0], lbTitle, (Label)lbTitle.Parent.Controls[2]);
            MessageItemService.Instance.Read(lbTitle.Parent.Name);
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlItem_Click(object sender, EventArgs e)
        {
            // The previous selection must be restored to the read look first, because
            // ChangeStatusReading overwrites the fields that point to it.
            this.ChangeStatusRead();
            
            // The sender here is the row panel itself, so its children are indexed directly.
            Panel pnlTixing = (Panel)sender;
            this.ChangeStatusReading((PictureBox)pnlTixing.Controls[0], (Label)pnlTixing.Controls[1], (Label)pnlTixing.Controls[2]);
            // Clicking the row that is already selected repeats the whole cycle, so Read is called
            // again with the same Guid.
            MessageItemService.Instance.Read(pnlTixing.Name);          
        }

        /// <summary>
        /// 改变消息状态为已阅读
        /// </summary>
        private void ChangeStatusRead()
        {
            // All four fields are null until the first message is selected, so nothing is restored
            // on the first click.
            if (m_pbPoint != null)
            {
                // The row left behind gets the msgRead image, and its background goes back from
                // the msgReadingBg highlight to pnlBorder.
                this.m_pbPoint.Image = Properties.Resources.msgRead;
                this.m_pbPoint.Parent.BackgroundImage = Properties.Resources.pnlBorder;
            }
            if (m_lbTitle != null)
            {
                this.m_lbTitle.ForeColor = Color.Gray;
            }
            if (m_lbPubdate != null)
            {
                this.m_lbPubdate.ForeColor = Color.Gray;
            }
            if (this.m_pbCurTip != null)
            {
                // Clearing the tip image drops the marker from the row that is no longer current.
                this.m_pbCurTip.Image = null;
            }
        }

        /// <summary>
        /// 改变消息状态为正在阅读
        /// </summary>
        private void ChangeStatusReading(PictureBox pictureBox, Label lbTitle, Label lbPubDate)
        {
            // Highlighting marks the row as being read. The detail pane on the right is filled
            // from the stored message, not from the truncated row text.
            pictureBox.Parent.BackgroundImage = Properties.Resources.msgReadingBg;
            // Orange marks the current row. ChangeStatusRead later turns both labels gray, never
            // back to white.
            lbTitle.ForeColor = Color.Orange;
            lbPubDate.ForeColor = Color.Orange;

            // These fields hold the new selection for the next ChangeStatusRead and for
            // pbSetup_Click.
            this.m_pbPoint = pictureBox;
            this.m_lbTitle = lbTitle;
            this.m_lbPubdate = lbPubDate;
            // The tip picture is found at child index 3 because the rows are built that way.
            // BringToFront then moves it to index 0, so the four SetChildIndex calls below restore
            // the 0..3 order that later clicks depend on.
            this.m_pbCurTip = (PictureBox)pictureBox.Parent.Controls[3];
            this.m_pbCurTip.BringToFront();
            
            this.m_pbPoint.Parent.Controls.SetChildIndex(this.m_pbPoint, 0);
            this.m_pbPoint.Parent.Controls.SetChildIndex(this.m_lbTitle, 1);
            this.m_pbPoint.Parent.Controls.SetChildIndex(this.m_lbPubdate, 2);
            this.m_pbPoint.Parent.Controls.SetChildIndex(this.m_pbCurTip, 3);
            // The setup button is reset for every selection, and only the check at the end enables
            // it again.
            this.pbSetup.Image = null;
            this.pbSetup.Enabled = false;
            // The message is fetched again by the row's Guid, so the detail pane shows the full
            // title and description.
            MessageItem messageItem = MessageItemService.Instance.OneMessageShow(pictureBox.Parent.Name);
            // messageItem is used without a null check, so OneMessageShow must find the row's
            // Guid.
            this.lbFullTitle.Text = messageItem.Title;
            this.pbFullStatus.Image = Properties.Resources.msgReading;
            // The link is cleared on every selection so the previous message's link does not
            // remain. Only reminders and notices get a link shown.
            this.lnklbLink.Links[0].LinkData = null;
            this.lnklbLink.Text = null;
            if (messageItem.Category == m_Reminder || messageItem.Category == m_Info)
            {
                // LinkData holds the raw Link string, which lnklbLink_LinkClicked passes to the
                // browser.
                this.lnklbLink.Links[0].LinkData = messageItem.Link;
                this.lnklbLink.Text = messageItem.Link;
            }
            // The category key is mapped to its caption. A category matching none of the four
            // constants leaves the caption empty.
            string titletxt = "";
            if (messageItem.Category == m_Info)
            {
                titletxt = "通知";
            }
            if (messageItem.Category == m_Reminder)
            {
                titletxt = "提醒";
            }
            if (messageItem.Category == m_Recommend)
            {
                titletxt = "推荐";
            }
            if (messageItem.Category == m_Critical)
            {
                titletxt = "紧急";
            }
            this.lbFullCategory.Text = titletxt;
            this.lbFullDescription.Text = messageItem.Description;
            // The install button is enabled only for a recommended message whose IsSetup is
            // exactly "false". For any other message it stays blank and disabled.
            if (messageItem.Category==m_Recommend && messageItem.IsSetup=="false")
            {
                // The enabled button shows setup_n. The mouse handlers then switch between the
                // hover and pressed images.
                this.pbSetup.Enabled = true;
                this.pbSetup.Image = Properties.Resources.setup_n;
            }
        }
        #endregion

        #region 标题栏切换事件处理方法
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlJinji_Click(object sender, EventArgs e)
        {
            // Clicks on the header panel itself land here.
            this.DisplayJinji();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tipJinji_Click(object sender, EventArgs e)
        {
            // The tip, the badge and the caption sit on top of the panel, and a click on a child
            // control does not raise the panel's Click. That is why each of them gets its own
            // handler that calls the same method.
            this.DisplayJinji();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbJinjiCount_Click(object sender, EventArgs e)
        {
            this.DisplayJinji();
        }
        /// <summary>
        /// 处理标题栏切换及其提示菜单方法
        /// </summary>
        private void DisplayJinji()
        {
            this.tipTuijian.Image = Properties.Resources.CategoryTip_n;
            this.tipTixing.Image = Properties.Resources.CategoryTip_n;
            this.tipTongzhi.Image = Properties.Resources.CategoryTip_n;

            this.flowLayoutPanelTuijian.Visible = false;
            this.flowLayoutPanelTixing.Visible = false;
            this.flowLayoutPanelTongzhi.Visible = false;
            // Groups fold like an accordion: the other three are closed first, and clicking the
            // open group closes it. The CategoryTip_c image marks the open group.
            if (!this.flowLayoutPanelJinji.Visible)
            {
                this.tipJinji.Image = Properties.Resources.CategoryTip_c;
                // Once the list is visible, flowLayoutPanel1 grows because its mode is
                // GrowAndShrink, and the headers below move down, up to the 435 px cap.
                this.flowLayoutPanelJinji.Visible = true;
            }
            else
            {
                // Hiding the list shrinks the container back, so the headers below move up again.
                this.tipJinji.Image = Properties.Resources.CategoryTip_n;
                this.flowLayoutPanelJinji.Visible = false;
            }
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTuijian_Click(object sender, EventArgs e)
        {
            this.DisplayTuijian();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tipTuijian_Click(object sender, EventArgs e)
        {
            this.DisplayTuijian();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbTuijianCount_Click(object sender, EventArgs e)
        {
            this.DisplayTuijian();
        }
        /// <summary>
        /// 处理标题栏切换及其提示菜单方法
        /// </summary>
        private void DisplayTuijian()
        {
            // This uses the same accordion logic as DisplayJinji, here for the recommended group.
            this.tipJinji.Image = Properties.Resources.CategoryTip_n;
            this.tipTixing.Image = Properties.Resources.CategoryTip_n;
            this.tipTongzhi.Image = Properties.Resources.CategoryTip_n;

            this.flowLayoutPanelJinji.Visible = false;
            this.flowLayoutPanelTixing.Visible = false;
            this.flowLayoutPanelTongzhi.Visible = false;
            if (!this.flowLayoutPanelTuijian.Visible)
            {
                this.tipTuijian.Image = Properties.Resources.CategoryTip_c;
                this.flowLayoutPanelTuijian.Visible = true;
            }
            else
            {
                this.tipTuijian.Image = Properties.Resources.CategoryTip_n;
                this.flowLayoutPanelTuijian.Visible = false;
            }
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTixing_Click(object sender, EventArgs e)
        {
            this.DisplayTixing();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tipTixing_Click(object sender, EventArgs e)
        {
            this.DisplayTixing();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbTixingCount_Click(object sender, EventArgs e)
        {
            this.DisplayTixing();
        }
        /// <summary>
        /// 处理标题栏切换及其提示菜单方法
        /// </summary>
        private void DisplayTixing()
        {
            // This uses the same accordion logic as DisplayJinji, here for the reminder group.
            this.tipJinji.Image = Properties.Resources.CategoryTip_n;
            this.tipTuijian.Image = Properties.Resources.CategoryTip_n;
            this.tipTongzhi.Image = Properties.Resources.CategoryTip_n;

            this.flowLayoutPanelJinji.Visible = false;
            this.flowLayoutPanelTuijian.Visible = false;
            this.flowLayoutPanelTongzhi.Visible = false;
            if (!this.flowLayoutPanelTixing.Visible)
            {
                this.tipTixing.Image = Properties.Resources.CategoryTip_c;
                this.flowLayoutPanelTixing.Visible = true;
            }
            else
            {
                this.tipTixing.Image = Properties.Resources.CategoryTip_n;
                this.flowLayoutPanelTixing.Visible = false;
            }
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTongzhi_Click(object sender, EventArgs e)
        {
            this.DisplayTongzhi();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tipTongzhi_Click(object sender, EventArgs e)
        {
            this.DisplayTongzhi();
        }
        /// <summary>
        /// 鼠标点击时间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbTongzhiCount_Click(object sender, EventArgs e)
        {
            this.DisplayTongzhi();
        }
        /// <summary>
        /// 处理标题栏切换及其提示菜单方法
        /// </summary>
        private void DisplayTongzhi()
        {
            // This uses the same accordion logic as DisplayJinji, here for the notices group.
            this.tipJinji.Image = Properties.Resources.CategoryTip_n;
            this.tipTuijian.Image = Properties.Resources.CategoryTip_n;
            this.tipTixing.Image = Properties.Resources.CategoryTip_n;

            this.flowLayoutPanelJinji.Visible = false;
            this.flowLayoutPanelTuijian.Visible = false;
            this.flowLayoutPanelTixing.Visible = false;
            if (!this.flowLayoutPanelTongzhi.Visible)
            {
                this.tipTongzhi.Image = Properties.Resources.CategoryTip_c;
                this.flowLayoutPanelTongzhi.Visible = true;
            }
            else
            {
                this.tipTongzhi.Image = Properties.Resources.CategoryTip_n;
                this.flowLayoutPanelTongzhi.Visible = false;
            }
        }
        #endregion

        #region 设置按钮事件处理
        /// <summary>
        /// These hover, pressed and normal images are set only by the mouse handlers. A disabled
        /// button gets no mouse events, so they apply only after ChangeStatusReading enables it.
        /// </summary>
        private void pbSetup_MouseEnter(object sender, EventArgs e)
        {
            this.pbSetup.Image = Properties.Resources.setup_h;
        }

        private void pbSetup_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbSetup.Image = Properties.Resources.setup_c;
        }

        /// <summary>
        /// 鼠标单击下载或安装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSetup_Click(object sender, EventArgs e)
        {
            // After the press, the image goes back to the hover state.
            this.pbSetup.Image = Properties.Resources.setup_h;
            
            // m_pbPoint is the selected row. pbSetup is enabled only inside ChangeStatusReading,
            // which also sets this field.
            MessageItem messageItem = MessageItemService.Instance.OneMessageShow(m_pbPoint.Parent.Name);
            // While this flag is false the user only gets a message and nothing is downloaded or
            // installed.
            if (!MessageItemService.Instance.IsCriticalDown)
            {
                // Nothing else happens in this case: this window stays open and the selection is
                // unchanged.
                MelneVoMessageBox.Show("MelneVo紧急更新进行中，请稍后再进行更新");
                return;
            }
            // Not yet downloaded: this window is closed and the download starts in a new update
            // form. Downloaded but not installed: installation starts instead. The string values
            // "true" and "false" are compared exactly.
            if (messageItem.IsDownload == "false" && !MessageItemService.Instance.IsShowUpdateBox)
            {
                // messageItem is a local reference, so its Guid, Link and Category can still be
                // read after this form is disposed.
                this.Close();
                this.Dispose();
                
                // The update form is made only after this window is gone, so the two are never
                // both on screen.
                frmProBarUpdate frmProUpdate = new frmProBarUpdate();
                // Show followed by hiding creates the update form's window while keeping it off
                // screen.
                frmProUpdate.Show();
                frmProUpdate.Visible = false;
                // DownLoadStart receives the message's Guid, Link and Category.
                frmProUpdate.DownLoadStart(messageItem.Guid, messageItem.Link, messageItem.Category); 
            }
            // The two branches exclude each other through IsDownload. If IsDownload is "false"
            // while IsShowUpdateBox is set, neither branch runs and the window stays open, and any
            // other IsDownload value also does nothing.
            if (messageItem.IsDownload == "true" && messageItem.IsSetup == "false")
            {
                this.Close();
                this.Dispose();
                // When IsShowUpdateBox is set, this window still closes but no update form is
                // started.
                if (!MessageItemService.Instance.IsShowUpdateBox)
                {
                    frmProBarUpdate frmProUpdate = new frmProBarUpdate();
                    frmProUpdate.Show();
                    frmProUpdate.Visible = false;
                    // StartSetup receives the Guid and the Category but not the Link.
                    frmProUpdate.StartSetup(messageItem.Guid, messageItem.Category); 
                }
                
            }
        }
        
        /// <summary>
        /// Leaving restores the normal image even if the button was pressed and released elsewhere.
        /// </summary>
        private void pbSetup_MouseLeave(object sender, EventArgs e)
        {
            this.pbSetup.Image = Properties.Resources.setup_n;
        }
       
        #endregion

        #region 鼠标事件处理
        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbClose_Click(object sender, EventArgs e)
        {
            // The hover image is set first, but the form closes right after, so it is hardly seen.
            this.pbClose.Image = Properties.Resources.MsgCenterClose_h;
            // The window is closed and disposed here. A new instance must be created to show
            // messages again.
            this.Close();
            this.Dispose();
        }
        /// <summary>
        /// The close button swaps between the normal (_n), hover (_h) and pressed (_c) images as
        /// the mouse enters, presses and leaves.
        /// </summary>
        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbClose.Image = Properties.Resources.MsgCenterClose_c;
        }
        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            this.pbClose.Image = Properties.Resources.MsgCenterClose_h;
        }
        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbClose.Image = Properties.Resources.MsgCenterClose_n;
        }
        #endregion

        #region 网页链接事件处理
        /// <summary>
        /// 链接点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnklbLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is opened with iexplore.exe, using the LinkData set when the message was
            // selected.
            System.Diagnostics.Process.Start("iexplore.exe", e.Link.LinkData.ToString());
        }
        #endregion

        #region 窗口拖拽事件处理
        /// <summary>
        /// 鼠标按键按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlDrag_MouseDown(object sender, MouseEventArgs e)
        {
            // The press point is in pnlDrag coordinates and is static, so it is shared by every
            // instance of the form.
            m_MousedownPoint = new Point(e.X, e.Y);
        }
        /// <summary>
        /// 鼠标拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlDrag_MouseMove(object sender, MouseEventArgs e)
        {
            // Only left-button drags move the window. Each move keeps the press point fixed under
            // the cursor.
            if (e.Button == MouseButtons.Left)
            {
                // The form moves by the distance the cursor has travelled from the press point.
                // Pressing at (100, 10) and moving to (130, 12) shifts the form 30 right and 2
                // down.
                this.Location = new Point(this.Location.X + e.X - m_MousedownPoint.X, this.Location.Y + e.Y - m_MousedownPoint.Y);
            }
        }
        #endregion
    }
}
