/*
 * UI tests for the desk page, the widget gallery, the about window and the settings dialog, run
 * against the files and stores set up through the inherited TestFolder helpers. AddToGallery and
 * Place seed the gallery and the saved layout. ShowPage then lets a page build its launchers. Each
 * test checks what reaches the screen and what stays in WidgetLayoutService. Message boxes are
 * answered through Answer, and LastBoxMessage is read back afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelneVo.Controls;
using MelneVo.Controls.SystemTray;
using MelneVo.CustomWebBrowser;
using MelneVo.DAL;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using Microsoft.Win32;
using Xunit;

namespace MelneVo.Tests
{
    public class ControlsTests : TestFolder
    {
        /// <summary>
        /// Registers a gallery entry whose name and path equal its id, and by default writes a
        /// matching config.xml under WidgetStore. Pass withConfig false to leave the entry without
        /// one.
        /// </summary>
        private void AddToGallery(string id, ChannelTypes type, int width = 130, int height = 150, bool withConfig = true)
        {
            WidgetGalleryService.Instance.AddWidgetXmlDoc(new WidgetInfoModel { Id = id, Name = id, Path = id, Width = width, Height = height, WidgetType = (int)type });
            if (withConfig)
            {
                // The gallery reads the version and description text from this file; the gallery
                // test expects them as "c00 1.0" and "about c00".
                Write("WidgetStore/" + id + "/config.xml", "<widget width=\"" + width + "\" height=\"" + height + "\"><id>" + id + "</id><name>" + id + "</name>" +
                    "<version>1.0</version><description>about " + id + "</description><icon src=\"icon.png\"/></widget>");
            }
        }

        /// <summary>
        /// Stores a saved cell directly in the layout service, bypassing any fit check, so tests
        /// can place ids that have no gallery entry.
        /// </summary>
        private static void Place(string id, ChannelTypes type, int row, int col, int rowSpan = 1, int colSpan = 1)
        {
            WidgetLayoutService.Instance.AddWidgetLayout(new WidgetLayoutModel { Id = id, Row = row, Col = col, RowSpan = rowSpan, ColSpan = colSpan, ChannelType = (int)type });
        }

        private static WebBrowserLauncher[] Launchers(ucDeskPage page)
        {
            return page.GetTabLayoutPanel().Controls.OfType<WebBrowserLauncher>().ToArray();
        }

        /// <summary>
        /// A shown desk page, once its timer has built the launchers.
        /// </summary>
        private static ucDeskPage ShowPage(Form host, ChannelTypes type)
        {
            ucDeskPage page = new ucDeskPage(type);
            host.Controls.Add(page);
            host.Show();
            // Fifty rounds of DoEvents with a 10 ms sleep give the page's timer about half a
            // second to fire; a longer timer interval would leave the launcher list empty.
            for (int i = 0; i < 50; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return page;
        }

        [Fact]
        public void DeskPageBuildsTheSavedLayout()
        {
            AddToGallery("g1", ChannelTypes.Game, 260, 150);
            AddToGallery("g2", ChannelTypes.Game);
            Place("g1", ChannelTypes.Game, 0, 0, 1, 2);
            // "ghost" has a layout but no gallery entry; the page is expected to skip it, so only
            // g1 and g2 get launchers.
            Place("ghost", ChannelTypes.Game, 1, 1);
            Place("g2", ChannelTypes.Game, 2, 3);
            using (Form host = new Form())
            {
                ucDeskPage page = ShowPage(host, ChannelTypes.Game);
                TableLayoutPanel grid = page.GetTabLayoutPanel();
                WebBrowserLauncher[] launchers = Launchers(page);
                Assert.Equal(new[] { "g1", "g2" }, launchers.Select(l => l.WidgetInfo.Id));
                Assert.Equal(new TableLayoutPanelCellPosition(0, 0), grid.GetCellPosition(launchers[0]));
                Assert.Equal(2, grid.GetColumnSpan(launchers[0]));
                // TableLayoutPanelCellPosition takes the column first, so g2 placed at row 2,
                // column 3 reads back as (3, 2).
                Assert.Equal(new TableLayoutPanelCellPosition(3, 2), grid.GetCellPosition(launchers[1]));
            }
        }

        [Fact]
        public void DeskPageAddsAndDeletesWidgets()
        {
            AddToGallery("m1", ChannelTypes.Media, 1040, 600);
            AddToGallery("m2", ChannelTypes.Media);
            AddToGallery("r1", ChannelTypes.Read);
            using (Form host = new Form())
            {
                ucDeskPage media = ShowPage(host, ChannelTypes.Media);
                // The add runs inside Answer with the 确定 reply, and LastBoxMessage is then checked
                // for the success text.
                Answer(() => { media.AddWidgetInDesk("m1"); return DialogResult.None; }, "确定");
                Assert.Equal("添加成功", LastBoxMessage);
                WidgetLayoutModel saved = WidgetLayoutService.Instance.GetWidgetLayouts((int)ChannelTypes.Media).Single();
                // A 1040 x 600 widget is expected to take 4 rows by 8 columns from the top left,
                // which fills the Media page.
                Assert.Equal(new[] { 0, 0, 4, 8 }, new[] { saved.Row, saved.Col, saved.RowSpan, saved.ColSpan });
                Assert.Single(Launchers(media));

                // r1 is a Read widget, so the Media page is expected to add nothing and show no
                // box.
                media.AddWidgetInDesk("r1");
                Assert.Single(WidgetLayoutService.Instance.GetWidgetLayouts((int)ChannelTypes.Media));

                Answer(() => { media.AddWidgetInDesk("m2"); return DialogResult.None; }, "确定");
                // With m1 covering every cell, m2 cannot be placed and the page reports that the
                // channel is full.
                Assert.Equal("当前栏目已经满了，请删除一些不常用的", LastBoxMessage);

                Answer(() => { media.DeleteWidgetInDesk(saved); return DialogResult.None; }, "确定");
                Assert.Empty(Launchers(media));
                Assert.Empty(WidgetLayoutService.Instance.GetWidgetLayouts((int)ChannelTypes.Media));

                // Unlike Media, the HotSpot page is expected to accept a widget of another channel
                // type. Its host form is disposed by hand because it sits outside the using block.
                ucDeskPage hot = ShowPage(new Form(), ChannelTypes.HotSpot);
                Answer(() => { hot.AddWidgetInDesk("r1"); return DialogResult.None; }, "确定");
                Assert.Equal("r1", WidgetLayoutService.Instance.GetWidgetLayouts((int)ChannelTypes.HotSpot).Single().Id);
                hot.Parent.Dispose();
            }
        }

        [Fact]
        public void GalleryListsPagesAndAddsTheChannelsWidgets()
        {
            // Thirteen community widgets plus noconfig and broken make fifteen; the game widget g
            // must not be listed.
            for (int i = 0; i < 13; i++)
            {
                AddToGallery("c" + i.ToString("00"), ChannelTypes.Community);
            }
            AddToGallery("noconfig", ChannelTypes.Community, withConfig: false);
            AddToGallery("broken", ChannelTypes.Community, withConfig: false);
            // Overwrites broken's config with unterminated XML, so the gallery is expected to cope
            // with a file it cannot parse.
            Write("WidgetStore/broken/config.xml", "<widget");
            AddToGallery("g", ChannelTypes.Game);
            // c00 is already on the Community desk, which is why selecting it later hides the add
            // button.
            Place("c00", ChannelTypes.Community, 3, 7);
            using (Form host = new Form { Size = new System.Drawing.Size(1012, 656) })
            {
                ucDeskPage page = ShowPage(new Form(), ChannelTypes.Community);
                ucWidgetManager gallery = new ucWidgetManager(page);
                host.Controls.Add(gallery);
                host.Show();
                Application.DoEvents();

                TableLayoutPanel table = Controls(gallery).OfType<TableLayoutPanel>().First();
                Assert.True(table.Visible);
                // Twelve items fit on a page, so fifteen entries are expected to span two pages.
                Assert.Equal(12, table.Controls.Count);
                Assert.Contains("共 2 页", Controls(gallery).OfType<Label>().Select(l => l.Text).First(t => t.StartsWith("第")));

                ucWidgetManagerItem[] items = table.Controls.OfType<ucWidgetManagerItem>().ToArray();
                PictureBox add = Controls(gallery).OfType<PictureBox>().Single(p => p.Name == "picAddToDesk");
                // The item click handler is called directly to select c00 and fill in its detail
                // labels.
                gallery.Widget_eventWidgetId(items[0]);
                string[] labels = Controls(gallery).OfType<Label>().Select(l => l.Text).ToArray();
                Assert.Contains("c00 1.0", labels);
                Assert.Contains("about c00", labels);
                Assert.False(add.Visible);

                gallery.Widget_eventWidgetId(items[1]);
                Assert.True(add.Visible);
                // PictureBox has no PerformClick, so its protected OnClick is invoked through
                // reflection to press the add button.
                Answer(() => { typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(add, new object[] { EventArgs.Empty }); return DialogResult.None; }, "确定");
                Assert.True(WidgetLayoutService.Instance.IsWidgetExist("c01"));
                page.Parent.Dispose();
            }
        }

        [Fact]
        public void AboutParentWithoutAChildShows()
        {
            using (frmAboutParent plain = new frmAboutParent())
            {
                plain.Show();
                Assert.True(plain.Visible);
            }
        }

        [Fact]
        public void SystemSettingsWritesAndRemovesTheRunEntry()
        {
            // Runs with autostart on and then off, so the Run key ends up without the entry. The
            // test writes to the real current-user registry.
            foreach (bool start in new[] { true, false })
            {
                frmSystemSettings settings = frmSystemSettings.GetInstance();
                // While an instance is open, GetInstance is expected to return null; after Dispose
                // the next pass gets a fresh one.
                Assert.Null(frmSystemSettings.GetInstance());
                settings.Shown += delegate
                {
                    Controls(settings).OfType<CheckBox>().Single().Checked = start;
                    Controls(settings).OfType<Button>().Single(b => b.Text == "确定").PerformClick();
                };
                settings.ShowDialog();
                settings.Dispose();
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                {
                    object value = run.GetValue("MelneVo");
                    // An enabled entry's value is expected to end with " autostart"; a disabled
                    // one must be absent or lack that suffix.
                    Assert.Equal(start, value != null && value.ToString().EndsWith(" autostart"));
                }
            }
        }
    }
}
