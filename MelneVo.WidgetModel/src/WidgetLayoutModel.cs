namespace MelneVo.WidgetModel
{
    /// <summary>
    /// Where a widget stands on a channel's desk: its first tile and its spans.
    /// </summary>
    public class WidgetLayoutModel
    {
        public string Id { get; set; }

        public int Row { get; set; }

        public int Col { get; set; }

        public int RowSpan { get; set; }

        public int ColSpan { get; set; }

        public int ChannelType { get; set; }
    }
}
