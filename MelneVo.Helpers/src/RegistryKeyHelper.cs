/*
 * Reads registry values as strings under HKCU or HKLM through one private helper, and checks
 * whether the HKLM key at MelneVoPathHelper.RegisterConfigPath exists.
 */
using Microsoft.Win32;

namespace MelneVo.Helpers
{
    public class RegistryKeyHelper
    {
        public static string GetCurrentUserRegistryKeyFromRoot(string path, string name)
        {
            return GetRegistryValue(Registry.CurrentUser, path, name);
        }

        public static string GetMachineRegistryKey(string path, string name)
        {
            return GetRegistryValue(Registry.LocalMachine, path, name);
        }

        public static bool MelneVoKeyIsExist()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(MelneVoPathHelper.RegisterConfigPath))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Yields null when the key or the value is absent, and otherwise the value's ToString, so
        /// a DWORD comes back as decimal text.
        /// </summary>
        private static string GetRegistryValue(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }
    }
}
