/*
 * A dock button that carries a channel type and a window flag. On click it clears the dock's
 * button states, marks itself checked and asks the dock to go to its channel. Hover enter and
 * leave are passed to the dock only while the button is unchecked.
 */
using System;
using System.Windows.Forms;

namespace MelneVo {
    /// <summary>
    /// 停靠区的频道按钮，如果是首页、应用、设置则直接跳转，如果是百态、关注、任务则挂窗口到桌面，并设置顶栏的具体信息及内容
    /// </summary>
    public class DockButton : MelneVo.EngineCore.ImageButton {

        private bool m_IsGoWindowIcon;
        private MelneVo.Helpers.ChannelTypes m_ChannelType;

        /// <summary>
        /// 频道类型
        /// </summary>
        public MelneVo.Helpers.ChannelTypes ChannelType {
            get { return m_ChannelType; }
            set { m_ChannelType = value; }
        }

        /// <summary>
        /// 是否要进入挂窗口状态
        /// </summary>
        public bool IsGoWindowIcon {
            get { return m_IsGoWindowIcon; }
            set { m_IsGoWindowIcon = value; }
        }

        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e) {
            // The dock's buttons are reset before this one is checked, so the reset does not clear
            // this button's new checked state.
            ChannelManager.Instance.DeskTopDock.RecoverButtonState();
            this.IsChecked = true;

            ChannelManager.Instance.DeskTopDock.GoChannel(m_ChannelType, m_IsGoWindowIcon);
            
            base.OnMouseClick(e);
        }

        /// <summary>
        /// 鼠标指针放上去时
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) {
            // A checked button ignores hover, and the base handler is skipped too.
            if (this.IsChecked) return;
            ChannelManager.Instance.DeskTopDock.HoverTop();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 鼠标指针从按钮中离开时
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) {
            // This mirrors OnMouseEnter, so the dock's LeaveTop is only called for buttons whose
            // entry reached HoverTop.
            if (this.IsChecked) return;
            ChannelManager.Instance.DeskTopDock.LeaveTop();
            base.OnMouseLeave(e);
        }
    }
}
