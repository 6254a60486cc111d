/*
 * Holds one agent group: name, reporting, dialable value, node, failover key and active flag, plus
 * site name, node name, site key and node family, which are filled on load for display.
 * Persistence and membership calls go to a Data.AgentGroup object that is built with a security
 * role and stored as the base _DataLayer. getAgentGroupRole queries a role for this group and
 * returns a role object, and it records whether stored role data was found. Queue and group
 * membership methods pass IDs straight to the data layer.
 */
using System;
using System.Data;
using jaltaRen.Lookup;
namespace jaltaRen.Configuration.Business
{
	
	public class AgentGroup : BaseGroupDeviceBusiness, IIsMemberBusiness
	{						
		private Data.AgentGroup _AgentGroupData;
		
		/// <summary>
		/// These flags start false and are set only by getAgentGroupRole for the matching role.
		/// </summary>
		private bool _blnFaxRoleExists;
		private bool _blnExchangeRoleExists;

		private Guid _intNode;
		private string _intDialable;
		
		//Used for display purposes only.
		protected string _strSiteName;
		protected string _strNodeName;
		protected Guid _intSiteKey;
		
		/// <summary>
		/// Set only in FillMe, from an integer column cast to NodeFamilies.
		/// </summary>
		protected NodeFamilies _nodeFamily;

        private Guid _failOver;

		#region "Common Properties and Methods"
		public AgentGroup(string vstrConnString, Guid iSecurityRoleID) 
		{	
            // The failover key starts as Guid.Empty, and a load through getIndividual can
            // overwrite it.
            _failOver = Guid.Empty;
			_ConnString = vstrConnString;
			_AgentGroupData = new Data.AgentGroup(_ConnString, iSecurityRoleID);
			_DataLayer = _AgentGroupData ;
		}	

		public AgentGroup(Guid vintAgentGroupID, string vstrConnString, Guid iSecurityRoleID) 
		{
            _failOver = Guid.Empty;
            _ConnString = vstrConnString;
			_AgentGroupData = new Data.AgentGroup(_ConnString, iSecurityRoleID);
			_DataLayer = _AgentGroupData ;		
			getIndividual (vintAgentGroupID);
		}	

		#region ExtendedProperties 

		public NodeFamilies NodeFamily
		{
			get {
				return _nodeFamily;
			}
		}

		public string SiteName
		{
			get {
				return (_strSiteName);
			}
			set {
				_strSiteName = value;
			}
		}

		public string NodeName
		{
			get {
				return (_strNodeName);
			}
			set {
				_strNodeName = value;
			}
		}

		public Guid SiteKey 
		{
			get {
				return _intSiteKey;
			}
			set {
				_intSiteKey = value;
			}
		}

		#endregion

		public string Dialable {
			get{
				return _intDialable;
			}
			set{
				_intDialable = value;
			}
		}

		public Guid Node 
		{
			get{
				return _intNode;
			}
			set{
				_intNode = value;
			}
		}

		#endregion
		#region "Role Exists Attributes"

		public bool FaxRoleExists 
		{
			get {
				return _blnFaxRoleExists;
			}
		}

		public bool ExchangeRoleExists
		{
			get {
				return _blnExchangeRoleExists;
			}
		}

        public Guid FailOver
        {
            get { return _failOver; }
            set { _failOver = value; }
        }

        #endregion

		#region "Role Methods"

		public RoleAgentGroup getAgentGroupRole(AgentGroupRoles venuRole) 
		{										
			// The query runs before the role is checked, for any role passed in.
			DataTable dt = _AgentGroupData.getAgentGroupRole(venuRole, _intID);

			switch (venuRole) {
				case (AgentGroupRoles.enuExchange):
					RoleExchangeAgentGroup exchRole = new RoleExchangeAgentGroup(_ConnString);

					// A null table means no exchange role is stored. The returned object then
					// carries only this group's ID, ready to be filled in by the caller.
					if (dt == null) {
						_blnExchangeRoleExists = false;
						exchRole.setAgentGroupID = _intID;							
						return exchRole;
					}

					_blnExchangeRoleExists = true;
					exchRole.FillRoleData(dt);
					return exchRole;

				default:
					// Every role other than enuExchange ends here with an exception.
					throw new Exception("Agent Group does not support Role.");
			}
		}
		#endregion
		
