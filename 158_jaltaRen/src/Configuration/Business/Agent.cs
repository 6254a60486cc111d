/*
 * Holds one agent: first and last name, reporting value, site, optional employee link, master
 * agent, node list, failover key and active flag. Persistence goes through a Data.Agent object
 * that is built with a security role and stored as the base _DataLayer. Loading reads the agent
 * row and then queries the agent's nodes into a SortedList. Saving passes that list back together
 * with the scalar fields. AddNew chooses between two data-layer overloads depending on whether an
 * employee is linked.
 */
using System;
using System.Collections;
using System.Data;

namespace jaltaRen.Configuration.Business
{

    public class Agent : BaseBelongsToGroup
	{						

		#region Data Members
		
		private Data.Agent _AgentData;		
		private Guid _intEmployeeID;
		/// <summary>
		/// Keyed by node PKey, with the node name as the value. FillMe adds to it, and AddNew and
		/// Update pass it to the data layer.
		/// </summary>
		private SortedList _hlstNodes;		
		private Guid _intSite;
		private Guid _iFKNode;
		private Guid _iFKFailOver;
		private Guid _iFKMasterAgent;
		private string _sFirstName;
		private string _sLastName;

		#endregion
		
		#region Properties

		public string FirstName {			
			get {
				return _sFirstName;
			}
			set {
				_sFirstName = value;
			}
		}

		public string LastName {			
			get {
				return _sLastName;
			}
			set {
				_sLastName = value;
			}
		}

		/// <summary>
		/// Read-only; it changes only in FillMe or when AddNew makes the agent its own master.
		/// </summary>
		public Guid MasterAgentID {			
			get {
				return _iFKMasterAgent;
			}			
		}

		public Guid NodeID {			
			get {
				return _iFKNode;
			}
			set {
				_iFKNode = value;
			}
		}
		public Guid SiteID {			
			get {
				return _intSite;
			}
			set {
				_intSite = value;
			}
		}

		public Guid EmployeeID {			
			get {
				return _intEmployeeID;
			}
			set {
				_intEmployeeID = value;
			}
		}

		public SortedList Nodes {			
			get {
				return _hlstNodes;
			}
			set {
				_hlstNodes = value;
			}
		}

		public Guid FailOver {
			get {
				return _iFKFailOver;
			}
			set {
				_iFKFailOver = value;
			}
		}

		#endregion
		
        #region Constructors
		
		public Agent(string vstrConnString, Guid iSecurityRole) 
		{		
			// The node list and the empty employee key are set up before getIndividual, so a load
			// has a list to add nodes into.
			_hlstNodes = new SortedList();
			_ConnString = vstrConnString;
            _AgentData = new Data.Agent(_ConnString, iSecurityRole);
			_DataLayer = _AgentData;
			_intEmployeeID = Guid.Empty;			
		}	

		public Agent(Guid vintAgentID, string vstrConnString, Guid iSecurityRole) 
		{			
			_hlstNodes = new SortedList();
			_ConnString = vstrConnString;
            _AgentData = new Data.Agent(_ConnString, iSecurityRole);
			_DataLayer = _AgentData;
			_intEmployeeID = Guid.Empty;			
			getIndividual (vintAgentID);
		}

		#endregion
		
		#region Inherited Commands
		
		public override void AddNew()
		{
			// An empty employee key selects the overload without an employee argument. The two
			// overloads take nodes, master agent and site in different positions.
			if (_intEmployeeID.Equals( Guid.Empty)) {
				_intID = _AgentData.AddNew(_sFirstName, _sLastName, _strReporting, _intSite, _iFKMasterAgent, _hlstNodes, _active);
			} else {
				_intID = _AgentData.AddNew(_sFirstName, _sLastName, _strReporting, _hlstNodes, _iFKMasterAgent, _intSite, _intEmployeeID, _active);
			}
			
			// An agent saved without a master becomes its own master: the new ID is copied into
			// _iFKMasterAgent. This happens only in memory, after the insert.
			if (_iFKMasterAgent.Equals(Guid.Empty)) {
				_iFKMasterAgent = _intID;
			}
			_dtLastModified = DateTime.Now;
		}

		public override void Update()
		{
			// This saves the agent with its current Active value. Node and
			// failover keys are not passed.
			_AgentData.Update(_intID, _sFirstName, _sLastName, _strReporting, _intEmployeeID, _iFKMasterAgent, _hlstNodes, _intSite, _active);
			_dtLastModified = DateTime.Now;
		}

		protected override void FillMe(DataTable vData)
		{
			DataTable dt;
			int x;

			if (vData.Rows.Count > 0)
            {
				_dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
				_intID = (Guid)vData.Rows[0]["PKey"];
				// The display name is "FirstName LastName", joined with one space.
				_strName = Convert.ToString(vData.Rows[0]["FirstName"] + " " + vData.Rows[0]["LastName"]);
                _strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
				_intEmployeeID = (Guid)(vData.Rows[0]["FKEmployee"] == System.DBNull.Value ? System.Guid.Empty : vData.Rows[0]["FKEmployee"]);
				// FKSite and FKNode are cast without a DBNull check, so the row must carry
				// non-null values for both columns.
				_intSite = (Guid) vData.Rows[0]["FKSite"];
				_iFKMasterAgent = (Guid)(vData.Rows[0]["FKMasterAgent"] == System.DBNull.Value ? System.Guid.Empty : vData.Rows[0]["FKMasterAgent"]);
				_sFirstName = Convert.ToString(vData.Rows[0]["FirstName"]);
				_sLastName = Convert.ToString(vData.Rows[0]["LastName"]);
				_iFKNode = (Guid)vData.Rows[0]["FKNode"];
				_iFKFailOver = (Guid)((vData.Rows[0]["FKFailOver"] == System.DBNull.Value) ? Guid.Empty : vData.Rows[0]["FKFailOver"]);

				//Set the Nodes
				dt = _AgentData.getAgentNodes(_strReporting, _iFKMasterAgent, _intSite);

				for (x = 0; x <= dt.Rows.Count - 1; x++) {
					// SortedList.Add throws on a duplicate key, so each node PKey may appear only
					// once in the list.
					_hlstNodes.Add(dt.Rows[x]["PKey"], dt.Rows[x]["Name"]);
				}
                // A null isActive is read as inactive.
                _active = Convert.ToBoolean(vData.Rows[0]["isActive"] == System.DBNull.Value ? false : vData.Rows[0]["isActive"]);

				dt = null;
			}
			else {
				_dtLastModified = DateTime.MinValue;
				_intID = default(Guid);
				_strName = null;
				_strReporting = null;
				_intEmployeeID = default(Guid);
				// After a lookup that finds no row, Nodes returns null rather than an empty list.
				_hlstNodes = null;
				_sFirstName = null;
				_sLastName = null;
                _active = false;
			}
		}

		public override void Dispose()
		{
			_DataLayer = null;
			_AgentData.Dispose ();
		}

		#endregion

		#region Static Class Methods

		public static void SetAgentsToEmployeeName(Guid EmpPkey, string connStr, Guid secRole)
		{
            Data.Agent AgentData = new Data.Agent(connStr, secRole);
            try {
                AgentData.SetAgentsToEmployeeName(EmpPkey);
            } finally {
                AgentData.Dispose();
            }

		}

		#endregion
	}
}
