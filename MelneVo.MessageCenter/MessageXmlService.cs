/*
 * Loads the local message file into an XmlDocument kept for derived classes. Each call records the
 * path and drops any previous document first, and external resolution is turned off before
 * loading.
 */
using System.IO;
using System.Xml;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// 本地消息文件的读取
    /// </summary>
    public class MessageXmlService
    {
        /// <summary>
        /// 本地消息文件路径
        /// </summary>
        public string Path { get; set; }

        protected XmlDocument XmlDoc { get; set; }

        /// <summary>
        /// 读取本地消息文件；文件不存在时XmlDoc为null
        /// </summary>
        public void LoadLocalMessages(string path)
        {
            Path = path;
            XmlDoc = null;
            if (!File.Exists(path))
            {
                return;
            }
            XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(path);
        }
    }
}
