// Stand-in for the third-party SnapLibrary renderer, which draws a web browser's page into a
// bitmap through Internet Explorer's ActiveX control. There is no such control here: the
// snapshot is a plain bitmap of the asked size.
using System.Drawing;

namespace SnapLibrary
{
    public class Snapshot
    {
        public Bitmap TakeSnapshot(object activeX, Rectangle rect)
        {
            Bitmap bmp = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            return bmp;
        }
    }
}
