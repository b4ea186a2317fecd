/*
 * Four corner directions as int values 0 to 3, starting at RightUp.
 */
using System.Windows.Forms;

namespace MelneVo.Helpers
{
    public enum ViewerDriection:int
    {
        RightUp,
        RightDown,
        LeftUp,
        LeftDown
    }

}
