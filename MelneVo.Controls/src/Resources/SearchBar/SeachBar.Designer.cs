namespace MelneVo.Controls.Resources.SearchBar
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SeachBar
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Controls.Resources.SearchBar.SeachBar", typeof(SeachBar).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap SeachBarBackground
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SeachBarBackground", resourceCulture); }
        }
    }
}
