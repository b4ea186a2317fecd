/*
 * Produces Image snapshots in three ways: a GDI BitBlt from a control's device context, WinForms
 * DrawToBitmap, and SnapLibrary's Snapshot on a WebBrowser's ActiveX instance. Callers own the
 * returned images.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using SnapLibrary;

namespace MelneVo.Helpers
{
    public class ScreenCapture
    {
        #region Windows API
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(
            IntPtr hdcDest,
            int nXDest, int nYDest,
            int nWidth, int nHeight,
            IntPtr hdcSrc,
            int nXSrc, int nYSrc,
            int dwRop // RasterOp
            );
        #endregion

        public static Image CaptureScreen(Control control)
        {
            // The bitmap takes the size of the working area of the screen that holds the control,
            // but copying starts at the control's own origin.
            Rectangle rect = Screen.GetWorkingArea(control);
            Graphics g = control.CreateGraphics();//从指定的 System.Windows.Forms.Control 创建 System.Drawing.Graphics
            Image screenshot = new Bitmap(rect.Width, rect.Height, g);
            Graphics dstGraph = Graphics.FromImage(screenshot);
            IntPtr dc1 = g.GetHdc();
            IntPtr dc2 = dstGraph.GetHdc();
            BitBlt(dc2, 0, 0, rect.Width, rect.Height, dc1, 0, 0, 13369376);
            // Both HDCs must be released before their Graphics objects are disposed, because
            // GetHdc locks each Graphics until ReleaseHdc.
            g.ReleaseHdc(dc1);
            dstGraph.ReleaseHdc(dc2);
            dstGraph.Dispose();
            g.Dispose();
            return screenshot;
        }

        public static Image CaptureControl(Control control)
        {
            // Returns null for a disposed control, and otherwise a bitmap of the control's current
            // size.
            if (control.IsDisposed)
            {
                return null;
            }
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }

        public static Image CaptureWebBrowser(WebBrowser wb)
        {
            Snapshot snap = new Snapshot();
            return snap.TakeSnapshot(wb.ActiveXInstance, new Rectangle(0, 0, wb.Width, wb.Height));
        }

    }
}
