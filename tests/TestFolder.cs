/*
 * Gives each test a throwaway install: a fresh temp folder with the shipped gallery XML and
 * schemas copied in, and the static MelneVoPathHelper paths and size percent pointed at it,
 * deleted again on Dispose. Because those paths and LastBoxMessage are static, the assembly
 * attribute runs tests one at a time. Answer drives a modal MelneVoMessageBoxNew from a timer,
 * using Controls to find its buttons and label.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelneVo.MelneVoMessageCenter;
using Microsoft.Win32;
using MelneVo.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelneVo.Tests
{
    /// <summary>
    /// A temporary install: the shipped data copied into a new folder, and the program's paths
    /// pointed at it.
    /// </summary>
    public class TestFolder : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, since the Guid makes the name unique.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "melnevo-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Root, "WidgetStore"));
            foreach (string name in new[] { "WidgetGallery.xml", "WidgetGallery.xsd", "WidgetLayout.xsd", "WidgetConfig.xsd" })
            {
                // File.Copy throws if a shipped file is missing from the test output folder or the
                // target already exists.
                File.Copy(Path.Combine(shipped, name), Path.Combine(Root, name));
            }
            MelneVoPathHelper.AppDataPath = Path.Combine(Root, "AppData");
            // Both store paths name the same folder and end with a separator, so code that appends
            // file names to them gets paths inside it.
            MelneVoPathHelper.WidgetStorePath = MelneVoPathHelper.WidgetFilePath = Path.Combine(Root, "WidgetStore") + Path.DirectorySeparatorChar;
            MelneVoPathHelper.WidgetSettingStorePath = Path.Combine(Root, "Setting") + Path.DirectorySeparatorChar;
            MelneVoPathHelper.WidgetInfoXmlPath = Path.Combine(Root, "WidgetGallery.xml");
            MelneVoPathHelper.WidgetInfoXmlSchemaPath = Path.Combine(Root, "WidgetGallery.xsd");
            MelneVoPathHelper.WidgetLayoutXmlSchemaPath = Path.Combine(Root, "WidgetLayout.xsd");
            MelneVoPathHelper.WidgetConfigXmlSchemaPath = Path.Combine(Root, "WidgetConfig.xsd");
            using (RegistryKey metrics = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop\WindowMetrics"))
            {
                // This value is written before the size percent is recomputed on the next line.
                metrics.SetValue("AppliedDPI", 96);
            }
            GlobalValue.SizePercent = GlobalValue.GetSizePercent();
        }

        /// <summary>
        /// Shows a box and, from a timer, presses the button with the given text; gives the
        /// result and the texts of the buttons the box offered.
        /// </summary>
        public static string LastBoxMessage;

        public static Tuple<DialogResult, string[]> Answer(Func<DialogResult> show, string press)
        {
            string[] offered = null;
            // This is a Windows Forms timer, so Tick runs on the message loop that the modal box
            // pumps while show() blocks.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.OfType<MelneVoMessageBoxNew>().FirstOrDefault();
                Button[] buttons = box == null ? new Button[0] : Controls(box).OfType<Button>().ToArray();
                // Until the box shows buttons, each tick does nothing and polling goes on every 50
                // ms.
                if (buttons.Length > 0)
                {
                    timer.Stop();
                    offered = buttons.Select(b => b.Text).OrderBy(t => t).ToArray();
                    LastBoxMessage = Controls(box).OfType<Label>().First().Text;
                    // First throws if no button has exactly the text press.
                    buttons.First(b => b.Text == press).PerformClick();
                }
            };
            timer.Start();
            DialogResult result = show();
            timer.Dispose();
            // If no box ever appeared, offered is still null.
            return Tuple.Create(result, offered);
        }

        public static Control[] Controls(Control parent)
        {
            // Returns the controls depth-first with each parent before its children: a panel P
            // holding B and L gives [P, B, L].
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c))).ToArray();
        }

        public string Write(string relativePath, string text)
        {
            string path = Path.Combine(Root, relativePath);
            // Missing parent folders are created, and an existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            try
            {
                // An IOException is swallowed, so Dispose does not fail.
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
