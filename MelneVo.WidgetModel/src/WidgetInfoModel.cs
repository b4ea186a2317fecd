namespace MelneVo.WidgetModel
{
    /// <summary>
    /// A widget of the gallery: where it lies in the widget store and its size.
    /// </summary>
    public class WidgetInfoModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int WidgetType { get; set; }
    }
}
