namespace MelneVo.Controls.Resources.CopyrightAndAboutUs
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class CopyrightAndAboutUs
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Controls.Resources.CopyrightAndAboutUs.CopyrightAndAboutUs", typeof(CopyrightAndAboutUs).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap OKClick
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OKClick", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TextFontBG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TextFontBG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap okClick_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("okClick_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap okClick_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("okClick_h", resourceCulture); }
        }
    }
}
