/*
 * Implements a user control for viewing, adding, editing, deleting and applying weekly schedules,
 * each with a start time, an end time and a disabled flag for every day plus an optional exclusion
 * list. On the first request Page_Load binds the time and exclusion-list drop-downs and then
 * either loads the schedule named by the query-string ID (edit mode) or leaves the defaults (add
 * mode). After that, button and drop-down handlers move the form between a read-only view and an
 * editable view through EnableEdit. State lives in ViewState under the MODE, PKEY and ShowBlank
 * keys, and in the hidden NewScheduleID and ExclusionListID fields that client script can read.
 * Render appends the script that greys out a day's time lists when its disable box is ticked and
 * that passes drop-down elements between this window and its opener.
 */
using System ;
using System.Data ;
using System.Diagnostics ;
using System.Runtime.CompilerServices ;
using System.Web ;
using System.Web.UI ;
using System.Web.UI.WebControls ;
using System.Web.UI.HtmlControls ;
using Microsoft.VisualBasic.CompilerServices ;
using jaltaRen.Configuration.Business ;
using jaltaRen.Configuration.BusinessObjects ;
using jaltaRen.Lookup ;
using Resources ;
namespace DalvoRia
{
	/// <summary>
	/// Every handler depends on Page_Load having bound the list controls on the first request. On
	/// postbacks the item lists and selections are restored by ASP.NET, not rebuilt here.
	/// </summary>
	public class ManageConfigurationSchedule : System.Web.UI.UserControl
	{
		
		/// <summary>
		/// These two values are compared as strings against the item values of the time drop-downs
		/// filled by LoadTimes. Both LoadTimes and ClearScreen need items whose values are "32" and
		/// "67" to exist, or the lookup or the SelectedValue assignment fails.
		/// </summary>
		private const int EIGHT_AM = 32 ;
		private const int FIVE_PM = 67 ;
		private const string VIEWSTATE_MODE = "MODE" ;  // Viewstate variable name for add/edit mode
		private const string VIEWSTATE_PKEY = "PKEY" ;  // Viewstate variable name for entity key
		/// <summary>
		/// The same text serves as the query-string parameter name and as the ViewState key. A
		/// missing parameter means true, and LoadTimes passes the stored flag to
		/// Utility.LoadSchedules.
		/// </summary>
		private const string SHOW_BLANK     = "ShowBlank" ;
		/// <summary>
		/// These numbers equal the suffixes of the ZENVAFENWebstrings members that
		/// SetUpFormLanguage reads directly, for example 228 with _228 for lblMonday. 450 and 770
		/// appear likewise as _450 and _770 in the edit and add captions.
		/// </summary>
		private const int RESOURCE_MONDAY = 228;
		private const int RESOURCE_TUESDAY = 229;
		private const int RESOURCE_WEDNESDAY = 230;
		private const int RESOURCE_THURSDAY = 231;
		private const int RESOURCE_FRIDAY = 232;
		private const int RESOURCE_SATURDAY = 233;
		private const int RESOURCE_SUNDAY = 234;
		private const int RESOURCE_DISABLE_FOR_DAY = 235;
		private const int RESOURCE_ENDTIME = 227;
		private const int RESOURCE_STARTTIME = 226;
		private const int RESOURCE_EDIT_SCHEDULE = 450;
		private const int RESOURCE_ADD_SCHEDULE = 770;

		#region Control fields
		/// <summary>
		/// These are backing stores for the protected properties below. The code reaches the
		/// controls through those properties, so the event wiring in the setters of the drop-downs
		/// and buttons is applied whenever a control is assigned.
		/// </summary>
		private HtmlTableCell _ManageScheduleCaption ;
		private HtmlGenericControl _lblDescription ;
		private DropDownList _cboSchedules ;
		private TextBox _txtDescription ;
		private HtmlGenericControl _lblExclusionList ;
		private DropDownList _cboScheduleExclusionLists ;
		private HtmlInputButton _btnManageScheduleExclusionLists ;
		private HtmlInputHidden _ExclusionListID ;
		private HtmlGenericControl _lblSaveSuccessful ;
		private HtmlGenericControl _lblMonday ;
		private HtmlGenericControl _lblTuesday ;
		private HtmlGenericControl _lblWednesday ;
		private HtmlGenericControl _lblThursday ;
		private HtmlGenericControl _lblFriday ;
		private HtmlGenericControl _lblSaturday ;
		private HtmlGenericControl _lblSunDay ;
		private HtmlGenericControl _lblStartTime ;
		private DropDownList _cboMonSt ;
		private DropDownList _cboTueSt ;
		private DropDownList _cboWedSt ;
		private DropDownList _cboThuSt ;
		private DropDownList _cboFriSt ;
		private DropDownList _cboSatSt ;
		private DropDownList _cboSunSt ;
		private HtmlGenericControl _lblEndTime ;
		private DropDownList _cboMonEnd ;
		private DropDownList _cboTueEnd ;
		private DropDownList _cboWedEnd ;
		private DropDownList _cboThuEnd ;
		private DropDownList _cboFriEnd ;
		private DropDownList _cboSatEnd ;
		private DropDownList _cboSunEnd ;
		private HtmlGenericControl _lblDisable ;
		private HtmlInputCheckBox _chkDisableMonday ;
		private HtmlInputCheckBox _chkDisableTuesday ;
		private HtmlInputCheckBox _chkDisableWednesday ;
		private HtmlInputCheckBox _chkDisableThursday ;
		private HtmlInputCheckBox _chkDisableFriday ;
		private HtmlInputCheckBox _chkDisableSaturday ;
		private HtmlInputCheckBox _chkDisableSunday ;
		private Button _btnDelete ;
		private HtmlInputButton _btnApplySchedule ;
		private Button _btnAddSchedule ;
		private Button _btnEditExistingSchedule ;
		private Button _btnSave ;
		private HtmlInputHidden _NewScheduleID ;
		private RequiredFieldValidator _valDescription ;
		private PFServerSideValidator _ucServerValidate ;
		private ValidationSummary _valSummary ;
		private Button _btnSaveAndAdd ;
		#endregion Control fields
	
