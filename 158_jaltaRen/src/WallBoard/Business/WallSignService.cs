/*
 * Represents a site's wallboard service row: the assigned computer, online state, priority-message
 * settings and countdown, plus the log, the load date and the error count that only FillMe fills.
 * The row is keyed by site, because FillMe copies FKSite into _iPkey and Update writes by that
 * key. AddNew inserts the row and then seeds the site with a default group (reused if one exists),
 * a new default message and a default plan that links the two. Both CreateDefaultWallBoarderSite
 * overloads set a countdown of 300 and call AddNew.
 */
using System;
using jaltaRen.WallBoard.Data;
using System.Data;
namespace jaltaRen.WallBoard.Business
{
	public class WallSignService : BaseBusiness
	{
		
		/// <summary>
		/// Guid.Empty means no computer. It stays that way when the overload without a computer is
		/// used, and FillMe sets it again for a DBNull FKComputerName.
		/// </summary>
		private System.Guid _ComputerNamePkey = System.Guid.Empty;
		private DateTime _DateAssigned;
		private jaltaRen.WallBoard.Data.WallSignService _WallSignService;
		private Guid _FKSite;
		private string _ComputerName;
		private bool _OnLine;
		private Guid _FKPriorityMessagePkey;
		private bool _PriorityMessageActive;
		private DateTime _LastLoadDBDate;
		private string _LoadDBLog;
		private int _ErrorsOnResponse;
		/// <summary>
		/// Holds the whole table last passed to FillMe with at least one row. It is null until
		/// then.
		/// </summary>
		private DataTable _data;
		private bool _PriorityMessageBeep;
		private int _CountDown;
		
		public bool PriorityMessageBeep
		{
			get
			{
				return _PriorityMessageBeep;
			}
			set
			{
				_PriorityMessageBeep = value;
			}
		}
		public System.Data.DataTable Data
		{
			get
			{
				return _data;
			}
		}
		
		public int ErrorsOnResponse
		{
			get
			{
				return _ErrorsOnResponse;
			}
		}
		
		public string LoadDBLog
		{
			get
			{
				return _LoadDBLog;
			}
		}
		
		public System.DateTime LastLoadDBDate
		{
			get
			{
				return _LastLoadDBDate;
			}
		}
		
		public bool OnLine
		{
			get
			{
				return _OnLine;
			}
			set
			{
				_OnLine = value;
			}
		}
		
		public string ComputerName
		{
			get
			{
				return _ComputerName;
			}
		}
		
		public DateTime DateAssigned
		{
			get
			{
				return _DateAssigned;
			}
			set
			{
				_DateAssigned = value;
			}
		}
		
		public Guid ComputerNamePkey
		{
			get
			{
				return _ComputerNamePkey;
			}
			set
			{
				_ComputerNamePkey = value;
			}
		}
		
		public Guid SiteKey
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
		
		public bool PriorityMessageActive
		{
			get
			{
				return _PriorityMessageActive;
			}
			set
			{
				_PriorityMessageActive = value;
			}
		}
		
		public Guid FKPriorityMessagePkey
		{
			get
			{
				return _FKPriorityMessagePkey;
			}
			set
			{
				_FKPriorityMessagePkey = value;
			}
		}
		
		public int CountDown
		{
			get
			{
				return _CountDown;
			}
			set
			{
				_CountDown = value;
			}
		}
		
		#region "Constructors..."
		public WallSignService(string vConnectionString, System.Guid vID)
		{
			_ConnectionString = vConnectionString;
			_WallSignService = new jaltaRen.WallBoard.Data.WallSignService(vConnectionString);
			_BaseDataObject = _WallSignService;
			GetIndividual(vID);
		}
		
		public WallSignService(string vConnectionString)
		{
			_ConnectionString = vConnectionString;
			_WallSignService = new jaltaRen.WallBoard.Data.WallSignService(vConnectionString);
			_BaseDataObject = _WallSignService;
		}
		#endregion
		#region "Method overrides..."
		
		public override Guid AddNew()
		{
			// The key returned by the data layer is not kept, so _iPkey is not set by this call.
			_WallSignService.AddNew(_FKSite, _ComputerNamePkey, _PriorityMessageActive, _FKPriorityMessagePkey, _PriorityMessageBeep, _CountDown);
			
			// new Guid() equals Guid.Empty, so callers of AddNew always get the empty key back.
			Guid OthersKey = new Guid();
			// The group and message keys must exist before CreateDefaultSignPlan runs, because the
			// plan is built from both.
			Guid Group1Key = WallSignGroup.CreateDefaultWallSignGroup(_ConnectionString, SiteKey);
			Guid Message1Key = WallSignMessage.CreateDefaultSignMessage(_ConnectionString, SiteKey);
			
			WallSignPlan.CreateDefaultSignPlan(_ConnectionString, SiteKey, Group1Key, Message1Key);
			
			return OthersKey;
		}
		
