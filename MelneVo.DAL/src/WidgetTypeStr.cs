namespace MelneVo.DAL
{
    /// <summary>
    /// Widget type
    /// </summary>
    public enum WidgetType
    {
        /// <summary>
        /// Hot spot
        /// </summary>
        HotSpot = 0,

        /// <summary>
        /// Video
        /// </summary>
        Video,

        /// <summary>
        /// Cloud storage
        /// </summary>
        Cloud,

        /// <summary>
        /// Game
        /// </summary>
        Game,

        /// <summary>
        /// Reading
        /// </summary>
        Reading,

        /// <summary>
        /// Life
        /// </summary>
        Life,

        /// <summary>
        /// Widget type count
        /// </summary>
        Count
    }

    /// <summary>
    /// This class is change channel type to string 
    /// </summary>
    public static class WidgetTypeStr
    {
        /// <summary>
        /// widget type hot spot
        /// </summary>
        private const string m_HotSpot = "HotSpot";

        /// <summary>
        /// widget type video
        /// </summary>
        private const string m_Video = "Video";

        /// <summary>
        /// widget type game
        /// </summary>
        private const string m_Game = "Game";

        /// <summary>
        /// widget type reading
        /// </summary>
        private const string m_Reading = "Reading";

        /// <summary>
        /// widget type life
        /// </summary>
        private const string m_Life = "Life";

        /// <summary>
        /// widget type cloud
        /// </summary>
        private const string m_Cloud = "Cloud";

        /// <summary>
        /// Get widget type string
        /// </summary>
        /// <param name="widgetType">widget type</param>
        /// <returns>return widget type string</returns>
        public static string GetWidgetTypeString(WidgetType widgetType)
        {
            switch (widgetType)
            {
                case WidgetType.HotSpot:
                    return m_HotSpot;
                case WidgetType.Game:
                    return m_Game;
                case WidgetType.Video:
                    return m_Video;
                case WidgetType.Reading:
                    return m_Reading;
                case WidgetType.Life:
                    return m_Life;
                case WidgetType.Cloud:
                    return m_Cloud;
                default:
                    return m_HotSpot;
            }
        }

        /// <summary>
        /// Get widget type string
        /// </summary>
        /// <param name="widgetType">widget type to int</param>
        /// <returns>return widget type string</returns>
        public static string GetWidgetTypeString(int widgetType)
        {
            return GetWidgetTypeString((WidgetType)widgetType);
        }
    }
}
