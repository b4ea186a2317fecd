namespace MelneVo.Controls.Resources.DeskPage
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DeskPage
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Controls.Resources.DeskPage.DeskPage", typeof(DeskPage).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AddWidget_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AddWidget_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AddWidget_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AddWidget_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AddWidget_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AddWidget_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap FormBG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FormBG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SettingBG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SettingBG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap logo_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap logo_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap logo_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tblayoutBG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tblayoutBG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap trayAboutUsbg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trayAboutUsbg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap trayCopyrightPolicybg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("trayCopyrightPolicybg", resourceCulture); }
        }
    }
}
