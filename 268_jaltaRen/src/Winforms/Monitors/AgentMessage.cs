/*
 * Holds the identity, node, name and extension of one agent and builds such records from the
 * configuration tables of an application data set. Lookups cascade: a queue key yields agent
 * groups, each group yields agent keys, and GetFromAgentPK turns each agent key into one message,
 * also reading the optional state and shift tables for the extension. The node key later selects a
 * media label from string resources, and the agent ID together with that label forms a login menu
 * caption.
 */
using System;
using System.Resources;
using System.Collections;
using System.Data;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Contains data used to login and control an agent.
	/// </summary>
	public class AgentMessage
	{
		private Guid deviceID;
		private string name;
		private Guid media;
		private string agentID;
		private string extensionID;
		private string mkbCode;

		/// <summary>
		/// Identifies the context in which this class is instantiated.
		/// </summary>
		public int ReqID;

		/// <summary>
		/// Node type numbers compared against the node's FKNodeType in GetMediaType; a type found
		/// in none of these arrays is labelled as voice.
		/// </summary>
		private readonly int[] FaxMedia = new int[] {17};
		private readonly int[] ChatMedia = new int[] {14};
		private readonly int[] EmailMedia = new int[] {7};

		/// <summary>
		/// Basic Constructor
		/// </summary>
		public AgentMessage()
		{
			media = Guid.Empty;
			agentID = string.Empty;
			extensionID = string.Empty;
			name = string.Empty;
			ReqID = 0;
			mkbCode = string.Empty;
		}
		/// <summary>
		/// Copy Constructor
		/// </summary>
		public AgentMessage(AgentMessage copy)
		{
			// Every copied field is a Guid, string or int, so the copy shares no mutable state
			// with the source.
			media = copy.media;
			agentID = copy.agentID;
			extensionID = copy.extensionID;
			name = copy.name;
			ReqID = copy.ReqID;
			deviceID = copy.deviceID;
			mkbCode = copy.mkbCode;
		}

		public static AgentMessage[] GetFromQueuePK(int queuePK, ApplicationData ds) 
		{
			ArrayList a = new ArrayList();
			// Each membership row of the queue adds all agents of its group, so an agent in two
			// matching groups appears twice in the result.
			DataView dv = new DataView(ds.tblConfig_QueueAgentGroupMembers);
			dv.Sort="FKQueue";
			dv.RowFilter = "FKQueue = " + queuePK.ToString();;
			foreach (DataRowView r in dv) 
			{
				int pk = (int)r["FKAgentGroup"];
				a.AddRange(AgentMessage.GetFromAgentGroupPK(pk,ds));
			}
			return (AgentMessage[])a.ToArray(typeof(AgentMessage));
		}

		public static AgentMessage[] GetFromAgentGroupPK(int agentGroupPK, ApplicationData ds) 
		{
			ArrayList a = new ArrayList();
			DataView dv = new DataView(ds.tblConfig_AgentGroupMembers);

			dv.Sort="FKAgentGroup";
			dv.RowFilter = "FKAgentGroup = " + agentGroupPK.ToString();
			foreach (DataRowView r in dv) 
			{
				Guid pk = (Guid)r["FKAgent"];
				a.Add(AgentMessage.GetFromAgentPK(pk,ds));
			}
			return (AgentMessage[])a.ToArray(typeof(AgentMessage));
		}

		public static AgentMessage[] GetFromAgentID(string agentID, ApplicationData ds)
		{
			ArrayList a = new ArrayList();
			DataView dv = new DataView(ds.tblConfig_Agent);
			dv.Sort="Reporting";
			// Single quotes are doubled so the ID stays one RowFilter string literal, e.g. O'Neil
			// becomes 'O''Neil'; a null ID filters on the empty string.
			dv.RowFilter = string.Format("{0} = '{1}'", "Reporting", (agentID ?? string.Empty).Replace("'", "''"));
			foreach (DataRowView r in dv) 
			{
				Guid pk = (Guid)r["PKey"];
				a.Add(AgentMessage.GetFromAgentPK(pk,ds));
			}
			return (AgentMessage[])a.ToArray(typeof(AgentMessage));
		}

		public static AgentMessage GetFromAgentPK(Guid agentPK, DataSet ds)
		{
			AgentMessage a = new AgentMessage();
			string lExtensionString = string.Empty;
			DataView dv = new DataView(ds.Tables["tblConfig_Agent"]);
			dv.RowFilter = "PKey = '" + agentPK.ToString() + "'";
			DataView state = null;

			if (ds.Tables.Contains("tblState")) 
			{
				state = new DataView(ds.Tables["tblState"]);
				state.RowFilter = "PKey = '" + agentPK.ToString() + "'";
			}

			if (ds.Tables.Contains("AgentShift")) 
			{
				DataView shift = new DataView(ds.Tables["AgentShift"]);
				shift.RowFilter = "PKey = '" + agentPK.ToString() + "'";
				// Indexing the filtered view throws when no shift row matches, and the catch turns
				// that case into an empty extension.
				try
				{
					lExtensionString = shift[0]["Extension"].ToString();
				}
				catch (Exception)
				{
					lExtensionString = string.Empty;
				}
			}

			// When no agent row matches, the message keeps its default empty fields and an empty
			// device ID but still takes any shift extension.
			if (dv.Count>0) 
			{ 
				DataRowView row = dv[0];
				a.deviceID = agentPK;
				a.agentID = row["Reporting"].ToString();
				a.media = (Guid)row["FKNode"];
				a.name = (string)row["FullName"];
				// A non-null Extension in the state table overrides the shift extension.
				if (state != null && state.Count>0) 
				{
					DataRowView row2 =  state[0];
					if (!(row2["Extension"] is DBNull))
						lExtensionString = (string)row2["Extension"];
				}
			}
			a.extensionID = lExtensionString;
			return a;
		}

		/// <summary>
		/// retrieve identifying guid
		/// </summary>
		public Guid DeviceID
		{
			set
			{
				deviceID = value;
			}
			get
			{
				return deviceID;
			}
		}

		public string LoginMenuName 
		{
			get
			{
				return string.Format("{0} :{1}", agentID, name);
			}
		}

		public string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}
		}

		public Guid Media
		{
			set
			{
				media = value;
			}
			get
			{
				return media;
			}
		}

		public string AgentID
		{
			set
			{
				agentID = value;
			}
			get
			{
				return agentID;
			}
		}

		public string ExtensionID
		{
			set
			{
				extensionID = value;
			}
			get
			{
				// An empty extension falls back to the agent ID, e.g. an agent with ID 1234 and no
				// extension reports 1234.
				if (extensionID == string.Empty)
				{
					return agentID;
				}
				else
				{
					return extensionID;
				}
			} 
		}

		public string MakeBusyCode 
		{
			set 
			{
				mkbCode = value;
			}
			get 
			{
				return mkbCode;
			}
		}

		public string GetMediaType(ApplicationData aCccData)
		{
			ResourceManager rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", this.GetType().Assembly);
			string lMedia = string.Empty;

			ApplicationData.tblEnterpriseConfig_NodeRow lNetworkRow = aCccData.tblEnterpriseConfig_Node.FindByPkey(this.media);

			int nodeType = lNetworkRow.FKNodeType;

			// The three loops run in order and each match overwrites lMedia, so a type listed in
			// several arrays ends with the label of the last match.
			foreach (int test in this.FaxMedia)
			{
				if (test == nodeType)
				{
					lMedia = rm.GetString("FAX_MEDIA");
				}
			}

			foreach (int test in this.ChatMedia)
			{
				if (test == nodeType)
				{
					lMedia = rm.GetString("CHAT_MEDIA");
				}
			}

			foreach (int test in this.EmailMedia)
			{
				if (test == nodeType)
				{
					lMedia = rm.GetString("EMAIL_MEDIA");
				}
			}

			if (lMedia == string.Empty)
				lMedia = rm.GetString("VOICE_MEDIA");

			return lMedia;
		}

		public string GetLoginMenuName(ApplicationData aCccData)
		{
			// Formats as the agent ID, a space, a colon, then the media label in brackets.
			return string.Format("{0} :[{1}]", agentID, GetMediaType(aCccData));
		}
	}
}
