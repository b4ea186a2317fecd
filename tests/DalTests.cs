/*
 * Exercises the three XML-backed data services through their singleton instances: the widget
 * gallery, the per-channel widget layout store and the widget config reader. The gallery test
 * adds, reads, updates and deletes entries by id and type. The refusal test shows that the HotSpot
 * type and a deleted schema file both yield null rather than an exception. The layout test begins
 * by asserting that Video has no layouts, so it expects an empty store at the start. The config
 * tests parse one complete config.xml, then check that an incomplete, truncated or absent file is
 * rejected.
 */
using System.IO;
using System.Linq;
using MelneVo.DAL;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using Xunit;

namespace MelneVo.Tests
{
    public class DalTests : TestFolder
    {
        /// <summary>
        /// Builds a gallery entry whose name and path are the id with n and p in front, so id c
        /// gives path pc as asserted below; every entry is 260 by 150.
        /// </summary>
        private static WidgetInfoModel Widget(string id, int type)
        {
            return new WidgetInfoModel { Id = id, Name = "n" + id, Path = "p" + id, Width = 260, Height = 150, WidgetType = type };
        }

        [Fact]
        public void GalleryAddsSelectsUpdatesAndDeletesWidgets()
        {
            WidgetGalleryService gallery = WidgetGalleryService.Instance;
            gallery.AddWidgetXmlDoc(Widget("a", (int)WidgetType.Game));
            gallery.AddWidgetXmlDoc(Widget("b", (int)WidgetType.Game));
            gallery.AddWidgetXmlDoc(Widget("c", (int)WidgetType.Life));

            // Selecting by type returns only the Game entries, in the order they were added; c is
            // a Life entry and is left out.
            Assert.Equal(new[] { "a", "b" }, gallery.SelectAllWidget((int)WidgetType.Game).Select(w => w.Id));
            WidgetInfoModel c = gallery.GetWidgetInfo("c");
            Assert.Equal((int)WidgetType.Life, c.WidgetType);
            Assert.Equal("pc", c.Path);
            Assert.Equal(260, c.Width);
            // An unknown id gives null rather than throwing.
            Assert.Null(gallery.GetWidgetInfo("missing"));

            // Updates are matched by id: a fresh model for b with a new width and path replaces
            // both stored values.
            WidgetInfoModel changed = Widget("b", (int)WidgetType.Game);
            changed.Width = 390;
            changed.Path = "moved";
            gallery.UpdateWidgetXmlDoc(changed);
            Assert.Equal(390, gallery.GetWidgetInfo("b").Width);
            Assert.Equal("moved", gallery.GetWidgetInfo("b").Path);

            // Deleting takes both id and type; only a goes, and b keeps its place.
            gallery.DeleteWidgetXmlDoc("a", (int)WidgetType.Game);
            Assert.Equal(new[] { "b" }, gallery.SelectAllWidget((int)WidgetType.Game).Select(w => w.Id));
        }

        [Fact]
        public void GalleryRefusesTheHotSpotSectionAndAMissingFile()
        {
            WidgetGalleryService gallery = WidgetGalleryService.Instance;
            gallery.AddWidgetXmlDoc(Widget("h", (int)WidgetType.HotSpot));
            // Adding a HotSpot entry does not throw, yet both the select and the lookup return
            // null for that type.
            Assert.Null(gallery.SelectAllWidget((int)WidgetType.HotSpot));
            Assert.Null(gallery.GetWidgetInfo("h"));

            // Once the schema file at the helper's path is gone, selecting any type returns null
            // instead of throwing.
            File.Delete(MelneVoPathHelper.WidgetInfoXmlSchemaPath);
            Assert.Null(gallery.SelectAllWidget((int)WidgetType.Game));
        }

