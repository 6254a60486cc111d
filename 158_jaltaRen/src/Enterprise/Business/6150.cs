using System;
using System.Data;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using jaltaRen.Framework.Configuration;
using jaltaRen.Lookup;

namespace jaltaRen.Enterprise.Business
{
    #region Base 6150 class

    /// <summary>
    /// Shared base for the 6150 media servers. Subclasses must set _oData and _Data in their
    /// constructors, because AddNew and Update call _oData.
    /// </summary>
    public abstract class Sixty150MCC : Node
    {
        protected Sixty150MCC(string ConnStr) : base(ConnStr)
        {
        }

        #region "members"
        /// <summary>
        /// Key of the server-type-specific record, read from a different column by each subclass.
        /// </summary>
        protected Guid _iExtendedPKey;

        protected bool _bIsSMDRTraceEnabled;
        protected bool _bIS24HourEnabled;

        /// <summary>
        /// Age limit for deleting sent agent items. It is saved as given and defaults to 0 when no
        /// row is found.
        /// </summary>
        protected int _iDeleteAgentSentOlderThan;
        protected bool _bEnableDeleteAgentSent;

        protected jaltaRen.Enterprise.Data.Sixty150MCC _oData;

        #endregion

        #region "Property Get/Set"

        public Guid ExchangePKey
        {
            get { return _iExtendedPKey; }
        }

        public bool IsSMDRTraceEnabled
        {
            set { _bIsSMDRTraceEnabled = value; }
            get { return _bIsSMDRTraceEnabled; }
        }

        public bool IS24HourEnabled
        {
            set { _bIS24HourEnabled = value; }
            get { return _bIS24HourEnabled; }
        }

        public int DeleteAgentSentOlderThan
        {
            get { return _iDeleteAgentSentOlderThan; }
            set { _iDeleteAgentSentOlderThan = value; }
        }

        public bool EnableDeleteAgentSent
        {
            set { _bEnableDeleteAgentSent = value; }
            get { return _bEnableDeleteAgentSent; }
        }

        #endregion

        #region "Methods"

        public override Guid AddNew()
        {
            base.AddNew();

            // Runs after the base insert so that _iPkey holds the new base node key to link the
            // extended record. The method returns the base key.
            _iExtendedPKey = _oData.AddNew(_bIsSMDRTraceEnabled,
                                           _bIS24HourEnabled,
                                           _iDeleteAgentSentOlderThan,
                                           _bEnableDeleteAgentSent,
                                           _iPkey);
            return _iPkey;
        }

        public override void Update()
        {
            base.Update();
            _oData.Update(_bIsSMDRTraceEnabled,
                          _bIS24HourEnabled,
                          _iDeleteAgentSentOlderThan,
                          _bEnableDeleteAgentSent,
                          _iPkey);
        }

        public override void ChangeTo(NodeTypes MediaServerType, int MediaControllerType)
        {

            // These servers cannot be converted to another type, so any call fails.
            throw new Exception("Not Valid for 6150 Media Server");

        }

        #endregion

    } //End of Base 6150 class

    #endregion

/// <summary>
/// Chat media server. Its data object is the same Exchange data type the Exchange class uses; only
/// the key column read in FillMe differs.
/// </summary>
public class Chat : Sixty150MCC
{
    #region Constructors

    /// <summary>
    /// Required for Business layer list management.
    /// </summary>
    public Chat(string vConnectionString)
    : base(vConnectionString)
    {
        _oData = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
        _Data = _oData;
    }

    /// <summary>
    /// Business layer object representing a Switch.
    /// </summary>
    /// <param name="vBaseNodeKey">Base Node key of the object.</param>
    /// <param name="vConnectionString">Connection string to backend database.</param>
    public Chat(Guid vBaseNodeKey, string vConnectionString)
    : base(vConnectionString)
    {
        _oData = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
        _Data = _oData;
        GetIndividual(vBaseNodeKey);
    }

    #endregion

    #region "Private Functions"

    /// <summary>
    /// Method to fillup calling object with data from the DataTable object.
    /// </summary>
    /// <param name="vData">DataTable from which the object needs to be filled in.</param>
    protected override void FillMe(DataTable vData)
    {
        if (vData != null)
        {
            // Only the first row is read. The extended key comes from ChatPKey and must hold a
            // non-null Guid.
            base.FillMe(vData);//Always call base 1st.

            if (vData.Rows.Count > 0)
            {
                _iExtendedPKey = (Guid)vData.Rows[0]["ChatPKey"];
                _bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
                _bIS24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
                _iDeleteAgentSentOlderThan = Conversions.ToInteger(vData.Rows[0]["DeleteAgentSentOlderThan"]);
                _bEnableDeleteAgentSent = Conversions.ToBoolean(vData.Rows[0]["EnableDeleteAgentSent"]);
            }
            else
            {
                //Reinit structure - to clear up possible user actions.
                _iExtendedPKey = new Guid();
                _bIsSMDRTraceEnabled = false;
                _bIS24HourEnabled = false;
                _iDeleteAgentSentOlderThan = 0;
                _bEnableDeleteAgentSent = false;

            }
        }
    }

    #endregion
} //End of Chat Class//


#region Exchange Class
/// <summary>
/// E-mail (Exchange) media server. Its extended key is read from the ExchangePKey column.
/// </summary>
public class Exchange : Sixty150MCC
{
    #region Constructors

    /// <summary>
    /// Required for Business layer list management.
    /// </summary>
    public Exchange(string vConnectionString)
    : base(vConnectionString)
    {
        _oData = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
        _Data = _oData;
    }

    /// <summary>
    /// Business layer object representing a Switch.
    /// </summary>
    /// <param name="vBaseNodeKey">Base Node key of the object.</param>
    /// <param name="vConnectionString">Connection string to backend database.</param>
    public Exchange(Guid vBaseNodeKey, string vConnectionString)
    : base(vConnectionString)
    {
        _oData = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
        _Data = _oData;
        GetIndividual(vBaseNodeKey);
    }

    #endregion

    #region "Private Functions"

    /// <summary>
    /// Method to fillup calling object with data from the DataTable object.
    /// </summary>
    /// <param name="vData">DataTable from which the object needs to be filled in.</param>
    protected override void FillMe(DataTable vData)
    {
        if (vData != null)
        {
            base.FillMe(vData);//Always call base 1st.

            if (vData.Rows.Count > 0)
            {
                // A direct cast, so ExchangePKey must be a non-null Guid whenever a row is
                // present.
                _iExtendedPKey = (Guid)vData.Rows[0]["ExchangePKey"];
                _bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
                _bIS24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
                _iDeleteAgentSentOlderThan = Conversions.ToInteger(vData.Rows[0]["DeleteAgentSentOlderThan"]);
                _bEnableDeleteAgentSent = Conversions.ToBoolean(vData.Rows[0]["EnableDeleteAgentSent"]);
            }
            else
            {
                //Reinit structure - to clear up possible user actions.
                _iExtendedPKey = new Guid();
                _bIsSMDRTraceEnabled = false;
                _bIS24HourEnabled = false;
                _iDeleteAgentSentOlderThan = 0;
                _bEnableDeleteAgentSent = false;

            }
        }
    }

    #endregion

} //End of Exchange Class
#endregion
}
