using System;
using MelneVo.DAL;
using MelneVo.EngineCore;
using MelneVo.Helpers;
using MelneVo.WidgetModel;

namespace MelneVo.CustomWebBrowser
{
    public class WidgetManager
    {
        /// <summary>
        /// Places a widget on a channel's desk: the first free place for its size in tiles,
        /// saved in the layout. Null when no place is left.
        /// </summary>
        public static WidgetLayoutModel AddWidget(WidgetInfoModel widgetInfo, int channelType)
        {
            WidgetLayout widgetLayout = new WidgetLayout();
            widgetLayout.SetWidgetsForTileState(channelType);

            int colSpan = Math.Max(1, (int)Math.Ceiling((double)widgetInfo.Width / GlobalValue.TileWidth));
            int rowSpan = Math.Max(1, (int)Math.Ceiling((double)widgetInfo.Height / GlobalValue.TileHeight));
            int[] rowAndCol = widgetLayout.TryAddWidget(colSpan, rowSpan);
            if (rowAndCol == null)
            {
                return null;
            }

            WidgetLayoutModel widgetLayoutModel = new WidgetLayoutModel
            {
                Id = widgetInfo.Id,
                Row = rowAndCol[0],
                Col = rowAndCol[1],
                RowSpan = rowSpan,
                ColSpan = colSpan,
                ChannelType = channelType
            };
            WidgetLayoutService.Instance.AddWidgetLayout(widgetLayoutModel);
            return widgetLayoutModel;
        }
    }
}
