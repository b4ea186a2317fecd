namespace MelneVo.Resources.DesktopDock
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DesktopDock
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Resources.DesktopDock.DesktopDock", typeof(DesktopDock).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap windows_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("windows_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap windows_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("windows_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap windows_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("windows_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Hot_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Hot_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Hot_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Hot_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Hot_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Hot_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Music_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Music_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Music_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Music_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Music_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Music_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Game_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Game_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Game_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Game_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Game_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Game_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Read_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Read_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Read_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Read_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Read_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Read_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Life_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Life_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Life_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Life_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Life_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Life_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap _6_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_6_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap _6_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_6_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap _6_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_6_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Dock_background_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Dock_background_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap logo_melnevo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_melnevo", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap melnevo_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("melnevo_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap trayAboutUsbg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trayAboutUsbg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap trayCopyrightPolicybg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trayCopyrightPolicybg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap trayOpenmelnevo
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trayOpenmelnevo", resourceCulture); }
        }
    }
}
