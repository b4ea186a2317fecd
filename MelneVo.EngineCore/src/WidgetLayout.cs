/*
 * Tracks which cells of a RowsCount by ColsCount grid are taken by widgets so a free spot for a
 * new one can be found. SetWidgetsForTileState rebuilds the grid from one channel's stored
 * layouts, TryAddWidget searches it without changing it, and DeleteWidgetInTileState frees a
 * widget's cells and removes its stored layout.
 */
using System.Collections.Generic;
using MelneVo.WidgetModel;
using MelneVo.DAL;
using MelneVo.Helpers;

namespace MelneVo.EngineCore
{
    public class WidgetLayout
    {
        /// <summary>
        /// 1 marks an occupied cell and 0 a free one, indexed [row, column].
        /// </summary>
        private int[,] m_TileState = new int[GlobalValue.RowsCount, GlobalValue.ColsCount];


        /// <summary>
        /// Scans top-left positions row by row, left to right, returning the first fit as [row,
        /// column] or null; the found cells are not marked. On an empty grid a 2 by 2 request
        /// returns [0, 0]; if only (0, 0) is taken, (0, 1) is returned. Note colspan comes first
        /// here but second in IsTileCanAdd.
        /// </summary>
        public int[] TryAddWidget(int colspan, int rowspan)
        {
            for (int rowIndex = 0; rowIndex < GlobalValue.RowsCount; rowIndex++)
            {
                for (int colIndex = 0; colIndex < GlobalValue.ColsCount; colIndex++)
                {
                    if (IsTileCanAdd(rowIndex, colIndex, rowspan, colspan))
                    {
                        int[] rowAndCol = new int[2];
                        rowAndCol[0] = rowIndex;
                        rowAndCol[1] = colIndex;
                        return rowAndCol;
                    }
                }
            }

            return null;
        }

        private bool IsTileCanAdd(int row, int column, int rowspan, int colspan)
        {
            for (int rowIndex = row; rowIndex < row + rowspan; rowIndex++)
            {
                for (int colIndex = column; colIndex < column + colspan; colIndex++)
                {
                    // A span running off the right or bottom edge is rejected here rather than
                    // throwing; a span of zero or less skips the loops and counts as free.
                    if (rowIndex >= GlobalValue.RowsCount || colIndex >= GlobalValue.ColsCount)
                    {
                        return false;
                    }
                    if (m_TileState[rowIndex, colIndex] == 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void SetWidgetsForTileState(int channelType)
        {
            ResetTileState();

            List<WidgetLayoutModel> widgetLayoutModels = WidgetLayoutService.Instance.GetWidgetLayouts(channelType);

            foreach (WidgetLayoutModel widgetLayoutModel in widgetLayoutModels)
            {
                SetFillToTileState(widgetLayoutModel);
            }
            widgetLayoutModels.Clear();
        }

        /// <summary>
        /// Has no bounds check, so a stored layout reaching past the grid throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void SetFillToTileState(WidgetLayoutModel widgetLayoutModel)
        {
            for (int rowIndex = widgetLayoutModel.Row; rowIndex < widgetLayoutModel.Row + widgetLayoutModel.RowSpan; rowIndex++)
            {
                for (int colIndex = widgetLayoutModel.Col; colIndex < widgetLayoutModel.Col + widgetLayoutModel.ColSpan; colIndex++)
                {
                    m_TileState[rowIndex, colIndex] = 1;
                }
            }
        }
        private void ResetTileState()
        {
            for (int rowIndex = 0; rowIndex < GlobalValue.RowsCount; rowIndex++)
            {
                for (int colIndex = 0; colIndex < GlobalValue.ColsCount; colIndex++)
                {
                    m_TileState[rowIndex, colIndex] = 0;
                }
            }
        }


        public void DeleteWidgetInTileState(WidgetLayoutModel widgetLayoutModel)
        {
            for (int rowStartIndex = widgetLayoutModel.Row; rowStartIndex < widgetLayoutModel.Row + widgetLayoutModel.RowSpan; rowStartIndex++)
            {
                for (int colStartIndex = widgetLayoutModel.Col; colStartIndex < widgetLayoutModel.Col + widgetLayoutModel.ColSpan; colStartIndex++)
                {
                    // Cells are freed before the stored layout is removed, so the grid changes
                    // even if the service call then fails.
                    m_TileState[rowStartIndex, colStartIndex] = 0;
                }
            }
            WidgetLayoutService.Instance.DeleteWidgetLayout(widgetLayoutModel.Id, widgetLayoutModel.ChannelType);
        }
    }
}