		public override void FillMe(DataTable vData)
		{
			// An empty table leaves every field unchanged, including _data.
			if (vData.Rows.Count > 0)
			{
				_data = vData;
				// PKey and SiteKey both come from FKSite, so Update addresses the row by site.
				// Setting SiteKey after a load does not change the key Update uses.
				_iPkey = (System.Guid) vData.Rows[0]["FKSite"];
				_FKSite = (System.Guid) vData.Rows[0]["FKSite"];
				// Nullable columns get fallbacks: Guid.Empty, an empty string, false, 1900-01-01,
				// and -1 for the error count. The -1 keeps a missing count apart from zero errors.
				_ComputerNamePkey = (System.Guid) (((vData.Rows[0]["FKComputerName"] == System.DBNull.Value)?System.Guid.Empty:vData.Rows[0]["FKComputerName"]));
				// DateAssigned, OnLine, PriorityMessageBeep and CountDown have no DBNull check, so
				// a null in any of them makes the Convert call throw.
				_DateAssigned = System.Convert.ToDateTime(vData.Rows[0]["DateAssigned"]);
				_ComputerName = System.Convert.ToString(((vData.Rows[0]["ComputerName"] == System.DBNull.Value)?string.Empty:vData.Rows[0]["ComputerName"]));
				_OnLine = System.Convert.ToBoolean(vData.Rows[0]["OnLine"]);
				_PriorityMessageActive = System.Convert.ToBoolean((((vData.Rows[0]["PriorityMessageActive"] == System.DBNull.Value))?false:vData.Rows[0]["PriorityMessageActive"]));
				_FKPriorityMessagePkey = (System.Guid) (((vData.Rows[0]["FKPriorityMessage"] == System.DBNull.Value)?System.Guid.Empty:vData.Rows[0]["FKPriorityMessage"]));
				_LastLoadDBDate = System.Convert.ToDateTime(((vData.Rows[0]["dbLastLoaded"] == System.DBNull.Value)?new DateTime(1900, 1, 1):vData.Rows[0]["dbLastLoaded"]));
				_LoadDBLog = System.Convert.ToString(((vData.Rows[0]["dbLoadedLog"] == System.DBNull.Value)?string.Empty:vData.Rows[0]["dbLoadedLog"]));
				_ErrorsOnResponse = System.Convert.ToInt32(((vData.Rows[0]["ErrorsInResponding"] == System.DBNull.Value)?-1:vData.Rows[0]["ErrorsInResponding"]));
				
				_PriorityMessageBeep = System.Convert.ToBoolean(vData.Rows[0]["PriorityMessageBeep"]);
				_CountDown = System.Convert.ToInt32(vData.Rows[0]["CountDown"]);
			}
		}
		
		public override void Update()
		{
			// DateAssigned and SiteKey are not sent, so Update does not save changes to them.
			_WallSignService.Update(_iPkey, _ComputerNamePkey, _PriorityMessageActive, _FKPriorityMessagePkey, _PriorityMessageBeep, _CountDown, _OnLine);
		}
		#endregion
		#region "Shared routines..."
		
		public static void FlushWallSignResponse(System.Guid SitePkey, string DBConnection)
		{
			// The data-layer method takes the connection string first, which is the reverse of
			// this method's parameter order.
			jaltaRen.WallBoard.Data.WallSignService.FlushWallSignResponse(DBConnection, SitePkey);
			return ;
		}
		
		/// <summary>
		/// Each call inserts a service row and runs the seeding in AddNew, so each call also
		/// inserts another default message.
		/// </summary>
		public static void CreateDefaultWallBoarderSite(string ConnStr, Guid SiteKey)
		{
			WallSignService tBusWSSite = new WallSignService(ConnStr);
			tBusWSSite.SiteKey = SiteKey;
			tBusWSSite.CountDown = 300;
			
			tBusWSSite.AddNew();
			
			return ;
		}
		
		public static void CreateDefaultWallBoarderSite(string ConnStr, Guid SiteKey, Guid ComputerID)
		{
			WallSignService tBusWSSite = new WallSignService(ConnStr);
			tBusWSSite.SiteKey = SiteKey;
			tBusWSSite.ComputerNamePkey = ComputerID;
			tBusWSSite.CountDown = 300;
			
			tBusWSSite.AddNew();
			
			return ;
		}
		#endregion
	}
}
