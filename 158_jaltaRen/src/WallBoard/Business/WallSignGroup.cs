/*
 * Keeps one wall sign group's settings in memory and moves them to and from a data-layer
 * WallSignGroup object that each constructor creates. The two-argument constructor passes a key to
 * the inherited GetIndividual, while the one-argument constructor leaves the field defaults in
 * place for a new record. AddNew inserts the group and then adds one default sign tied to the new
 * key. CreateDefaultWallSignGroup gives back a site's existing group key, or builds and inserts a
 * group with preset timings when the site has none.
 */
using System;
using jaltaRen.ResourceManagerNS;
using jaltaRen.WallBoard.Data;
using System.Data;
namespace jaltaRen.WallBoard.Business
{
	public class WallSignGroup : BaseBusiness
	{
		
		private jaltaRen.WallBoard.Data.WallSignGroup _WallSignGroupData;
		private string _Name;
		/// <summary>
		/// Starts at 300 for a new object, but CreateDefaultWallSignGroup sets it to 0. FillMe
		/// reads it from the column SecondsToUpdateWallSigns, whose name has no "All".
		/// </summary>
		private int _SecondsToUpdateAllWallSigns = System.Convert.ToInt32(300);
		private System.Guid _FKSite;
		private int _FullRefreshAllWallSigns;
		private int _FullRefreshAllACDVariables;
		private bool _AllTransSingleSign;
		private bool _VariableUpdatesToSingleSign;
		/// <summary>
		/// These three defaults (0, 2 and 3) last only until a setter or FillMe replaces them.
		/// CreateDefaultWallSignGroup sets MinDisplayTimeForAMessage to 0.
		/// </summary>
		private int _MinQuietTimeBetweenAnyUpdateToWallboarder = 0;
		private int _MinDisplayTimeForAMessage = 2;
		private int _MinQuietTimeAfterBeepIsSent = 3;
		
		public int MinQuietTimeAfterBeepIsSent
		{
			get
			{
				return _MinQuietTimeAfterBeepIsSent;
			}
			set
			{
				_MinQuietTimeAfterBeepIsSent = value;
			}
		}
		
		public int MinDisplayTimeForAMessage
		{
			get
			{
				return _MinDisplayTimeForAMessage;
			}
			set
			{
				_MinDisplayTimeForAMessage = value;
			}
		}
		
		public int MinQuietTimeBetweenAnyUpdateToWallboarder
		{
			get
			{
				return _MinQuietTimeBetweenAnyUpdateToWallboarder;
			}
			set
			{
				_MinQuietTimeBetweenAnyUpdateToWallboarder = value;
			}
		}
		
		public bool VariableUpdatesToSingleSign
		{
			get
			{
				return _VariableUpdatesToSingleSign;
			}
			set
			{
				_VariableUpdatesToSingleSign = value;
			}
		}
		
		public bool AllTransSingleSign
		{
			get
			{
				return _AllTransSingleSign;
			}
			set
			{
				_AllTransSingleSign = value;
			}
		}
		
		public int FullRefreshAllACDVariables
		{
			get
			{
				return _FullRefreshAllACDVariables;
			}
			set
			{
				_FullRefreshAllACDVariables = value;
			}
		}
		
		public int FullRefreshAllWallSigns
		{
			get
			{
				return _FullRefreshAllWallSigns;
			}
			set
			{
				_FullRefreshAllWallSigns = value;
			}
		}
		
		public System.Guid SiteID
		{
			get
			{
				return _FKSite;
			}
			set
			{
				_FKSite = value;
			}
		}
		
		public int SecondsToUpdateAllWallSigns
		{
			get
			{
				return _SecondsToUpdateAllWallSigns;
			}
			set
			{
				_SecondsToUpdateAllWallSigns = value;
			}
		}
		
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
		
		
		public WallSignGroup(string vConnectionString, System.Guid vID)
		{
			_ConnectionString = vConnectionString;
			
			_WallSignGroupData = new jaltaRen.WallBoard.Data.WallSignGroup(vConnectionString);
			// Both fields point to the same data object, and both are set before GetIndividual
			// runs in the other constructor.
			_BaseDataObject = _WallSignGroupData;
			GetIndividual(vID);
		}
		
		public WallSignGroup(string vConnectionString)
		{
			_ConnectionString = vConnectionString;
			
			_WallSignGroupData = new jaltaRen.WallBoard.Data.WallSignGroup(vConnectionString);
			_BaseDataObject = _WallSignGroupData;
		}
		
		public override Guid AddNew()
		{
			// The ten values go in this positional order. The returned key must be stored in
			// _iPkey first, because CreateDefaultSign reads _iPkey as the new sign's group.
			_iPkey = _WallSignGroupData.AddNew(_Name, _SecondsToUpdateAllWallSigns, _FKSite, _FullRefreshAllWallSigns, _FullRefreshAllACDVariables, _AllTransSingleSign, _VariableUpdatesToSingleSign, _MinQuietTimeBetweenAnyUpdateToWallboarder, _MinDisplayTimeForAMessage, _MinQuietTimeAfterBeepIsSent);
			// Each group inserted here gets exactly one sign. If this call throws, the group row
			// has already been written.
			CreateDefaultSign();
			return _iPkey;
		}
		
