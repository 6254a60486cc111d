/*
 * Loads a fax server record on top of the Sixty150MCC base fields. Both constructors put one
 * Data.Exchange object into _oData and _Data. The key-taking constructor then calls GetIndividual,
 * after that wiring is done. FillMe copies the base fields first, then the fax columns from the
 * first row of the table.
 */
using System;
using jaltaRen.Enterprise.Data;
using jaltaRen.Lookup;


namespace jaltaRen.Enterprise.Business
{
    /// <summary>
    /// Class for 60/150 FAX MCC
    /// </summary>
    /// <remarks>
    /// This class represents the 60/150 MCC based FAX server,
    /// FAX servers are used to send & receive FAX
    /// </remarks>
    public  class MCCFax : Sixty150MCC
    {
        #region Constructors

        public MCCFax(string vConnectionString) : base (vConnectionString)
        {
            // The same Exchange instance is stored in both fields, so the base class and this
            // class work through one data object.
            _oData = new  Data.Exchange (vConnectionString);
            _Data = this._oData;
        }

        public MCCFax(Guid vBaseNodeKey, string vConnectionString)
            : base (vConnectionString)
		{
           _oData = new  Data.Exchange (vConnectionString);
            _Data = this._oData;

			// Runs only after both data fields are assigned, so the lookup by key already has the
			// Exchange object in place.
			GetIndividual(vBaseNodeKey);
		}

        #endregion

        #region Object Methods
        protected override void FillMe(System.Data.DataTable vData)
        {
            if (vData != null)
            {
                // Base fields are filled before the fax columns. Only row 0 is read, and any
                // further rows are ignored.
                base.FillMe(vData);
                if (vData.Rows.Count > 0)
                {
                    // Each column read here must hold a value: a DBNull makes the Guid cast or the
                    // Convert call throw.
                    this._iExtendedPKey = (System.Guid)vData.Rows[0]["FaxPKey"];
                    this._bIsSMDRTraceEnabled = Convert.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
                    this._bIS24HourEnabled = Convert.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
                    this._iDeleteAgentSentOlderThan = Convert.ToInt32(vData.Rows[0]["DeleteAgentSentOlderThan"]);
                    this._bEnableDeleteAgentSent = Convert.ToBoolean(vData.Rows[0]["EnableDeleteAgentSent"]);
                }
                else
                {
                    // Initialize the string fields to NULL and number fields to 0
                    this._iExtendedPKey = new Guid();
                    // With the key reset above, an empty table returns every fax field to its
                    // default value. new Guid() equals Guid.Empty.
                    this._bIsSMDRTraceEnabled = false;
                    this._bIS24HourEnabled = false;
                    this._iDeleteAgentSentOlderThan = 0;
                    this._bEnableDeleteAgentSent = false;
                }
            }

        }
        #endregion
    }
}
