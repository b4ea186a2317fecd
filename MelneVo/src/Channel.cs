/*
 * Holds a channel's type value, its display name and the picture box that hosts its page. Dispose
 * lets the holder strip that picture box's child controls and drop the references when the channel
 * is no longer needed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelneVo
{
    /// <summary>
    /// 频道
    /// </summary>
    public class Channel
    {
        private MelneVo.Helpers.ChannelTypes m_ChannelIndex;

        /// <summary>
        /// 频道索引
        /// </summary>
        public MelneVo.Helpers.ChannelTypes ChannelIndex
        {
            get { return m_ChannelIndex; }
            set { m_ChannelIndex = value; }
        }

        private string m_ChannelName;
        /// <summary>
        /// 频道名称
        /// </summary>
        public string ChannelName
        {
            get { return m_ChannelName; }
            set { m_ChannelName = value; }
        }

        private PictureBox m_PbxChannel;

        /// <summary>
        /// 频道窗体
        /// </summary>
        public PictureBox PbxChannel
        {
            get { return m_PbxChannel; }
            set { m_PbxChannel = value; }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            if (m_PbxChannel != null)
            {
                foreach (Control ctl in m_PbxChannel.Controls)
                {
                    m_PbxChannel.Controls.Remove(ctl);
                    ctl.Dispose();
                }
                // Only the reference is cleared and the box itself is not disposed, because
                // ChannelManager hands out the same two frmChannel containers for every channel.
                m_PbxChannel = null;
            }
            m_ChannelName = "";
        }
    }
}
