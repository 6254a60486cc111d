/*
 * Chooses a state image for a grid row from its "State" cell, which must hold a boxed sbyte,
 * because unboxing any other type throws. Voice states are drawn through the agent helper as
 * Asterisk voice. All other states go through the extension helper. Any exception, such as a null
 * State value or one not boxed as sbyte, is logged and replaced by the hot-desk state image.
 */
using System;
using System.Drawing;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    internal class ExtensionNowStateImageLookup : IImageCellLookupSource
    {
        #region Interface IMccStateImageLookup
        public Image GetImageFromCell(Cell cell)
        {
            try
            {
                var state = (eAGENT_STATES)(sbyte)cell.ParentRow.Cells["State"].Value;

                if (state.IsVoice())
                    return QueueMembersStateImageLookupHelper.GetStateImageForAgent(state, Convert.ToSByte(NodeTypes.asteriskVoice));

                return QueueMembersStateImageLookupHelper.GetExtensionImageState(state);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Could not find state image for cell", e);
                return ImageStateProvider.GetStateImage(eAGENT_STATES.ST_HOTDESK);
            }
        }
        #endregion
    }
}
