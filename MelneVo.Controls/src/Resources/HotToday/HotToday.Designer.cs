namespace MelneVo.Controls.Resources.HotToday
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class HotToday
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
                    resourceMan = new global::System.Resources.ResourceManager("MelneVo.Controls.Resources.HotToday.HotToday", typeof(HotToday).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap TodayClose_c
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TodayClose_c", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TodayClose_h
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TodayClose_h", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TodayClose_n
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TodayClose_n", resourceCulture); }
        }
    }
}
