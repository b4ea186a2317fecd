/*
 * Runs the message center end to end against a FileServer on loopback. The RSS feed is served from
 * it and merged into a local XML message file under the test folder, then grouped and shown by
 * category. Update packages named by a message's guid are downloaded, unpacked into the UpdateFile
 * folder beside the binaries and marked in the local file. Before each test the constructor points
 * RssPathHelper at the server and the test folder and clears the update box flag; Dispose stops
 * the server before the base cleanup. FeedItem builds a feed entry, and LocalItem builds a stored
 * entry whose category and read, download and setup flags are attributes. Most tests call
 * WriteLocal, which also reloads the service, and read the result back with LocalItems.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using MelneVo.MessageCenter;
using Xunit;

namespace MelneVo.Tests
{
    public class MessageCenterTests : TestFolder, IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own server and
        /// port.
        /// </summary>
        private readonly FileServer server = new FileServer();
        /// <summary>
        /// Packages are unpacked beside the test binaries rather than under Root, so the update
        /// test deletes this folder itself.
        /// </summary>
        private readonly string updateFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateFile");

        public MessageCenterTests()
        {
            // FileServer matches the path only, so the feed is found under /melnevo.rss despite
            // the query string.
            RssPathHelper.RssPath = server.Root + "melnevo.rss?client=test";
            RssPathHelper.LocalMessageXmlPath = Path.Combine(Root, "AppData", "messagecenter", "melnevomsg.xml");
            // frmProBarUpdate sets this flag, as the update test shows, so it is cleared here so
            // that a value left by an earlier test does not carry over.
            MessageItemService.Instance.IsShowUpdateBox = false;
        }

        private string FeedItem(string guid, string category, int daysAgo = 0)
        {
            // The date uses the r format, an RFC 1123 date in UTC. daysAgo moves it back, and 100
            // days gives the item the merge test expects to be dropped.
            return "<item><title>title " + guid + "</title><link>" + server.Root + guid + "</link><description>about " + guid + "</description><pubDate>" +
                DateTime.UtcNow.AddDays(-daysAgo).ToString("r") + "</pubDate><guid>" + guid + "</guid><category>" + category + "</category></item>";
        }

        private void ServeFeed(params string[] items)
        {
            // Replaces the whole feed; the ttl of 30 is what GetTtl later reports.
            server.Files["/melnevo.rss"] = Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel><ttl>30</ttl>" + string.Concat(items) + "</channel></rss>");
        }

        /// <summary>
        /// The local message file with the given items: guid, category and attributes.
        /// </summary>
        private void WriteLocal(params string[] items)
        {
            Write("AppData/messagecenter/melnevomsg.xml", "<rss version=\"2.0\"><channel>" + string.Concat(items) + "</channel></rss>");
            // The merge test shows that this reload also pulls the served feed into the local
            // file.
            MessageItemService.Instance.LoadLocalMessagesFile();
        }

        private string LocalItem(string guid, string category, string attributes = "isread=\"false\"", string pubDate = null)
        {
            // Stored dates use yyyy-MM-dd HH:mm in local time, unlike the feed's date format.
            return "<item category=\"" + category + "\" " + attributes + "><title>title " + guid + "</title><link>" + server.Root + guid + "</link><guid>" + guid +
                "</guid><description>about " + guid + "</description><pubDate>" + (pubDate ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm")) + "</pubDate></item>";
        }

        private Dictionary<string, XmlElement> LocalItems()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(RssPathHelper.LocalMessageXmlPath);
            // ToDictionary throws on a repeated guid, so every read through here also checks that
            // no item was stored twice.
            return doc.GetElementsByTagName("item").Cast<XmlElement>().ToDictionary(e => e["guid"].InnerText);
        }

        private static byte[] Package()
        {
            MemoryStream memory = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(memory))
            {
                // The second entry name climbs out of the target folder; the update test checks
                // that it is not written into UpdateFile.
                foreach (string name in new[] { "readme.txt", "../evil.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    byte[] text = Encoding.UTF8.GetBytes("content of " + name);
                    zip.Write(text, 0, text.Length);
                }
            }
            // ZipOutputStream closes the memory stream when disposed, so the archive is complete
            // by now, and ToArray still works on a closed MemoryStream.
            return memory.ToArray();
        }

        [Fact]
        public void FeedIsMergedOnceAndExpiredMessagesAreDropped()
        {
            // Entries without a category or a link and one 100 days old are expected to be left
            // out. The stored item dated 2020 and already read is dropped as expired.
            ServeFeed(FeedItem("c1", "Critical"), FeedItem("nocategory", "").Replace("<category></category>", ""), FeedItem("nolink", "Info").Replace("<link>" + server.Root + "nolink</link>", ""), FeedItem("r1", "Recommend"), FeedItem("m1", "Reminder"), FeedItem("old", "Info", 100));
            WriteLocal(LocalItem("expired", "Info", "isread=\"true\"", "2020-01-01 10:00"));

            Dictionary<string, XmlElement> items = LocalItems();
            // Only c1, m1 and r1 survive, all unread. Critical gets isdownload and Recommend gets
            // issetup set to false, while Reminder gets no issetup.
            Assert.Equal(new[] { "c1", "m1", "r1" }, items.Keys.OrderBy(k => k));
            Assert.All(items.Values, e => Assert.Equal("false", e.GetAttribute("isread")));
            Assert.Equal("false", items["c1"].GetAttribute("isdownload"));
            Assert.Equal("false", items["r1"].GetAttribute("issetup"));
            Assert.False(items["m1"].HasAttribute("issetup"));
            Assert.Equal("30", RssLoadService.Instance.GetTtl());

            // A second reload of the same feed must not duplicate any item.
            MessageItemService.Instance.LoadLocalMessagesFile();
            Assert.Equal(3, LocalItems().Count);
        }

        [Fact]
        public void LocalMessagesAreGroupedPoppedIndexedAndMarkedRead()
        {
            WriteLocal(LocalItem("c1", "Critical", "isread=\"false\" isdownload=\"true\" issetup=\"true\""),
                LocalItem("r1", "Recommend", "isread=\"false\" isdownload=\"false\" issetup=\"false\""),
                LocalItem("r2", "Recommend", "isread=\"true\" isdownload=\"false\" issetup=\"false\""),
                LocalItem("m1", "Reminder"), LocalItem("i1", "Info"), LocalItem("i2", "Info", "isread=\"true\""));

            // MessageShow lists one category in stored order, read items included.
            Assert.Equal(new[] { "i1", "i2" }, MessageItemService.Instance.MessageShow("Info").Select(m => m.Guid));
            Assert.Equal(new[] { "false", "false" }, MessageItemService.Instance.MessageShow("Recommend").Select(m => m.IsSetup));
            // The popup list holds the unread items outside Critical, in stored order, so c1 is
            // left out although unread, and r2 and i2 are left out as read.
            Assert.Equal(new[] { "r1", "m1", "i1" }, MessageItemService.Instance.PopMessageShow().Select(m => m.Guid));
            // The index is the position within the item's own category: i2 is second among Info
            // and r2 second among Recommend.
            Assert.Equal(1, MessageItemService.Instance.GetMessageIndex("i2", "Info"));
            Assert.Equal(1, MessageItemService.Instance.GetMessageIndex("r2", "Recommend"));

            // Read writes isread true to the file and drops i1 from the popup list.
            MessageItemService.Instance.Read("i1");
            Assert.Equal("true", LocalItems()["i1"].GetAttribute("isread"));
            Assert.Equal(new[] { "r1", "m1" }, MessageItemService.Instance.PopMessageShow().Select(m => m.Guid));
        }

        [Fact]
        public void PendingCriticalUpdateIsFoundAndFinishedByItsLog()
        {
            // Both Critical items are read and downloaded, and the one not yet set up is reported
            // as the pending update.
            WriteLocal(LocalItem("done.zip", "Critical", "isread=\"true\" isdownload=\"true\" issetup=\"true\""),
                LocalItem("pkg.zip", "Critical", "isread=\"true\" isdownload=\"true\" issetup=\"false\""));
            Assert.Equal("pkg.zip", CheckUpdate.Instance.Update().Guid);

            // The setup log lives under UpdateFile and the guid in the message folder;
            // ResultCode=1 leaves the update pending.
            string log = Write("AppData/messagecenter/UpdateFile/pkg.zip/MelneVoUpdate.log", "ResultCode=1");
            MessageItemService.Instance.SetSetupFinish();
            Assert.NotNull(CheckUpdate.Instance.Update());

            // ResultCode=0 marks the item set up and deletes the log, so no update is left.
            File.WriteAllText(log, "ResultCode=0");
            MessageItemService.Instance.SetSetupFinish();
            Assert.Null(CheckUpdate.Instance.Update());
            Assert.Equal("true", LocalItems()["pkg.zip"].GetAttribute("issetup"));
            Assert.False(File.Exists(log));
        }

        [Fact]
        public void MessageCenterShowsTheCountsAndTheOpenedMessage()
        {
            WriteLocal(LocalItem("r1", "Recommend", "isread=\"false\" isdownload=\"false\" issetup=\"false\""),
                LocalItem("r2", "Recommend", "isread=\"false\" isdownload=\"false\" issetup=\"false\""), LocalItem("m1", "Reminder"));

            // The form is opened on r2 together with its index in the Recommend list.
            using (frmMessageCenter center = new frmMessageCenter("r2", "Recommend", MessageItemService.Instance.GetMessageIndex("r2", "Recommend")))
            {
                // Names can repeat across the form's controls, so only the first of each name is
                // kept, and unnamed ones are skipped.
                Dictionary<string, Control> controls = Controls(center).Where(c => c.Name != "").GroupBy(c => c.Name).ToDictionary(g => g.Key, g => g.First());
                // With two Recommend items and one Reminder, the four count labels must read 0, 2,
                // 1 and 0.
                Assert.Equal(new[] { "0", "2", "1", "0" }, new[] { "lbJinjiCount", "lbTuijianCount", "lbTixingCount", "lbTongzhiCount" }.Select(n => controls[n].Text));
                Assert.Equal("title r2", controls["lbFullTitle"].Text);
                Assert.Equal("about r2", controls["lbFullDescription"].Text);
                Assert.Equal("推荐", controls["lbFullCategory"].Text);
                Assert.True(controls["pbSetup"].Enabled);
                // The label named r22 must be wider than 20 pixels and end inside its parent; on
                // failure the message shows its bounds.
                Label date = (Label)controls["r22"];
                Assert.True(date.Width > 20 && date.Right <= date.Parent.Width, date.Bounds + " in " + date.Parent.Size);
            }
        }

        /// <summary>
        /// Matches the layout of the Win32 COPYDATASTRUCT, with lpData marshalled as a pointer to
        /// an ANSI string.
        /// </summary>
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [Fact]
        public void PopupListsUnreadMessagesAndOpensTheMessageCenter()
        {
            // The popup shows one title label per served item, in feed order.
            ServeFeed(FeedItem("r1", "Recommend"), FeedItem("m1", "Reminder"));
            using (frmPopMessage popup = new frmPopMessage())
            {
                popup.Show();
                Application.DoEvents();
                Assert.Equal("zenmerex提示", popup.Text);
                Label[] titles = Controls(popup).OfType<Label>().ToArray();
                Assert.Equal(new[] { "title r1", "title m1" }, titles.Select(l => l.Text));

                // Clicking a title marks that message read, opens a message center on it and
                // removes its label from the popup.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(titles[1], new object[] { EventArgs.Empty });
                Assert.Equal("true", LocalItems()["m1"].GetAttribute("isread"));
                Assert.Equal("title m1", Controls(Application.OpenForms.OfType<frmMessageCenter>().Single()).First(c => c.Name == "lbFullTitle").Text);
                Assert.Equal(new[] { "title r1" }, Controls(popup).OfType<Label>().Select(l => l.Text));

                // cbData of 18 is the 17 characters of ShowMessageCenter plus the terminating null
                // of the ANSI copy.
                COPYDATASTRUCT data = new COPYDATASTRUCT { dwData = (IntPtr)100, lpData = "ShowMessageCenter", cbData = 18 };
                // The struct is copied to unmanaged memory because the message's lParam must point
                // at it, and it is freed once WndProc returns.
                IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                Marshal.StructureToPtr(data, lParam, false);
                Message message = Message.Create(popup.Handle, 0x004A, IntPtr.Zero, lParam);
                typeof(frmPopMessage).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { message });
                Marshal.FreeHGlobal(lParam);
                // The text command opens a second message center beside the one the click opened,
                // and both are disposed by hand.
                Assert.Equal(2, Application.OpenForms.OfType<frmMessageCenter>().Count());
                foreach (frmMessageCenter center in Application.OpenForms.OfType<frmMessageCenter>().ToArray())
                {
                    center.Dispose();
                }
            }
        }

        [Fact]
        public void UpdatePackageIsDownloadedUnpackedAndMarked()
        {
            server.Files["/pkg.zip"] = Package();
            server.Files["/urgent.zip"] = Package();
            WriteLocal(LocalItem("pkg.zip", "Recommend", "isread=\"true\" isdownload=\"false\" issetup=\"false\""),
                LocalItem("urgent.zip", "Critical", "isread=\"true\" isdownload=\"false\" issetup=\"false\""));
            try
            {
                // Showing the form sets IsShowUpdateBox, and the finished download clears it
                // again.
                frmProBarUpdate update = new frmProBarUpdate();
                update.Show();
                Assert.True(MessageItemService.Instance.IsShowUpdateBox);
                // For a Recommend package the finished download asks with both captions.
                // Cancelling leaves it marked downloaded but not unpacked.
                var answer = Answer(() => { update.DownLoadStart("pkg.zip", server.Root + "pkg.zip", "Recommend"); return DialogResult.None; }, "取消");
                Assert.Equal(new[] { "取消", "确定" }, answer.Item2);
                Assert.Equal("true", LocalItems()["pkg.zip"].GetAttribute("isdownload"));
                Assert.False(Directory.Exists(Path.Combine(updateFolder, "pkg")));
                Assert.False(MessageItemService.Instance.IsShowUpdateBox);

                update = new frmProBarUpdate();
                update.Show();
                // StartSetup unpacks into a folder named by the guid without .zip, and the
                // ../evil.txt entry must not land in UpdateFile.
                update.StartSetup("pkg.zip", "Recommend");
                Assert.Equal("content of readme.txt", File.ReadAllText(Path.Combine(updateFolder, "pkg", "readme.txt")));
                Assert.False(File.Exists(Path.Combine(updateFolder, "evil.txt")));
                Assert.Equal("true", LocalItems()["pkg.zip"].GetAttribute("issetup"));

                // Setup on a guid without a .zip ending leaves the package file in place.
                File.WriteAllBytes(Path.Combine(updateFolder, "plainguid"), Package());
                new MelneVoUpdate().Setup("plainguid");
                Assert.True(File.Exists(Path.Combine(updateFolder, "plainguid")));

                update = new frmProBarUpdate();
                update.Show();
                // A Critical package offers only the confirm caption. It is unpacked at once, sets
                // IsCriticalDown and becomes the pending update.
                answer = Answer(() => { update.DownLoadStart("urgent.zip", server.Root + "urgent.zip", "Critical"); return DialogResult.None; }, "确定");
                Assert.Equal(new[] { "确定" }, answer.Item2);
                Assert.True(File.Exists(Path.Combine(updateFolder, "urgent", "readme.txt")));
                Assert.True(MessageItemService.Instance.IsCriticalDown);
                Assert.Equal("urgent.zip", CheckUpdate.Instance.Update().Guid);
            }
            finally
            {
                // The folder is outside the test folder, so it is removed here even when an
                // assertion fails.
                Directory.Delete(updateFolder, true);
            }
        }

        [Fact]
        public void DownloaderSavesAServedFileAndReportsAMissingOne()
        {
            // 20000 bytes cycling through every byte value, so a truncated or reordered copy would
            // not match.
            server.Files["/file.bin"] = Enumerable.Range(0, 20000).Select(i => (byte)i).ToArray();
            List<MessageCenter.DStatus> statuses = new List<MessageCenter.DStatus>();
            UpdateDownLoader downLoader = new UpdateDownLoader();
            downLoader.UpdateStatusEvent += (message, status, fullSize, currentBytes, left) => statuses.Add(status);

            string saved = Path.Combine(Root, "down", "file.bin");
            // The statuses and the file are checked right after the call, so the test relies on
            // DownLoad finishing before it returns; the last status is Complete.
            downLoader.DownLoad(server.Root + "file.bin", saved);
            Assert.Equal(MessageCenter.DStatus.Complete, statuses.Last());
            Assert.Contains(MessageCenter.DStatus.Downloading, statuses);
            Assert.Equal(server.Files["/file.bin"], File.ReadAllBytes(saved));

            statuses.Clear();
            string missing = Path.Combine(Root, "down", "missing.bin");
            // A 404 ends with Failed and leaves no file at the target path.
            downLoader.DownLoad(server.Root + "missing.bin", missing);
            Assert.Equal(MessageCenter.DStatus.Failed, statuses.Last());
            Assert.False(File.Exists(missing));
        }

        /// <summary>
        /// Stops the server first, then lets the base clean up its folder.
        /// </summary>
        void IDisposable.Dispose()
        {
            server.Dispose();
            base.Dispose();
        }
    }
}
