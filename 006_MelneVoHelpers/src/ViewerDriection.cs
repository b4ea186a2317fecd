using System.Windows.Forms;

namespace MelneVo.Helpers
{
    public enum ViewerDriection:int
    {
        RightTop,
        RightBottom,
        LeftTop,
        LeftBottom
    }

}
