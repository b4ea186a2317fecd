namespace MelneVo.Controls.Resources.WidgetManager
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class WidgetManager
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Controls.Resources.WidgetManager.WidgetManager", typeof(WidgetManager).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap background
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("background", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Close_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Close_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Close_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageDown_Enabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageDown_Enabled", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageDown_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageDown_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageDown_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageDown_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageDown_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageDown_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageUp_Enabled
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageUp_Enabled", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageUp_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageUp_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageUp_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageUp_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PageUp_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PageUp_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SelectItemWidget
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectItemWidget", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap addWidget_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("addWidget_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap addWidget_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("addWidget_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap addWidget_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("addWidget_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap defIco
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("defIco", resourceCulture); }
        }
    }
}
