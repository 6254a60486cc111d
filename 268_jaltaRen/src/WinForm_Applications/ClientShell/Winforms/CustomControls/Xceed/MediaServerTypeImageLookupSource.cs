/*
 * Chooses a state image for a cell whose own value is a boxed sbyte agent state. If the grid has a
 * PKGroup column and this row's PKGroup is Guid.Empty, the extension image is used. Otherwise the
 * image depends on the row's MediaServerType cell, and null is returned when that cell is absent.
 * Any failure is logged and the NONE state image is returned.
 */
using System;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    internal class MediaServerTypeImageLookupSource : IImageCellLookupSource
    {
        public Image GetImageFromCell(Cell cell)
        {
            Image stateImage = null;

            try
            {
                var state = (eAGENT_STATES)(sbyte)cell.Value;
                // A grid with no PKGroup column skips this test and goes straight to the
                // media-server branch.
                if (cell.ParentColumn.ParentGrid.Columns["PKGroup"] != null &&
                    (Guid)cell.ParentRow.Cells["PKGroup"].Value == Guid.Empty)
                {
                    return QueueMembersStateImageLookupHelper.GetExtensionImageState(state);
                }

                var mediaServerType = cell.ParentRow.Cells["MediaServerType"];

                if (mediaServerType != null)
                    stateImage = QueueMembersStateImageLookupHelper.GetStateImageForAgent(state, Convert.ToSByte(mediaServerType.Value));
            }
            catch
            {
                // The log message reads the Pkey and MediaServerType cells again, and either
                // may be missing.
                Logger.Log(Level.Error, $"Could not find state image for cell Pkey: {cell.ParentRow.Cells["Pkey"]?.Value}, state:{cell.Value}, Media type: {cell.ParentRow.Cells["MediaServerType"]?.Value} ");
                return ImageStateProvider.GetStateImage(eAGENT_STATES.NONE);
            }

            return stateImage;
        }
    }
}