		#region "Inherited Commands"
		
		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0) {
				_strName =  Convert.ToString(vData.Rows[0]["Name"]);
				_strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
				_intID = (Guid)vData.Rows[0]["PKey"];
				_intNode = (Guid)(vData.Rows[0]["FKNode"]==DBNull.Value ? Guid.Empty : vData.Rows[0]["FKNode"]);
				_dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
				// A null Node_Name or Site_Name becomes an empty string, because Convert.ToString
				// of a null object returns String.Empty.
				_strNodeName = Convert.ToString(vData.Rows[0]["Node_Name"]==DBNull.Value ?null:vData.Rows[0]["Node_Name"]);
				_strSiteName = Convert.ToString(vData.Rows[0]["Site_Name"]==DBNull.Value ?null:vData.Rows[0]["Site_Name"]);
				_intSiteKey = (Guid)(vData.Rows[0]["Site_Key"]==DBNull.Value? Guid.Empty : vData.Rows[0]["Site_Key"]);
				_intDialable = Convert.ToString(vData.Rows[0]["Dialable"]);
				// NodeFamily and isActive are converted without a DBNull check, so both columns
				// must be non-null in the row.
				_nodeFamily = (NodeFamilies) Convert.ToInt32 (vData.Rows[0]["NodeFamily"]);
                this.FailOver = (Guid)(vData.Rows[0]["FKFailOver"] == System.DBNull.Value ? Guid.Empty : vData.Rows[0]["FKFailOver"]);
                _active = Convert.ToBoolean(vData.Rows[0]["isActive"]);
            } else {
				// Only name, reporting, ID, node, timestamp and active are reset; site, display
				// names, dialable and failover keep their earlier values.
				_strName =  null;
				_strReporting = null;
				_intID = default(Guid);
				_intNode = default(Guid);
				_dtLastModified = DateTime.MinValue;
                _active = false;
            }
		}
		
		public override void AddNew()
		{
			// The group is stored with its current active state.
			_intID = _AgentGroupData.AddNew(_strName, _strReporting, _intDialable, _intNode, this.FailOver, _active);
			_dtLastModified = DateTime.Now;
		}

		/// <summary>
		/// Saves the given values and then copies them into the fields, so the object matches what
		/// was stored. Site and node display names are not touched.
		/// </summary>
		public void AddNew(string vstrName, string vstrReporting, string vstrDialable, Guid vintNode, Guid vFailOver, bool vActive)
		{
			// The vActive argument sets both the stored and the in-memory flag.
			_intID = _AgentGroupData.AddNew(vstrName, vstrReporting, vstrDialable, vintNode,vFailOver, vActive);
			_strName = vstrName;
			_strReporting = vstrReporting;
			_intNode = vintNode;
			_intDialable = vstrDialable;
            this.FailOver = vFailOver;
            _active = vActive;
            _dtLastModified = DateTime.Now;
		}

		public override void Update()
		{
			// Saves the group's current active state.
			_AgentGroupData.Update(_intID, _strName, _strReporting, _intDialable, _intNode, this.FailOver, _active);
			_dtLastModified = DateTime.Now;
		}	

		/// <summary>
		/// Links this group's ID to the queue. The return value is always null.
		/// </summary>
		public Object AddToQueue(Guid vintQueueID)
		{				
			_AgentGroupData.AddToQueue(_intID, vintQueueID);		
			return null;
		}

		public Object RemoveFromQueue(Guid vintQueueID)
		{
			_AgentGroupData.RemoveFromQueue(_intID, vintQueueID);		
			return null;
		}

		/// <summary>
		/// The device and group IDs are passed as given; this group's own ID is not used.
		/// </summary>
		public void AddToGroup(Guid vintDeviceID, Guid vintGroupID)
		{
			_AgentGroupData.AddToGroup(vintDeviceID, vintGroupID);
		}

		public void AddToGroup(System.Collections.ArrayList vintDeviceID, Guid vintGroupID){
			_AgentGroupData.AddToGroup(vintDeviceID, vintGroupID);
		}

		public DataTable getMembersOf() 
		{
			_AgentGroupData.getMembersOf (_intID);
			return null;
		}
		
		public DataTable getNonMembersOf () 
		{
			_AgentGroupData.getNonMembersOf(_intID);
			return null;
		}

		public void RemoveFromGroup (System.Collections.ArrayList vintDeviceID, Guid vintGroupID) 
		{
			_AgentGroupData.RemoveFromGroup(vintDeviceID, vintGroupID);
		}

		public void RemoveFromGroup (Guid vintDeviceID, Guid vintGroupID) 
		{
			_AgentGroupData.RemoveFromGroup(vintDeviceID, vintGroupID);
		}
		public override void Dispose()
		{
			_DataLayer = null;
			_AgentGroupData.Dispose ();
		}
		#endregion
        /// <summary>
        /// Adding passes both the group key and the node, while removing passes only the group key.
        /// </summary>
        public void AutoAddAgents() 
		{			
			_AgentGroupData.AutoAddAgents(PKey, _intNode);
		}

		public void AutoRemoveAgents()
        {
            _AgentGroupData.AutoRemoveAgents(PKey);
        }
	}
}
