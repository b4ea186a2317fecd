/*
 * Resolves file locations for the message center and extracts zip archives. The local message XML
 * lives under the user data folder and is seeded on first use from a copy shipped beside the
 * executable. UnZipFile checks its inputs and derives a target folder when none is given. It then
 * reads the archive with SharpZipLib and writes each entry below that folder, reporting success or
 * failure as a bool instead of throwing from the extraction.
 */
using System;
using System.Configuration;
using MelneVo.Helpers;
using System.IO;

namespace MelneVo.MessageCenter
{
    public class RssPathHelper
    {
        /// <summary>
        /// Read once at type initialization from the application config; null when the RssPath key
        /// is absent.
        /// </summary>
        public static string RssPath = ConfigurationManager.AppSettings["RssPath"];

        public static string LocalMessageXmlPath = MelneVoPathHelper.AppDataPath + @"\messagecenter\melnevomsg.xml";

        public static string GetLocalMessageXmlPath()
        {
            // When the file is missing, the folder is created and a bundled melnevomsg.xml is
            // copied in if present; the path is returned either way, so callers may get a path to
            // a file that does not exist.
            if (!System.IO.File.Exists(RssPathHelper.LocalMessageXmlPath))
            {
                System.IO.Directory.CreateDirectory(MelneVoPathHelper.AppDataPath + "\\messagecenter");
                if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\melnevomsg.xml"))
                {
                    System.IO.File.Copy(AppDomain.CurrentDomain.BaseDirectory + @"\melnevomsg.xml", RssPathHelper.LocalMessageXmlPath);
                }
            }

            return RssPathHelper.LocalMessageXmlPath;
        }
    }

    public class UnZip
    {
        public static bool UnZipFile(string zipFilePath, string unZipDir)
        {
            if (zipFilePath == string.Empty)
            {
                return false;
            }
            if (!File.Exists(zipFilePath))
            {
                return false;
            }
            if (unZipDir == string.Empty)
            {
                // Default target is the archive path without its extension, e.g. C:\data\pkg.zip
                // gives C:\data\pkg.
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            }
            // A trailing backslash is required because entry names are appended to unZipDir by
            // plain string concatenation below.
            if (!unZipDir.EndsWith(@"\"))
            {
                unZipDir += @"\";
            }
            if (!Directory.Exists(unZipDir))
            {
                Directory.CreateDirectory(unZipDir);
            }

            try
            {
                int totalSize = 0;
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipfiles = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                    while ((theEntry = zipfiles.GetNextEntry()) != null)
                    {
                        totalSize += Convert.ToInt32(theEntry.Size);
                    }
                }

                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    int size = 0;
                    string baseFullPath = Path.GetFullPath(unZipDir);
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // Each entry's resolved full path must lie under the target folder; an
                        // entry such as ..\x.txt resolves above it and is skipped without being
                        // written.
                        string entryFullPath = Path.GetFullPath(unZipDir + theEntry.Name);
                        if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(unZipDir + directoryName);
                        }
                        if (!directoryName.EndsWith(@"\"))
                        {
                            directoryName += @"\";
                        }
                        // Entries with an empty file name are directory entries, which only needed
                        // the CreateDirectory above.
                        if (fileName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(unZipDir + theEntry.Name))
                            {
                                int size2 = 2048;
                                byte[] data = new byte[2048];
                                // Copies the current entry in 2048-byte chunks; Read returns 0 at
                                // the end of this entry's data, not at the end of the archive.
                                while (true)
                                {
                                    size2 = s.Read(data, 0, data.Length);
                                    if (size2 > 0)
                                    {
                                        size += size2;
                                        streamWriter.Write(data, 0, size2);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }

}
