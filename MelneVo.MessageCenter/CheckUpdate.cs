/*
 * Finds, in the local message file, the first item marked as a downloaded but not installed
 * critical update. Callers reach it through one shared instance.
 */
using System.IO;
using System.Xml;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// 检查本地消息文件中未完成的紧急更新
    /// </summary>
    public class CheckUpdate
    {
        private static readonly CheckUpdate _instance = new CheckUpdate();

        public static CheckUpdate Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 已下载未安装的紧急更新，没有时为null
        /// </summary>
        public MessageItem Update()
        {
            string path = RssPathHelper.GetLocalMessageXmlPath();
            if (!File.Exists(path))
            {
                return null;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps the load from fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            foreach (XmlElement item in xmlDoc.GetElementsByTagName("item"))
            {
                // The attributes are compared as exact strings, so "True" or a missing attribute
                // does not match. The first match in document order wins.
                if (item.GetAttribute("category") == "Critical" && item.GetAttribute("isdownload") == "true" && item.GetAttribute("issetup") == "false")
                {
                    // Only title and guid are read from the element, and the flag fields take the
                    // values just matched; the other properties stay null.
                    return new MessageItem()
                    {
                        Title = item["title"] == null ? null : item["title"].InnerText,
                        Guid = item["guid"] == null ? null : item["guid"].InnerText,
                        Category = "Critical",
                        IsDownload = "true",
                        IsSetup = "false"
                    };
                }
            }
            return null;
        }
    }
}
