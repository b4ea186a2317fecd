/*
 * Names of the values read under the program's machine registry key.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace MelneVo.Helpers
{
    public enum RegItem
    {
        DisplayName,
        DisplayVersion,
        InstallDir,
        Version,
        PackageVer
    }
}
