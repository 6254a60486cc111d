using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using jaltaRen.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Application.Data.Configuration;
using ILookupValue = jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid.ILookupValue;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    /// <summary>
    /// Maps a stored make-busy code to a readable reason, localized where a resource exists for the
    /// first word of the configured name.
    /// </summary>
    public class MakeBusyCodeLookup : ILookupValue
    {
        private static readonly ResourceManager mResources = new ResourceManager("jaltaRen.Configuration.Properties.Resources", typeof(MakeBusyReason).Assembly);
        private readonly DataView mLookupView;



        public MakeBusyCodeLookup(ApplicationData applicationData)
        {
            // The view is sorted on the Reporting column, so Find in the lookup searches that
            // column, not the row key.
            mLookupView = new DataView(applicationData.tblConfig_MakeBusyReasonCode, string.Empty, "Reporting", DataViewRowState.CurrentRows);
        }


        public string GetMakeBusyCodeReason(int code)
        {
            string qString = code.ToString();
            // Find returns -1 when no row matches, which falls through to the unknown text.
            int index = mLookupView.Find(qString);
            if (index >= 0)
            {
                ApplicationData.tblConfig_MakeBusyReasonCodeRow rowcode = (ApplicationData.tblConfig_MakeBusyReasonCodeRow)mLookupView[index].Row;
                // With no separators given, Split breaks on any whitespace, so a name like "Lunch
                // Break" yields the key "Lunch".
                List<String> words = rowcode.Name.Split().ToList(); // Splits strings by white space.
                String result = mResources.GetString(words.FirstOrDefault()); // Goes straight to localized strings for first word.
                // A missing resource gives null, so the configured name is shown as stored.
                return result ?? rowcode.Name; // If it can't find the localized string it returns the name in English.
            }
            return Strings.UnknownMKB;
        }

        #region ILookupValue Members

        /// <summary>
        /// Looks up the make busy reason from the configured make busy reason codes based upon the value supplied.
        /// </summary>
        /// <param name="realValue">The value that we are looking up against - in this case, the make busy code.</param>
        /// <returns>The localized reason, or "Unknown" if no value is supplied.</returns>
        public object GetValue(object realValue)
        {
            // A null value gives the unknown text; Convert.ToInt32 throws for a value that is not
            // numeric.
            return (realValue == null) ? Strings.UnknownMKB : GetMakeBusyCodeReason(Convert.ToInt32(realValue));
        }

        #endregion
    }
}
