/*
 * Checks the helper layer: the ChannelTypes names and their numeric match with WidgetType, the URL
 * query reader, registry reads under the program's machine key, and first-use seeding of the
 * widget layout file. The registry test writes Version and removes PackageVer under
 * HKEY_LOCAL_MACHINE before reading them back through the helpers. The layout test compares the
 * seeded copy with the WidgetLayout.xml beside the test binaries, edits it, and shows that a
 * second call keeps the edit.
 */
using System;
using System.IO;
using MelneVo.DAL;
using MelneVo.Helpers;
using Microsoft.Win32;
using Xunit;

namespace MelneVo.Tests
{
    public class HelpersTests : TestFolder
    {
        [Fact]
        public void ChannelTypesCarryTheDockNamesAndTheWidgetTypeNumbers()
        {
            foreach (string name in new[] { "HotSpot", "Media", "Community", "Game", "Read", "LifeNet", "SetSys", "SystemDesktop" })
            {
                // Round-trips each name through Enum.Parse and ToString, so every name the dock
                // accepts as a start argument stays a member.
                Assert.Equal(name, ((ChannelTypes)Enum.Parse(typeof(ChannelTypes), name)).ToString());
            }
            // Each channel must have the same number as its widget type, since layouts store the
            // channel as a WidgetType number.
            Assert.Equal((int)WidgetType.HotSpot, (int)ChannelTypes.HotSpot);
            Assert.Equal((int)WidgetType.Video, (int)ChannelTypes.Media);
            Assert.Equal((int)WidgetType.Cloud, (int)ChannelTypes.Community);
            Assert.Equal((int)WidgetType.Game, (int)ChannelTypes.Game);
            Assert.Equal((int)WidgetType.Reading, (int)ChannelTypes.Read);
            Assert.Equal((int)WidgetType.Life, (int)ChannelTypes.LifeNet);
            Assert.Equal(Enum.GetNames(typeof(ChannelTypes)).Length, Enum.GetValues(typeof(ChannelTypes)).Length);
        }

        [Fact]
        public void UrlQueryStringFindsAKeyOrGivesEmpty()
        {
            Assert.Equal("300", MelneVoPathHelper.GetUrlQueryString("?ilwidth=300&ilheight=200", "ilwidth"));
            Assert.Equal("200", MelneVoPathHelper.GetUrlQueryString("?ilwidth=300&ilheight=200", "ilheight"));
            // A missing key and an empty query both give an empty string, not null.
            Assert.Equal("", MelneVoPathHelper.GetUrlQueryString("?ilwidth=300", "ilheight"));
            Assert.Equal("", MelneVoPathHelper.GetUrlQueryString("", "ilwidth"));
        }

        [Fact]
        public void RegStringReadsTheProgramsMachineKey()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(MelneVoPathHelper.RegisterConfigPath))
            {
                key.SetValue("Version", "2.5.1");
                // PackageVer is removed so that reading it gives null, while Version comes back as
                // written.
                key.DeleteValue("PackageVer", false);
            }
            Assert.True(RegistryKeyHelper.MelneVoKeyIsExist());
            Assert.Equal("2.5.1", MelneVoPathHelper.GetRegString(RegItem.Version));
            Assert.Null(MelneVoPathHelper.GetRegString(RegItem.PackageVer));
            // A current-user key that does not exist gives null rather than throwing.
            Assert.Null(RegistryKeyHelper.GetCurrentUserRegistryKeyFromRoot(@"Software\NoSuchKey", "x"));
        }

        [Fact]
        public void LayoutPathIsSeededFromTheShippedCopyOnce()
        {
            // The first call copies the WidgetLayout.xml shipped beside the binaries into the app
            // data path and returns that copy.
            string path = MelneVoPathHelper.GetWidgetLayoutXmlPath();
            Assert.StartsWith(MelneVoPathHelper.AppDataPath, path);
            Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WidgetLayout.xml")), File.ReadAllText(path));

            // A later call returns the same path and leaves the edited copy alone.
            File.WriteAllText(path, "changed");
            Assert.Equal(path, MelneVoPathHelper.GetWidgetLayoutXmlPath());
            Assert.Equal("changed", File.ReadAllText(path));
        }
    }
}
