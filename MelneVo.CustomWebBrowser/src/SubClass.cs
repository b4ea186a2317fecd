using System;
using System.Windows.Forms;

namespace MelneVo.CustomWebBrowser
{
    /// <summary>
    /// Subclasses another window: its messages go first to SubClassedWndProc, and on to the
    /// window itself unless the handler returns non-zero.
    /// </summary>
    public class SubClass : NativeWindow
    {
        public delegate int SubClassWndProcEventHandler(ref Message m);

        public event SubClassWndProcEventHandler SubClassedWndProc;

        public bool SubClassed { get; set; }

        public SubClass(IntPtr handle, bool subClass)
        {
            AssignHandle(handle);
            SubClassed = subClass;
        }

        protected override void WndProc(ref Message m)
        {
            if (SubClassed && SubClassedWndProc != null && SubClassedWndProc(ref m) != 0)
            {
                return;
            }
            base.WndProc(ref m);
        }

        public void Release()
        {
            ReleaseHandle();
        }
    }
}
