using System;

namespace jaltaRen.Configuration.Business
{
    //this is an extended class of Extension - the VMS managed extensions
    //   that connect to a Node - no resource is to be created...just like a Trunk

    public class VoiceMailExtension : jaltaRen.Configuration.Business.Extension
    {

        #region Variables
        jaltaRen.Configuration.Data.VoiceMailExtension _ExtensionData;
        #endregion

        #region Constructors

        public VoiceMailExtension(string vstrConnString,System.Guid iSecurityRole)
			: base(vstrConnString, iSecurityRole)
        {
            _ConnString = vstrConnString;
                _ExtensionData = new jaltaRen.Configuration.Data.VoiceMailExtension(_ConnString,iSecurityRole);
                _DataLayer = _ExtensionData;
        }


        /// <summary>
        /// The security role goes to the base constructor and to the voicemail data layer; the group
        /// key is not passed on.
        /// </summary>
        public VoiceMailExtension(System.Guid vintExtensionGroupID, string vstrConnString,System.Guid iSecurityRoleID)
			: base(vstrConnString, iSecurityRoleID)
		{
			_ConnString = vstrConnString;
			
				_ExtensionData = new jaltaRen.Configuration.Data.VoiceMailExtension(_ConnString,iSecurityRoleID);
				_DataLayer = _ExtensionData;

		}

        #endregion

        #region Main Functions

        public override void AddNew()
        {
            // The three false flags and Guid.Empty are fixed for voicemail extensions. The type is
            // always EXTN_TYPE_VOICEMAIL.
            _intID = _ExtensionData.AddNew(Name, Reporting, Node, false, false, System.Guid.Empty, false, jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension, _active);
            _dtLastModified = System.DateTime.Now;
        }

        //Add/Update
        public override void Update()
        {
            _ExtensionData.Update(Name, Reporting, Node, PKey, false, false,System.Guid.Empty, false, jaltaRen.Lookup.ExtensionTypes.VoiceMailExtension, _active);
            _dtLastModified = System.DateTime.Now;
        }



        protected override void FillMe(System.Data.DataTable vData)
        {
            //fills Extension and VM objects
            if (vData.Rows.Count>0)
            {
                _intID = (System.Guid)vData.Rows[0]["PKey"];
                Name = Convert.ToString(vData.Rows[0]["Name"]);
                Reporting = Convert.ToString(vData.Rows[0]["Reporting"]);
                // A cast, not a null check, so a DBNull FKNode throws here; _active and
                // _dtLastModified are not loaded from the row.
                Node = (System.Guid)vData.Rows[0]["FKNode"];


            }
            else
            {
                // Not in database (probably been deleted by another user)
                // Reset all fields in this object to indicate this.
                _dtLastModified = System.DateTime.MinValue;
                _intID = new System.Guid();
                Name = null;
                Reporting = null;
                Node = new System.Guid();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _DataLayer = null;
            _ExtensionData.Dispose();
        }
        #endregion


    }
}
