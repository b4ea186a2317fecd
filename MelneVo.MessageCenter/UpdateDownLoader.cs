/*
 * Downloads a URL over HTTP into a local file, creating the file's folder first, and reports each
 * stage through UpdateStatusEvent in order: Started, Connecting, Connected with the response
 * length, one Downloading per chunk with bytes so far and an estimated time left, then Complete or
 * Failed. Handlers are called synchronously on the calling thread, so they run before DownLoad
 * returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace MelneVo.MessageCenter
{
    public enum UseProxy
    {
        NotUseProxy,
        UseDefaultProxy,
        UseProxy
    }
    public delegate void UpdateDelegate(string message, DStatus status, long fullSize, long currentBytes, TimeSpan estimatedTimeLeft);
    /// <summary>
    /// Only Complete is acted on by MelneVoUpdate, which then offers to install.
    /// </summary>
    public enum DStatus
    {
        None,
        Started,
        Failed,
        Success,
        Complete,
        Downloading,
        Aborted,
        Connecting,
        Connected,
        Timeout
    }

    /// <summary>
    /// 更新包下载：http下载到本地文件，经UpdateStatusEvent报告状态和进度
    /// </summary>
    public class UpdateDownLoader
    {
        public event UpdateDelegate UpdateStatusEvent;

        /// <summary>
        /// 下载url到localFilePath，结束时报告Complete，出错时删除不完整的文件并报告Failed
        /// </summary>
        public void DownLoad(string url, string localFilePath)
        {
            long fullSize = 0;
            long currentBytes = 0;
            try
            {
                Report("开始下载", DStatus.Started, 0, 0, TimeSpan.Zero);
                Directory.CreateDirectory(Path.GetDirectoryName(localFilePath));
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                Report("正在连接", DStatus.Connecting, 0, 0, TimeSpan.Zero);
                // The file is created only once the server has answered, and the three objects are
                // disposed in reverse order when the block ends or throws.
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream file = File.Create(localFilePath))
                {
                    // ContentLength is -1 when the server sends no length; fullSize > currentBytes
                    // is then false, so the estimate stays zero.
                    fullSize = response.ContentLength;
                    Report("已连接", DStatus.Connected, fullSize, 0, TimeSpan.Zero);
                    Stopwatch watch = Stopwatch.StartNew();
                    byte[] buffer = new byte[8192];
                    int size;
                    while ((size = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, size);
                        currentBytes += size;
                        // 按已用时间和已下载字节估算剩余时间
                        TimeSpan left = fullSize > currentBytes ? TimeSpan.FromTicks((long)(watch.Elapsed.Ticks * ((double)(fullSize - currentBytes) / currentBytes))) : TimeSpan.Zero;
                        // The time for the remaining bytes is scaled from the time spent so far.
                        // For example, 2 s elapsed with 25 of 100 bytes gives 2 × 75 / 25 = 6 s.
                        // currentBytes is at least 1 here, so the division is safe.
                        Report("正在下载", DStatus.Downloading, fullSize, currentBytes, left);
                    }
                }
            }
            catch (Exception ex)
            {
                // The counts sent with Failed are those reached before the exception.
                if (File.Exists(localFilePath))
                {
                    File.Delete(localFilePath);
                }
                Report(ex.Message, DStatus.Failed, fullSize, currentBytes, TimeSpan.Zero);
                return;
            }
            Report("下载完成", DStatus.Complete, fullSize, currentBytes, TimeSpan.Zero);
        }

        private void Report(string message, DStatus status, long fullSize, long currentBytes, TimeSpan estimatedTimeLeft)
        {
            // With no subscriber, every report is dropped silently.
            if (UpdateStatusEvent != null)
            {
                UpdateStatusEvent(message, status, fullSize, currentBytes, estimatedTimeLeft);
            }
        }
    }
}
