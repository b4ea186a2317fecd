// Stand-in for the third-party RSS library the message center reads its feed with; no registry
// serves it. It reads an RSS 2.0 document over http (or from a file) with only the members the
// message center calls: the feed's channels, a channel's ttl and items, and an item's title,
// link, description, pubDate, guid and categories. An item's missing link or guid reads as null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Rss
{
    public class RssFeed
    {
        public List<RssChannel> Channels { get; } = new List<RssChannel>();

        public static RssFeed Read(string url)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(url);
            RssFeed feed = new RssFeed();
            foreach (XmlElement channel in doc.SelectNodes("/rss/channel"))
            {
                RssChannel rssChannel = new RssChannel();
                int.TryParse(Text(channel, "ttl"), out int ttl);
                rssChannel.TimeToLive = ttl;
                foreach (XmlElement item in channel.SelectNodes("item"))
                {
                    RssItem rssItem = new RssItem
                    {
                        Title = Text(item, "title"),
                        Link = Text(item, "link") == "" ? null : new Uri(Text(item, "link")),
                        Description = Text(item, "description"),
                        PubDate = DateTime.Parse(Text(item, "pubDate"), CultureInfo.InvariantCulture),
                        Guid = item.SelectSingleNode("guid") == null ? null : new RssGuid { Name = Text(item, "guid") }
                    };
                    foreach (XmlElement category in item.SelectNodes("category"))
                    {
                        rssItem.Categories.Add(new RssCategory { Name = category.InnerText });
                    }
                    rssChannel.Items.Add(rssItem);
                }
                feed.Channels.Add(rssChannel);
            }
            return feed;
        }

        private static string Text(XmlElement parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            return node == null ? "" : node.InnerText;
        }
    }

    public class RssChannel
    {
        public int TimeToLive { get; set; }
        public RssItemCollection Items { get; } = new RssItemCollection();
    }

    public class RssItemCollection : List<RssItem>
    {
    }

    public class RssItem
    {
        public string Title { get; set; }
        public Uri Link { get; set; }
        public string Description { get; set; }
        public DateTime PubDate { get; set; }
        public RssGuid Guid { get; set; }
        public List<RssCategory> Categories { get; } = new List<RssCategory>();
    }

    public class RssGuid
    {
        public string Name { get; set; }
    }

    public class RssCategory
    {
        public string Name { get; set; }
    }
}
