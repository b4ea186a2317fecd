namespace MelneVo.Helpers
{
    public enum ChannelTypes : int
    {
        HotSpot,
        Video,
        Cloud,
        Game,
        Reading,
        Life,
        Setting,
        WidgetManager,
        Windows,
        Undefine
    }
}
