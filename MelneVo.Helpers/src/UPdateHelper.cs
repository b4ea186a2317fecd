/*
 * Declares shared download types: a progress callback carrying a message, a DStatus state, total
 * and received byte counts and the estimated time left, plus the DStatus states and the three
 * UseProxy choices.
 */
using System;
using System.Management;//reference
using Microsoft.Win32;
using System.IO.Compression;//own ref 
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;//referemce
using System.Security.Cryptography;
using System.Threading;//reference

namespace MelneVo.Helpers
{
    public delegate void UpdateDelegate(string message, DStatus status, long fullSize, long currentBytes, TimeSpan estimatedTimeLeft);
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
    public enum UseProxy
    {
        NotUseProxy,
        UseDefaultProxy,
        UseProxy
    }




}
