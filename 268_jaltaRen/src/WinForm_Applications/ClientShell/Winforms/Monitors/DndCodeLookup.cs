using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;
using System;
using System.Data;
using System.Linq;
using System.Resources;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    /// <summary>
    /// Converts the agent dnd reason values of a <see cref="System.Int32"/> and <see cref="string"/> into
    /// the corresponding reason from the system default <see cref="ApplicationData.tblConfig_DNDReasonCodeRow.Name"/>.
    /// </summary>
    public class DndCodeLookup : ILookupValue
    {
        private readonly DataView mLookupView;

        public DndCodeLookup(ApplicationData applicationData)
        {
            // Sorting the view by Reporting is what lets Find below search on that column.
            this.mLookupView = new DataView(applicationData.tblConfig_DNDReasonCode, string.Empty, "Reporting", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Retrieves the DND reason from the appData component using the 
        /// code parameter.  The name is then formatted using the specified
        /// notes argument.
        /// </summary>
        /// <param name="code">DND Code</param>
        /// <param name="dndNotes">DND Reason as formatted string.</param>
        /// <returns>DND Reason retrieved from the database.  If the code cannot be found,
        /// then Unknown DND Reason is returned.</returns>
        public string GetDndCodeReason(int code, string dndNotes)
        {
            //  Convert the code to a string so we can perform a DataViw.Find
            var dndRowIndex = this.mLookupView.Find(code.ToString());
            // Find returns -1 when no row's Reporting matches the code.
            if (dndRowIndex >= 0)
            {
                var dndRow = (ApplicationData.tblConfig_DNDReasonCodeRow)this.mLookupView[dndRowIndex].Row;
                // Splitting on an empty separator array splits on whitespace, so only the first
                // word of the name becomes the resource key.
                var dndFirstMessage = dndRow.Name.Split(new char[0]).FirstOrDefault();

                //  localized
                var reason = mResources.GetString(dndFirstMessage) ?? dndRow.Name;
                // Falls back to the full row name when no localized resource exists for that first
                // word.
                return string.Format("{0} {1}", reason, dndNotes);
            }
            // Unknown codes join the text and the notes with a period instead of a space.
            return string.Format("{0}.{1}", Strings.UnknownDND, dndNotes);
        }

        public object GetValue(object realValue)
        {
            if (realValue == null)
            {
                return Strings.UnknownDND;
            }

            var code = -1;
            var notes = string.Empty;
            // The value is expected as "code,notes"; with no comma the whole string is taken as
            // the code.
            var retVal = realValue.ToString().Split(',');
            if (retVal[0] != null)
            {
                // A first part that is not an integer makes Convert.ToInt32 throw; an empty first
                // part yields 0.
                code = Convert.ToInt32(retVal[0]);
            }
            // Only the text up to a second comma is kept as notes.
            if (retVal.Length > 1 && retVal[1] != null)
            {
                notes = retVal[1];
            }
            return this.GetDndCodeReason(code, notes);
        }

        private static readonly ResourceManager mResources =
            new ResourceManager("jaltaRen.Configuration.Properties.Resources", typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason).Assembly);
    }
}
