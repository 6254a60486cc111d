using System;
using System.Data;
using jaltaRen.ResourceManagerNS;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// Reusable email reply text with a description and a body.
    /// </summary>
    public class ExchangeResponse : BaseWithOutReportingDeviceBusiness
    {
        #region " class level variable "

        private string _Description;
        private string _Body;
        private Data.ExchangeResponse _ExchResData;
        #endregion

        #region " Properties "

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        #endregion

        #region " Constructors "

        public ExchangeResponse(string vstrConnectionString)
        {
            _ExchResData = new Data.ExchangeResponse(vstrConnectionString);
            _DataLayer = _ExchResData;
        }
        public ExchangeResponse(System.Guid vPkey, string vstrConnectionString)
        {
            _ExchResData = new Data.ExchangeResponse(vstrConnectionString);
            _DataLayer = _ExchResData;

            getIndividual(vPkey);
        }

        #endregion

        #region " Public Subs "
        //Subroutine to generate a new save for this class
        public override void AddNew()
        {
            //add the new record
            _intID = _ExchResData.AddNew(_Description, _Body);
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
        }

        public void AddNew(string vDescription, string vBody)
        {
            // The fields are set only after a successful insert.
            _intID = _ExchResData.AddNew(vDescription, vBody);
            _Description = vDescription;
            _Body = vBody;
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
        }

        #endregion

        #region " Finalize "
        //Subroutine to terminate this class
        public override void Dispose()
        {
            //clean up the data layer
            _ExchResData.Dispose();
            _ExchResData = null;
            _DataLayer = null;
        }
        #endregion

        #region " Protected Subs "
        //Subroutine to populate this class
        protected override void FillMe(DataTable vData)
        {
            // The data layer signals "not found" with null. A non-null table is assumed to have a
            // row, and an empty one makes Rows[0] throw.
            if (vData != null)
            {
                _intID = (System.Guid)vData.Rows[0]["PKey"];
                _Description = Convert.ToString(vData.Rows[0]["Description"]);
                _Body = Convert.ToString(vData.Rows[0]["Body"]);
                //update the last updated date for the application
                _dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
            }
            else
            {
                _intID = System.Guid.Empty;
                _Description = null;
                _Body = null;
                _dtLastModified = DateTime.MinValue;
            }

        }
        //Subroutine to generate an update for this class
        public override void Update()
        {
            //preform the update of this object
            _ExchResData.Update(_intID, _Description, _Body);
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
        }

        #endregion

        #region " Public Functions "

        public static void CreateDefaultResponse(string ConnStr)
        {
            // One instance inserts two records. AddNew replaces the ID each time, so afterwards
            // the object refers to the second response.
            ExchangeResponse objResp = new ExchangeResponse(ConnStr);
            try
            {
                var LSM = new PFResourceManager();
                // The first pair comes from the keys "5" and "6". The second pair comes from named
                // keys.
                objResp.Description = LSM.GetString("5");
                objResp.Body = LSM.GetString("6");
                objResp.AddNew();
                objResp.Description = LSM.GetString("defaultResponseClosed_Desc");
                objResp.Body = LSM.GetString("defaultResponseClosed_Body");
                objResp.AddNew();
            }
            finally
            {
                objResp.Dispose();
            }
        }

        #endregion

    }
}
