/*
 * Fetches the remote RSS feed with the Rss library and turns the items of its first channel into
 * MessageItem objects for MessageItemService. Only items published less than 90 days from now are
 * kept. The channel's time-to-live is stored for GetTtl, and DateDiff, which gives whole days
 * between two times, is also used by the local store when pruning.
 */
using System;
using System.Collections.Generic;
using Rss;

namespace MelneVo.MessageCenter
{
    public class RssLoadService
    {
        private const string m_Item = "item";
        private const string m_Title = "title";
        private const string m_Link = "link";
        private const string m_Description = "description";
        private const string m_Guid = "guid";
        private const string m_PubDate = "pubDate";
        private const string m_Category = "category";
        private const string m_ttl = "ttl";
        /// <summary>
        /// Set only by a successful GetRssXml, so GetTtl reports 0 before that.
        /// </summary>
        int m_TimeToLive;
        #region Static Instance
        static private volatile RssLoadService _instance = null;
        private static object _lockObject = new object();

        static public RssLoadService Instance
        {
            // Lazy singleton using the same double-checked locking as MessageItemService.
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new RssLoadService();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion

        //加载Rss
        public void Load()
        {
        }

        public List<MessageItem> GetRssXml()
        {
            // Returns null with no connection, and MessageItemService then adds nothing.
            if (!Helpers.CommunicationHelper.IsConnected())//判断网络链接是否有效
            {
                return null;
            }
            try
            {
                List<MessageItem> itemList = new List<MessageItem>();

                // The registry version and the device id are appended to the feed address as query
                // parameters.
                string rssPath = RssPathHelper.RssPath + "&version=" + Helpers.MelneVoPathHelper.GetRegString(Helpers.RegItem.Version) + "&deviceid=" + Helpers.GlobalValue.GetPSN();
                RssFeed feed = RssFeed.Read(rssPath);
                // Only the first channel is read. A feed with no channels throws, and the outer
                // catch returns null.
                RssChannel channel = feed.Channels[0];
                m_TimeToLive = channel.TimeToLive;
                RssItemCollection items = channel.Items;

                MessageItem messageitem;
                foreach (RssItem item in items)
                {
                    messageitem = new MessageItem();
                    // An item without a link, guid or category is left out; the rest of the
                    // feed is kept.
                    try
                    {
                        messageitem.Title = item.Title;
                        messageitem.Link = item.Link.ToString();
                        messageitem.Description = item.Description;
                        // Stored as yyyy-MM-dd HH:mm text, which DeleteExpiredMessage later parses
                        // back.
                        messageitem.PubDate = item.PubDate.ToString("yyyy-MM-dd HH:mm");
                        messageitem.Guid = item.Guid.Name;
                        messageitem.Category = item.Categories[0].Name;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    // The same 90-day cut as DeleteExpiredMessage: an item exactly 90 whole days
                    // old is dropped here and would be pruned there.
                    if (DateDiff(item.PubDate, DateTime.Now) < 90)
                    {
                        itemList.Add(messageitem);
                    }
                }
                return itemList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetTtl()
        {
            return m_TimeToLive.ToString();
        }

        public int DateDiff(DateTime dateTime1, DateTime dateTime2)
        {
            int Days = 0;
            try
            {
                TimeSpan dateDiff;
                TimeSpan ts1 = new TimeSpan(dateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(dateTime2.Ticks);
                // Subtracting the tick spans and taking Duration gives the absolute gap. Days
                // truncates, so 2 days 23 hours counts as 2.
                dateDiff = ts1.Subtract(ts2).Duration();
                Days = dateDiff.Days;
            }
            catch
            {

            }
            return Days;
        }
    }
}