		public override void Update()
		{
			// Writes to the record keyed by _iPkey, which is set only by FillMe or AddNew.
			_WallSignGroupData.Update(_iPkey, _Name, _SecondsToUpdateAllWallSigns, _FKSite, _FullRefreshAllWallSigns, _FullRefreshAllACDVariables, _AllTransSingleSign, _VariableUpdatesToSingleSign, _MinQuietTimeBetweenAnyUpdateToWallboarder, _MinDisplayTimeForAMessage, _MinQuietTimeAfterBeepIsSent);
		}
		
		public override void FillMe(DataTable vData)
		{
			DataRowCollection tDRC = vData.Rows;
			// Only the first row is read. An empty table leaves every field as it was.
			if (tDRC.Count > 0)
			{
				_iPkey = (System.Guid) tDRC[0]["PKey"];
				_Name = tDRC[0]["Name"].ToString();
				_SecondsToUpdateAllWallSigns = System.Convert.ToInt32(tDRC[0]["SecondsToUpdateWallSigns"]);
				_FKSite = (System.Guid) tDRC[0]["FKSite"];
				_FullRefreshAllWallSigns = System.Convert.ToInt32(tDRC[0]["FullRefreshAllWallSigns"]);
				_FullRefreshAllACDVariables = System.Convert.ToInt32(tDRC[0]["FullRefreshAllACDVariables"]);
				// Convert.ToBoolean and Convert.ToInt32 throw on a DBNull column here, because no
				// column is checked for null in this method.
				_AllTransSingleSign = System.Convert.ToBoolean(tDRC[0]["AllTransSingleSign"]);
				_VariableUpdatesToSingleSign = System.Convert.ToBoolean(tDRC[0]["VariableUpdatesToSingleSign"]);
				_MinDisplayTimeForAMessage = System.Convert.ToInt32(tDRC[0]["MinDisplayTimeForAMessage"]);
				_MinQuietTimeAfterBeepIsSent = System.Convert.ToInt32(tDRC[0]["MinQuietTimeAfterBeepIsSent"]);
				_MinQuietTimeBetweenAnyUpdateToWallboarder = System.Convert.ToInt32(tDRC[0]["MinQuietTimeBetweenAnyUpdateToWallBoarder"]);
			}
			tDRC = null;
		}
		
		/// <summary>
		/// When GetAll(SiteKey) returns rows, nothing is created and the first row's PKey is
		/// returned. For example, a site with two groups gets the first group's key back. Only a
		/// site with zero rows gets a new group.
		/// </summary>
		public static Guid CreateDefaultWallSignGroup(string ConnStr, Guid SiteKey)
		{
			jaltaRen.WallBoard.Data.WallSignGroup tObject = new jaltaRen.WallBoard.Data.WallSignGroup(ConnStr);
			DataTable tUTable = tObject.GetAll(SiteKey);
			Guid PKey = Guid.Empty;
			
			if (tUTable.Rows.Count == 0)
			{
				WallSignGroup tBObject = new WallSignGroup(ConnStr);
				jaltaRen.ResourceManagerNS.PFResourceManager rm = new jaltaRen.ResourceManagerNS.PFResourceManager();
				tBObject.Name = rm.GetString("8");
				tBObject.FullRefreshAllACDVariables = 60;
				tBObject.FullRefreshAllWallSigns = 300;
				// The fields not set here keep their defaults, so both boolean flags stay false.
				tBObject.SecondsToUpdateAllWallSigns = 0;
				tBObject.MinDisplayTimeForAMessage = 0;
				tBObject.MinQuietTimeAfterBeepIsSent = 3;
				tBObject.MinQuietTimeBetweenAnyUpdateToWallboarder = 0;
				tBObject.SiteID = SiteKey;
				
				// AddNew also creates the default sign, so only the new-group path adds a sign.
				// Reusing an existing group adds none.
				PKey = tBObject.AddNew();
			}
			else
			{
				PKey = (System.Guid) tUTable.Rows[0]["PKey"];
			}
			
			return PKey;
		}
		
		/// <summary>
		/// Must run after _iPkey holds the inserted group's key, because the sign is linked through
		/// SignGroup.
		/// </summary>
		private void CreateDefaultSign()
		{
			WallSign WallSignObject = new WallSign(_ConnectionString);
			
			jaltaRen.ResourceManagerNS.PFResourceManager rm = new jaltaRen.ResourceManagerNS.PFResourceManager();
			
			WallSignObject.Name = rm.GetString("9");
			// The same fixed port settings string goes to the default sign of every group.
			WallSignObject.PortSettings = "COM;1;9600;8;N;1;";
			WallSignObject.SignGroup = _iPkey;
			
			WallSignObject.AddNew();
		}
	}
}
