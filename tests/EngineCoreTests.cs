/*
 * Covers the pieces a widget script talks to: the message box, the enum copies of the message
 * center's icons and buttons, per-widget settings on disk, the script API object's events, and the
 * tile map that places widgets on a grid. The message box tests pass a caption to Answer and check
 * both the result and the captions returned. The tile map test seeds layouts through the layout
 * service singleton, then loads one channel into a WidgetLayout. SetWidgetsForTileState must run
 * again whenever the store changes, or the map keeps its old state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelneVo.DAL;
using MelneVo.EngineCore;
using MelneVo.MelneVoMessageCenter;
using MelneVo.WidgetModel;
using Xunit;
using Buttons = MelneVo.EngineCore.Buttons;
using Icons = MelneVo.EngineCore.Icons;

namespace MelneVo.Tests
{
    public class EngineCoreTests : TestFolder
    {
        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            // Item1 is the dialog result and Item2 lists the captions; pressing 确定 gives OK, and
            // for OKCancel the cancel caption comes first.
            var ok = Answer(() => EngineCore.MelneVoMessageBox.Show("t", "m", Buttons.OKCancel, Icons.Question), "确定");
            Assert.Equal(DialogResult.OK, ok.Item1);
            Assert.Equal(new[] { "取消", "确定" }, ok.Item2);

            var cancel = Answer(() => EngineCore.MelneVoMessageBox.Show("t", "m", Buttons.OKCancel, Icons.Info), "取消");
            Assert.Equal(DialogResult.Cancel, cancel.Item1);

            var only = Answer(() => EngineCore.MelneVoMessageBox.Show("t", "m", Buttons.CancelOnly, Icons.Success), "取消");
            Assert.Equal(DialogResult.Cancel, only.Item1);
            Assert.Equal(new[] { "取消" }, only.Item2);

            // The one-argument overload offers only the confirm caption.
            var plain = Answer(() => EngineCore.MelneVoMessageBox.Show("m"), "确定");
            Assert.Equal(new[] { "确定" }, plain.Item2);
        }

        [Fact]
        public void EngineCoreEnumsMirrorTheMessageCenters()
        {
            // The names must match in the same order, so adding a member to one enum and not the
            // other fails here.
            Assert.Equal(Enum.GetNames(typeof(MelneVoMessageCenter.Icons)), Enum.GetNames(typeof(Icons)));
            Assert.Equal(Enum.GetNames(typeof(MelneVoMessageCenter.Buttons)), Enum.GetNames(typeof(Buttons)));
        }

        [Fact]
        public void SettingsAreWrittenAndReadInTheWidgetsFolder()
        {
            SettingAPIClass settings = new SettingAPIClass { WidgetPath = "w1" };
            // A key never written reads as an empty string, not null.
            Assert.Equal("", settings.read("city"));
            settings.writeString("city", "Hangzhou");
            // write takes a number and read returns its text, so 3 reads back as "3".
            settings.write("count", 3);
            Assert.Equal("Hangzhou", settings.readString("city"));
            Assert.Equal("3", settings.read("count"));
            // Each key is stored as its own file, key.iwls, under Setting, the widget path and an
            // iwls folder.
            Assert.True(File.Exists(Path.Combine(Root, "Setting", "w1", "iwls", "city.iwls")));

            // A key that climbs out of the folder with .. is rejected with ArgumentException, and
            // no file is created.
            Assert.Throws<ArgumentException>(() => settings.writeString("../../escape", "x"));
            Assert.False(File.Exists(Path.Combine(Root, "Setting", "escape.iwls")));
        }

        [Fact]
        public void ScriptApiRaisesOpenFlyoutAndOfflineEvents()
        {
            WidgetApiObject api = new WidgetApiObject();
            OpenWebBrowserArgs opened = null;
            api.OnOpenWebBrowser += e => opened = e;
            // open raises OnOpenWebBrowser synchronously with the url, the width and the height.
            api.Widget.open("http://127.0.0.1/x", 300, 200);
            Assert.Equal("http://127.0.0.1/x", opened.Url);
            Assert.Equal(300, opened.Width);
            Assert.Equal(200, opened.Height);

            object launcher = new object();
            // The object set as WebBrowserControl is what the flyout event passes as its sender.
            api.Widget.Flyout.WebBrowserControl = launcher;
            object sender = null;
            FlyoutArgs flyout = null;
            api.Widget.Flyout.onFlyoutVisibleChanged += (s, e) => { sender = s; flyout = e; };
            // Every assignment to show raises the event with the new state, both true and false.
            api.Widget.Flyout.show = true;
            Assert.Same(launcher, sender);
            Assert.True(flyout.IsShowFlyout);
            api.Widget.Flyout.show = false;
            Assert.False(flyout.IsShowFlyout);

            OfflineArgs offline = null;
            api.Widget.Offline.onOfflineVisibleChanged += (s, e) => offline = e;
            api.Widget.Offline.show = true;
            Assert.True(offline.IsShowOffline);
        }

        [Fact]
        public void TileMapFindsTheFirstFreePlaceForASpan()
        {
            int game = (int)WidgetType.Game;
            WidgetLayoutService.Instance.AddWidgetLayout(new WidgetLayoutModel { Id = "a", Row = 0, Col = 0, RowSpan = 2, ColSpan = 2, ChannelType = game });
            WidgetLayoutService.Instance.AddWidgetLayout(new WidgetLayoutModel { Id = "b", Row = 0, Col = 3, RowSpan = 1, ColSpan = 5, ChannelType = game });
            WidgetLayout layout = new WidgetLayout();
            layout.SetWidgetsForTileState(game);

            // The arguments are column span then row span, and the result is row then column. With
            // a on rows 0-1, cols 0-1 and b on row 0, cols 3-7, the first free 1x1 cell, scanning
            // row by row, is row 0, col 2.
            Assert.Equal(new[] { 0, 2 }, layout.TryAddWidget(1, 1));
            // A piece 2 wide cannot sit at row 0, col 2 because b starts at col 3, so row 1, col 2
            // is the first place.
            Assert.Equal(new[] { 1, 2 }, layout.TryAddWidget(2, 1));
            // These results show an 8-column grid: only row 2 is free across all 8 columns, a
            // 9-wide span never fits, and a span 5 rows tall is taller than the 4 rows.
            Assert.Equal(new[] { 2, 0 }, layout.TryAddWidget(8, 1));
            Assert.Null(layout.TryAddWidget(9, 1));
            Assert.Null(layout.TryAddWidget(1, 5));

            // Deleting frees a's cells in the map and also removes a from the layout store.
            layout.DeleteWidgetInTileState(new WidgetLayoutModel { Id = "a", Row = 0, Col = 0, RowSpan = 2, ColSpan = 2, ChannelType = game });
            // With a gone, cols 0-2 of rows 0-1 are free, so a 3x2 piece goes to the origin.
            Assert.Equal(new[] { 0, 0 }, layout.TryAddWidget(3, 2));
            Assert.Equal(new[] { "b" }, WidgetLayoutService.Instance.GetWidgetLayouts(game).Select(w => w.Id));

            for (int row = 0; row < 4; row++)
            {
                WidgetLayoutService.Instance.AddWidgetLayout(new WidgetLayoutModel { Id = "r" + row, Row = row, Col = 0, RowSpan = 1, ColSpan = 8, ChannelType = game });
            }
            // The map is rebuilt from the store, which now has full-width layouts on all 4 rows,
            // so no 1x1 place is left.
            layout.SetWidgetsForTileState(game);
            Assert.Null(layout.TryAddWidget(1, 1));
        }
    }
}
