using System;
using System.IO;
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
        public readonly string Root = Path.Combine(Path.GetTempPath(), "melnevo-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Root, "WidgetStore"));
            foreach (string name in new[] { "WidgetGallery.xml", "WidgetGallery.xsd", "WidgetLayout.xsd", "WidgetConfig.xsd" })
            {
                File.Copy(Path.Combine(shipped, name), Path.Combine(Root, name));
            }
            MelneVoPathHelper.AppDataPath = Path.Combine(Root, "AppData");
            MelneVoPathHelper.WidgetStorePath = MelneVoPathHelper.WidgetFilePath = Path.Combine(Root, "WidgetStore") + Path.DirectorySeparatorChar;
            MelneVoPathHelper.WidgetSettingStorePath = Path.Combine(Root, "Setting") + Path.DirectorySeparatorChar;
            MelneVoPathHelper.WidgetInfoXmlPath = Path.Combine(Root, "WidgetGallery.xml");
            MelneVoPathHelper.WidgetInfoXmlSchemaPath = Path.Combine(Root, "WidgetGallery.xsd");
            MelneVoPathHelper.WidgetLayoutXmlSchemaPath = Path.Combine(Root, "WidgetLayout.xsd");
            MelneVoPathHelper.WidgetConfigXmlSchemaPath = Path.Combine(Root, "WidgetConfig.xsd");
        }

        public string Write(string relativePath, string text)
        {
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