        [Fact]
        public void LayoutAddsListsUpdatesAndDeletesPerChannel()
        {
            WidgetLayoutService layout = WidgetLayoutService.Instance;
            Assert.Empty(layout.GetWidgetLayouts((int)WidgetType.Video));

            layout.AddWidgetLayout(new WidgetLayoutModel { Id = "v1", Row = 0, Col = 0, RowSpan = 1, ColSpan = 2, ChannelType = (int)WidgetType.Video });
            layout.AddWidgetLayout(new WidgetLayoutModel { Id = "v2", Row = 0, Col = 2, RowSpan = 2, ColSpan = 1, ChannelType = (int)WidgetType.Video });
            layout.AddWidgetLayout(new WidgetLayoutModel { Id = "g1", Row = 1, Col = 1, RowSpan = 1, ColSpan = 1, ChannelType = (int)WidgetType.Game });

            var video = layout.GetWidgetLayouts((int)WidgetType.Video);
            Assert.Equal(new[] { "v1", "v2" }, video.Select(w => w.Id));
            // The second Video layout keeps row 0, col 2, row span 2 and col span 1 exactly as
            // added.
            Assert.Equal(new[] { 0, 2, 2, 1 }, new[] { video[1].Row, video[1].Col, video[1].RowSpan, video[1].ColSpan });
            // IsWidgetExist is not limited to one channel: g1 is a Game layout and is still found.
            Assert.True(layout.IsWidgetExist("g1"));
            Assert.False(layout.IsWidgetExist("x"));

            // The update is matched by id, and v1 stays first in the Video list with its new row
            // 3.
            layout.UpdateWidgetLayout(new WidgetLayoutModel { Id = "v1", Row = 3, Col = 4, RowSpan = 1, ColSpan = 1, ChannelType = (int)WidgetType.Video });
            Assert.Equal(3, layout.GetWidgetLayouts((int)WidgetType.Video)[0].Row);

            // Deleting v1 from Video leaves v2 and the Game entry g1 untouched.
            layout.DeleteWidgetLayout("v1", (int)WidgetType.Video);
            Assert.Equal(new[] { "v2" }, layout.GetWidgetLayouts((int)WidgetType.Video).Select(w => w.Id));
            Assert.True(layout.IsWidgetExist("g1"));
        }

        [Fact]
        public void ConfigReadsAWidgetsConfigXml()
        {
            // The id element carries a leading space and a CRLF, and the reader is expected to
            // trim them to w1. The width and height attributes give the size and setting size, and
            // there is no flyout element, so FlyoutSize stays null.
            string path = Write("WidgetStore/w1/config.xml",
                "<widget width=\"260\" height=\"150\"><id> w1\r\n</id><name>Weather</name><version>1.2</version><type>3</type>" +
                "<description>d</description><author href=\"h\" email=\"e\">me</author><license>l</license><icon src=\"i.png\"/>" +
                "<settingview width=\"300\" height=\"200\"/></widget>");
            WidgetConfigModel config = WidgetConfigService.Instance.GetWidgetConfig(path);

            Assert.Equal("w1", config.Id);
            Assert.Equal("Weather", config.Name);
            Assert.Equal(3, config.Type);
            Assert.Equal(260, config.Size.Width);
            Assert.Equal("me", config.Author.Name);
            Assert.Equal("e", config.Author.Email);
            Assert.Equal("i.png", config.Icon.Src);
            Assert.Equal(200, config.SettingSize.Height);
            Assert.Null(config.FlyoutSize);
        }

        [Fact]
        public void ConfigIsNullForAMalformedOrIncompleteFile()
        {
            // Without an icon element the whole config is null rather than partly filled.
            string noIcon = Write("WidgetStore/w2/config.xml", "<widget width=\"1\" height=\"1\"><id>w2</id><name>n</name></widget>");
            Assert.Null(WidgetConfigService.Instance.GetWidgetConfig(noIcon));

            string broken = Write("WidgetStore/w3/config.xml", "<widget width=\"1\"");
            // Truncated XML surfaces as an exception, while a path that does not exist gives null.
            Assert.ThrowsAny<System.Exception>(() => WidgetConfigService.Instance.GetWidgetConfig(broken));
            Assert.Null(WidgetConfigService.Instance.GetWidgetConfig(Path.Combine(Root, "none.xml")));
        }
    }
}
