/*
 * Width and height pair, reused for each of the widget's sizes.
 */
namespace MelneVo.WidgetModel
{
    public class WidgetSize
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
