using System;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    /// <summary>
    /// Converts stored pathIDs to just the names of the paths within a lookup fashion.
    /// </summary>
    public class PathLookup : ILookupValue
    {
        /// <summary>
        /// Both lookups use this queue table, keyed by the Guid primary key.
        /// </summary>
        private readonly ApplicationData.tblConfig_QueueDataTable mQueueTable;
        /// <summary>
        /// True returns the queue Name; false returns its Reporting value.
        /// </summary>
        private readonly bool mDisplayName;

        #region Constructor

        /// <summary>
        /// Creates a valid PathLookup with the correct pathdictionary that matches this framework instance.
        /// </summary>
        public PathLookup(ApplicationData applicationData, bool displayName)
        {
            mQueueTable = applicationData.tblConfig_Queue;
            mDisplayName = displayName;
        }
        #endregion

        #region ILookupValue Members

        /// <summary>
        /// Gets the name of the path from the PathID.
        /// <remarks>If the path cannot be found, an empty string is returned.</remarks>
        /// </summary>
        public object GetValue(object realValue)
        {
            string path = string.Empty;
            // A value that is not a Guid, including null, yields an empty string rather than an
            // error.
            if (realValue is Guid)
            {
                Guid pKey = (Guid)realValue;
                path = mDisplayName? GetName(pKey): GetReporting(pKey);
            }
            return path;
        }

        #endregion

        private string GetReporting(Guid pKey)
        {
            string returnValue = string.Empty;

            // FindByPkey gives null for an unknown key, so a missing queue also yields an empty
            // string.
            var queueRow = mQueueTable.FindByPkey(pKey);
            if (queueRow != null)
            {
                returnValue = queueRow.Reporting;
            }
            return returnValue;
        }
        private string GetName(Guid pKey)
        {
            string returnValue = string.Empty;

            ApplicationData.tblConfig_QueueRow queueRow = mQueueTable.FindByPkey(pKey);
            if (queueRow != null)
            {
                returnValue = queueRow.Name;
            }
            return returnValue;
        }
    }
}
