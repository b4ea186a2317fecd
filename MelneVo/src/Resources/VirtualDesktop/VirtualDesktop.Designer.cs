namespace MelneVo.Resources.VirtualDesktop
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class VirtualDesktop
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Resources.VirtualDesktop.VirtualDesktop", typeof(VirtualDesktop).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap virtualDesktop_BG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("virtualDesktop_BG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap slidebg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("slidebg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap FormBG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FormBG", resourceCulture); }
        }
    }
}
