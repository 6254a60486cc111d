/*
 * Holds application-wide static state for App: the single App instance, lock objects, text
 * patterns for dialled-digit paths, a fixed Guid for each section and category, and three Guid
 * lists built from those identifiers. All of it is static and set during type initialization, so
 * there is one copy per application domain, shared by every caller. Within this file, static
 * initializers run top to bottom. That order matters for the lists at the end, because they read
 * the Guid fields declared above them.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.ObjectModel
{
	public partial class App
	{
		#region Fields

		/// <summary>
		/// The one shared App instance, created during type initialization. Static fields in this
		/// file are initialized in textual order, so it is constructed before the fields declared
		/// after it here are assigned. Browsable(true) lets designers and property grids list it.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public static readonly App Application = new App();

		/// <summary>
		/// Public lock object that any code can take to serialize work on App's shared state.
		/// Exclusion holds only if every party locks this same instance.
		/// </summary>
		public static object syncObj = new object();

		/// <summary>
		/// Separator between the parts of a multi-part digit path. It is the same comma that the
		/// delimiter group of QUICK_ADD_DIGIT_PATTTERN_REGEX captures, so splitting "12,34" on it
		/// gives "12" and "34".
		/// </summary>
		public static string DEFAULT_DIGIT_PATH_STRING_DELIMITER = ",";
		/// <summary>
		/// The current user's My Music folder, read once when the type initializes.
		/// </summary>
		public static string PATH_MUSICFILES = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
		/// <summary>
		/// Six alternatives, tried left to right: comma path ("12,34"), single path ("9xx"),
		/// path:calltype:rate, path:calltype, then comma path with :calltype:rate or :calltype.
		/// Path characters are x, ?, *, # and digits; calltype and rate take any text except tab,
		/// CR or LF, so "9xx:Local:5" yields path 9xx, calltype Local, rate 5. "9xx:Local" fails
		/// the three-part form and matches path:calltype. Greedy calltype runs to the last colon:
		/// "9:A:B:C" gives calltype "A:B", rate "C". Shared group names let a match expose path,
		/// delimiter, calltype and rate by name.
		/// </summary>
		public static string QUICK_ADD_DIGIT_PATTTERN_REGEX = "^(?<path>.*[x?*#\\d]+(?<delimiter>,{1})[x?*#\\d]+)*$" +
			"|^(?<path>[x?*#\\d]+)$" +
			"|(?>^(?<path>[x?*#\\d]+)(?::(?<calltype>[^\\t\\r\\n]*)):(?<rate>[^\\t\\r\\n]*)$)" +
			"|(?>^(?<path>[x?*#\\d]+)(?::(?<calltype>[^\\t\\r\\n]*))$)" +
			"|(?>^(?<path>.*[x?*#\\d]+(?<delimiter>,{1})[x?*#\\d]+)*:(?<calltype>[^\\t\\r\\n]*):(?<rate>[^\\t\\r\\n]*)$)" +
			"|^(?<path>.*[x?*#\\d]+(?<delimiter>,{1})[x?*#\\d]+)*:(?<calltype>[^\\t\\r\\n]*)$";

		/// <summary>
		/// Single-path check: the whole string must be one or more of x, ?, *, # or digits. "9x#"
		/// matches, while "9 x", "1,2" and an empty string do not.
		/// </summary>
		public static string DIGIT_PATTERN_REGEX = @"^(?<path>[x?*#\d]+)$";
		/// <summary>
		/// Starts as true. Being static, one value covers the whole application.
		/// </summary>
		private static bool isSaveButtonEnabled = true;
		/// <summary>
		/// Private lock named for lookup-manager refreshes. It is distinct from syncObj and
		/// fileSyncLock, so holding only one of those never blocks on it.
		/// </summary>
		private static readonly object refreshLookupManagerSyncObject = new object();

		/// <summary>
		/// IEntityPage instances shared across the application. List&lt;T&gt; does no locking of
		/// its own, so code that uses it from more than one thread must hold a common lock. The
		/// readonly reference cannot be replaced; only the contents change.
		/// </summary>
		private static readonly List<IEntityPage> mWaitingForRefresh = new List<IEntityPage>();
		/// <summary>
		/// Private lock named for file access, separate from the other locks above.
		/// </summary>
		private static readonly object fileSyncLock = new object();
		#endregion Fields

		#region GUID's
		/// <summary>
		/// Each identifier is parsed from its literal once, at type initialization, and cannot be
		/// reassigned. Guid is a value type, so the lists at the end hold copies of these values.
		/// </summary>
		public static readonly Guid EnterpriseSectionIdentifier = new Guid("{74FBFE0F-81DE-402d-AB5F-88F27DBE7B2D}");
		public static readonly Guid DeviceSectionIdentifier = new Guid("{F8C89DC3-3361-4634-BEF5-76F7388896E6}");
		public static readonly Guid CallAccountingSectionIdentifier = new Guid("{99D870D8-93E5-4116-B776-F845B26ED878}");
		public static readonly Guid CCSSectionIdentifier = new Guid("{89CF50F3-99DD-4915-8F5B-82B510306EA4}");
		public static readonly Guid IntelligentQueueSectionIdentifier = new Guid("{4A833609-71A8-46bb-8B7E-AFCC1447566D}");
		public static readonly Guid MCCSectionIdentifier = new Guid("{8CAFAD69-6110-4C09-AC67-E9BD376B7D76}");
		public static readonly Guid AccountCodeCategoryIdentifier = new Guid("{63715047-371C-4EC1-B752-1451B62D530E}");
		public static readonly Guid AccountCodeGroupCategoryIdentifier = new Guid("{32B31AE0-6C92-44d1-B0A5-4466B7071EED}");
		/// <summary>
		/// Written without braces, which the Guid string constructor also accepts; it parses the
		/// same as the braced form.
		/// </summary>
		public static readonly Guid SmsProviderCategoryIdentifier = new Guid("9b0a8884-304c-4463-bb76-9ab3e466c4f3");
		public static readonly Guid ACDPolicyCategoryIdentifier = new Guid("{493FF630-2C5C-4d14-8648-BD0D1281C076}");
		public static readonly Guid AgentCategoryIdentifier = new Guid("{AE720758-A0BE-475a-9B8E-0FF2DB769AA9}");
		public static readonly Guid AgentGroupCategoryIdentifier = new Guid("{F11BA08A-329D-45e9-B687-903B9B4D101E}");
		public static readonly Guid AlarmConfigCategoryIdentifier = new Guid("{13DDC677-716F-4F75-8BEE-7772B95C3E8E}");
		public static readonly Guid AutomaticNumberIdentifierCategoryIdentifier = new Guid("{8379C1C8-83A4-4576-94D7-5AC780C42911}");
		public static readonly Guid BillingPeriodOptionsCategoryIdentifier = new Guid("{7BCDB093-C947-40b2-940D-AA5D8707CE48}");
		public static readonly Guid CallbackPlanCategoryIdentifier = new Guid("{4CDB0DF2-83EB-4430-9DC1-045B40323A91}");
		public static readonly Guid CallbackQueueControlIdentifier = new Guid("{0C85FECE-981F-46a0-9574-BD0133152C21}");
		public static readonly Guid CallflowCategoryIdentifier = new Guid("{C24FC072-8430-495a-A08D-6759E08465ED}");
		public static readonly Guid CallTypeCategoryIdentifier = new Guid("{00463000-CE6F-11DB-92BB-C90456D89593}");
		public static readonly Guid CallVariableCategoryIdentifier = new Guid("{86CFD32F-DE98-4354-A12C-C068D0CF4F6A}");
		public static readonly Guid CarrierPlanCategoryIdentifier = new Guid("{C28B1E6E-CE47-11DB-ACC6-DBB355D89593}");
		public static readonly Guid ChargeBandCategoryIdentifier = new Guid("{33C64334-85BE-450a-9929-D0055AF186D6}");
		public static readonly Guid CORCategoryIdentifier = new Guid("{4D8D2E64-788D-4c91-AB51-42B698FF4CFF}");
		public static readonly Guid COSCategoryIdentifier = new Guid("{3C8812C0-915D-4204-A691-AF5AB47ADBDB}");
		public static readonly Guid DBCategoryIdentifier = new Guid("{1CFEA51C-EC7E-40eb-ADAA-375F59C7FB8D}");
		public static readonly Guid DiagramCategoryIdentifier = new Guid("{92C9AD33-AA74-4927-9466-D5DA51D7B60E}");
		public static readonly Guid DNDReasonCodeCategoryIdentifier = new Guid("{909B0098-1BE1-4461-93D5-6AEAD4DDF286}");
		public static readonly Guid DNISCategoryIdentifier = new Guid("{83208DF9-94D8-4e20-9AA5-2EA4DB34CA10}");
		public static readonly Guid DNISGroupCategoryIdentifier = new Guid("{A3E65920-05CF-4C35-A3DF-77DFE8440506}");
		public static readonly Guid EmployeeCategoryIdentifier = new Guid("{16E3C26B-DBFC-4CF3-9957-A2B9671D39BD}");
		public static readonly Guid EmployeeDivisionCategoryIdentifier = new Guid("{90F944A5-8EF2-4559-B773-82546984D582}");
		public static readonly Guid EmployeeGroupCategoryIdentifier = new Guid("{A81900CC-7F6F-4736-A032-8D1638260D99}");
		public static readonly Guid EnterpriseCategoryIdentifier = new Guid("{61746F2F-271B-42cb-86EA-B6BB0D346456}");
		public static readonly Guid ExtensionCategoryIdentifier = new Guid("{0BCDB54F-0123-4406-92F5-7CAD3DEFE861}");
		public static readonly Guid ExtensionDivisionCategoryIdentifier = new Guid("{B62F59C5-ABF2-4c1f-95E6-C63EFC0DB2DE}");
		public static readonly Guid ExtensionGroupCategoryIdentifier = new Guid("{EACEBEB2-12B8-4e31-8262-86116485A579}");
		/// <summary>
		/// Lower-case hex parses to the same value as upper case, because Guid parsing ignores
		/// case.
		/// </summary>
		public static readonly Guid GatewayCategoryIdentifier = new Guid("{e3eafa7e-0edb-4108-88ec-889f034c8ec2}");
		public static readonly Guid HolidayCategoryIdentifier = new Guid("{A55910F1-9512-42d0-A978-7F986D23E6A2}");
		public static readonly Guid HuntGroupCategoryIdentifier = new Guid("{ED840BD2-E6CD-4527-A5A3-56518EFCA045}");
		public static readonly Guid MakeBusyReasonCategoryIdentifier = new Guid("{E69CE584-4BBE-4687-9560-62C908E22604}");
		public static readonly Guid MediaServerCategoryIdentifier = new Guid("{21DBC941-841E-4ab6-849C-34167295568A}");
		public static readonly Guid NodeAlarmCategoryIdentifier = new Guid("{1E260CED-34F3-45bb-BD56-FD44B1392B97}");
		public static readonly Guid OvertimeCategoryIdentifier = new Guid("{BAB78A29-04C2-4b42-AE7B-E11FCFE5F890}");
		public static readonly Guid PhoneNumberCategoryIdentifier = new Guid("{00E41D8D-139F-4fff-ABB5-C8EF029E7B6F}");
		public static readonly Guid PhoneNumberGroupCategoryIdentifier = new Guid("{10463000-CE6F-11DB-92BB-C90456D89593}");
		public static readonly Guid PlaylistCategoryIdentifier = new Guid("{1B226D59-3688-4152-B308-98B2A8043F87}");
		public static readonly Guid PromptAssignmentCategoryIdentifier = new Guid("{BDABDF7E-273E-487b-B439-26DDFF563752}");
		public static readonly Guid PromptCategoryIdentifier = new Guid("{EE89921B-1809-4427-ABB2-7CBDD299D290}");
		public static readonly Guid QueueAnnouncementCategoryIdentifier = new Guid("{13EF485D-8427-4f02-BEC8-0764A8F0DE32}");
		public static readonly Guid QueueCategoryIdentifier = new Guid("{440C72CD-4034-4957-AA00-AC06C0A032AC}");
		public static readonly Guid QueueConditionCategoryIdentifier = new Guid("{46BD443F-5ADF-4899-9637-77D618285270}");
		public static readonly Guid QueueControlPlanCategoryIdentifier = new Guid("{15F7344F-6610-42ab-8A68-59FD17DB2447}");
		public static readonly Guid QueueGroupCategoryIdentifier = new Guid("{8B2E5FDE-D13A-4fad-B252-0CB713FFFF25}");
		public static readonly Guid QueueSpectrumCategoryIdentifier = new Guid("{82D9C05B-86B0-44cf-9425-046568ADC1A3}");
		public static readonly Guid RateCategoryIdentifier = new Guid("{CBEA77DC-7231-4f18-BBDD-BFBEAC00F076}");
		public static readonly Guid RoutingRulesCategoryIdentifier = new Guid("{79ADD42D-D302-47FD-A85E-C59901C904CB}");
		public static readonly Guid RulesCategoryIdentifier = new Guid("{DFFB99DB-1981-4f22-BEDD-BABFAC11F002}");
		public static readonly Guid ScheduleCategoryIdentifier = new Guid("{D9B06E2C-D39F-4c29-9341-6EC15B619BA0}");
		public static readonly Guid ScheduleExclusionDayCategoryIdentifier = new Guid("{11D4B89D-256F-4eaf-81D9-99061D44674C}");
		public static readonly Guid ScheduleExclusionDaysListCategoryIdentifier = new Guid("{47470064-5D61-4e96-84DB-D096906F4896}");
		public static readonly Guid ServerCategoryIdentifier = new Guid("{862BC4A1-A138-4e34-9405-B31BB49D052B}");
		public static readonly Guid SiteCategoryIdentifier = new Guid("{FD720F75-B42E-4648-90A3-2C56F640470E}");
		public static readonly Guid SkillCategoryIdentifier = new Guid("{4DBC8818-1CC3-412f-BC6D-88D8E2ED1617}");
		public static readonly Guid SMDROptionIdentifier = new Guid("{09927371-44F4-4466-9DE4-FAA3FC8F9723}");
		public static readonly Guid SMTPServerCategoryIdentifier = new Guid("{2CA56579-5E0B-454e-9C4D-FFA8361BB10F}");
		public static readonly Guid StartPageCategoryIdentifier = new Guid("{32FE9C28-D441-4991-AA03-ED62AA433BEB}");
		public static readonly Guid SubroutineCategoryIdentifier = new Guid("{7A2F2238-23E5-4c9e-BEC4-F670A5492AD7}");
		public static readonly Guid SubscriberCategoryIdentifier = new Guid("{8E75EFB3-4C2B-4889-8C7A-EA88E7D0D5C6}");
		public static readonly Guid SubscriberGroupCategoryIdentifier = new Guid("{B173BDDA-A56E-406d-8276-D1707AF6370E}");
		public static readonly Guid SubscriberPlanCategoryIdentifier = new Guid("{57C8D8A0-63BE-49fb-A1CF-DCCA80EF2F5E}");
		public static readonly Guid SyncableDeviceCategoryIdentifier = new Guid("{7EE70D39-6E8E-4c87-93C5-9FD1B37AFA75}");
		public static readonly Guid SystemOptionIdentifier = new Guid("{9F644683-573D-45f5-905D-78BC1D17C0AE}");
		public static readonly Guid TeamCategoryIdentifier = new Guid("{7903B51D-831E-40de-816E-BD45877BDFB9}");
		public static readonly Guid TimeOffCategoryIdentifier = new Guid("{21CC002B-4445-46f3-8865-951FD1B2AA3F}");
		public static readonly Guid TimeSlotCategoryIdentifier = new Guid("{6BBB90AF-5CC5-413e-A272-270ACAAFEF21}");
		public static readonly Guid TollFraudCategoryIdentifier = new Guid("{8E5DE6F4-FDC5-4c97-AD4C-6A6629E6D866}");
		public static readonly Guid TrafficCategoryIdentifier = new Guid("{E2D22011-1E76-4040-80A0-3D1EF01B1AF5}");
		public static readonly Guid TrunkCategoryIdentifier = new Guid("{11D3EAA8-5D89-48f5-AF99-CA9A5B37C734}");
		public static readonly Guid TrunkGroupCategoryIdentifier = new Guid("{5C8086FD-77BC-449e-B15E-F660BF58E074}");
		public static readonly Guid UPiQPromptCategoryIdentifier = new Guid("{B2196D34-8C70-40f6-9602-AF51E2737EC6}");
		public static readonly Guid VariableCompareCategoryIdentifier = new Guid("{EC680E62-C43E-4234-80B3-3C66E340372B}");
		public static readonly Guid VariablesCategoryIdentifier = new Guid("{AB7292C9-5D44-4952-B9C9-A7EF8BE97B17}");
		public static readonly Guid WorkLoadCategoryIdentifier = new Guid("{160881B0-DBE8-4B3B-A660-2D558389667C}");
		public static readonly Guid SecurityListCategoryIdentifier = new Guid("{3209BCE9-0CDA-47AF-B887-6391837894A4}");
        public static readonly Guid SecurityRoleCategoryIdentifier = new Guid("{208CFF2D-81EB-4B1F-8917-4F18433FA1EA}");
        public static readonly Guid MyRoleAllowedCategoryIdentifier = new Guid("{7D1F7BF0-BDE7-4C35-884F-9C125C592DB6}");
		public static readonly Guid WallboardConfigurationCategoryIdentifier = new Guid("{BC1800EA-B9F7-4C52-BE3D-B7601C854128}");
		public static readonly Guid WorkForceManagementCategoryIdentifier = new Guid("{1F4C733A-9318-4A4C-A888-902759AD765D}");
		public static readonly Guid ProservePluginCategoryIdentifier = new Guid("{A7B61828-B0FD-4890-AE49-FA2BAE2AB91E}");
		public static readonly Guid WarningReasonCategoryIdentifier = new Guid("{6A8A4452-1CFC-4F48-A3BA-1366CA0BFC92}");
		public static readonly Guid GatewayMediaServerCategoryIdentifier = new Guid("{74d42978-582d-42be-9467-c031692ef67c}");
		public static readonly Guid ScoringStopTermCategoryIdentifier = new Guid("{3059FAEB-2F3E-43C9-B736-5B70664B82A8}");
		#endregion GUID's

		/// <summary>
		/// Reads four identifiers declared above it, which are already set when this initializer
		/// runs; placed above them, it would hold Guid.Empty entries instead. Contains on it uses
		/// Guid value equality.
		/// </summary>
		public static List<Guid> c_VwmDevicesControlledByDeviceFlag = new List<Guid>() { CallbackPlanCategoryIdentifier, PlaylistCategoryIdentifier, ExtensionCategoryIdentifier, HuntGroupCategoryIdentifier };
		/// <summary>
		/// Groups five callflow-related identifiers under the same ordering rule. Nothing here
		/// stops one Guid from appearing in more than one of the three lists.
		/// </summary>
		public static List<Guid> c_VwmDevicesControlledByPortCallflowFlag = new List<Guid>() { CallflowCategoryIdentifier, SubroutineCategoryIdentifier, RulesCategoryIdentifier, DBCategoryIdentifier, CallVariableCategoryIdentifier };
		/// <summary>
		/// One entry, the Prompt identifier; Contains works on it the same way as on the two larger
		/// lists.
		/// </summary>
		public static List<Guid> c_VwmDevicesControlledByPromptFlag = new List<Guid>() { PromptCategoryIdentifier };
	}
}
