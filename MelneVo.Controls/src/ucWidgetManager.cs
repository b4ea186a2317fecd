/*
 * Shows a paged grid of the widgets available to a desk page's channel, twelve per page, and lets
 * the user pick one and add it to that desk. On Load the records are read through
 * WidgetGalleryService, each valid record becomes a ucWidgetManagerItem kept in m_WidgetList, and
 * only the first twelve go into the table; the page buttons later swap which slice of m_WidgetList
 * the table holds. An item's event reaches Widget_eventWidgetId, which tracks the highlighted
 * item, fills the name and description labels and shows the add button only when
 * WidgetLayoutService says the widget is not yet on the desk. m_Page, m_PageTotal, m_OldSelect and
 * m_id are shared by the load, paging, selection and add handlers, and paging clears the
 * selection. AdaptResolution rescales and repositions the controls after loading and needs the
 * control to already have a parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelneVo.EngineCore;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using MelneVo.DAL;
using MelneVo.Controls.Resources.WidgetManager;

namespace MelneVo.Controls
{
    /// <summary>
    /// Widget管理器类。
    /// </summary>
    public partial class ucWidgetManager : UserControl
    {
        /// <summary>
        /// 每一页显示的Widget信息数目。
        /// </summary>
        private const int m_ItemTotal = 12;

        /// <summary>
        /// Current page, 1-based; picEnabled compares it with 1 and with m_PageTotal to enable the
        /// page buttons.
        /// </summary>
        private int m_Page = 1;
        /// <summary>
        /// Page count; stays 1 when no widget loads, and is raised during Load as items arrive.
        /// </summary>
        private int m_PageTotal = 1;
        /// <summary>
        /// Id of the last selected widget, read by picAddToDesk_Click; null until the first
        /// selection, and DisposeSelectItem leaves it as is.
        /// </summary>
        private string m_id;
        /// <summary>
        /// Desk page that supplies the channel type and receives added widgets.
        /// </summary>
        private ucDeskPage m_WidgetPage;
        /// <summary>
        /// Every item built in Load, across all pages; page N shows indices (N-1)*12 to N*12-1.
        /// </summary>
        private List<ucWidgetManagerItem> m_WidgetList = new List<ucWidgetManagerItem>();
        private List<WidgetInfoModel> m_WidgetInfoList = new List<WidgetInfoModel>();
        /// <summary>
        /// Item currently highlighted; its BackgroundImage is cleared when another item is chosen
        /// or the page changes.
        /// </summary>
        private ucWidgetManagerItem m_OldSelect = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ucWidgetManager(ucDeskPage page)
        {
            InitializeComponent();
            m_WidgetPage = page;
            // Filling the parent makes this.Width and this.Height, used by AdaptResolution, follow
            // the hosting control's size.
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 获取无布局文件的Widget信息并添加的Widget表格中。
        /// </summary>
        private void ucWidgetManager_Load(object sender, EventArgs e)
        {
            // Hidden and suspended while items are added, then shown again in the finally block so
            // the grid is not drawn half-filled.
            tlpWidgetManager.Visible = false;
            tlpWidgetManager.SuspendLayout();
            this.lblPage.Text = "第 " + m_Page + " 页，共 " + m_PageTotal + " 页";
            // Centres the label in the page panel; repeated after each text change because the
            // label is AutoSize and its width changes.
            this.lblPage.Location = new Point((this.palPageBackground.Width - this.lblPage.Width) / 2,
                 (this.palPageBackground.Height - this.lblPage.Height) / 2);
            // The HotSpot channel lists the widgets of channels 1 through 5 together; any other
            // channel reads only its own number.
            if (m_WidgetPage.ChannelType == ChannelTypes.HotSpot)
            {
                try
                {
                    // A throw in one call skips the later calls, but records added by earlier
                    // calls are kept.
                    m_WidgetInfoList.AddRange(WidgetGalleryService.Instance.SelectAllWidget(1));
                    m_WidgetInfoList.AddRange(WidgetGalleryService.Instance.SelectAllWidget(2));
                    m_WidgetInfoList.AddRange(WidgetGalleryService.Instance.SelectAllWidget(3));
                    m_WidgetInfoList.AddRange(WidgetGalleryService.Instance.SelectAllWidget(4));
                    m_WidgetInfoList.AddRange(WidgetGalleryService.Instance.SelectAllWidget(5));
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    // Replaces the list; if the call throws, the list stays empty and the grid
                    // shows no items.
                    m_WidgetInfoList = WidgetGalleryService.Instance.SelectAllWidget((int)m_WidgetPage.ChannelType);
                }
                catch (Exception)
                {
                }
            }

            try
            {
                foreach (WidgetInfoModel infoCtrl in m_WidgetInfoList)
                {
                    // 显示Widget信息
                    ucWidgetManagerItem widgetManagerItem = new ucWidgetManagerItem(infoCtrl);

                    // Records without a name or id are skipped and take no slot on any page.
                    if (widgetManagerItem.WidgetName == "" || widgetManagerItem.Id == "")
                    {
                        continue;
                    }

                    if (widgetManagerItem.WidgetIco == null)
                    {
                        // Falls back to the default icon, copied into a new Bitmap.
                        widgetManagerItem.WidgetIco = new Bitmap(WidgetManager.defIco);
                    }

                    // The item's eventWidgetId is routed to Widget_eventWidgetId, which handles
                    // selection.
                    widgetManagerItem.eventWidgetId += new ucWidgetManagerDel(Widget_eventWidgetId);

                    m_WidgetList.Add(widgetManagerItem);
                    // Only the first twelve items go into the table; the rest wait in m_WidgetList
                    // for picPageDown_Click.
                    if (tlpWidgetManager.Controls.Count < m_ItemTotal)
                    {
                        tlpWidgetManager.Controls.Add(widgetManagerItem);
                    }

                    // The total becomes count/12+1 except when the count is a multiple of 12,
                    // where it keeps the value from the previous item. Example: 13 items give 1+1
                    // = 2 pages; at 24 items the value from 23 stays, 23/12+1 = 2.
                    if (m_WidgetList.Count % m_ItemTotal != 0)
                    {
                        m_PageTotal = m_WidgetList.Count / m_ItemTotal + 1;
                        this.lblPage.Text = "第 " + m_Page + " 页，共 " + m_PageTotal + " 页";
                        this.lblPage.Location = new Point((this.palPageBackground.Width - this.lblPage.Width) / 2,
                            (this.palPageBackground.Height - this.lblPage.Height) / 2);
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs after the loop so the final page total is known, and also when an item
                // failed, so the items loaded before it are shown.
                picEnabled();
                tlpWidgetManager.ResumeLayout();
                tlpWidgetManager.Visible = true;
            }

            // Layout is adapted after the items are in place; the label is centred again
            // afterwards because the page panel has just been resized.
            AdaptResolution();
            this.lblPage.Location = new Point((this.palPageBackground.Width - this.lblPage.Width) / 2,
                   (this.palPageBackground.Height - this.lblPage.Height) / 2);
        }

        public void AdaptResolution()
        {
            ResolutionDPIHelper.IsNeedInit = true;
            ResolutionDPIHelper.IsNeedInitFont = true;
            Font lblFont = ResolutionDPIHelper.GetTransFont(10f);

            // Sizes are scaled from the designer values first, since the positions below are
            // computed from these scaled widths and heights.
            this.tlpWidgetManager.Size = ResolutionDPIHelper.GetTransSize(840, 342);
            this.picPageDown.Size = ResolutionDPIHelper.GetTransSize(23, 23);
            this.picPageUp.Size = ResolutionDPIHelper.GetTransSize(23, 23);
            this.palPageBackground.Size = ResolutionDPIHelper.GetTransSize(180, 27);
            this.picClose.Size = ResolutionDPIHelper.GetTransSize(18, 17);
            this.lblWidgetName.Font = lblFont;
            this.lblWidgetDescription.Font = lblFont;
            this.lblWidgetDescription.Size = ResolutionDPIHelper.GetTransSize(485, 69);
            this.lblPage.Font = ResolutionDPIHelper.GetTransFont(8.5f);
            this.picAddToDesk.Size = ResolutionDPIHelper.GetTransSize(117, 32);

            // Table centred horizontally, its top a sixth of the control's height down.
            this.tlpWidgetManager.Location = new Point((this.Width - tlpWidgetManager.Width) / 2, this.Height / 6);
            // Page buttons sit at the two ends of the page panel, 2 pixels in from each side.
            this.picPageDown.Location = new Point(this.palPageBackground.Width - picPageDown.Width - 2, 1);
            this.picPageUp.Location = new Point(2, 1);
            // Reads this.Parent, so the control must already be parented; the panel's bottom ends
            // half its own height above the parent's bottom edge.
            this.palPageBackground.Location = new Point(this.picPageDown.Width, this.Parent.Height - this.palPageBackground.Height - this.palPageBackground.Height / 2);
            // Close button placed two of its widths from the parent's right edge and half its
            // height from the top.
            this.picClose.Location = new Point(this.Parent.Size.Width - picClose.Width * 2, picClose.Height / 2);
            // Name label starts at the table's left edge, its top half the table height above the
            // bottom of this control.
            this.lblWidgetName.Location = new Point(this.tlpWidgetManager.Location.X, this.Size.Height - this.tlpWidgetManager.Height / 2);
            this.lblWidgetDescription.Location = new Point(this.lblWidgetName.Location.X, this.lblWidgetName.Location.Y + this.lblWidgetName.Height + 3);
            // Add button overhangs the table's right edge by half its width, on the same row as
            // the description label.
            this.picAddToDesk.Location = new Point(this.tlpWidgetManager.Location.X + this.tlpWidgetManager.Width - this.picAddToDesk.Width / 2,
                this.lblWidgetName.Location.Y + this.lblWidgetName.Height + 3);
        }

        public void Widget_eventWidgetId(ucWidgetManagerItem WidgetItem)
        {
            // Only a different id clears the previous highlight; choosing the same item again
            // keeps it as m_OldSelect.
            if (m_OldSelect != null)
            {
                if (m_OldSelect.Id != WidgetItem.Id)
                {
                    m_OldSelect.BackgroundImage = null;
                    m_OldSelect = WidgetItem;
                }
            }
            else
            {
                m_OldSelect = WidgetItem;
            }
            // The add button appears only for widgets the layout service does not already report
            // as on the desk.
            picAddToDesk.Visible = !WidgetLayoutService.Instance.IsWidgetExist(WidgetItem.Id);
            this.m_id = WidgetItem.Id;
            this.lblWidgetName.Text = WidgetItem.WidgetName + " " + WidgetItem.Version;
            this.lblWidgetDescription.Text = WidgetItem.Description;
            // The old background image is disposed before a fresh copy of the normal image
            // replaces it.
            if (this.picAddToDesk.BackgroundImage != null)
            {
                this.picAddToDesk.BackgroundImage.Dispose();
            }
            this.picAddToDesk.BackgroundImage = new Bitmap(WidgetManager.addWidget_n);
        }

        private void picPageUp_Click(object sender, EventArgs e)
        {
            tlpWidgetManager.Visible = false;
            tlpWidgetManager.SuspendLayout();
            // On page 1 nothing changes apart from the button refresh.
            if (m_Page > 1)
            {
                DisposeSelectItem();
                m_Page--;
                this.lblPage.Text = "第 " + m_Page + " 页，共 " + m_PageTotal + " 页";
                this.lblPage.Location = new Point((this.palPageBackground.Width - this.lblPage.Width) / 2,
                    (this.palPageBackground.Height - this.lblPage.Height) / 2);
                tlpWidgetManager.Controls.Clear();
                for (int i = 0; i < m_ItemTotal; i++)
                {
                    // Earlier pages are always full, so all twelve indices exist; going from page
                    // 3 to page 2 shows items 12 to 23.
                    tlpWidgetManager.Controls.Add(m_WidgetList[(m_Page - 1) * m_ItemTotal + i]);
                }
            }
            picEnabled();
            tlpWidgetManager.ResumeLayout();
            tlpWidgetManager.Visible = true;
        }

        private void picPageDown_Click(object sender, EventArgs e)
        {
            tlpWidgetManager.Visible = false;
            tlpWidgetManager.SuspendLayout();
            // On the last page nothing changes apart from the button refresh.
            if (m_Page < m_PageTotal)
            {
                DisposeSelectItem();

                // m_Page is still the current page here, so m_Page*12 is the first index of the
                // next page. Example with 30 items: from page 1, 18 remain and items 12 to 23 are
                // shown; from page 2, 6 remain and items 24 to 29 are shown.
                if ((m_WidgetList.Count - m_Page * m_ItemTotal) > m_ItemTotal)
                {
                    tlpWidgetManager.Controls.Clear();
                    for (int i = 0; i < m_ItemTotal; i++)
                    {
                        tlpWidgetManager.Controls.Add(m_WidgetList[m_Page * m_ItemTotal + i]);
                    }
                }
                else
                {
                    // Last page: only the remaining items, twelve or fewer, are shown.
                    tlpWidgetManager.Controls.Clear();
                    for (int i = (m_Page * m_ItemTotal); i < m_WidgetList.Count; i++)
                    {
                        tlpWidgetManager.Controls.Add(m_WidgetList[i]);
                    }
                }
                // Incremented after filling, since the indices above rely on the old page number.
                m_Page++;
                this.lblPage.Text = "第 " + m_Page + " 页，共 " + m_PageTotal + " 页";
                this.lblPage.Location = new Point((this.palPageBackground.Width - this.lblPage.Width) / 2,
                    (this.palPageBackground.Height - this.lblPage.Height) / 2);
            }
            picEnabled();
            tlpWidgetManager.ResumeLayout();
            tlpWidgetManager.Visible = true;
        }

        private void DisposeSelectItem()
        {
            // Called before a page change so no highlight or details from the previous page
            // remain.
            if (m_OldSelect != null)
            {
                lblWidgetDescription.Text = "";
                m_OldSelect.BackgroundImage = null;
                m_OldSelect = null;
                lblWidgetName.Text = "";
                picAddToDesk.Visible = false;
            }
        }

        /// <summary>
        /// 将选中的Widget添加到桌面。
        /// </summary>
        private void picAddToDesk_Click(object sender, EventArgs e)
        {
            // m_id is null only before any item has been selected.
            if (m_id != null)
            {
                // Checked again at click time so a widget already on the desk is not added twice.
                if (!WidgetLayoutService.Instance.IsWidgetExist(m_id))
                {
                    m_WidgetPage.AddWidgetInDesk(m_id);
                    picAddToDesk.Visible = false;
                }
            }
            else
            {
                MelneVoMessageBox.Show("提示", "添加失败", Buttons.CancelOnly, Icons.Information);
                return;
            }
        }

        /// <summary>
        /// 按钮是否可以点击。
        /// </summary>
        private void picEnabled()
        {
            // With a single page both conditions hold and both buttons end up disabled.
            if (m_Page == m_PageTotal)
            {
                picPageDown.Enabled = false;
                // A disabled button gets the PageDown_Enabled or PageUp_Enabled image, an enabled
                // one the normal image.
                picPageDown.Image = WidgetManager.PageDown_Enabled;
            }
            else
            {
                picPageDown.Enabled = true;
                picPageDown.Image = WidgetManager.PageDown_n;
            }
            if (m_Page == 1)
            {
                picPageUp.Enabled = false;
                picPageUp.Image = WidgetManager.PageUp_Enabled;
            }
            else
            {
                picPageUp.Enabled = true;
                picPageUp.Image = WidgetManager.PageUp_n;
            }
        }

        #region 设置鼠标划过add时的图像
        /// <summary>
        /// 鼠标划过add。
        /// </summary>
        private void picAddToDesk_MouseHover(object sender, EventArgs e)
        {
            // Each hover, press and leave state assigns a new Bitmap copy of the matching resource
            // image.
            this.picAddToDesk.BackgroundImage = new Bitmap(WidgetManager.addWidget_h);
        }

        /// <summary>
        /// 鼠标离开add。
        /// </summary>
        private void picAddToDesk_MouseLeave(object sender, EventArgs e)
        {
            this.picAddToDesk.BackgroundImage = new Bitmap(WidgetManager.addWidget_n);
        }

        /// <summary>
        /// 鼠标点下add。
        /// </summary>
        private void picAddToDesk_MouseDown(object sender, MouseEventArgs e)
        {
            this.picAddToDesk.BackgroundImage = new Bitmap(WidgetManager.addWidget_c);
        }

        /// <summary>
        /// 鼠标抬起add。
        /// </summary>
        private void picAddToDesk_MouseUp(object sender, MouseEventArgs e)
        {
            // The pointer is still over the button on release, so it returns to the hover image
            // rather than the normal one.
            this.picAddToDesk.BackgroundImage = new Bitmap(WidgetManager.addWidget_h);
        }

        /// <summary>
        /// 鼠标进入add。
        /// </summary>
        private void picAddToDesk_MouseEnter(object sender, EventArgs e)
        {
            this.picAddToDesk.BackgroundImage = new Bitmap(WidgetManager.addWidget_h);
        }

        /// <summary>
        /// 鼠标进入close。
        /// </summary>
        private void picClose_MouseEnter(object sender, EventArgs e)
        {
            // The close button follows the same normal, hover and pressed image pattern as the add
            // button.
            this.picClose.BackgroundImage = new Bitmap(WidgetManager.Close_h);
        }

        /// <summary>
        /// 鼠标离开close。
        /// </summary>
        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            this.picClose.BackgroundImage = new Bitmap(WidgetManager.Close_n);
        }

        /// <summary>
        /// 鼠标点击close。
        /// </summary>
        private void picClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.picClose.BackgroundImage = new Bitmap(WidgetManager.Close_c);
        }

        private void picClose_MouseUp(object sender, MouseEventArgs e)
        {
            this.picClose.BackgroundImage = new Bitmap(WidgetManager.Close_h);
        }

        /// <summary>
        /// 退出Widget管理器。
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            ((Form)this.Parent).Close();
        }

        /// <summary>
        /// 鼠标进入pageup
        /// </summary>
        private void picPageUp_MouseEnter(object sender, EventArgs e)
        {
            this.picPageUp.Image = new Bitmap(WidgetManager.PageUp_h);
        }

        /// <summary>
        /// 鼠标离开pageup
        /// </summary>
        private void picPageUp_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image only while enabled, so leaving a disabled button keeps the
            // image set by picEnabled.
            if (picPageUp.Enabled)
            {
                this.picPageUp.Image = new Bitmap(WidgetManager.PageUp_n);
            }
        }

        /// <summary>
        /// 鼠标点击pageup
        /// </summary>
        private void picPageUp_MouseDown(object sender, MouseEventArgs e)
        {
            // There is no MouseUp handler for this button; after a click, picEnabled sets the
            // normal or disabled image.
            this.picPageUp.Image = new Bitmap(WidgetManager.PageUp_c);
        }

        /// <summary>
        /// 鼠标进入pagedown
        /// </summary>
        private void picPageDown_MouseEnter(object sender, EventArgs e)
        {
            this.picPageDown.Image = new Bitmap(WidgetManager.PageDown_h);
        }

        /// <summary>
        /// 鼠标离开pagedown
        /// </summary>
        private void picPageDown_MouseLeave(object sender, EventArgs e)
        {
            // As for page up, a disabled button keeps the image chosen by picEnabled.
            if (picPageDown.Enabled)
            {
                this.picPageDown.Image = new Bitmap(WidgetManager.PageDown_n);
            }
        }

        /// <summary>
        /// 鼠标点击pagedown
        /// </summary>
        private void picPageDown_MouseDown(object sender, MouseEventArgs e)
        {
            this.picPageDown.Image = new Bitmap(WidgetManager.PageDown_c);
        }
        #endregion

    }
}
