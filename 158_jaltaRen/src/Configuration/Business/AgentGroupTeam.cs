/*
 * Holds an agent group team, which has only a name and a reporting value, through a
 * Data.AgentGroupTeam object stored as the base _DataLayer. Besides load, insert and update, it
 * can ask the data layer to add or remove agent groups automatically for this team, optionally
 * limited to one media server.
 */
using System;
using System.Data;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.Business
{
	public class AgentGroupTeam : BaseGroupDeviceBusiness
	{					
		//Data Members
		private Data.AgentGroupTeam _AgentGroupTeamData;

		#region "Common Properties and Methods"

		public AgentGroupTeam(string vstrConnString) 
		{	
			_ConnString = vstrConnString;			
			_AgentGroupTeamData = new Data.AgentGroupTeam(_ConnString);
			_DataLayer = _AgentGroupTeamData ;
		}	

		public AgentGroupTeam(Guid vintAgentGroupTeamID, string vstrConnString) 
		{			
			_ConnString = vstrConnString;			
			_AgentGroupTeamData = new Data.AgentGroupTeam(_ConnString);
			_DataLayer = _AgentGroupTeamData ;		
			getIndividual (vintAgentGroupTeamID);
		}

		#endregion

		public void AutoAddAgentGroups() 
		{			
			_AgentGroupTeamData.AutoAddAgentGroups(this.PKey);
		}

        /// <summary>
        /// A Guid.Empty media server falls back to the unfiltered call, so "no server" means all
        /// groups for this team.
        /// </summary>
        public void AutoAddAgentGroups(Guid MediaServerId)
        {
            if (MediaServerId.Equals(Guid.Empty))
            {
                AutoAddAgentGroups();
            }
            else
            {
                _AgentGroupTeamData.AutoAddAgentGroups(PKey, MediaServerId);
            }
        }

		public void AutoRemoveAgentGroups()
		{
			_AgentGroupTeamData.AutoRemoveAgentGroups(PKey);
		}
        public void AutoRemoveAgentGroups(Guid MediaServerId)
        {
            if (MediaServerId.Equals(Guid.Empty))
            {
                AutoRemoveAgentGroups();
            }
            else
            {
                _AgentGroupTeamData.AutoRemoveAgentGroups (PKey, MediaServerId);
            }
        }
		#region "Inherited Commands"
		
		public override void AddNew()
		{
			_intID = _AgentGroupTeamData.AddNew(_strName, _strReporting);
			_dtLastModified = DateTime.Now;
		}

		/// <summary>
		/// Saves the given values, then copies them into the fields so the object matches the new
		/// row.
		/// </summary>
		public void AddNew(string vstrName, string vstrReporting)
		{
			_intID = _AgentGroupTeamData.AddNew(vstrName, vstrReporting);
			_strName = vstrName;
			_strReporting = vstrReporting;
			_dtLastModified = DateTime.Now;
		}
		
		public override void Update()
		{			
			_AgentGroupTeamData.Update(_intID, _strName, _strReporting);
			_dtLastModified = DateTime.Now;
		}	

		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				_dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
				_intID = (Guid)vData.Rows[0]["PKey"];
				_strName = Convert.ToString(vData.Rows[0]["Name"]);
				_strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
			}
			else
			{
				// An empty table clears all four fields, leaving the team with the default Guid as
				// its ID.
				_dtLastModified = DateTime.MinValue;
				_intID = default(Guid);
				_strName = null;
				_strReporting = null;
			}
		}

		public override void Dispose()
		{
			_DataLayer = null;
			_AgentGroupTeamData.Dispose ();
		}
		#endregion		
	}
}
