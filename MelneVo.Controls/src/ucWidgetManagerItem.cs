/*
 * Builds one tile of a widget manager: a DPI-scaled icon picture with a name label beneath it. The
 * WidgetInfoModel constructor reads the widget's config.xml through WidgetConfigService and keeps
 * its name, id, version and description. It shows the icon and a shortened name only when id and
 * name are both present. Clicking the icon replaces the tile's background with a selection image
 * and raises eventWidgetId with the tile, so the owner can read its properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MelneVo.DAL;
using MelneVo.WidgetModel;
using MelneVo.Helpers;
using MelneVo.Controls.Resources.WidgetManager;

namespace MelneVo.Controls
{
    /// <summary>
    /// Signature for eventWidgetId; the handler receives the tile that was clicked.
    /// </summary>
    public delegate void ucWidgetManagerDel(ucWidgetManagerItem widgetManager);

    public partial class ucWidgetManagerItem : UserControl
    {
        #region 属性

        /// <summary>
        /// The icon click handler invokes this directly, so a handler must be attached before the
        /// tile can be clicked.
        /// </summary>
        public event ucWidgetManagerDel eventWidgetId;

        /// <summary>
        /// Starts as a copy of the default icon, so the field holds a bitmap even when no config is
        /// found.
        /// </summary>
        private Bitmap m_WidgetIco = new Bitmap(WidgetManager.defIco);
        private string m_WidgetName = "";
        private string m_Id = "";
        private string m_Version = "";
        private string m_Description = "";

        /// <summary>
        /// Widget folder under WidgetFilePath plus "\config.xml"; only the WidgetInfoModel
        /// constructor sets it.
        /// </summary>
        private string m_widgetConfigPath;

        #endregion

        public ucWidgetManagerItem()
        {
            InitializeComponent();

            this.AdaptResolution();
        }

        /// <summary>
        /// Sizes the tile and icon from their 134 by 139 and 90 by 90 design sizes, then centres
        /// the icon. If the sizes come back unchanged, the icon sits at x = (134 - 90) / 2 = 22 and
        /// y = 139 / 10 = 13, using integer division.
        /// </summary>
        public void AdaptResolution()
        {
            ResolutionDPIHelper.IsNeedInit = true;
            ResolutionDPIHelper.IsNeedInitFont = true;
            this.Size = ResolutionDPIHelper.GetTransSize(134, 139);
            this.Location = new System.Drawing.Point(0, 0);
            picWidgetIco.Size = ResolutionDPIHelper.GetTransSize(90, 90);
            picWidgetIco.Location = new System.Drawing.Point((this.Width - picWidgetIco.Width)/2, this.Height /10);

            lblWidgetName.Font=
                ResolutionDPIHelper.GetTransFont(10f);
        }

        /// <summary>
        /// 创建小组件图标控件
        /// </summary>
        /// <param name="widgetInfo">小组件信息</param>
        public ucWidgetManagerItem(WidgetInfoModel widgetInfo)
        {
                InitializeComponent();

                this.AdaptResolution();
                // For a widget Path of "clock", this is WidgetFilePath + "clock\config.xml".
                m_widgetConfigPath = MelneVoPathHelper.WidgetFilePath + widgetInfo.Path + "\\" + "config.xml";

                WidgetConfigModel config = WidgetConfigService.Instance.GetWidgetConfig(m_widgetConfigPath);
                // With no config, the tile keeps its default fields, shows no image in the picture
                // and leaves the label empty.
                if (config != null)
                {
                    string name = config.Name;
                    m_WidgetName = config.Name;
                    m_Id = config.Id;
                    m_Version = config.Version;
                    m_Description = config.Description;
                    // The four fields are kept even when id or name is empty, but the icon and
                    // label are filled only when both are present.
                    if (!string.IsNullOrEmpty(config.Id) && !string.IsNullOrEmpty(config.Name))
                    {
                        try
                        {
                            // The icon path is relative to the widget folder. Any failure, such as
                            // a missing file or a null Icon, is caught and falls back to a fresh
                            // copy of the default icon.
                            m_WidgetIco = new Bitmap(MelneVoPathHelper.WidgetFilePath + widgetInfo.Path + "\\" + config.Icon.Src);
                        }
                        catch (Exception)
                        {
                            m_WidgetIco = new Bitmap(WidgetManager.defIco);
                        }

                        picWidgetIco.Image = m_WidgetIco;
                        // Names longer than 8 characters are cut to 8 plus "...", so "ABCDEFGHIJ"
                        // shows as "ABCDEFGH..."; the full name stays in WidgetName.
                        if (m_WidgetName.Length>8)
                        {
                            name = m_WidgetName.Substring(0, 8) + "...";

                        }
                        lblWidgetName.Text = name;

                        // Centres the label horizontally using its width at this point and places
                        // it 2 pixels below the icon.
                        lblWidgetName.Location = new System.Drawing.Point((this.Width - lblWidgetName.Width) / 2, picWidgetIco.Location.Y + picWidgetIco.Height + 2);
                    }
            }
        }

        #region 属性

        /// <summary>
        /// 小组件图标
        /// </summary>
        public Bitmap WidgetIco
        {
            get { return m_WidgetIco; }
            // Setting this does not change the picture shown; only the constructor puts the icon
            // into picWidgetIco.
            set { m_WidgetIco = value; }
        }

        /// <summary>
        /// 小组件名称
        /// </summary>
        public string WidgetName
        {
            get { return m_WidgetName; }
            // Setting this does not change the label text shown under the icon.
            set { m_WidgetName = value; }
        }

        /// <summary>
        /// 小组件id
        /// </summary>
        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 小组件版本
        /// </summary>
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// 小组件描述
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; } 
        }

        #endregion

        private void picWidgetIco_Click(object sender, EventArgs e)
        {
            // Every click creates a new selection bitmap, so the previous background is disposed
            // first to release it.
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
            }
            this.BackgroundImage =new  Bitmap(WidgetManager.SelectItemWidget);
            this.eventWidgetId(this);
        }
    }
}
