/*
 * Tests for the tabbed browser window, its window manager, the per-channel browser manager,
 * BrowserControl's clipping region and the tile placement in WidgetManager. The browser tests open
 * about:blank pages in real forms and inspect the resulting tabs and command state. The placement
 * test derives row and column spans from widget pixel sizes and checks the cells saved in
 * WidgetLayoutService.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelneVo.CustomWebBrowser;
using MelneVo.DAL;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using Xunit;

namespace MelneVo.Tests
{
    public class CustomWebBrowserTests : TestFolder
    {
        /// <summary>
        /// The window's single ucCustomTabControl, returned as a TabControl.
        /// </summary>
        private static TabControl Tabs(MainForm form)
        {
            return Controls(form).OfType<ucCustomTabControl>().Single();
        }

        [Fact]
        public void MainFormLaysOutItsButtonsAndTabs()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(new System.Drawing.Size(911, 580), form.ClientSize);
                TabControl tabs = Tabs(form);
                Assert.Equal(DockStyle.Fill, tabs.Dock);
                Assert.Equal(6, Controls(form).OfType<BrowserButton>().Count());
                // Every one of the six toolbar buttons must sit above the panel holding the tabs.
                Assert.True(Controls(form).OfType<BrowserButton>().All(b => b.Top < tabs.Parent.Top));
            }
        }

        [Fact]
        public void WindowManagerOpensAndClosesTabs()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                TabControl tabs = Tabs(form);
                CommandStateEventArgs state = null;
                // Keeps only the most recent command-state event, so the asserts below see the
                // state after the last call.
                form.WindowManager.CommandStateChanged += (s, e) => state = e;

                for (int i = 0; i < 4; i++)
                {
                    form.WindowManager.Open("about:blank");
                    // Each opened page is appended and selected, so the selected index follows the
                    // loop counter 0 to 3.
                    Assert.Equal(i, tabs.SelectedIndex);
                }
                Assert.Equal(4, tabs.TabCount);
                Assert.False(string.IsNullOrEmpty(tabs.TabPages[0].Text));
                Assert.True((state.BrowserCommands & BrowserCommands.Reload) == BrowserCommands.Reload);
                Assert.False((state.BrowserCommands & BrowserCommands.Back) == BrowserCommands.Back);

                TabPage third = tabs.TabPages[2];
                tabs.SelectedIndex = 1;
                // The asserts fit Close(0) closing the selected tab. With tabs A, B, C, D and B
                // selected, A, C, D remain and the former third page C becomes selected.
                form.WindowManager.Close(0);
                Assert.Equal(3, tabs.TabCount);
                Assert.Same(third, tabs.SelectedTab);

                tabs.SelectedIndex = 2;
                form.WindowManager.Close(0);
                // With D selected among A, C, D, closing it leaves two tabs with C, at index 1,
                // selected.
                Assert.Equal(1, tabs.SelectedIndex);

                form.WindowManager.Open("about:blank");
                TabPage kept = tabs.SelectedTab;
                // Close(1) is expected to keep only the selected tab and drop the others.
                form.WindowManager.Close(1);
                Assert.Same(kept, tabs.TabPages.Cast<TabPage>().Single());

                form.WindowManager.Close(2);
                // Close(2) is expected to remove every tab, hide the tab control, clear the active
                // browser and report no commands.
                Assert.Equal(0, tabs.TabCount);
                Assert.False(tabs.Visible);
                Assert.Null(form.WindowManager.ActiveBrowser);
                Assert.Equal(BrowserCommands.None, state.BrowserCommands);
            }
        }

        [Fact]
        public void WebBrowserManagerKeepsOneWindowPerChannel()
        {
            WebBrowserManager manager = WebBrowserManager.Instance;
            using (Form channel = new Form())
            {
                manager.ChannelForm = channel;
                manager.ShowWebBrowser("about:blank", ChannelTypes.Game);
                // A second URL for the same channel adds a tab to the existing window instead of
                // opening a new one.
                manager.ShowWebBrowser("about:blank", ChannelTypes.Game);
                WebBrowserInfo game = manager.WebBrowserInfoLst.Single(i => i.ChannelType == ChannelTypes.Game);
                Assert.Equal(2, Tabs((MainForm)game.WebBrowserForm).TabCount);
                Assert.Same(game.WebBrowserForm.Owner, game.WebBrowserMask);

                int before = manager.WebBrowserInfoLst.Count;
                // A call without a channel is expected to add no new entry to the list.
                manager.ShowWebBrowser("about:blank");
                Assert.Equal(before, manager.WebBrowserInfoLst.Count);

                manager.ShowWebBrowser(600, 400, "about:blank", ChannelTypes.Media);
                WebBrowserInfo media = manager.WebBrowserInfoLst.Single(i => i.ChannelType == ChannelTypes.Media);
                Assert.Equal(new System.Drawing.Size(600, 400), media.WebBrowserForm.Size);

                manager.CurChannelType = ChannelTypes.Media;
                // Closing the Game window removes its entry and disposes its mask, but must leave
                // the Media window and mask alive.
                game.WebBrowserForm.Close();
                Assert.DoesNotContain(manager.WebBrowserInfoLst, i => i.ChannelType == ChannelTypes.Game);
                Assert.True(game.WebBrowserMask.IsDisposed);
                Assert.False(media.WebBrowserForm.IsDisposed || media.WebBrowserMask.IsDisposed);
                // Focus is moved into the web browser before closing, so the close is also checked
                // with a browser control active.
                media.WebBrowserForm.ActiveControl = ((BrowserControl)Tabs((MainForm)media.WebBrowserForm).SelectedTab.Controls[0]).WebBrowser;
                media.WebBrowserForm.Close();
                Assert.DoesNotContain(manager.WebBrowserInfoLst, i => i.ChannelType == ChannelTypes.Media);
            }
        }

        [Fact]
        public void BrowserControlReleasesTheRegionItReplaces()
        {
            using (BrowserControl browser = new BrowserControl { Size = new System.Drawing.Size(200, 100) })
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1)))
            {
                browser.SetRegion();
                System.Drawing.Region first = browser.Region;
                // A second call replaces the region, and the first one is expected to be disposed,
                // so reading its bounds throws.
                browser.SetRegion();
                Assert.Equal(200, browser.Region.GetBounds(g).Width);
                Assert.ThrowsAny<Exception>(() => first.GetBounds(g));
            }
        }

        [Fact]
        public void WidgetManagerPlacesWidgetsByTheirTileSpans()
        {
            int read = (int)ChannelTypes.Read;
            // The expected spans imply 130 pixels per column and 150 per row: 390 wide gives 3
            // columns and 300 tall gives 2 rows.
            WidgetInfoModel wide = new WidgetInfoModel { Id = "wide", Width = 390, Height = 150, WidgetType = read };
            WidgetInfoModel tall = new WidgetInfoModel { Id = "tall", Width = 130, Height = 300, WidgetType = read };

            WidgetLayoutModel first = WidgetManager.AddWidget(wide, read);
            WidgetLayoutModel second = WidgetManager.AddWidget(tall, read);
            Assert.Equal(new[] { 0, 0, 1, 3 }, new[] { first.Row, first.Col, first.RowSpan, first.ColSpan });
            // tall goes to the first free column right of wide, at row 0, column 3.
            Assert.Equal(new[] { 0, 3, 2, 1 }, new[] { second.Row, second.Col, second.RowSpan, second.ColSpan });
            Assert.Equal(new[] { "wide", "tall" }, WidgetLayoutService.Instance.GetWidgetLayouts(read).Select(w => w.Id));

            WidgetInfoModel big = new WidgetInfoModel { Id = "big", Width = 1040, Height = 600, WidgetType = read };
            // A 1040 x 600 widget needs the whole 4 by 8 grid, so with cells taken it returns null
            // and saves nothing.
            Assert.Null(WidgetManager.AddWidget(big, read));
            Assert.Equal(2, WidgetLayoutService.Instance.GetWidgetLayouts(read).Count);
        }
    }
}
