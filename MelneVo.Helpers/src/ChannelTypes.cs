/*
 * Channel kinds as int values 0 to 8, with None last as 9.
 */
namespace MelneVo.Helpers
{
    public enum ChannelTypes : int
    {
        HotSpot,
        Media,
        Community,
        Game,
        Read,
        LifeNet,
        SetSys,
        WidgetManager,
        SystemDesktop,
        None
    }
}
