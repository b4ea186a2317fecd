using System;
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
}
