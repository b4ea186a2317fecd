/*
 * Builds the fixed file, folder and URL locations the program uses as static fields, computed once
 * when the class is first used. Some point at items shipped beside the executable, some at
 * per-user data under the roaming application-data folder, and one at the local widget server.
 * GetWidgetLayoutXmlPath seeds the per-user layout file from the shipped copy. GetRegString reads
 * the value named after a RegItem under the machine registry key. GetUrlQueryString pulls one
 * value out of a query string.
 */
using System;
using System.IO;

namespace MelneVo.Helpers
{
    public class MelneVoPathHelper
    {
        public const string RegisterConfigPath = @"SOFTWARE\MelneVo";

        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        // Shipped with the program, beside it.
        public static string WidgetStorePath = Path.Combine(BaseDirectory, "WidgetStore") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Holds the same string as WidgetStorePath, including the trailing directory separator.
        /// </summary>
        public static string WidgetFilePath = WidgetStorePath;
        public static string WidgetInfoXmlPath = Path.Combine(BaseDirectory, "WidgetGallery.xml");
        public static string WidgetInfoXmlSchemaPath = Path.Combine(BaseDirectory, "WidgetGallery.xsd");
        public static string WidgetLayoutXmlSchemaPath = Path.Combine(BaseDirectory, "WidgetLayout.xsd");
        public static string WidgetConfigXmlSchemaPath = Path.Combine(BaseDirectory, "WidgetConfig.xsd");
        public static string HtmlAboutUsPath = Path.Combine(BaseDirectory, "AboutUs.html");
        public static string HtmlCopyrightPolicyPath = Path.Combine(BaseDirectory, "CopyrightPolicy.html");

        // The local widget server, which serves the widget store.
        public static string WidgetServerRoot = "http://127.0.0.1:" + GlobalValue.LocalServerPort;

        // Per-user data.
        public static string AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelneVo");
        public static string WidgetSettingStorePath = Path.Combine(AppDataPath, "WidgetSetting") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The user's widget layout, seeded from the copy beside the program on first use.
        /// </summary>
        public static string GetWidgetLayoutXmlPath()
        {
            string layoutPath = Path.Combine(AppDataPath, "WidgetLayout.xml");
            string shippedPath = Path.Combine(BaseDirectory, "WidgetLayout.xml");
            // The copy happens only when the user has no layout yet and a shipped copy exists, so
            // an existing user file is never overwritten. If neither file exists, the path is
            // still returned even though no file is there.
            if (!File.Exists(layoutPath) && File.Exists(shippedPath))
            {
                Directory.CreateDirectory(AppDataPath);
                File.Copy(shippedPath, layoutPath);
            }

            return layoutPath;
        }

        public static string GetRegString(RegItem item)
        {
            return RegistryKeyHelper.GetMachineRegistryKey(RegisterConfigPath, item.ToString());
        }

        public static string GetUrlQueryString(string query, string key)
        {
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                // Splitting into at most two parts keeps any later '=' inside the value, and pairs
                // without '=' are skipped. For "?a=1&b=x%3Dy=z" with key "B", the pair "b=x%3Dy=z"
                // matches case-insensitively and yields "x=y=z". With no match the result is an
                // empty string.
                string[] keyValue = pair.Split(new[] { '=' }, 2);
                if (keyValue.Length == 2 && string.Equals(keyValue[0], key, StringComparison.OrdinalIgnoreCase))
                {
                    return Uri.UnescapeDataString(keyValue[1]);
                }
            }

            return "";
        }
    }
}
