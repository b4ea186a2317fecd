/*
 * Declares only the UnPackagedelegate callback type, taking a file total and a progress value.
 */
using System.Management;//reference
using Microsoft.Win32;
using System.IO.Compression;//own ref 
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;//referemce
using System.Security.Cryptography;

namespace MelneVo.Helpers
{
    public delegate void UnPackagedelegate(int fileTotal, int progress);

}
