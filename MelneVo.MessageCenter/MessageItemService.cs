/*
 * Keeps the local message store and answers the message-center screens from it; the store is an
 * RSS-shaped XML document held in XmlDoc. LoadLocalMessagesFile loads the file, prunes items 90 or
 * more days old, snapshots the rest and appends remote feed items whose guid is not in that
 * snapshot. Each item element carries title, link, guid, description and pubDate children, plus
 * category and isread attributes; Critical and Recommend items also get issetup and isdownload.
 * Read, SetSetup and SetDownload flip flags and save the file. PopMessageShow picks what to pop up
 * and may start a Critical update's download or setup, and SetSetupFinish checks update logs on
 * disk.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace MelneVo.MessageCenter
{
    /// <summary>
    /// Reached through the Instance singleton. XmlDoc, Path and LoadLocalMessages are not declared
    /// in this class, so they come from MessageXmlService.
    /// </summary>
    public class MessageItemService : MessageXmlService
    {
        /// <summary>
        /// Element names of the item layout. m_Category is only ever used as an attribute name on
        /// item elements, never as a child element.
        /// </summary>
        private const string m_Item = "item";
        private const string m_Channel = "channel";
        private const string m_Title = "title";
        private const string m_Link = "link";
        private const string m_Description = "description";
        private const string m_Guid = "guid";
        private const string m_PubDate = "pubDate";
        private const string m_Category = "category";

        /// <summary>
        /// Attribute names on each item element; they hold the read, setup and download flags as
        /// the strings "true" or "false".
        /// </summary>
        private const string m_IsRead = "isread";
        private const string m_IsSetup = "issetup";
        private const string m_IsDownload = "isdownload";

        /// <summary>
        /// Snapshot of the items left after pruning, taken by LoadLocalMessagesFile and searched by
        /// IsMessageExist. CreateMessages does not add to it as it appends, so two feed items with
        /// the same guid in one fetch are both appended.
        /// </summary>
        private List<MessageItem> m_RssItems;

        /// <summary>
        /// Read by PopMessageShow through the singleton. While it is true, a pending Critical item
        /// still ends that call with an empty list, but no update form is opened.
        /// </summary>
        private bool m_IsShowUpdateBox;
        public bool IsShowUpdateBox
        {
            get { return m_IsShowUpdateBox; }
            set { m_IsShowUpdateBox = value; }
        }

        /// <summary>
        /// Backed by m_IsCriticalDown, which starts out true.
        /// </summary>
        public bool IsCriticalDown
        {
            get { return m_IsCriticalDown; }
            set { m_IsCriticalDown = value; }
        }
        #region static instance
        /// <summary>
        /// Double-checked locking. volatile makes the published reference visible to other threads,
        /// and the second null check inside the lock stops two racing callers from each creating an
        /// instance.
        /// </summary>
        private static volatile MessageItemService _instance = null;
        private static object _lockObject = new object();
        public static MessageItemService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new MessageItemService();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion

        //加载Rss数据
        public void LoadRss()
        {
            RssLoadService.Instance.Load();
        }
        //加载本地Message.xml数据
        public void LoadLocalMessagesFile()
        {
            // The order matters. XmlDoc must be loaded before pruning, the snapshot must come from
            // the pruned document, and CreateMessages then appends into that same document while
            // checking guids against the snapshot.
            LoadLocalMessages(RssPathHelper.GetLocalMessageXmlPath());
            DeleteExpiredMessage();
            m_RssItems = GetAllItems();
            CreateMessages();
        }
        //再次读取本地Messages.xml(解决PopBox有时候出不来的问题)
        public void ReadLocalMessages()
        {
            // Reloads XmlDoc from disk without pruning or fetching the feed.
            LoadLocalMessages(RssPathHelper.GetLocalMessageXmlPath());
        }
        //取得所有Message信息
        private List<MessageItem> GetAllItems()
        {
            List<MessageItem> messageitems = new List<MessageItem>();
            // Returns null, not an empty list, when nothing is loaded.
            if (XmlDoc == null)
                return null;
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Item);
            // An exception part-way through stops the walk, and the items collected so far are
            // returned.
            try
            {
                foreach (XmlNode node in elemList)
                {
                    MessageItem message = new MessageItem();
                    // Only the five known child elements are copied; the category and flag
                    // attributes are skipped. In this class the snapshot is only used for guid
                    // lookups.
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        switch (child.Name)
                        {
                            case m_Title:
                                message.Title = child.InnerText;
                                break;
                            case m_Link:
                                message.Link = child.InnerText;
                                break;
                            case m_Description:
                                message.Description = child.InnerText;
                                break;
                            case m_PubDate:
                                message.PubDate = child.InnerText;
                                break;
                            case m_Guid:
                                message.Guid = child.InnerText;
                                break;
                        }
                    }
                    messageitems.Add(message);
                }
            }
            catch (Exception)
            {
            }
            return messageitems;
        }
        //创建Message
        private void CreateMessages()
        {
            // Null means there is no network or the fetch failed, and the store is then left as
            // loaded.
            List<MessageItem> rssItems = RssLoadService.Instance.GetRssXml();

            if (rssItems == null)
            {
                return;
            }

            for (int i = 0; i < rssItems.Count; i++)
            {
                // Example: snapshot guids {a, b} and feed guids {b, c} mean only c is appended.
                if (!IsMessageExist(rssItems[i].Guid))
                {
                    MessageItem message = new MessageItem()
                    {
                        Title = rssItems[i].Title,
                        Link = rssItems[i].Link,
                        Guid = rssItems[i].Guid,
                        Description = rssItems[i].Description,
                        PubDate = rssItems[i].PubDate,
                        Category = rssItems[i].Category
                    };
                    //创建一个新的Rss节点
                    XmlNodeList rootNodeList = XmlDoc.GetElementsByTagName(m_Channel);  //获取跟节点
                    XmlElement elemItem = XmlDoc.CreateElement(m_Item);                //创建一个新的Rss节点
                    // New items start unread, so PopMessageShow will offer the Recommend, Reminder
                    // and Info ones.
                    elemItem.SetAttribute(m_IsRead, "false");
                    // New items go under the first channel element. If the document has none, the
                    // indexer yields null, and the append throws out of LoadLocalMessagesFile.
                    rootNodeList[0].AppendChild(elemItem);                              //新一个子节点添加到跟节点后面

                    XmlElement elemTitle = XmlDoc.CreateElement(m_Title);
                    elemTitle.InnerText = message.Title;
                    elemItem.AppendChild(elemTitle);
                    XmlElement elemLink = XmlDoc.CreateElement(m_Link);
                    elemLink.InnerText = message.Link;
                    elemItem.AppendChild(elemLink);
                    XmlElement elemGuid = XmlDoc.CreateElement(m_Guid);
                    elemGuid.InnerText = message.Guid;
                    elemItem.AppendChild(elemGuid);
                    XmlElement elemDescription = XmlDoc.CreateElement(m_Description);
                    elemDescription.InnerText = message.Description;
                    elemItem.AppendChild(elemDescription);
                    XmlElement elemPubDate = XmlDoc.CreateElement(m_PubDate);
                    elemPubDate.InnerText = message.PubDate;
                    elemItem.AppendChild(elemPubDate);
                    // Category is stored as an attribute so MessageShow, PopMessageShow and
                    // GetMessageIndex can filter without reading the children.
                    elemItem.SetAttribute(m_Category, message.Category);
                    // Only these two categories get the issetup and isdownload flags, which the
                    // Critical branches of PopMessageShow and SetSetupFinish read.
                    if (message.Category == "Critical" || message.Category == "Recommend")
                    {
                        elemItem.SetAttribute(m_IsSetup, "false");
                        elemItem.SetAttribute(m_IsDownload, "false");
                    }
                    // The file is saved after each appended item, to
                    // RssPathHelper.LocalMessageXmlPath, so items added before a later failure are
                    // already on disk.
                    XmlDoc.Save(RssPathHelper.LocalMessageXmlPath);
                }
            }
        }
        //检查Messages是否已创建
        private bool IsMessageExist(string guid)
        {
            bool isExist = false;
            // A missing or empty snapshot means nothing is stored yet, so every feed item counts
            // as new.
            if (m_RssItems == null)
                return false;
            if (m_RssItems.Count == 0)
                return false;
            // Linear search using ordinal, case-sensitive string equality on guid.
            foreach (MessageItem messageitem in m_RssItems)
            {
                if (messageitem.Guid == guid)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }
        //标记为已读
        public void Read(string Guid)
        {
            if (XmlDoc == null)
                return;
            // Matches guid child elements and flags their parent item. Every item with that guid
            // is marked, and the file is saved even when nothing matched.
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Guid);
            foreach (XmlElement element in elemList)
            {
                if (element.InnerText == Guid)
                {
                    if (element.ParentNode != null && element.ParentNode.Attributes != null)
                    {
                        element.ParentNode.Attributes[m_IsRead].Value = "true";
                    }
                }
            }
            XmlDoc.Save(Path);
        }
        //MessageManager消息显示 
        public List<MessageItem> MessageShow(string Category)
        {
            List<MessageItem> messageitems = new List<MessageItem>();

            // Unlike the other readers, this one loads the file itself when nothing is loaded. It
            // returns null only if that still leaves XmlDoc null.
            if (XmlDoc == null)
            {
                LoadLocalMessages(RssPathHelper.GetLocalMessageXmlPath());
                if (XmlDoc == null)
                    return null;
            }
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Item);
            try
            {
                foreach (XmlNode node in elemList)
                {
                    MessageItem message = new MessageItem();
                    // The category match is exact and case-sensitive, and items without the
                    // attribute are skipped.
                    if (node.Attributes != null && node.Attributes[m_Category] != null && node.Attributes[m_Category].Value == Category)
                    {

                        if (node.Attributes[m_IsSetup] != null)
                            message.IsSetup = node.Attributes[m_IsSetup].Value;
                        // isread is read with no null check. An item missing it throws, the catch
                        // ends the walk, and the items gathered so far are returned.
                        message.IsRead = node.Attributes[m_IsRead].Value;

                        foreach (XmlNode child in node.ChildNodes)
                        {
                            switch (child.Name)
                            {
                                case m_Title:
                                    message.Title = child.InnerText;
                                    break;
                                case m_Link:
                                    message.Link = child.InnerText;
                                    break;
                                case m_Description:
                                    message.Description = child.InnerText;
                                    break;
                                case m_PubDate:
                                    message.PubDate = child.InnerText;
                                    break;
                                case m_Guid:
                                    message.Guid = child.InnerText;
                                    break;
                            }
                        }
                        messageitems.Add(message);
                    }
                }
            }
            catch (Exception)
            {
            }
            return messageitems;
        }
        //取得某个Message信息
        public MessageItem OneMessageShow(string guid)
        {
            // One MessageItem is reused for the whole walk, and its category and setup and
            // download flags are overwritten from each item visited. After the break they come
            // from the matching item, except that a flag that item lacks keeps the value from an
            // earlier item. With no match, the result is non-null, holds the last item's
            // attributes and has no title, link or guid.
            MessageItem message = new MessageItem();
            if (XmlDoc == null)
                return null;
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Item);
            try
            {
                foreach (XmlNode node in elemList)
                {
                    message.Category = node.Attributes[m_Category].Value;
                    if (node.Attributes[m_IsSetup] != null)
                        message.IsSetup = node.Attributes[m_IsSetup].Value;
                    if (node.Attributes[m_IsDownload] != null)
                        message.IsDownload = node.Attributes[m_IsDownload].Value;
                    // An item without a guid child throws here, and the catch returns the message
                    // as filled so far.
                    if (node[m_Guid].InnerText == guid)
                    {
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            switch (child.Name)
                            {
                                case m_Title:
                                    message.Title = child.InnerText;
                                    break;
                                case m_Link:
                                    message.Link = child.InnerText;
                                    break;
                                case m_Description:
                                    message.Description = child.InnerText;
                                    break;
                                case m_PubDate:
                                    message.PubDate = child.InnerText;
                                    break;
                                case m_Guid:
                                    message.Guid = child.InnerText;
                                    break;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return message;
        }

        //PopManager消息显示
        public List<MessageItem> PopMessageShow()
        {
            // Reloads from Path on every call, so flag changes saved to the file are picked up.
            XmlDoc.Load(this.Path);
            List<MessageItem> messageitems = new List<MessageItem>();
            if (XmlDoc == null)
                return null;
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Item);
            try
            {
                foreach (XmlNode node in elemList)
                {
                    MessageItem message = new MessageItem();
                    // Items are handled in document order. The first pending Critical item ends
                    // the call with an empty list and drops any Recommend, Reminder or Info items
                    // collected before it.
                    if (node.Attributes.Count != 0)
                    {
                        if (node.Attributes[m_Category].Value == "Critical")           //Category=Critical
                        {
                            // Not yet downloaded: unless an update box is already showing, the
                            // progress form opens and starts downloading from the item's link.
                            if (node.Attributes[m_IsDownload].Value == "false")         //IsDownload=false
                            {
                                message.Category = node.Attributes[m_Category].Value;
                                foreach (XmlNode child in node.ChildNodes)
                                {
                                    switch (child.Name)
                                    {
                                        case m_Title:
                                            message.Title = child.InnerText;
                                            break;
                                        case m_Link:
                                            message.Link = child.InnerText;
                                            break;
                                        case m_Description:
                                            message.Description = child.InnerText;
                                            break;
                                        case m_PubDate:
                                            message.PubDate = child.InnerText;
                                            break;
                                        case m_Guid:
                                            message.Guid = child.InnerText;
                                            break;
                                    }
                                }
                                // Checks the flag on the singleton rather than on this; the two
                                // are the same object when this method is reached through
                                // Instance.
                                if (!Instance.IsShowUpdateBox)
                                {
                                    frmProBarUpdate frmproBarupdate = new frmProBarUpdate();
                                    frmproBarupdate.Show();
                                    frmproBarupdate.DownLoadStart(message.Guid, message.Link, message.Category);
                                }
                                messageitems.Clear();
                                return messageitems;
                            }
                            else if (node.Attributes[m_IsDownload].Value == "true" && node.Attributes[m_IsSetup].Value == "false")  //IsDownload=true and IsSetup=false
                            {
                                message.Category = node.Attributes[m_Category].Value;
                                foreach (XmlNode child in node.ChildNodes)
                                {
                                    switch (child.Name)
                                    {
                                        case m_Title:
                                            message.Title = child.InnerText;
                                            break;
                                        case m_Link:
                                            message.Link = child.InnerText;
                                            break;
                                        case m_Description:
                                            message.Description = child.InnerText;
                                            break;
                                        case m_PubDate:
                                            message.PubDate = child.InnerText;
                                            break;
                                        case m_Guid:
                                            message.Guid = child.InnerText;
                                            break;
                                    }
                                }
                                if (!Instance.IsShowUpdateBox)
                                {
                                    frmProBarUpdate frmproBarupdate = new frmProBarUpdate();
                                    frmproBarupdate.Show();
                                    // The form is shown and then hidden, so setup starts with no
                                    // visible progress window.
                                    frmproBarupdate.Visible = false;
                                    frmproBarupdate.StartSetup(message.Guid, message.Category);
                                }
                                messageitems.Clear();
                                return messageitems;
                            }
                        }
                        // A Critical item with both flags "true" reaches this point and matches
                        // none of the later checks, so it is not listed. Recommend items pop up
                        // only while unread.
                        if (node.Attributes[m_Category].Value == "Recommend" && node.Attributes[m_IsRead].Value == "false") //Category=Recommend
                        {
                            message.Category = node.Attributes[m_Category].Value;
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                switch (child.Name)
                                {
                                    case m_Title:
                                        message.Title = child.InnerText;
                                        break;
                                    case m_Link:
                                        message.Link = child.InnerText;
                                        break;
                                    case m_Description:
                                        message.Description = child.InnerText;
                                        break;
                                    case m_PubDate:
                                        message.PubDate = child.InnerText;
                                        break;
                                    case m_Guid:
                                        message.Guid = child.InnerText;
                                        break;
                                }
                            }
                            messageitems.Add(message);
                        }
                        // Example: Info unread, Reminder read and Recommend unread, in that order,
                        // give a two-item list of the Info and Recommend items.
                        if (node.Attributes[m_Category].Value == "Reminder" || node.Attributes[m_Category].Value == "Info") //category=Reminder or Info
                        {
                            if (node.Attributes[m_IsRead].Value == "false")                                         //isRead=false
                            {
                                message.Category = node.Attributes[m_Category].Value;
                                foreach (XmlNode child in node.ChildNodes)
                                {
                                    switch (child.Name)
                                    {
                                        case m_Title:
                                            message.Title = child.InnerText;
                                            break;
                                        case m_Link:
                                            message.Link = child.InnerText;
                                            break;
                                        case m_Description:
                                            message.Description = child.InnerText;
                                            break;
                                        case m_PubDate:
                                            message.PubDate = child.InnerText;
                                            break;
                                        case m_Guid:
                                            message.Guid = child.InnerText;
                                            break;
                                    }
                                }
                                messageitems.Add(message);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return messageitems;
        }
        //根据guid、category选择Message在列表的位置
        public int GetMessageIndex(string guid, string category)
        {
            // Counts the items of the given category before the match, which gives the match's
            // position in a list filtered like MessageShow's. Example: Info(g1), Critical(g2),
            // Info(g3) with guid g3 and category Info returns 1. With no match it returns the
            // number of items in that category, one past the last.
            int index = 0;
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Item);
            foreach (XmlNode node in elemList)
            {
                if (node.Attributes[m_Category].Value == category)
                {
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        if (child.Name == m_Guid && child.InnerText == guid)
                        {
                            return index;
                        }
                    }
                    index++;
                }
            }
            return index;
        }
        //记录IsSetup值
        public void SetSetup(string guid)
        {
            if (XmlDoc == null)
                return;
            // Same lookup as Read: every item whose guid child matches gets issetup set to "true",
            // and then the whole document is saved.
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Guid);
            foreach (XmlElement element in elemList)
            {
                if (element.InnerText == guid)
                {
                    if (element.ParentNode != null && element.ParentNode.Attributes != null)
                        element.ParentNode.Attributes[m_IsSetup].Value = "true";
                }
            }
            XmlDoc.Save(Path);
        }
        //记录IsDownLoad值
        public void SetDownload(string guid)
        {
            if (XmlDoc == null)
                return;
            // Works like SetSetup but sets isdownload. PopMessageShow then moves the Critical item
            // from its download branch to its setup branch.
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_Guid);
            foreach (XmlElement element in elemList)
            {
                if (element.InnerText == guid)
                {
                    if (element.ParentNode != null && element.ParentNode.Attributes != null)
                        element.ParentNode.Attributes[m_IsDownload].Value = "true";
                }
            }
            XmlDoc.Save(Path);
        }
        /// <summary>
        /// Starts out true and is read or written only through the IsCriticalDown property.
        /// </summary>
        private bool m_IsCriticalDown = true;
        //删除过期的Message
        public void DeleteExpiredMessage()
        {
            if (XmlDoc == null)
                return;
            // Walks pubDate elements by index. j advances only when the current item is kept,
            // because removing an item shifts the next one into position j, and the list is
            // fetched again after each removal.
            XmlNodeList elemList = XmlDoc.GetElementsByTagName(m_PubDate);
            XmlNodeList rootNodeList = XmlDoc.GetElementsByTagName(m_Channel);  //获取跟节点
            int j = 0;
            while (j < elemList.Count)
            {
                XmlNode node = elemList.Item(j);
                try
                {
                    // Convert.ToDateTime parses with the current culture. Text that fails to parse
                    // lands in the catch, and that item is kept.
                    DateTime ScopeTime = Convert.ToDateTime(node.InnerText.ToString());
                    // Example: a pubDate 100 days ago gives 100, so the item is removed; 89 days
                    // 23 hours gives 89, so it stays. Future dates count too, because DateDiff
                    // returns an absolute value.
                    if (RssLoadService.Instance.DateDiff(ScopeTime, DateTime.Now) >= 90)
                    {
                        if (node.ParentNode != null)
                        {
                            // Only items that are direct children of the first channel can be
                            // removed. Any other parent makes RemoveChild throw, and the catch
                            // skips that item.
                            rootNodeList[0].RemoveChild(node.ParentNode);
                            elemList = XmlDoc.GetElementsByTagName(m_PubDate);
                        }
                    }
                    else
                    {
                        j++;
                    }
                }
                catch
                {
                    j++;
                }
            }
            // Saves to Path even when nothing was removed.
            XmlDoc.Save(Path);
        }
        //是否已安装补丁
        public void SetSetupFinish()
        {
            // Works on its own copy of the file, not on XmlDoc, so these changes reach XmlDoc only
            // when the file is next loaded, as PopMessageShow does.
            string localPath = RssPathHelper.GetLocalMessageXmlPath();
            if (!File.Exists(localPath))
                return;
            XmlDocument xmlsetup = new XmlDocument();
            xmlsetup.Load(RssPathHelper.GetLocalMessageXmlPath());
            if (xmlsetup == null)
                return;
            XmlNodeList elemList = xmlsetup.GetElementsByTagName(m_Item);
            try
            {
                foreach (XmlNode node in elemList)
                {
                    if (node.Attributes.Count == 0)
                        continue;
                    // Only Critical items that are downloaded but not yet marked as set up are
                    // checked. isdownload and issetup are read with no null check, and a throw
                    // ends the method through the catch.
                    if (node.Attributes[m_Category].Value == "Critical")
                    {
                        if (node.Attributes[m_IsDownload].Value == "true" && node.Attributes[m_IsSetup].Value == "false")         //IsDownload=true and IsSetup=false
                        {
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                switch (child.Name)
                                {
                                    case m_Guid:
                                        // Each update's folder is named by the item's trimmed guid
                                        // under the app data path.
                                        string updateRoot = MelneVo.Helpers.MelneVoPathHelper.AppDataPath + "\\messagecenter\\UpdateFile\\";
                                        string updateDir = updateRoot + child.InnerText.Trim();
                                        // GetFullPath resolves any .. segments, so a guid such as
                                        // ..\x lands outside UpdateFile, and the method returns
                                        // without marking anything.
                                        if (!IsInsideFolder(updateRoot, updateDir))
                                            return;
                                        string LogPath = updateDir + "\\MelneVoUpdate.log";
                                        StreamReader sr = new StreamReader(LogPath);
                                        string LogFile = sr.ReadToEnd();
                                        sr.Close();
                                        // "ResultCode" is 10 characters long, so +11 skips one
                                        // separator and reads the next character; in ResultCode=0
                                        // that character is 0. A missing marker or any other
                                        // character returns from the whole method, which leaves
                                        // this and later items unmarked in this call. A log too
                                        // short to hold that character throws into the catch.
                                        int resultCodeIndex = LogFile.IndexOf("ResultCode");
                                        if (resultCodeIndex < 0 || LogFile.Substring(resultCodeIndex + 11, 1) != "0")
                                            return;
                                        else
                                            Directory.Delete(updateDir, true);
                                        break;
                                }
                            }
                            node.Attributes[m_IsSetup].Value = "true";
                        }
                        // Goes on to the next item, so every finished critical update is marked.
                        xmlsetup.Save(localPath);
                    }
                }
                xmlsetup = null;
            }
            catch
            {
                return;
            }

        }
        //判断路径是否位于指定目录之下
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Both paths are made absolute and stripped of trailing separators, and one separator
            // is then added to the base, so a sibling such as UpdateFileX does not count as inside
            // UpdateFile. The length test rejects the base folder itself, and the comparison
            // ignores case. Example: base C:\d\UpdateFile with C:\d\UpdateFile\abc gives true, and
            // C:\d\UpdateFile gives false.
            string fullBase = System.IO.Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(path).TrimEnd('\\', '/');
            return fullPath.Length > fullBase.Length
                && fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