		#region Page State Management - Enumerations
		/// <summary>
		/// The mode is stored boxed in ViewState under MODE. SaveData compares it with Add and Edit
		/// to decide between AddNew and Update.
		/// </summary>
		private enum StateManagement
		{			
			Add,
			Edit
		}//enum  ENTITY_STATE
		#endregion Page State Management
		#region Web Control Event Declarations
		protected HtmlGenericControl lblScheduleName ;
		#endregion
		#region Constructor and Destructor Handlers
		/// <summary>
		/// Load and Init are wired here rather than by attribute. Page_Init only calls the empty
		/// InitializeComponent, so all real setup happens in Page_Load.
		/// </summary>
		public ManageConfigurationSchedule()
		{
			Load += new System.EventHandler(Page_Load) ;
			Init += new System.EventHandler(Page_Init) ;
		}
		#endregion Constructor and Destructor Handlers
		#region Pointer definitions
		protected virtual HtmlTableCell ManageScheduleCaption
		{
			get 
			{
				return _ManageScheduleCaption ;
			}
			// Synchronized makes each setter lock on the control instance while it runs. The same
			// attribute is repeated on every setter below.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ManageScheduleCaption = value ;
			}
		}
		protected virtual HtmlGenericControl lblDescription
		{
			get 
			{
				return _lblDescription ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblDescription = value ;
			}
		}
		protected virtual DropDownList cboSchedules
		{
			get 
			{
				return _cboSchedules ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The handler delegate built here compares equal to the one built on the previous
				// assignment, since both have the same target and method, so the -= really removes
				// it. LoadTimes and LoadSchedules reassign the same control through this property,
				// and this pattern keeps exactly one subscription instead of firing
				// cboSchedules_SelectedIndexChanged once per reassignment.
				System.EventHandler eventHandler = new System.EventHandler(cboSchedules_SelectedIndexChanged);
				if (_cboSchedules != null)
				{
					_cboSchedules.SelectedIndexChanged -= eventHandler ;
				}
				_cboSchedules = value ;
				if (_cboSchedules != null)
				{
					_cboSchedules.SelectedIndexChanged += eventHandler ;
				}
			}
		}
		protected virtual TextBox txtDescription
		{
			get 
			{
				return _txtDescription ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtDescription = value ;
			}
		}
		protected virtual HtmlGenericControl lblExclusionList
		{
			get 
			{
				return _lblExclusionList ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblExclusionList = value ;
			}
		}
		protected virtual DropDownList cboScheduleExclusionLists
		{
			get 
			{
				return _cboScheduleExclusionLists ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The same unsubscribe-then-subscribe pattern applies here. LoadExclusionLists
				// writes the control back through this setter on every rebind, and this keeps
				// cboScheduleExclusionLists_SelectedIndexChanged subscribed only once.
				System.EventHandler eventHandler = new System.EventHandler(cboScheduleExclusionLists_SelectedIndexChanged);
				if (_cboScheduleExclusionLists != null)
				{
					_cboScheduleExclusionLists.SelectedIndexChanged -= eventHandler ;
				}
				_cboScheduleExclusionLists = value ;
				if (_cboScheduleExclusionLists != null)
				{
					_cboScheduleExclusionLists.SelectedIndexChanged += eventHandler ;
				}
			}
		}
		protected virtual HtmlInputButton btnManageScheduleExclusionLists
		{
			get 
			{
				return _btnManageScheduleExclusionLists ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_btnManageScheduleExclusionLists = value ;
			}
		}
		protected virtual HtmlInputHidden ExclusionListID
		{
			get 
			{
				return _ExclusionListID ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ExclusionListID = value ;
			}
		}
		protected virtual HtmlGenericControl lblSaveSuccessful
		{
			get 
			{
				return _lblSaveSuccessful ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblSaveSuccessful = value ;
			}
		}
		protected virtual HtmlGenericControl lblMonday
		{
			get 
			{
				return _lblMonday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblMonday = value ;
			}
		}
		protected virtual HtmlGenericControl lblTuesday
		{
			get 
			{
				return _lblTuesday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblTuesday = value ;
			}
		}
		protected virtual HtmlGenericControl lblWednesday
		{
			get 
			{
				return _lblWednesday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblWednesday = value ;
			}
		}
		protected virtual HtmlGenericControl lblThursday
		{
			get 
			{
				return _lblThursday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblThursday = value ;
			}
		}
		protected virtual HtmlGenericControl lblFriday
		{
			get 
			{
				return _lblFriday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblFriday = value ;
			}
		}
		protected virtual HtmlGenericControl lblSaturday
		{
			get 
			{
				return _lblSaturday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblSaturday = value ;
			}
		}
		protected virtual HtmlGenericControl lblSunDay
		{
			get 
			{
				return _lblSunDay ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblSunDay = value ;
			}
		}
		protected virtual HtmlGenericControl lblStartTime
		{
			get 
			{
				return _lblStartTime ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblStartTime = value ;
			}
		}
		protected virtual DropDownList cboMonSt
		{
			get 
			{
				return _cboMonSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboMonSt = value ;
			}
		}
		protected virtual DropDownList cboTueSt
		{
			get 
			{
				return _cboTueSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboTueSt = value ;
			}
		}
		protected virtual DropDownList cboWedSt
		{
			get 
			{
				return _cboWedSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboWedSt = value ;
			}
		}
		protected virtual DropDownList cboThuSt
		{
			get 
			{
				return _cboThuSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboThuSt = value ;
			}
		}
		protected virtual DropDownList cboFriSt
		{
			get 
			{
				return _cboFriSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboFriSt = value ;
			}
		}
		protected virtual DropDownList cboSatSt
		{
			get 
			{
				return _cboSatSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboSatSt = value ;
			}
		}
		protected virtual DropDownList cboSunSt
		{
			get 
			{
				return _cboSunSt ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboSunSt = value ;
			}
		}
		protected virtual HtmlGenericControl lblEndTime
		{
			get 
			{
				return _lblEndTime ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblEndTime = value ;
			}
		}
		protected virtual DropDownList cboMonEnd
		{
			get 
			{
				return _cboMonEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboMonEnd = value ;
			}
		}
		protected virtual DropDownList cboTueEnd
		{
			get 
			{
				return _cboTueEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboTueEnd = value ;
			}
		}
		protected virtual DropDownList cboWedEnd
		{
			get 
			{
				return _cboWedEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboWedEnd = value ;
			}
		}
		protected virtual DropDownList cboThuEnd
		{
			get 
			{
				return _cboThuEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboThuEnd = value ;
			}
		}
		protected virtual DropDownList cboFriEnd
		{
			get 
			{
				return _cboFriEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboFriEnd = value ;
			}
		}
		protected virtual DropDownList cboSatEnd
		{
			get 
			{
				return _cboSatEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboSatEnd = value ;
			}
		}
		protected virtual DropDownList cboSunEnd
		{
			get 
			{
				return _cboSunEnd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboSunEnd = value ;
			}
		}
		protected virtual HtmlGenericControl lblDisable
		{
			get 
			{
				return _lblDisable ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblDisable = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableMonday
		{
			get 
			{
				return _chkDisableMonday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableMonday = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableTuesday
		{
			get 
			{
				return _chkDisableTuesday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableTuesday = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableWednesday
		{
			get 
			{
				return _chkDisableWednesday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableWednesday = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableThursday
		{
			get 
			{
				return _chkDisableThursday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableThursday = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableFriday
		{
			get 
			{
				return _chkDisableFriday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableFriday = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableSaturday
		{
			get 
			{
				return _chkDisableSaturday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableSaturday = value ;
			}
		}
		protected virtual HtmlInputCheckBox chkDisableSunday
		{
			get 
			{
				return _chkDisableSunday ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkDisableSunday = value ;
			}
		}
		protected virtual Button btnDelete
		{
			get 
			{
				return _btnDelete ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The Click handlers for delete, add, edit, save and save-and-add are all attached
				// through setters that follow the same remove-then-add pattern.
				System.EventHandler eventHandler = new System.EventHandler(btnDelete_Click);
				if (_btnDelete != null)
				{
					_btnDelete.Click -= eventHandler ;
				}
				_btnDelete = value ;
				if (_btnDelete != null)
				{
					_btnDelete.Click += eventHandler ;
				}
			}
		}
		protected virtual HtmlInputButton btnApplySchedule
		{
			get 
			{
				return _btnApplySchedule ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_btnApplySchedule = value ;
			}
		}
		protected virtual Button btnAddSchedule
		{
			get 
			{
				return _btnAddSchedule ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler eventHandler = new System.EventHandler(btnAddSchedule_Click);
				if (_btnAddSchedule != null)
				{
					_btnAddSchedule.Click -= eventHandler ;
				}
				_btnAddSchedule = value ;
				if (_btnAddSchedule != null)
				{
					_btnAddSchedule.Click += eventHandler ;
				}
			}
		}
		protected virtual Button btnEditExistingSchedule
		{
			get 
			{
				return _btnEditExistingSchedule ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler eventHandler = new System.EventHandler(btnEditExistingSchedule_Click);
				if (_btnEditExistingSchedule != null)
				{
					_btnEditExistingSchedule.Click -= eventHandler ;
				}
				_btnEditExistingSchedule = value ;
				if (_btnEditExistingSchedule != null)
				{
					_btnEditExistingSchedule.Click += eventHandler ;
				}
			}
		}
		protected virtual Button btnSave
		{
			get 
			{
				return _btnSave ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler eventHandler = new System.EventHandler(btnSave_Click);
				if (_btnSave != null)
				{
					_btnSave.Click -= eventHandler ;
				}
				_btnSave = value ;
				if (_btnSave != null)
				{
					_btnSave.Click += eventHandler ;
				}
			}
		}
		protected virtual HtmlInputHidden NewScheduleID
		{
			get 
			{
				return _NewScheduleID ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_NewScheduleID = value ;
			}
		}
		protected virtual RequiredFieldValidator valDescription
		{
			get 
			{
				return _valDescription ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_valDescription = value ;
			}
		}
		protected virtual PFServerSideValidator ucServerValidate
		{
			get 
			{
				return _ucServerValidate ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ucServerValidate = value ;
			}
		}
		protected virtual ValidationSummary valSummary
		{
			get 
			{
				return _valSummary ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_valSummary = value ;
			}
		}
		#region Override ASP Web Form Objects
		/// <summary>
		/// This cast and the one in ApplicationInstance assume the site's profile type and
		/// application class. Neither property is read elsewhere in this control.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile ;
			}// Get 
		}//Profile - System.Web.Profile.DefaultProfile
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance ;
			}// Get 
		}//ApplicationInstance - global_asax
		#endregion
		protected virtual Button btnSaveAndAdd
		{
			get 
			{
				return _btnSaveAndAdd ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler eventHandler = new System.EventHandler(btnSaveAndAdd_Click);
				if (_btnSaveAndAdd != null)
				{
					_btnSaveAndAdd.Click -= eventHandler ;
				}
				_btnSaveAndAdd = value ;
				if (_btnSaveAndAdd != null)
				{
					_btnSaveAndAdd.Click += eventHandler ;
				}
			}
		}
		#endregion Pointer definitions
		#region Web Form Designer generated code 
		[DebuggerStepThrough()]
		private void InitializeComponent ()
		{
		}//InitializeComponent 
		private void Page_Init(object sender, System.EventArgs e) 
		{ 
			//CODEGEN: This method call is required by the Web Form Designer 
			//Do not modify it using the code editor. 
			InitializeComponent();
		}//Page_Init 
		#endregion
		/// <summary>
		/// The getter returns Guid.Empty when no key is stored. It throws when the stored text is
		/// not a GUID, which can happen because Page_Load copies the raw query-string ID into the
		/// same key. The setter stores the string form, so every reader of PKEY sees text.
		/// </summary>
		public System.Guid ScheduleID
		{
			get 
			{
				System.Guid objScheduleID = new System.Guid();
				if (ViewState[ VIEWSTATE_PKEY] != null)
				{
					System.Guid local_ID = new System.Guid(ViewState[ VIEWSTATE_PKEY].ToString());
					objScheduleID = local_ID ;
				}
				return objScheduleID ;
			}// Get 
			set 
			{
				ViewState[ VIEWSTATE_PKEY] = value.ToString() ;
			}// Set
		}//ScheduleID - System.Guid 
		#region Implementation event handling - Declaration
		#endregion Implementation event handling
#region Support Functions 
		#region General Form Handlers 
		/// <summary>
		/// Everything except the last statement runs only on the first request. On postbacks the
		/// list contents, selections, labels and enabled states come back from ViewState.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// Without a ShowBlank parameter the schedule list is loaded with the blank flag
				// set.
				if( Request.QueryString[SHOW_BLANK] == null )
				{
					ViewState[ SHOW_BLANK] = true ;
				}
				else
				{
					// bool.Parse accepts only "true" or "false" in any letter case and throws a
					// FormatException for any other value.
					ViewState[ SHOW_BLANK] = bool.Parse( Request.QueryString[ SHOW_BLANK].ToString() ) ;
				}
				ViewState[ VIEWSTATE_PKEY] = Request.QueryString[ "ID"] ;
				// This hidden field mirrors the key for client script. It is kept separate from
				// ViewState because later handlers overwrite both with the selected or saved
				// schedule's key.
				NewScheduleID.Value = Request.QueryString[ "ID"] ;
				// Order matters here. LoadTimes needs ShowBlank already stored, and both list
				// loaders must run before GetData, which selects items inside the lists they bind.
				LoadTimes();
				LoadExclusionLists();
				
				// The Visual Basic comparison treats a null object as an empty string, so a
				// request without an ID takes the add branch just like one with ID= empty.
				if ( Operators.ConditionalCompareObjectNotEqual( ViewState[VIEWSTATE_PKEY], string.Empty, false ) )
				{
					// Clearing removes the 8/5 defaults that LoadTimes selected. If a stored time
					// is then not found by GetData, a DropDownList falls back to its first item
					// rather than the default time.
					ClearDropDownSelections() ;
			    	GetData();
					ViewState[VIEWSTATE_MODE] = StateManagement.Edit ;
				}
				else
				{
					ViewState[VIEWSTATE_MODE] = StateManagement.Add ;
					// In add mode there is no existing schedule to edit, so the edit button starts
					// disabled.
					this.btnEditExistingSchedule.Enabled=false;
				}				
				
				SetUpFormLanguage();
				btnApplySchedule.Disabled = false;

				// The form always opens read-only. Editing starts only through the add or edit
				// button.
				EnableEdit(false);
			}//postBack
			// This runs on every request, and click handlers run after Load. Validation messages
			// set by those handlers during the same request therefore survive until rendering.
			ucServerValidate.ClearMessage();
    	}//Page_Load
		/// <summary>
		/// Loads the schedule whose key is in ViewState PKEY and copies its times, schedule,
		/// exclusion list and enabled flags into the controls. Callers must bind the lists first
		/// and must make sure PKEY holds a GUID string.
		/// </summary>
		private void GetData()
		{
			Schedule objSchedule  ;
			var listItemData = default(ListItem);

			// This throws if PKEY is null, which ClearScreen sets, or if it is not a GUID.
			Guid scheduleID = new Guid( ViewState[VIEWSTATE_PKEY].ToString() );
			
			objSchedule = new Schedule( scheduleID, SiteConfig.getConnectionString() );
			Schedule Sched = objSchedule ;
			
			// Each block looks up the stored value as text, for example a MondayStartTime of 32
			// finds the item "32". The current item is deselected first because a DropDownList
			// fails at render time if more than one item is selected. When no item matches, the
			// previous selection stays.
			listItemData = this.cboMonSt.Items.FindByValue( Sched.MondayStartTime.ToString() ) ;
			if(listItemData!=null)
			{
				this.cboMonSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboTueSt.Items.FindByValue( Sched.TuesdayStartTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboTueSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboWedSt.Items.FindByValue( Sched.WednesdayStartTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboWedSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboThuSt.Items.FindByValue( Sched.ThursdayStartTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboThuSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboFriSt.Items.FindByValue( Sched.FridayStartTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboFriSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboSatSt.Items.FindByValue( Sched.SaturdayStartTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboSatSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboSunSt.Items.FindByValue( Sched.SundayStartTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboSunSt.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboMonEnd.Items.FindByValue( Sched.MondayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboMonEnd.SelectedItem.Selected = false;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboTueEnd.Items.FindByValue( Sched.TuesdayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboTueEnd.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboWedEnd.Items.FindByValue( Sched.WednesdayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboWedEnd.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboThuEnd.Items.FindByValue( Sched.ThursdayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboThuEnd.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboFriEnd.Items.FindByValue( Sched.FridayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboFriEnd.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboSatEnd.Items.FindByValue( Sched.SaturdayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboSatEnd.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			listItemData = this.cboSunEnd.Items.FindByValue( Sched.SundayEndTime.ToString() ) ;
			if( listItemData != null )
			{
				this.cboSunEnd.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}
			
			// This keeps the schedule picker on the schedule that was just loaded, which SaveData
			// relies on in edit mode.
			listItemData = this.cboSchedules.Items.FindByValue( Sched.PKey.ToString() ) ;
			if( listItemData != null )
			{
				this.cboSchedules.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}

			// When no list is set, Guid.Empty becomes its all-zero string form, the same value
			// btnAddSchedule_Click selects as the "none" item.
			listItemData = this.cboScheduleExclusionLists.Items.FindByValue( Sched.ExclusionList.ToString() ) ;
			if( listItemData != null )
			{
				this.cboScheduleExclusionLists.SelectedItem.Selected = false ;
				listItemData.Selected = true;
			}

			// The key is rewritten from the loaded schedule, so PKEY always holds the key in the
			// Guid's own string format after a load.
			ViewState[ VIEWSTATE_PKEY] = Sched.PKey.ToString() ;
			//Check Boxes
			chkDisableMonday.Checked = !Sched.IsMonEnabled;			
			cboMonSt.Enabled = Sched.IsMonEnabled;;			
			cboMonEnd.Enabled = Sched.IsMonEnabled;;			
			
			chkDisableTuesday.Checked = !Sched.IsTueEnabled;
			cboTueEnd.Enabled = Sched.IsTueEnabled;			
			cboTueSt.Enabled = Sched.IsTueEnabled;;			
			
			chkDisableWednesday.Checked = !Sched.IsWedEnabled;
			cboWedEnd.Enabled = Sched.IsWedEnabled;			
			cboWedSt.Enabled = Sched.IsWedEnabled;;			
			
			chkDisableThursday.Checked = !Sched.IsThuEnabled;
			cboThuEnd.Enabled = Sched.IsThuEnabled;
			cboThuSt.Enabled = Sched.IsThuEnabled;;			
			
			chkDisableFriday.Checked = !Sched.IsFriEnabled;			
			cboFriEnd.Enabled = Sched.IsFriEnabled;;			
			cboFriSt.Enabled = Sched.IsFriEnabled;;			
			
			chkDisableSaturday.Checked = !Sched.IsSatEnabled;			
			cboSatEnd.Enabled = Sched.IsSatEnabled;;			
			cboSatSt.Enabled = Sched.IsSatEnabled;;			
			
			chkDisableSunday.Checked = !Sched.IsSunEnabled;
			cboSunEnd.Enabled = Sched.IsSunEnabled;			
			cboSunSt.Enabled = Sched.IsSunEnabled;			

			// The loaded schedule is disposed here because nothing keeps a reference to it after
			// its values are copied into the controls.
			Sched.Dispose();
			Sched = null ;
			objSchedule = null ;

		}//GetData
		/// <summary>
		/// Binds all fourteen time drop-downs from one time-interval table, selects the default
		/// start and end values, and fills the schedule picker. It must run before GetData and
		/// before ClearScreen can set SelectedValue.
		/// </summary>
		private void LoadTimes()
		{
			System.Data.DataTable objTable ;
			// One table feeds every list, so all fourteen drop-downs have the same item values,
			// and a stored time that fits one day fits every day.
			objTable = jaltaRen.Lookup.Utility.getAllTimeIntervals( SiteConfig.getConnectionString() );

			// BindData takes a ListControl by reference, so each drop-down is cast to ListControl
			// and passed in, then cast back and assigned through its property. That assignment
			// runs the property setter.
			var vcboFriEnd = (ListControl)this.cboFriEnd ;
			Utility.BindData( ref vcboFriEnd, ref objTable, false, "" ) ;
			this.cboFriEnd = (DropDownList)vcboFriEnd ;

			var vcboFriSt = (ListControl)this.cboFriSt ;
			Utility.BindData( ref vcboFriSt, ref objTable, false, "" ) ;
			this.cboFriSt = (DropDownList)vcboFriSt ;

			var vcboMonEnd = (ListControl)this.cboMonEnd ;
			Utility.BindData( ref vcboMonEnd, ref objTable, false, "" ) ;
			this.cboMonEnd = (DropDownList)vcboMonEnd ;

			var vcboMonSt = (ListControl)this.cboMonSt ;
			Utility.BindData( ref vcboMonSt, ref objTable, false, "" ) ;
			this.cboMonSt = (DropDownList)vcboMonSt ;

			var vcboSatEnd = (ListControl)this.cboSatEnd ;
			Utility.BindData( ref vcboSatEnd, ref objTable, false, "" ) ;
			this.cboSatEnd = (DropDownList)vcboSatEnd ;

			var vcboSatSt = (ListControl)this.cboSatSt ;
			Utility.BindData( ref vcboSatSt, ref objTable, false, "" ) ;
			this.cboSatSt = (DropDownList)vcboSatSt ;

			var vcboSunEnd = (ListControl)this.cboSunEnd ;
			Utility.BindData( ref vcboSunEnd, ref objTable, false, "" ) ;
			this.cboSunEnd = (DropDownList)vcboSunEnd ;

			var vcboSunSt = (ListControl)this.cboSunSt ;
			Utility.BindData( ref vcboSunSt, ref objTable, false, "" ) ;
			this.cboSunSt = (DropDownList)vcboSunSt ;

			var vcboThuEnd = (ListControl)this.cboThuEnd ;
			Utility.BindData( ref vcboThuEnd, ref objTable, false, "" ) ;
			this.cboThuEnd = (DropDownList)vcboThuEnd ;

			var vcboThuSt = (ListControl)this.cboThuSt ;
			Utility.BindData( ref vcboThuSt, ref objTable, false, "" ) ;
			this.cboThuSt = (DropDownList)vcboThuSt ;

			var vcboWedEnd = (ListControl)this.cboWedEnd ;
			Utility.BindData( ref vcboWedEnd, ref objTable, false, "" ) ;
			this.cboWedEnd = (DropDownList)vcboWedEnd ;

			var vcboWedSt = (ListControl)this.cboWedSt ;
			Utility.BindData( ref vcboWedSt, ref objTable, false, "" ) ;
			this.cboWedSt = (DropDownList)vcboWedSt ;

			var vcboTueEnd = (ListControl)this.cboTueEnd ;
			Utility.BindData( ref vcboTueEnd, ref objTable, false, "" ) ;
			this.cboTueEnd = (DropDownList)vcboTueEnd ;

			var vcboTueSt = (ListControl)this.cboTueSt ;
			Utility.BindData( ref vcboTueSt, ref objTable, false, "" ) ;
			this.cboTueSt = (DropDownList)vcboTueSt ;

			// The defaults are selected on freshly bound lists. FindByValue returns null if the
			// table has no "32" or "67" item, and the chained Selected assignment then throws.
			cboMonSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;
			cboTueSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;
			cboWedSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;
			cboThuSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;
			cboFriSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;
			cboSatSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;
			cboSunSt.Items.FindByValue( EIGHT_AM.ToString() ).Selected = true ;

			cboMonEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			cboTueEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			cboWedEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			cboThuEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			cboFriEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			cboSatEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			cboSunEnd.Items.FindByValue( FIVE_PM.ToString() ).Selected = true ;
			var vcboSchedules = cboSchedules;
			// Conversions.ToBoolean turns the boxed ShowBlank value from ViewState into the flag
			// passed to LoadSchedules. Page_Load always stores it before calling here.
			if (Conversions.ToBoolean(ViewState[ SHOW_BLANK]))
			{
				
				Utility.LoadSchedules( ref vcboSchedules, true ) ;
				cboSchedules = vcboSchedules ;
			}//true			
			else
			{
				
				Utility.LoadSchedules( ref vcboSchedules, false ) ;
				cboSchedules = vcboSchedules ;
			}//false
			// The table is disposed once all fourteen lists have been bound from it.
			objTable.Dispose();
			objTable = null ;

		}//LoadTimes
		/// <summary>
		/// Writes the form to a schedule and hands it back through the reference parameter, which
		/// the save handlers dispose afterwards. The ViewState mode picks the branch. After an add,
		/// PKEY, ScheduleID and NewScheduleID all hold the new key so that a following GetData can
		/// reload the new record.
		/// </summary>
		private void SaveData(ref Schedule robjSched )
		{
			
			if (Operators.ConditionalCompareObjectEqual(ViewState[VIEWSTATE_MODE], StateManagement.Add, false))
			{
				robjSched = new Schedule( SiteConfig.getConnectionString() );
				
				this.SetProperties( ref robjSched );
				robjSched.Description =  this.txtDescription.Text ;
				// PKey is read only after AddNew, so the key stored below is the one assigned by
				// the add.
				robjSched.AddNew() ;
				
				//Set the Page's viewstate key to the newly created Record
				this.ScheduleID = robjSched.PKey ;
				this.NewScheduleID.Value = robjSched.PKey.ToString() ;
				this.ViewState[VIEWSTATE_PKEY] = robjSched.PKey.ToString() ;
				
				// Listeners are told that a schedule was added. The edit branch sends the same
				// call with the Edit change type.
				Enterprise.NotifyEntityChanged( BusinessSchedule.Empty, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Add ) ;
			}//Add mode
			else if (Operators.ConditionalCompareObjectEqual(ViewState[VIEWSTATE_MODE], StateManagement.Edit, false))
			{
				
				// Edit mode reloads the schedule picked in cboSchedules rather than the key in
				// ViewState. btnEditExistingSchedule_Click hides the picker but leaves its
				// selection, so the update goes to the schedule shown.
				robjSched = new Schedule( new System.Guid( cboSchedules.SelectedItem.Value ), SiteConfig.getConnectionString() );
				
				this.SetProperties( ref robjSched );
				robjSched.Description =  this.txtDescription.Text ;
				robjSched.Update() ;
				
				//Set the Page's viewstate key to the newly created Record
				this.ScheduleID = robjSched.PKey ;
				this.NewScheduleID.Value = robjSched.PKey.ToString() ;

				Enterprise.NotifyEntityChanged( BusinessSchedule.Empty, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit ) ;
			}//Edit mode
				
				// Applying is re-enabled after either branch, since a saved schedule can now be
				// applied.
				this.btnApplySchedule.Disabled = false ;
		}//SaveData
		/// <summary>
		/// Copies every time selection, every disable box and the exclusion-list choice onto the
		/// given schedule. It does not touch Description, which SaveData sets itself.
		/// </summary>
		private void SetProperties(ref Schedule robjSched )
		{
			Schedule Sched = robjSched ;
			
			// Each value is an item value from the shared time table, converted to int. For
			// example, choosing the item with value "67" for Monday's end stores 67.
			Sched.MondayStartTime = Conversions.ToInteger( this.cboMonSt.SelectedItem.Value );
			Sched.MondayEndTime = Conversions.ToInteger( this.cboMonEnd.SelectedItem.Value );
			
			Sched.TuesdayStartTime = Conversions.ToInteger( this.cboTueSt.SelectedItem.Value );
			Sched.TuesdayEndTime = Conversions.ToInteger( this.cboTueEnd.SelectedItem.Value );
			
			Sched.WednesdayStartTime = Conversions.ToInteger( this.cboWedSt.SelectedItem.Value );
			Sched.WednesdayEndTime = Conversions.ToInteger( this.cboWedEnd.SelectedItem.Value );
			
			Sched.ThursdayStartTime = Conversions.ToInteger( this.cboThuSt.SelectedItem.Value );
			Sched.ThursdayEndTime = Conversions.ToInteger( this.cboThuEnd.SelectedItem.Value );
			
			Sched.FridayStartTime = Conversions.ToInteger( this.cboFriSt.SelectedItem.Value );
			Sched.FridayEndTime = Conversions.ToInteger( this.cboFriEnd.SelectedItem.Value );
			
			Sched.SaturdayStartTime = Conversions.ToInteger( this.cboSatSt.SelectedItem.Value );
			Sched.SaturdayEndTime = Conversions.ToInteger( this.cboSatEnd.SelectedItem.Value );
			
			Sched.SundayStartTime = Conversions.ToInteger( this.cboSunSt.SelectedItem.Value );
			Sched.SundayEndTime = Conversions.ToInteger( this.cboSunEnd.SelectedItem.Value );
			
			// A ticked "disable" box stores the day as not enabled, the inverse of what GetData
			// shows.
			Sched.IsMonEnabled =  !(this.chkDisableMonday.Checked) ;
			Sched.IsTueEnabled =  !(this.chkDisableTuesday.Checked) ;
			Sched.IsWedEnabled =  !(this.chkDisableWednesday.Checked) ;
			Sched.IsThuEnabled =  !(this.chkDisableThursday.Checked) ;
			Sched.IsFriEnabled =  !(this.chkDisableFriday.Checked) ;
			Sched.IsSatEnabled =  !(this.chkDisableSaturday.Checked) ;
			Sched.IsSunEnabled =  !(this.chkDisableSunday.Checked) ;

			// With no selected item the existing ExclusionList is left unchanged. The value "0"
			// means no list and is stored as Guid.Empty. Any other value must parse as a GUID, or
			// the constructor throws.
			if ( cboScheduleExclusionLists.SelectedItem != null )
			{
				if ( Operators.CompareString( cboScheduleExclusionLists.SelectedValue, "0", false ) == 0 )
				{
					Sched.ExclusionList = System.Guid.Empty;
				}
				else
				{
					Sched.ExclusionList = new Guid( cboScheduleExclusionLists.SelectedValue );
				}
			}
			Sched = null;
		}//SetProperties
		/// <summary>
		/// Resets the form for a new schedule: every time list is enabled and set to 8/5, the
		/// description is emptied, every day is enabled, and the success label is hidden.
		/// </summary>
		private void ClearScreen()
		{
			this.cboMonEnd.Enabled=true;
			this.cboMonSt.Enabled=true;
			
			this.cboTueEnd.Enabled=true;
			this.cboTueSt.Enabled=true;
			
			this.cboWedEnd.Enabled=true;
			this.cboWedSt.Enabled=true;
			
			this.cboThuSt.Enabled=true;
			this.cboThuEnd.Enabled=true;
			
			this.cboFriSt.Enabled=true;
			this.cboFriEnd.Enabled=true;
			
			this.cboSatSt.Enabled=true;
			this.cboSatEnd.Enabled=true;
			
			this.cboSunSt.Enabled=true;
			this.cboSunEnd.Enabled=true;
			
			// SelectedValue is set here from the same constants that LoadTimes uses as item
			// values.
			this.cboMonEnd.SelectedValue = FIVE_PM.ToString() ;
			this.cboMonSt.SelectedValue = EIGHT_AM.ToString() ;
			
			this.cboTueEnd.SelectedValue = FIVE_PM.ToString() ;
			this.cboTueSt.SelectedValue = EIGHT_AM.ToString() ;
			
			this.cboWedEnd.SelectedValue = FIVE_PM.ToString() ;
			this.cboWedSt.SelectedValue = EIGHT_AM.ToString()  ;
			
			this.cboThuSt.SelectedValue = EIGHT_AM.ToString() ;
			this.cboThuEnd.SelectedValue = FIVE_PM.ToString() ;
			
			this.cboFriSt.SelectedValue = EIGHT_AM.ToString() ;
			this.cboFriEnd.SelectedValue = FIVE_PM.ToString() ;
			
			this.cboSatSt.SelectedValue = EIGHT_AM.ToString() ;
			this.cboSatEnd.SelectedValue = FIVE_PM.ToString() ;
			
			this.cboSunSt.SelectedValue = EIGHT_AM.ToString() ;
			this.cboSunEnd.SelectedValue = FIVE_PM.ToString() ;
			
			this.txtDescription.Text = null  ;

			this.chkDisableFriday.Checked = false ;
			this.chkDisableMonday.Checked = false  ;
			this.chkDisableSaturday.Checked = false ;
			this.chkDisableSunday.Checked = false ;
			this.chkDisableThursday.Checked = false ;
			this.chkDisableTuesday.Checked = false ;
			this.chkDisableWednesday.Checked = false ;

			// With PKEY null, ScheduleID returns Guid.Empty and GetData would throw until a key is
			// stored again.
			this.ViewState[ VIEWSTATE_PKEY] = null ;

			this.lblSaveSuccessful.Visible = false ;
		}
		/// <summary>
		/// Saves and then switches to editing the saved schedule. Unlike btnSave_Click, it also
		/// rebinds the exclusion lists, forces edit mode and leaves the controls editable.
		/// </summary>
		private void btnSaveAndAdd_Click(object sender, System.EventArgs e)
		{
			Schedule Sched = null ;
			// The single & evaluates ValidateData even when the page validators have already
			// failed, so its exclusion-list message is added alongside theirs.
			if ( this.Page.IsValid & ValidateData())
			{
				// SaveData fills Sched with the saved schedule, which is disposed below.
				SaveData( ref Sched );
				
				this.txtDescription.Text = string.Empty  ;
				
				this.txtDescription.Visible = false ;
				this.cboSchedules.Visible = true ;

				// The description box is hidden again, so its required-field check is turned off
				// for later postbacks.
				this.valDescription.Enabled=false;

				this.btnApplySchedule.Disabled = false ;

				var vcboSchedules = cboSchedules ;
				// The picker is reloaded without the blank entry before GetData, so a newly added
				// schedule is in the list when GetData selects it.
				Utility.LoadSchedules( ref vcboSchedules, false ) ;
				cboSchedules = vcboSchedules ;
				
				// Rebinding picks up exclusion lists created in the meantime. GetData then selects
				// the one stored on the saved schedule.
				this.LoadExclusionLists();
				this.GetData();
				// Switching to edit mode means a second save updates this record instead of adding
				// another. EnableEdit is not called, so the form stays editable.
				ViewState[VIEWSTATE_MODE] = StateManagement.Edit ;
				Sched.Dispose() ;
				Sched = null ;
				
			}
		}//btnSaveAndAdd_Click 
		/// <summary>
		/// Performs validation of the form prior to saving.
		/// </summary>
		private bool ValidateData()
		{
			// The result is true unless a non-empty exclusion-list ID is selected that no longer
			// loads. It reports the problem through ucServerValidate and rebinds the list.
			System.Guid Exclusion ;
			bool ValidData =true ;
			
			Exclusion = Utility.GetGuidFromString( this.cboScheduleExclusionLists.SelectedValue );
			
			// The empty GUID, meaning no list is chosen, is accepted without a lookup.
			if ( ! Exclusion.Equals( System.Guid.Empty ) )
			{
				//Determine if the schedule exclusion list actually exists.
				//If not, notify the user it doesnt and clear the control.
				var Exclude = new ScheduleExclusionList( new Guid( this.cboScheduleExclusionLists.SelectedValue ), SiteConfig.getConnectionString());

				// A list that cannot be found comes back with an empty Pkey, which is taken to
				// mean it was deleted elsewhere.
				if ( Exclude.Pkey.Equals( Guid.Empty ) )
				{
					var vucServerValidate = this.ucServerValidate ;
					vucServerValidate.HeaderText = ZENVAFENWebstrings._241 ; //"Validation Summary" ;
					// If the server validator is still valid, its message is replaced. Otherwise
					// the new text is appended to messages already collected this request.
					if (vucServerValidate.IsValid)
					{
						vucServerValidate.ErrorMessage = ZENVAFENWebstrings._2045 ;
					}
					else
					{
						vucServerValidate.AppendErrorMessage( ZENVAFENWebstrings._2045 ) ;
					}
					vucServerValidate.IsValid = false ;

					// Rebinding drops the missing list from the drop-down so the user can pick
					// again.
					LoadExclusionLists();

					ValidData = false ;
				}
			}
			return ValidData ;

		}//ValidateData

		/// <summary>
		/// Saves, reloads the saved schedule and returns the form to read-only. The ViewState mode
		/// is left as it was, but saving again requires the edit button, which sets Edit mode.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Schedule Sched = null ;
			if ( this.Page.IsValid & ValidateData() )
			{
				SaveData( ref Sched ) ;
				
				this.txtDescription.Text = string.Empty  ;
				
				this.txtDescription.Visible = false ;
				this.cboSchedules.Visible = true ;
				
				this.valDescription.Enabled=false;

				this.btnApplySchedule.Disabled = false ;

			    var vcboSchedules = cboSchedules ;
				Utility.LoadSchedules( ref vcboSchedules, false ) ;
				cboSchedules = vcboSchedules ;


				// GetData reads the key SaveData wrote to PKEY, so it must run after SaveData and
				// after the picker has been reloaded.
				this.GetData();
				Sched.Dispose() ;
				Sched = null ;

				//set screen to read only
				EnableEdit( false );
				// The caption returns to the same text SetUpFormLanguage sets on first load.
				ManageScheduleCaption.InnerHtml = ZENVAFENWebstrings._359 ;
			}
		}//btnSave_Click 
		/// <summary>
		/// Clears the form, enters add mode and swaps the schedule picker for the description box.
		/// </summary>
		private void btnAddSchedule_Click(object sender, System.EventArgs e)
		{
			//set screen to new mode.
			//set screen to normal edit
			ClearScreen();
			ViewState[VIEWSTATE_MODE] = StateManagement.Add ;
			this.cboSchedules.Visible = false ;
			
			// The current exclusion item is deselected before the "none" item is selected, so the
			// DropDownList never has two items selected.
			if ( this.cboScheduleExclusionLists.SelectedItem != null )
			{
				this.cboScheduleExclusionLists.SelectedItem.Selected = false;
			}

			// This requires the bound exclusion list to contain an item whose value is the
			// all-zero GUID string, or FindByValue returns null and this line throws.
			this.cboScheduleExclusionLists.Items.FindByValue( System.Guid.Empty.ToString() ).Selected = true;

			this.txtDescription.Visible = true ;
			// The description is required only while adding.
			this.valDescription.Enabled=true;
			this.btnApplySchedule.Disabled = true ;

			ManageScheduleCaption.InnerHtml = ZENVAFENWebstrings._770 ;

			//set screen to editable
			EnableEdit( true );

		}//btnAddSchedule_Click 
#region Formatting
		/// <summary>
		/// Runs on first load only and puts localized text into every label, button and validator,
		/// using the resource members matching the constants at the top.
		/// </summary>
		public void SetUpFormLanguage()
		{
			this.lblExclusionList.InnerHtml = ZENVAFENWebstrings._2012 ; //"Exclusion List"
			this.btnManageScheduleExclusionLists.Value = ZENVAFENWebstrings._2009 ; //"Manage..."
			this.ManageScheduleCaption.InnerHtml = ZENVAFENWebstrings._359 ;
			this.btnDelete.Text = ZENVAFENWebstrings._116 ;//"Delete";
			// The delete button gets a client-side confirmation built by ClientCodeHelper from a
			// resource string, so a cancelled confirmation never posts back.
			this.btnDelete.Attributes.Add ( "onclick", ClientCodeHelper.JAVAScriptConfirm(ZENVAFENWebstrings._1633 ) ) ;
			this.btnEditExistingSchedule.Text = ZENVAFENWebstrings._450 ;
			
			this.lblMonday.InnerHtml = ZENVAFENWebstrings._228 ; //"Monday"
			// The required-description message is built by filling the "{0} is Required." template
			// with the description label text.
			this.valDescription.ErrorMessage = ResourceHelper.ReplaceInString( ZENVAFENWebstrings._259 /*"{0} is Required."*/,ZENVAFENWebstrings._119 ) ;
			this.lblTuesday.InnerHtml = ZENVAFENWebstrings._229 ; //"Tuesday"
			this.lblWednesday.InnerHtml = ZENVAFENWebstrings._230 ; //"Wednesday"
			this.lblThursday.InnerHtml = ZENVAFENWebstrings._231 ; //"Thursday"
			this.lblFriday.InnerHtml = ZENVAFENWebstrings._232 ; //"Friday" 
			this.lblSaturday.InnerHtml = ZENVAFENWebstrings._233 ; //"Saturday"
			this.lblSunDay.InnerHtml = ZENVAFENWebstrings._234 ; //"Sunday"
			this.lblDisable.InnerHtml = ZENVAFENWebstrings._235 ; //"Disable for the day"
			this.lblEndTime.InnerHtml = ZENVAFENWebstrings._227 ; //"End Time" 
			this.lblStartTime.InnerHtml = ZENVAFENWebstrings._226 ; //"Start Time"
			this.lblDescription.InnerHtml = ZENVAFENWebstrings._119 ; //"description"
			
			this.btnSave.Text = ZENVAFENWebstrings._191 ; //"Save" 
			this.btnAddSchedule.Text = ZENVAFENWebstrings._342 ; //"Add" 

			this.valSummary.HeaderText = ZENVAFENWebstrings._241 ; //"Validation Summary" 
			
			this.btnApplySchedule.Value = ZENVAFENWebstrings._1029 ;//"Apply Schedule";
			
			this.lblSaveSuccessful.InnerHtml = ZENVAFENWebstrings._1030 ;//* Schedule was saved successfully.
			this.lblSaveSuccessful.Visible = false ;
			
			// After the checkbox hooks are attached, the Apply button's onclick passes the
			// schedule picker's element together with the drop-down and hidden field that the
			// opener window returns from its getDestinationDropDown and getDestinationPlaceHolder
			// functions.
			this.AddClientSideScriptToServerControls () ;

			//Add the onclick handler for applying
			this.btnApplySchedule.Attributes.Add ( "onclick", "fnApplyDropDownValueToObject(document.all." + cboSchedules.ClientID + ",true," + " window.opener.getDestinationDropDown(),"+ " window.opener.getDestinationPlaceHolder());");
			
		}//end sub SetUpFormLanguage 
		/// <summary>
		/// Each disable checkbox gets an onclick attribute calling its per-day function, which
		/// Render defines.
		/// </summary>
		private void AddClientSideScriptToServerControls()
		{
			this.chkDisableFriday.Attributes.Add ( "onclick", "chkDisableFriday_onclick();");			
			this.chkDisableMonday.Attributes.Add ( "onclick", "chkDisableMonday_onclick();" ) ;
			this.chkDisableSaturday.Attributes.Add ( "onclick", "chkDisableSaturday_onclick();" );
			this.chkDisableSunday.Attributes.Add ( "onclick", "chkDisableSunday_onclick();" );
			this.chkDisableThursday.Attributes.Add ( "onclick", "chkDisableThursday_onclick();" );			
			this.chkDisableTuesday.Attributes.Add ( "onclick", "chkDisableTuesday_onclick();" ) ;			
			this.chkDisableWednesday.Attributes.Add ( "onclick", "chkDisableWednesday_onclick();" );
		}//end sub AddClientSideScriptToServerControls
		/// <summary>
		/// Register java script with the page.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// The base markup is written first, so the script follows the control's elements in
			// the page.
			base.Render( writer );
			HtmlTextWriter objWriter = writer ;
			
			//client side setup 
			objWriter.WriteLine(" <script language='javascript'>");
			// The handlers are attached only once readyState reports complete, after every element
			// the script looks up exists.
			objWriter.WriteLine("document.onreadystatechange=fnStartInit;");
			objWriter.WriteLine("/************************");
			objWriter.WriteLine("* Page initialization");
			objWriter.WriteLine("**************************/");
			objWriter.WriteLine("function fnStartInit() ");
			objWriter.WriteLine("{\tif('complete' == document.readyState) ");
			objWriter.WriteLine("{ \t\t\t\t");
			objWriter.WriteLine("//if page loading complete, assign function pointers to");
			objWriter.WriteLine("//event handlers.\t\t\t\t\t");
			// Element names are built as this control's ClientID, an underscore and the child ID,
			// and are looked up through document.all. Assigning the function itself as onclick
			// makes this refer to the checkbox, which fnCheckClick needs. The onclick attributes
			// call the functions without a receiver.
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableMonday.onclick=chkDisableMonday_onclick; ");
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableTuesday.onclick=chkDisableTuesday_onclick; ");
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableWednesday.onclick=chkDisableWednesday_onclick; ");
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableThursday.onclick=chkDisableThursday_onclick; ");
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableFriday.onclick=chkDisableFriday_onclick; ");
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableSaturday.onclick=chkDisableSaturday_onclick; ");
			objWriter.WriteLine("document.all." + this.ClientID + "_chkDisableSunday.onclick=chkDisableSunday_onclick; ");
			objWriter.WriteLine();
			objWriter.WriteLine("} ");
			objWriter.WriteLine("} ");
			objWriter.WriteLine("\t\t/*****************************");
			objWriter.WriteLine("* Event handlers for checkbox Clicking");
			objWriter.WriteLine("*****************************/");
			// Each per-day function passes the clicked checkbox and that day's start and end lists
			// to fnCheckClick.
			objWriter.WriteLine("function chkDisableMonday_onclick()");
			objWriter.WriteLine("{");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboMonSt," +
				"document.all." + this.ClientID + "_cboMonEnd);");
			objWriter.WriteLine("}");
			objWriter.WriteLine("function chkDisableTuesday_onclick()");
			objWriter.WriteLine("{\t\t\t");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboTueSt," +
				"document.all." + this.ClientID + "_cboTueEnd);");
			objWriter.WriteLine("}");
			objWriter.WriteLine("function chkDisableWednesday_onclick()");
			objWriter.WriteLine("{\t\t\t");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboWedSt," +
				"document.all." + this.ClientID + "_cboWedEnd);");
			objWriter.WriteLine("}");
			objWriter.WriteLine("function chkDisableThursday_onclick()");
			objWriter.WriteLine("{\t\t\t");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboThuSt," +
				"document.all." + this.ClientID + "_cboThuEnd);");
			objWriter.WriteLine("\t\t\t}");
			objWriter.WriteLine("function chkDisableFriday_onclick()");
			objWriter.WriteLine("{\t\t\t");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboFriSt," +
				"document.all." + this.ClientID + "_cboFriEnd);");
			objWriter.WriteLine("}");
			objWriter.WriteLine("function chkDisableSaturday_onclick()");
			objWriter.WriteLine("{\t\t\t");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboSatSt," +
				"document.all." + this.ClientID + "_cboSatEnd);");
			objWriter.WriteLine("}");
			objWriter.WriteLine("function chkDisableSunday_onclick()");
			objWriter.WriteLine("{\t\t\t");
			objWriter.WriteLine("fnCheckClick(this,document.all." + this.ClientID + "_cboSunSt," +
				"document.all." + this.ClientID + "_cboSunEnd);");
			objWriter.WriteLine("}");
			objWriter.WriteLine("/*End event Handles for Checking");
			objWriter.WriteLine("****************************************/");
			objWriter.WriteLine();
			objWriter.WriteLine("/***************************************");
			objWriter.WriteLine("* See if check box is checked and ");
			objWriter.WriteLine("* adjust the combo boxes accordingly");
			objWriter.WriteLine("***************************************/");
			// Ticking a box moves the start list to its first option and the end list to its last
			// option, then disables both. Unticking only re-enables them and keeps whatever was
			// selected.
			objWriter.WriteLine("function fnCheckClick(chkBox,cboSt,cboEnd)");
			objWriter.WriteLine("{ \t\t\t "); 
			objWriter.WriteLine("if (chkBox.checked)");
			objWriter.WriteLine("{ \t\t\t\t");
			objWriter.WriteLine("cboSt.selectedIndex=0;");
			objWriter.WriteLine("cboEnd.selectedIndex=cboEnd.length-1;");
			objWriter.WriteLine("cboEnd.disabled=true;");
			objWriter.WriteLine("cboSt.disabled=true;");
			objWriter.WriteLine("} ");
			objWriter.WriteLine("else");
			objWriter.WriteLine("{");
			objWriter.WriteLine("  cboEnd.disabled=false;");
			objWriter.WriteLine("  cboSt.disabled=false;");
			objWriter.WriteLine("}");
			objWriter.WriteLine("}");
			objWriter.WriteLine();
			// Unticks the given checkbox without touching the time lists.
			objWriter.WriteLine("function fnUnCheckCheckBox(chkBox)");
			objWriter.WriteLine("{\t\t\t\t");
			objWriter.WriteLine("  chkBox.checked=false;");
			objWriter.WriteLine("}\t\t");
			objWriter.WriteLine("");
			objWriter.WriteLine("");
			// Opens the exclusion-list page in a small window and passes the currently selected
			// exclusion-list value as ID.
			objWriter.WriteLine("function fnShowManageExclusionList()");
			objWriter.WriteLine("{\t");
			objWriter.WriteLine("  var sUrl = '/ZENVAFENWeb/webforms/configuration/ScheduleExclusionList.aspx?ID=' + document.all." + this.cboScheduleExclusionLists.ClientID + ".value;");
			objWriter.WriteLine("  var newWindow = window.open(sUrl,'ManageQueueControlPlan','width=400px,height=300px,menubar=no');\t");
			objWriter.WriteLine("}");
			// These two functions return this control's hidden ExclusionListID field and exclusion
			// drop-down, the same pair that cboScheduleExclusionLists_SelectedIndexChanged reads
			// on the server.
			objWriter.WriteLine("function getDestinationPlaceHolder()");
			objWriter.WriteLine("{");
			objWriter.WriteLine("  return document.all." + this.ExclusionListID.ClientID + ";");
			objWriter.WriteLine("}");
			objWriter.WriteLine("function getDestinationDropDown()");
			objWriter.WriteLine("{");
			objWriter.WriteLine("  return document.all." + this.cboScheduleExclusionLists.ClientID + ";");
			objWriter.WriteLine("}");
			objWriter.WriteLine("</script>");
			objWriter = null;
		}//Render
		
#endregion Formatting
		/// <summary>
		/// Deselects the current item in all fourteen time lists so that GetData can select stored
		/// values without a second selection.
		/// </summary>
		private void ClearDropDownSelections()
		{
			this.cboFriEnd.SelectedItem.Selected =false;
			this.cboFriSt.SelectedItem.Selected = false;
			this.cboMonSt.SelectedItem.Selected = false;
			this.cboMonEnd.SelectedItem.Selected = false;
			this.cboTueSt.SelectedItem.Selected = false;
			this.cboTueEnd.SelectedItem.Selected = false;
			this.cboWedSt.SelectedItem.Selected = false;
			this.cboWedEnd.SelectedItem.Selected = false;
			this.cboThuSt.SelectedItem.Selected = false;
			this.cboThuEnd.SelectedItem.Selected = false;
			this.cboSatSt.SelectedItem.Selected = false;
			this.cboSatEnd.SelectedItem.Selected = false;
			this.cboSunSt.SelectedItem.Selected = false;
			this.cboSunEnd.SelectedItem.Selected = false;
		}//ClearDropDownSelections

		/// <summary>
		/// Opens the selected schedule for editing, with its name copied into the description box.
		/// </summary>
		private void btnEditExistingSchedule_Click(object sender, System.EventArgs e)
		{
			ViewState[VIEWSTATE_MODE] = StateManagement.Edit ;						
			
			// In edit mode the description is not required. An empty box is saved as an empty
			// description.
			valDescription.Enabled = false;
			this.txtDescription.Text = this.cboSchedules.SelectedItem.Text ;
			this.txtDescription.Visible = true ;
			this.cboSchedules.Visible = false ;
			this.btnApplySchedule.Disabled = false ;

			// EnableEdit(true) runs after the Apply button was enabled and disables it again, so
			// the final state comes from EnableEdit.
			EnableEdit( true );
			ManageScheduleCaption.InnerHtml = ZENVAFENWebstrings._450 ; //"Manage Edit Schedule"
		}//btnEditExistingSchedule_Click 

		/// <summary>
		/// Loads the newly picked schedule read-only, or clears the form when the blank entry is
		/// picked.
		/// </summary>
		private void cboSchedules_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Temporarily hold this value.  For some reason the call to window.opener.onblur
			//redraws the drop down list and refreshes the control
			//resetting it back to the original value.
			this.NewScheduleID.Value = this.cboSchedules.SelectedItem.Value ;
			//store off the currently selected value
			this.ViewState[VIEWSTATE_PKEY] = this.cboSchedules.SelectedItem.Value ;
			EnableEdit ( false );
			// A blank or unparsable selection counts as Guid.Empty. ClearScreen then also sets
			// PKEY back to null after the assignment above.
			if ( Utility.GetGuidFromString( cboSchedules.SelectedValue ).Equals( System.Guid.Empty ) )
			{
				btnEditExistingSchedule.Enabled = false ;
				ClearScreen();
			}
			else
			{
				// GetData runs after EnableEdit(false), so each day's time lists end up enabled
				// again whenever that day is enabled on the schedule.
				btnEditExistingSchedule.Enabled=true;
				GetData();
			}
		}//cboSchedules_SelectedIndexChanged 

		/// <summary>
		/// Deletes the selected schedule unless it is the only one, then shows the first remaining
		/// schedule.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// This uses the data-layer Schedule type, not the business Schedule used elsewhere in
			// this control. Its getAll gives the row count checked below.
			jaltaRen.Configuration.Data.Schedule Sched = new jaltaRen.Configuration.Data.Schedule (SiteConfig.getConnectionString());
			var table = Sched.getAll();
			
			// Only a count of exactly one blocks the delete.
			if (table.Rows.Count==1)
			{
				var vucServerValidate = this.ucServerValidate ;
				vucServerValidate.HeaderText = ZENVAFENWebstrings._241 ; //"Validation Summary" ;
				vucServerValidate.ErrorMessage = ZENVAFENWebstrings._1496 /*You cannot delete the last schedule.*/ ;
				vucServerValidate.IsValid = false ;
			}
			// Any message set by the check above, or earlier in this request, makes IsValid false
			// and skips the delete.
			if (this.ucServerValidate.IsValid)
			{
				
				Sched.Delete( new System.Guid( cboSchedules.SelectedItem.Value ) ) ;
				
				var vcboSchedules = cboSchedules ;
				
				Utility.LoadSchedules( ref vcboSchedules, false ) ;
				cboSchedules = vcboSchedules ;
				// The picker is reloaded without a blank entry, so Items[0] is a real schedule,
				// and its key becomes the one GetData loads.
				ViewState[VIEWSTATE_PKEY] = cboSchedules.Items[0].Value ;

				NewScheduleID.Value = cboSchedules.Items[0].Value;
				GetData();
			}
		}//btnDelete_Click

		//disables fields 
		private void EnableEdit( bool bEditMode )
		{
			// true unlocks the time lists, disable boxes and exclusion controls together with
			// Save. false locks them. Add, Delete and Apply always take the opposite state.
			this.cboMonSt.Enabled = bEditMode ;
			this.cboMonEnd.Enabled = bEditMode ;
			
			this.cboTueSt.Enabled = bEditMode ;
			this.cboTueEnd.Enabled = bEditMode ;
			
			this.cboWedSt.Enabled = bEditMode ;
			this.cboWedEnd.Enabled = bEditMode ;

			this.cboThuSt.Enabled = bEditMode ;
			this.cboThuEnd.Enabled = bEditMode ;
			
			this.cboFriSt.Enabled = bEditMode ;
			this.cboFriEnd.Enabled = bEditMode ;
			
			this.cboSatSt.Enabled = bEditMode ;
			this.cboSatEnd.Enabled = bEditMode ;
			
			this.cboSunSt.Enabled = bEditMode ;
			this.cboSunEnd.Enabled = bEditMode ;
			
			this.chkDisableMonday.Disabled = !bEditMode ;
			this.chkDisableTuesday.Disabled = !bEditMode ;
			this.chkDisableWednesday.Disabled = !bEditMode ;
			this.chkDisableThursday.Disabled = !bEditMode ;
			this.chkDisableFriday.Disabled = !bEditMode ;
			this.chkDisableSaturday.Disabled = !bEditMode ;
			this.chkDisableSunday.Disabled = !bEditMode ;

			this.cboScheduleExclusionLists.Enabled = bEditMode ;
			this.btnManageScheduleExclusionLists.Disabled = !bEditMode ;
			this.btnApplySchedule.Disabled = bEditMode ;
			this.btnAddSchedule.Enabled = !bEditMode ;
			this.btnSave.Enabled = bEditMode ;
			this.btnDelete.Enabled = !bEditMode ;
		}//EnableEdit

		/// <summary>
		/// Load the exclusion lists.
		/// </summary>
		private void LoadExclusionLists()
		{
			// Rebinds the exclusion drop-down from every stored exclusion list, passing the flag
			// BindData receives as true here and false for the time lists.
			var objExcl = new ScheduleExclusionList( SiteConfig.getConnectionString() );
			var objTable = objExcl.getAll();

			var vcboScheduleExclusionLists = (ListControl)this.cboScheduleExclusionLists ;
			Utility.BindData( ref vcboScheduleExclusionLists, ref objTable, true, "" );
			this.cboScheduleExclusionLists = (DropDownList)vcboScheduleExclusionLists ;


		}//LoadExclusionLists
		/// <summary>
		/// Trap the change event on the dropdown to ensure that the hidden value to
		/// track the exclusion list id has the current value.  This will ensure
		/// that any other exclusions are added in the list.
		/// </summary>
		private void cboScheduleExclusionLists_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The hidden field is non-empty only when client script has put an exclusion-list ID
			// there. Otherwise a normal user selection needs no rebind.
			if ( Operators.CompareString( this.ExclusionListID.Value, string.Empty, false ) != 0 )
			{
				string sTemp = this.ExclusionListID.Value ;
				LoadExclusionLists();
				// The list is rebound before selecting, so a list added in another window can be
				// found. If the ID is still missing, FindByValue returns null and this line
				// throws. The field is then emptied so the next change does not repeat the step.
				this.cboScheduleExclusionLists.Items.FindByValue( sTemp ).Selected = true ;
				this.ExclusionListID.Value = string.Empty ;
			}
		}//cboScheduleExclusionLists_SelectedIndexChanged

		#endregion
		#endregion support functions
}//class ManageConfigurationSchedule
}//namespace 
