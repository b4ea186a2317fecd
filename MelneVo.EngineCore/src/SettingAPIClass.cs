/*
 * Stores a widget's settings as one binary-serialized file per key inside a per-widget folder, and
 * exposes that store and a closing-event flag through COM. Setting WidgetPath builds the folder
 * path from the shared store path. Read and write both create that folder on demand, map the key
 * to a file through GetSettingFilePath, then deserialize or serialize with BinaryFormatter. Reads
 * go through a binder that admits only primitive types, string, decimal and DateTime, so a stored
 * value of any other type fails when read back.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using MelneVo.Helpers;

namespace MelneVo.EngineCore
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SettingAPIClass
    {
        private string m_SettingPath = MelneVoPathHelper.WidgetSettingStorePath;

        private const string PATHEXT = ".iwls";
        private string m_WidgetPath;
        public string WidgetPath
        {
            set
            {
                m_WidgetPath = value;
                // Each assignment appends to the current value rather than rebuilding from the
                // base, giving the store path, then the widget path, then an iwls folder.
                m_SettingPath = m_SettingPath + m_WidgetPath + "\\iwls\\";
            }
        }

        private ClosingEventClass m_ClosingEvent = new ClosingEventClass();
        public ClosingEventClass ClosingEvent
        {
            get { return m_ClosingEvent; }
            set { m_ClosingEvent = value; }
        }

        public object read(string key)
        {
            if (!Directory.Exists(m_SettingPath))
                Directory.CreateDirectory(m_SettingPath);

            string filePath = GetSettingFilePath(key);

            // A missing setting yields an empty string rather than null or an error.
            if (!File.Exists(filePath))
                return "";

            string result;
            using (FileStream fs = File.OpenRead(filePath))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SettingValueBinder();
                // The value is converted with ToString, so callers get text: a stored int 5 comes
                // back as "5".
                result = bf.Deserialize(fs).ToString();
            }

            return result;
        }

        public string readString(string key)
        {
            return this.read(key).ToString();
        }

        public void write(string key, object value)
        {
            if (!Directory.Exists(m_SettingPath))
                Directory.CreateDirectory(m_SettingPath);

            // No binder is used when writing, so any serializable value can be stored, but read
            // rejects types outside the binder's list.
            using (FileStream fs = File.OpenWrite(GetSettingFilePath(key)))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, value);
            }
        }

        public void writeString(string key, string value)
        {
            this.write(key, value);
        }

        /// <summary>
        /// Builds the key plus .iwls under the setting folder and rejects keys that resolve
        /// elsewhere; a key of "..\\other" resolves one folder up, fails the prefix check and
        /// throws ArgumentException.
        /// </summary>
        private string GetSettingFilePath(string key)
        {
            string baseDir = Path.GetFullPath(m_SettingPath);
            // The trailing separator keeps a sibling folder whose name only starts with the same
            // text, such as iwls2, from passing the prefix check.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;

            string filePath = Path.GetFullPath(m_SettingPath + key + PATHEXT);
            if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Setting key must refer to a file inside the setting folder.", "key");

            return filePath;
        }

        private sealed class SettingValueBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so an unresolvable name gives null and falls through to
                // the SerializationException below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null &&
                    (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)))
                {
                    return type;
                }
                throw new SerializationException("Setting value type is not allowed: " + typeName);
            }
        }
    }

    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ClosingEventClass
    {
        /// <summary>
        /// Defaults to boxed false; being object-typed, it holds whatever a caller assigns.
        /// </summary>
        private object m_Cancel = false;
        public object cancel
        {
            get { return m_Cancel; }
            set { m_Cancel = value; }
        }
    }

    [Serializable()]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SettingInfo
    {
        public object ObjValue;
    }
}
