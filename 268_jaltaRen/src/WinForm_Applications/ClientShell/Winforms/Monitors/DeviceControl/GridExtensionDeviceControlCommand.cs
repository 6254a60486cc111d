/*
 * Abstract base for commands that act on a list of extension grid rows. Each constructor fills
 * only one of the two lists, so the other stays null.
 */
using System.Collections.Generic;
using static jaltaRen.Application.Data.Configuration.ApplicationData;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public abstract class GridExtensionDeviceControlCommand : IDeviceControlCommand
    {
        /// <summary>
        /// Subclasses test which list is non-null to pick their execution path.
        /// </summary>
        protected List<ExtensionStateRow> mExtensionStates;
        protected List<ExtensionNowRow> mExtensionNowRows;
        protected GridExtensionDeviceControlCommand(List<ExtensionStateRow> extensionStates)
        {
            mExtensionStates = extensionStates;
        }
        protected GridExtensionDeviceControlCommand(List<ExtensionNowRow> extensionNowRows)
        {
            mExtensionNowRows = extensionNowRows;
        }

        public abstract void Execute();

    }


}
