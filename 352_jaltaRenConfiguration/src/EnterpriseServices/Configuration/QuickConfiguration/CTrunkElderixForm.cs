using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// This class is an implementation of the ICFormMachine for a Elderix SX-2000  device of type trunk
	/// </summary>
    public class CTrunkElderixForm : BaseElderixForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CTrunkElderixForm"/> class.
        /// </summary>
        /// <param name="dsData">The ds data.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        public CTrunkElderixForm( dsDevices dsData, Guid iFKMediaServer ) :base( CFormReader.eDeviceType.Trunk, dsData, iFKMediaServer )
        {}
        #region ICFormMchine Members

        /// <summary>
        /// The functions reads the file in its 'current' state and sets the correct properties for this object. 
        /// You need to be careful not to lose track of the file so that you will not duplicate the data as you read
        /// it across many calls to the function
        /// </summary>
        public override dsDevices ParseForm(StringCollection scForm)
        {
			if(scForm == null)
			{
				return null;
			}
			//stores the raw date from our form and other variables used to parse it
			Match mMatch=null;

            foreach (string strLine in scForm)
			{
				
                // The first four columns must be numeric; header and separator lines fail this
                // pattern.
                if (Regex.IsMatch(strLine, @"^\|{1} *\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) *\|{1}([^\|]+).*\|*"))
				{
                    mMatch = Regex.Match(strLine, @"^\|{1} *\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) *\|{1}([^\|]+).*\|*");

					//ok we have a trunk row here...
					dsDevices.TrunkRow tRow = m_dsData.Trunk.NewTrunkRow();
					tRow.FKDeviceType   = 14;
					tRow.Name           = mMatch.Groups[1].Value.Trim();
					tRow.Dialable           = mMatch.Groups[2].Value.Trim();
					tRow.CommitStatus   = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];

                    String tstrPkayy = String.Empty;
                    //quality assurance layers are added to the  algorithm to minimize duplication if a trunk exists
                    tstrPkayy = DoesElementExist(m_eType, tRow.Dialable);
                    // Rows with an empty dialable are not added, and an existing dialable is
                    // skipped without an update.
                    if (tstrPkayy == String.Empty && tRow.Dialable.Length > 0)
                    {
                        tRow.Pkey = Guid.NewGuid();
                        m_dsData.Trunk.Rows.Add(tRow);
                    }
				}
			}
			return m_dsData;	
		}
        #endregion
    }
}
