using System;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// A trunk group with call-costing settings. A newly created group starts with costing turned
    /// on, no carrier plans and an empty carrier ID.
    /// </summary>
    public class TrunkGroup : jaltaRen.Configuration.Business.BaseGroupDeviceBusiness
    {
		#region Variables
		private jaltaRen.Configuration.Data.TrunkGroup _TrunkGroupData;

		//flag for cost accounting true or false
        private bool _CallCosting_DoNotCostCalls;//this is different from Agents.isEnabled property - it refers to something totally different! :-)
        private bool _CallCosting_IsIntraSwitch;//if ISC set to true it is the Intra Switch Cost setting
        private System.Guid _CallCosting_InboundCarrierPlan;//the Caller Carrier Plan
        private System.Guid _CallCosting_OutboundCarrierPlan;//the DialedCarrierPlan
        private string _CallCosting_CCMICarrierID;//the CallerCarrierID - this is a String Property - used FYI only and does not affect cost accounting
        private System.Guid _nodeType;
		
		#endregion

		
		#region Properties
        /// <summary>
        ///     'this is a string value representing a textual identifier
        ///       of a carrier - used FYI only and does not affect cost accounting
        ///  </summary>
        public string CallCosting_CCMICarrierID
        {
            get
            {
                return _CallCosting_CCMICarrierID;
            }
            set
            {
                _CallCosting_CCMICarrierID = value;
            }
        }

        //the following two properties are self explanatory - there are object refs to carrier plans - pkeys

        public System.Guid CallCosting_OutboundCarrierPlan
        {
            get
            {
                return _CallCosting_OutboundCarrierPlan;
            }
            set
            {
                _CallCosting_OutboundCarrierPlan = value;
            }
        }

        public System.Guid CallCosting_InboundCarrierPlan
        {
            get
            {
                return _CallCosting_InboundCarrierPlan;
            }
            set
            {
                _CallCosting_InboundCarrierPlan = value;
            }
        }

        public bool CallCosting_IsIntraSwitch
        {
            get
            {
                return _CallCosting_IsIntraSwitch;
            }
            set
            {
                _CallCosting_IsIntraSwitch = value;
            }
        }

        public bool CallCosting_DoNotCostCalls
        {
            get
            {
                return _CallCosting_DoNotCostCalls;
            }
            set
            {
                _CallCosting_DoNotCostCalls = value;
            }
        }

        public System.Guid NodeType
        {
            get
            {
                return _nodeType;
            }
            set
            {
                _nodeType = value;
            }
        }
        #endregion

		#region Constructors
		public TrunkGroup(string vstrConnString)
		{
			//Default Values
			_CallCosting_DoNotCostCalls = false; //this is different from Agents.isEnabled property - it refers to something and is not related to the agents
			_CallCosting_IsIntraSwitch = false;//if ISC set to true it is the Intra Switch Cost setting
			_CallCosting_InboundCarrierPlan = System.Guid.Empty;//the Caller Carrier Plan
			_CallCosting_OutboundCarrierPlan = System.Guid.Empty;//the DialedCarrierPlan
			_CallCosting_CCMICarrierID = string.Empty;//the CallerCarrierID - this is a String Property - used FYI only and does not affect cost accounting
            _nodeType = System.Guid.Empty;
			
			_ConnString = vstrConnString;
			_TrunkGroupData = new jaltaRen.Configuration.Data.TrunkGroup(_ConnString);
			_DataLayer = _TrunkGroupData;
		}
		
		public TrunkGroup(System.Guid vintTrunkGroupID, string vstrConnString)
		{
			//Default Values
			_CallCosting_DoNotCostCalls = false; //this is different from Agents.isEnabled property - it refers to something and is not related to the agents
			_CallCosting_IsIntraSwitch = false;//if ISC set to true it is the Intra Switch Cost setting
			_CallCosting_InboundCarrierPlan = System.Guid.Empty;//the Caller Carrier Plan
			_CallCosting_OutboundCarrierPlan = System.Guid.Empty;//the DialedCarrierPlan
			_CallCosting_CCMICarrierID = string.Empty;//the CallerCarrierID - this is a String Property - used FYI only and does not affect cost accounting
            _nodeType = System.Guid.Empty;

			_ConnString = vstrConnString;
			_TrunkGroupData = new jaltaRen.Configuration.Data.TrunkGroup(_ConnString);
			_DataLayer = _TrunkGroupData;
			this.getIndividual(vintTrunkGroupID); //fill properties
		}
		#endregion
		
		#region FunctionsSubs
        /// <summary>
        /// Adds trunks to the group stored under this PKey, so the group must be saved first.
        /// </summary>
        public void AutoAddTrunks()
        {
            _TrunkGroupData.AutoAddTrunks(this.PKey);
        }
            
        /// <Summary>
        ///     Adds the trunks of the given media server to this trunk group;
        ///     with an empty media server key the parameterless overload is used
        ///  </Summary>
        public void AutoAddTrunks(System.Guid MediaServerId)
        {
            if (MediaServerId.Equals(System.Guid.Empty))
            {
                this.AutoAddTrunks();
            }
            else
            {
                _TrunkGroupData.AutoAddTrunks(this.PKey, MediaServerId);
            }
        }

        public void AutoRemoveTrunks()
        {
            _TrunkGroupData.AutoRemoveTrunks(this.PKey);
        }
			
        /// <Summary>
        ///     Removes the trunks of the given media server from this trunk group;
        ///     with an empty media server key the parameterless overload is used
        ///  </Summary>
        public void AutoRemoveTrunks(System.Guid MediaServerId)
        {
            if (MediaServerId.Equals(System.Guid.Empty))
            {
                this.AutoRemoveTrunks();
            }
            else
            {
                _TrunkGroupData.AutoRemoveTrunks(this.PKey, MediaServerId);
            }
        }

        /// <summary>
        /// Uses the PKey argument, not this object's key.
        /// </summary>
        public void AutoRemoveTrunksExceptFromMediaServer(System.Guid PKey, System.Guid MediaServerId)
        {
            _TrunkGroupData.AutoRemoveTrunksExceptFromMediaServer(PKey, MediaServerId);
        }

        public bool HasTrunkGroupWithNoAssociatedMediaServer()
        {
            // The data layer returns a number; only the value 1 counts as true.
            return _TrunkGroupData.HasTrunkGroupWithNoAssociatedMediaServer() == 1;
        }

		#endregion

		#region Main Functions

		//Add/Update/FillMe
		public override void AddNew()
		{
			_intID = _TrunkGroupData.AddNew(_strName, _strReporting, _CallCosting_DoNotCostCalls, _CallCosting_IsIntraSwitch, _CallCosting_InboundCarrierPlan, _CallCosting_OutboundCarrierPlan, _CallCosting_CCMICarrierID, _nodeType);
			_dtLastModified = System.DateTime.Now;
		}

		/// <summary>
		/// Uses the current costing fields, but vnodeType is not stored in _nodeType, so NodeType
		/// keeps its earlier value.
		/// </summary>
		public void AddNew(string vstrName, string vstrReporting, System.Guid vnodeType)
		{
            _intID = _TrunkGroupData.AddNew(vstrName, vstrReporting, _CallCosting_DoNotCostCalls, _CallCosting_IsIntraSwitch, _CallCosting_InboundCarrierPlan, _CallCosting_OutboundCarrierPlan, _CallCosting_CCMICarrierID, vnodeType);
			//same code as above
			_strName = vstrName;
			_strReporting = vstrReporting;
			_dtLastModified = System.DateTime.Now;
		}
		
		
		public override void Update()
		{
			_TrunkGroupData.Update(_intID, _strName, _strReporting, _CallCosting_DoNotCostCalls, _CallCosting_IsIntraSwitch, _CallCosting_InboundCarrierPlan, _CallCosting_OutboundCarrierPlan, _CallCosting_CCMICarrierID, _nodeType);
			_dtLastModified = System.DateTime.Now;
		}

		protected override void FillMe(System.Data.DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
                _dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
                _intID = (System.Guid)vData.Rows[0]["PKey"];
                _strName = Convert.ToString(vData.Rows[0]["Name"]);
                _strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
                _CallCosting_DoNotCostCalls = Convert.ToBoolean(vData.Rows[0]["CallCosting_DoNotCostCalls"]);
                _CallCosting_IsIntraSwitch = Convert.ToBoolean(vData.Rows[0]["CallCosting_IsIntraSwitch"]);
                // When a column is DBNull the field keeps its current value, which is the
                // constructor default on a first load, rather than being reset.
                if (vData.Rows[0]["CallCosting_InboundCarrierPlan"] != System.DBNull.Value)
				{
                    _CallCosting_InboundCarrierPlan = (System.Guid)vData.Rows[0]["CallCosting_InboundCarrierPlan"];
				}
                if (vData.Rows[0]["CallCosting_OutboundCarrierPlan"] != System.DBNull.Value)
				{
                    _CallCosting_OutboundCarrierPlan = (System.Guid)vData.Rows[0]["CallCosting_OutboundCarrierPlan"];
				}
                if (vData.Rows[0]["CallCosting_CCMICarrierID"] != System.DBNull.Value)
				{
                    _CallCosting_CCMICarrierID = Convert.ToString(vData.Rows[0]["CallCosting_CCMICarrierID"]);
				}
                // The FKNode column is loaded into NodeType.
                NodeType = vData.Rows[0]["FKNode"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)vData.Rows[0]["FKNode"];

			}
			else
			{
				// Not in database (probably been deleted by another user)
				// Reset all fields in this object to indicate this.
				_dtLastModified = System.DateTime.MinValue;
                _intID = new System.Guid();
				_strName = null;
				_strReporting = null;
			}
		}

		public override void Dispose()
        {
                _DataLayer = null;
                _TrunkGroupData.Dispose();
        }
		#endregion
		
    }
}
