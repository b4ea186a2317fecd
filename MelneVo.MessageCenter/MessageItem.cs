/*
 * Holds one message as plain strings, with no parsing or validation. CheckUpdate fills it from an
 * item element, and frmPopMessage reads its Title, Guid and Category.
 */
namespace MelneVo.MessageCenter
{
    /// <summary>
    /// 消息：一条Rss条目，及其在本地消息文件中的已读、已下载、已安装标记（"true"/"false"）
    /// </summary>
    public class MessageItem
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string PubDate { get; set; }
        public string Guid { get; set; }
        public string Category { get; set; }
        public string IsRead { get; set; }
        public string IsSetup { get; set; }
        public string IsDownload { get; set; }
    }
}
