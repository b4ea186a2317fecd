/*
 * Downloads an update package through UpdateDownLoader, asks the user through MelneVoMessageBox
 * once the downloader reports completion, and then unpacks the package with SharpZipLib into a
 * folder beside it. DownLoad must run first, because it stores the guid and quiet flag that the
 * completion handler reads, and Setup rebuilds the package path from that guid. Unpacking reads
 * the archive twice: once to total the entry sizes, and once to write the files while reporting
 * byte progress through the static UnPackage event.
 */
using System;
using System.Collections.Generic;


using System.IO;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;

using MelneVo.MelneVoMessageCenter;
using MelneVo.MessageCenter;


namespace MelneVo.MessageCenter
{
    public class MelneVoUpdate
    {

        /// <summary>
        /// This field is never assigned in this class, so UnZipFile always derives the target
        /// folder from the package path.
        /// </summary>
        string m_UnZipDir="";
        string m_Guid;
        bool m_IsQuiet;
        public void DownLoad(string guid, string url,bool isQuiet)
        {
            m_IsQuiet = isQuiet;
            m_Guid = guid;
            // With a url ending in a/b/pkg.zip, the package is saved as UpdateFile\pkg.zip under
            // the program folder.
            string localPath = GetLocalPath(url);

            UpdateDownLoad(localPath, url);
        }
        /// <summary>
        /// The package's local path: UpdateFile\ beside the program, under the url's file name.
        /// </summary>
        public static string GetLocalPath(string url)
        {
            string[] strings = url.Split('/');
            string filename = strings[strings.Length - 1];

            return AppDomain.CurrentDomain.BaseDirectory + "\\UpdateFile\\" + filename;
        }
        public void Setup(string guid)
        {
            m_Guid = guid;

            // The package is looked up under the guid, so it is the downloaded file only when the
            // url's last segment equals the guid.
            string zipFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\UpdateFile\\" + m_Guid;
            string unZipDir = m_UnZipDir;
            // UnZipFile returns false on a missing file or on any exception, and that result is
            // not used here.
            UnZipFile(zipFilePath, unZipDir);
            
        }
       
        public void UpdateDownLoad(string localFilePath, string url)
        {
            UpdateDownLoader updateDownLoad = new UpdateDownLoader();
            // The handler is subscribed before the call so that reports raised during DownLoad
            // reach it.
            updateDownLoad.UpdateStatusEvent += updateDownLoad_UpdateStatusEvent;
            updateDownLoad.DownLoad(url, localFilePath);
        }
        private void updateDownLoad_UpdateStatusEvent(string message, DStatus status, long fullSize, long currentBytes, TimeSpan estimatedTimeLeft)
        {
            // Only completion is handled; other statuses, with their sizes and time left, are
            // ignored.
            if (status == DStatus.Complete)
            {
                // In quiet mode the box offers only OK, so Setup always follows once it is
                // dismissed; otherwise Cancel skips unpacking.
                if (m_IsQuiet)
                {
                    MelneVoMessageBox.Show("下载已完成，是否关闭MelneVo以进行更新", "提示", Buttons.OK);
                    Setup(m_Guid);
                }
                else
                {
                    if (MelneVoMessageBox.Show("下载已完成，是否关闭MelneVo以进行更新", "提示", Buttons.OKCancel) == DialogResult.OK)
                    {
                        Setup(m_Guid);
                    }
                }
            }

        }

        /// <summary>
        /// unpackage Delegate
        /// </summary>
        /// <param name="fileTotal">total</param>
        /// <param name="progress">progress</param>
        public delegate void UnPackagedelegate(int fileTotal, int progress);

        /// <summary>
        /// The event is static, so subscribers receive progress from every instance's unpacking;
        /// the explicit accessors only combine or remove delegates on this field.
        /// </summary>
        static event UnPackagedelegate m_UnPackage;
        public static event UnPackagedelegate UnPackage
        {
            add { m_UnPackage = (UnPackagedelegate)Delegate.Combine(m_UnPackage, value); }
            remove { m_UnPackage = (UnPackagedelegate)Delegate.Remove(m_UnPackage, value); }
        }

        private static bool UnZipFile(string zipFilePath, string unZipDir)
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
                // For example, ...\UpdateFile\pkg.zip gives ...\UpdateFile\pkg, and the trailing
                // backslash is added below.
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            }
            if (!unZipDir.EndsWith("\\"))
            {
                unZipDir += "\\";
            }
            try
            {
                // Inside the try: a package without an extension names a folder that is the
                // package file itself, which cannot be created.
                if (!Directory.Exists(unZipDir))
                {
                    Directory.CreateDirectory(unZipDir);
                }

                int totalFile = 0;
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
                {

                    ZipEntry theEntry;

                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // An entry larger than int.MaxValue makes Convert.ToInt32 throw, which the
                        // catch turns into false.
                        totalFile += Convert.ToInt32(theEntry.Size);

                    }
                }

                // This full path is used for the prefix test below; entries whose combined path
                // does not start with it, such as names climbing out with ..\, are skipped.
                string unZipFullDir = Path.GetFullPath(unZipDir);
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    int progress = 0;
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        string entryFullPath = Path.GetFullPath(Path.Combine(unZipFullDir, theEntry.Name));
                        if (!entryFullPath.StartsWith(unZipFullDir, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        string directoryName = Path.GetDirectoryName(theEntry.Name);

                        string fileName = Path.GetFileName(theEntry.Name);
                        if (directoryName.Length > 0)
                        {
                            // Subfolders are created relative to the extraction folder before
                            // their files are written.
                            Directory.CreateDirectory(unZipDir + directoryName);
                        }
                        if (!directoryName.EndsWith("\\"))
                        {
                            directoryName += "\\";
                        }
                        // An empty file name marks a directory entry, which needs no file.
                        if (fileName != string.Empty)
                        {
                            using (FileStream streamWriter = File.Create(entryFullPath))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        // progress counts bytes across all entries; for example,
                                        // entries of 3000 and 1000 bytes give totalFile 4000, and
                                        // the event reports 2048, 3000, then 4000.
                                        progress += size;
                                        streamWriter.Write(data, 0, size);
                                        if (m_UnPackage != null)
                                        {
                                            m_UnPackage(totalFile, progress);
                                        }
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
                // Files already written before the error stay on disk.
                return false;
            }
            return true;
        }

    }
}
