namespace MelneVo.CustomWebBrowser.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.CustomWebBrowser.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap WidgetClose_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WidgetClose_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap WidgetClose_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WidgetClose_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap WidgetSetting_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WidgetSetting_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap WidgetSetting_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WidgetSetting_n", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap close_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap close_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap forward
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("forward", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap forward_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("forward_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap forward_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("forward_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap goback
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("goback", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap goback_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("goback_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap goback_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("goback_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap max_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("max_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap max_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("max_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap next
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("next", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap next_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("next_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap normal_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("normal_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap normal_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("normal_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap prev
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("prev", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap prev_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("prev_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap reflash
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("reflash", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap reflash_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("reflash_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap reflash_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("reflash_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap stop
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap stop_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop_active", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap stop_over
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop_over", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tab_close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tab_close", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tabbarbg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tabbarbg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap title
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("title", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap title_active
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("title_active", resourceCulture); }
        }

        internal static string DefaultBrowserTitle
        {
            get { return ResourceManager.GetString("DefaultBrowserTitle", resourceCulture); }
        }
    }
}
