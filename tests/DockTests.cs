/*
 * Drives the desktop dock form and the channel manager singleton. The tests switch channels by
 * call, by a named start argument and by a button click, toggle offline mode from the tray menu,
 * and answer a close prompt on the channel container. The constructor registers one Game widget,
 * g1, in the gallery, writes its config file and gives it a layout, so the Game channel has
 * content to build. A channel switch runs a slide, so each switch is followed by Drive before
 * ChannelManager state is read. The tests that open a channel end by going to SystemDesktop with
 * the close flag, directly or through Close, which leaves no current channel.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelneVo.Controls;
using MelneVo.DAL;
using MelneVo.Helpers;
using MelneVo.WidgetModel;
using Xunit;

namespace MelneVo.Tests
{
    public class DockTests : TestFolder
    {
        /// <summary>
        /// Registers g1 under one id in all three stores. Its config carries an icon element, which
        /// the config reader needs before it returns a config at all.
        /// </summary>
        public DockTests()
        {
            WidgetGalleryService.Instance.AddWidgetXmlDoc(new WidgetInfoModel { Id = "g1", Name = "g1", Path = "g1", Width = 130, Height = 150, WidgetType = (int)ChannelTypes.Game });
            Write("WidgetStore/g1/config.xml", "<widget width=\"130\" height=\"150\"><id>g1</id><name>g1</name><icon src=\"icon.png\"/></widget>");
            WidgetLayoutService.Instance.AddWidgetLayout(new WidgetLayoutModel { Id = "g1", Row = 0, Col = 0, RowSpan = 1, ColSpan = 1, ChannelType = (int)ChannelTypes.Game });
        }

        /// <summary>
        /// A shown dock; "autostart" leaves it on the desktop unless a channel is asked.
        /// </summary>
        private static frmDesktopDock ShowDock(string channel = null)
        {
            frmDesktopDock dock = channel == null ? new frmDesktopDock() : new frmDesktopDock(channel);
            dock.isAutoRun = true;
            dock.Show();
            Drive();
            return dock;
        }

        /// <summary>
        /// Runs the slide's timer until the slide has ended.
        /// </summary>
        private static void Drive()
        {
            // Pumps messages for at least 10 rounds, then keeps going while the manager's dock is
            // disabled, capped at 300 rounds of 10 ms, about 3 seconds. The loop takes a
            // re-enabled dock as the end of the slide and checks ChannelManager's dock, not the
            // one passed in.
            for (int i = 0; i < 300 && (i < 10 || !ChannelManager.Instance.DeskTopDock.Enabled); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name through reflection; an unknown name makes
            // GetField return null, so the GetValue call then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Close(frmDesktopDock dock)
        {
            // SystemDesktop with the second argument true ends the current channel, as the first
            // test asserts, so the next dock starts without one.
            dock.GoChannel(ChannelTypes.SystemDesktop, true);
            Drive();
            dock.Dispose();
        }

        [Fact]
        public void GoChannelSlidesToTheAskedChannelAndEndsIt()
        {
            frmDesktopDock dock = ShowDock();
            // A dock shown without a channel argument has no current channel.
            Assert.Null(ChannelManager.Instance.CurChannel);
            dock.GoChannel(ChannelTypes.Game);
            Drive();
            Channel game = ChannelManager.Instance.CurChannel;
            Assert.Equal(ChannelTypes.Game, game.ChannelIndex);
            Assert.True(game.PbxChannel.Visible);
            // The channel's picture box holds a label named lbChannelType that must show the Game
            // caption 游戏.
            Assert.Equal("游戏", TestFolder.Controls(game.PbxChannel).OfType<Label>().First(l => l.Name == "lbChannelType").Text);

            // Asking again for the channel already shown keeps the same Channel object rather than
            // building a new one.
            dock.GoChannel(ChannelTypes.Game);
            Drive();
            Assert.Same(game, ChannelManager.Instance.CurChannel);

            dock.GoChannel(ChannelTypes.Media);
            Drive();
            Assert.Equal(ChannelTypes.Media, ChannelManager.Instance.CurChannel.ChannelIndex);

            dock.GoChannel(ChannelTypes.SystemDesktop, true);
            Drive();
            Assert.Null(ChannelManager.Instance.CurChannel);
            dock.Dispose();
        }

        [Fact]
        public void CheckAndOpenFormsOpensTheNamedChannelAndChecksItsButton()
        {
            // Pairs each start argument with the only dock button that should be checked
            // afterwards; the argument must also match the channel type's name, as the ToString
            // comparison shows.
            var buttons = new[] { Tuple.Create("HotSpot", "picHot"), Tuple.Create("Media", "pic_Music"), Tuple.Create("Community", "picSix"),
                Tuple.Create("Game", "pic_Game"), Tuple.Create("Read", "pic_Book"), Tuple.Create("LifeNet", "pic_Life") };
            foreach (var pair in buttons)
            {
                frmDesktopDock dock = ShowDock(pair.Item1);
                Assert.Equal(pair.Item1, ChannelManager.Instance.CurChannel.ChannelIndex.ToString());
                Assert.Equal(new[] { pair.Item2 }, dock.Controls.OfType<DockButton>().Where(b => b.IsChecked).Select(b => b.Name));
                Close(dock);
            }

            // An unknown name opens no channel and checks no button.
            frmDesktopDock unknown = ShowDock("Nowhere");
            Assert.Null(ChannelManager.Instance.CurChannel);
            Assert.DoesNotContain(unknown.Controls.OfType<DockButton>(), b => b.IsChecked);
            unknown.Dispose();
        }

        [Fact]
        public void OfflineSwitchMarksTheModeInTheTrayMenu()
        {
            frmDesktopDock dock = ShowDock("Game");
            ToolStripMenuItem offline = Field<ToolStripMenuItem>(dock, "ToolStripMenuOffline");
            ToolStripMenuItem normal = Field<ToolStripMenuItem>(dock, "ToolStripMenuNormal");

            // Clicking a mode item sets the global offline flag and moves the mark image onto that
            // item, clearing it from the other one.
            offline.PerformClick();
            Assert.True(GlobalValue.IsOffLineMode);
            Assert.NotNull(offline.Image);
            Assert.Null(normal.Image);

            normal.PerformClick();
            Assert.False(GlobalValue.IsOffLineMode);
            Assert.NotNull(normal.Image);
            Assert.Null(offline.Image);
            Close(dock);
        }

        [Fact]
        public void DockButtonClickChecksOnlyThatButton()
        {
            frmDesktopDock dock = ShowDock("HotSpot");
            DockButton music = Field<DockButton>(dock, "pic_Music");
            // OnMouseClick is protected on Control, so it is invoked by reflection to simulate a
            // single left click at 5,5 without real input.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(music, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Drive();
            // Only the clicked button stays checked; the HotSpot button the dock opened with is
            // cleared.
            Assert.Equal(new[] { "pic_Music" }, dock.Controls.OfType<DockButton>().Where(b => b.IsChecked).Select(b => b.Name));
            Assert.Equal(ChannelTypes.Media, ChannelManager.Instance.CurChannel.ChannelIndex);
            Close(dock);
        }

        [Fact]
        public void AltF4AnsweredCancelKeepsTheContainerAndTheDock()
        {
            frmDesktopDock dock = ShowDock("Game");
            frmChannel container = ChannelManager.Instance.ChannelContainer;
            // WndProc is taken from MelneVoChannelForm and invoked on the container, so messages
            // reach the container's handling without going through the window system.
            MethodInfo wndProc = typeof(MelneVoChannelForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // The first message is sent while the cancel caption 取消 is set as the answer; the box
            // it raises must carry the close question checked next.
            Answer(() => { wndProc.Invoke(container, new object[] { Message.Create(container.Handle, 0x112, (IntPtr)0xF060, IntPtr.Zero) }); return DialogResult.None; }, "取消");
            Assert.Equal("是否关闭MelneVo", LastBoxMessage);
            // After the cancelled prompt a second message is fed in, and the container is expected
            // to survive it, with both forms still visible.
            wndProc.Invoke(container, new object[] { Message.Create(container.Handle, 0x10, IntPtr.Zero, IntPtr.Zero) });
            Drive();
            Assert.False(container.IsDisposed);
            Assert.True(container.Visible && dock.Visible);
            Close(dock);
        }
    }
}
