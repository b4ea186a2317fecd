/*
 * Holds an icon's source string and its integer width and height.
 */
namespace MelneVo.WidgetModel
{
    public class WidgetIcon
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public string Src { get; set; }
    }
}
