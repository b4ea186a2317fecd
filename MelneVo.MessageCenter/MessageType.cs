using System.Xml.Serialization;

using MelneVo.Helpers;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// 通知
        /// </summary>
        Info,
        /// <summary>
        /// 提醒
        /// </summary>
        Reminder,
        /// <summary>
        /// 推荐
        /// </summary>
        Recommend,
        /// <summary>
        /// 重要的
        /// </summary>
        Critical
    }
}
