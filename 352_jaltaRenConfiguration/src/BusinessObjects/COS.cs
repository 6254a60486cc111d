/*
 * Defines a persisted, validated configuration entity stored in tblConfig_COS. Each setting is a
 * plain backing field exposed through a property whose setter writes via SetPropertyValue. The
 * static constructor sets the table name, makes the nested Properties class register one CSLA
 * PropertyInfo per setting, and registers converters: whole seconds for the TimeSpan settings and
 * int for DefaultType. LoadFields reads a query row straight into the fields and AdditionalParams
 * writes them back out as parameters, so the two must cover the same properties. Most rules read
 * DefaultType and demand fixed values for MessagingPort or RadPort, and Fix applies
 * RadPort-specific corrections before the base fix.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Csla.Validation;

	using jaltaRen.Configuration.BusinessObjects.Reusable;
	using jaltaRen.Configuration.BusinessObjects.Util;
	using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

	using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

	/// <remarks>
	/// This object allows CRUD operations and ensures data integrity through validation when the object is finally written to the database.
	/// </remarks>
	[Serializable]
	public class COS : Entity<COS>
	{
		#region Members

		/// <summary>
		/// Backing fields for the public properties. Setters change them only through
		/// SetPropertyValue, while LoadFields assigns them directly from a query row and overwrites
		/// the initial values given here.
		/// </summary>
		private bool mAcceptHotDeskLogin;
		/// <summary>
		/// New instances start with call control allowed, which is also what the CallControlAllowed
		/// rule expects whenever DefaultType is not None.
		/// </summary>
		private bool mCallControlAllowed = true;
		private TimeSpan mCallForwardDelay;
		private TimeSpan mCallForwardNoAnswerTimer;
		private string mComment = string.Empty;
		private CosDefaultType mDefaultType;
		private bool mDoNotDisbturb;
		private bool mDoNotDisbturbPermanent;
		private bool mExternalHotDeskUserAnswerConfirmation;
		/// <summary>
		/// A new instance starts with a 30 second off-hook timer and a 10 second message length
		/// timer. This satisfies the error rule that the off-hook timer be strictly longer than the
		/// message length timer (30 &gt; 10).
		/// </summary>
		private TimeSpan mExpectedOffHookTimer = TimeSpan.FromSeconds(30);
		private bool mIsVoiceMailPort;
		/// <summary>
		/// Backs FKNode. Guid.Empty marks it unset: the priority-1 rule reports that as an error,
		/// and IsHistorical then returns false without any lookup.
		/// </summary>
		private Guid mMediaServerRefId = Guid.Empty;
		private bool mMessageWaiting;
		private bool mMessageWaitingAudibleToneNotification;
		private TimeSpan mMessageLengthTimer = TimeSpan.FromSeconds(10);
		private bool mMonitorAllowed = true;
		private bool mNoPresenceControl;
		private bool mPublicNetworkAccessViaDpnss;
		private bool mRecordedAnnouncementDevice;
		private bool mSinglePresenceControl;
		/// <summary>
		/// Both SMDR flags start true, matching what the SMDR rules require once DefaultType is
		/// anything other than None.
		/// </summary>
		private bool mSmdrExternal = true;
		private bool mSmdrInternal = true;
		private bool mSuppressSimulatedCallConnectMessageAfterIsdnProgress;
		private bool mThirdPartyPresenceControl;
		private TimeSpan mWorkTimer;

		#endregion

		#region Constructor

		/// <summary>
		/// Runs once, before the type is first used. Properties.Initialize must come before the
		/// converter registrations. Touching Properties first runs its static constructor, which
		/// creates the PropertyInfo objects passed to Register below; until then those fields are
		/// null.
		/// </summary>
		static COS()
		{
			SetTableName("tblConfig_COS");

			Properties.Initialize();
			PropertyConverter lConverter = PropertyConverter.GetInstance();
			// Each TimeSpan setting is stored as a whole number of seconds. The forward lambda
			// truncates TotalSeconds to int, so 90.7 seconds becomes 90. The reverse lambda
			// rebuilds the TimeSpan with FromSeconds, so 90 reads back as 1 minute 30 seconds.
			lConverter.Register<TimeSpan, Int32>(Properties.CallForwardDelay,
				(aTimeSpan) => (int)aTimeSpan.TotalSeconds,
				(aInt) => TimeSpan.FromSeconds(aInt));

			lConverter.Register<TimeSpan, Int32>(Properties.CallForwardNoAnswerTimer,
				(aTimeSpan) => (int)aTimeSpan.TotalSeconds,
				(aInt) => TimeSpan.FromSeconds(aInt));

			// The enum travels as its underlying int. The reverse cast accepts any int, including
			// one with no named CosDefaultType member. Such a value falls to the default branch of
			// the switch-based rules and is not a port type for IsPortDefault.
			lConverter.Register<CosDefaultType, Int32>(Properties.DefaultType,
				aDefaultType => (int)aDefaultType,
				aInt => (CosDefaultType)aInt);

			lConverter.Register<TimeSpan, Int32>(Properties.MessageLengthTimer,
				(aTimeSpan) => (int)aTimeSpan.TotalSeconds,
				(aInt) => TimeSpan.FromSeconds(aInt));

			lConverter.Register<TimeSpan, Int32>(Properties.ExpectedOffHookTimer,
				(aTimeSpan) => (int)aTimeSpan.TotalSeconds,
				(aInt) => TimeSpan.FromSeconds(aInt));

			lConverter.Register<TimeSpan, Int32>(Properties.WorkTimer,
				(aTimeSpan) => (int)aTimeSpan.TotalSeconds,
				(aInt) => TimeSpan.FromSeconds(aInt));
		}

		/// <summary>
		/// Used by Csla only. Use New() or Get() to create new instances
		/// </summary>
		COS() { }

		/// <summary>
		/// Creates an instance for a known identifier, handing the Guid to the Entity base
		/// unchanged.
		/// </summary>
		internal COS(Guid aId)
			: base(aId) { }

		/// <summary>
		/// Builds an instance from a query result, passing the result and the child flag to the
		/// Entity base.
		/// </summary>
		public COS(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild) { }

		/// <summary>
		/// Returns a fresh default instance on every read. Two reads never yield the same object,
		/// and changes made to one do not show up in the next.
		/// </summary>
		public static COS EmptyCOS
		{
			get { return new COS(); }
		}

		#endregion

		#region Properties

		/// <remarks>
		/// This property is the FK to the tblMediaServer_BASE table.
		/// </remarks>
		[PropertyMetadata("FKNode")]
		public Guid FKNode
		{
			// Returns the media-server reference that IsHistorical resolves. An empty value breaks
			// the EmptyGuidValdation rule registered at priority 1.
			get { return mMediaServerRefId; }
			set
			{
				// Goes through SetPropertyValue with the matching PropertyInfo instead of
				// assigning the field, like every setter in this class.
				SetPropertyValue(ref mMediaServerRefId, value,
					Properties.FKNode);
			}
		}

		/// <remarks>
		/// This property is the user configurable comment field  for the COS.
		/// </remarks>
		[PropertyMetadata("Comment")]
		public string Comment
		{
			get { return mComment; }
			set
			{
				// The comment text is also what DisplayName appends after the padded Name.
				SetPropertyValue(ref mComment, value,
					Properties.Comment);
			}
		}

		/// <remarks>
		/// This property enables generation of system SMDR records for internal calls associated with this COS.
		/// </remarks>
		[PropertyMetadata("SMDRInternal")]
		public bool SMDRInternal
		{
			get { return mSmdrInternal; }
			set
			{
				SetPropertyValue(ref mSmdrInternal, value,
					Properties.SMDRInternal);
			}
		}

		/// <remarks>
		/// This property enables generation of system SMDR records for external calls associated with this COS.
		/// </remarks>
		[PropertyMetadata("SMDRExternal")]
		public bool SMDRExternal
		{
			get { return mSmdrExternal; }
			set
			{
				SetPropertyValue(ref mSmdrExternal, value,
					Properties.SMDRExternal);
			}
		}

		/// <remarks>
		/// This property enables call center monitoring for this user. MiFlex call center agents may not be monitored.
		/// </remarks>
		[PropertyMetadata("HCI_CTI_TAPI_Monitor_Allowed")]
		public bool MonitorAllowed
		{
			get { return mMonitorAllowed; }
			set
			{
				SetPropertyValue(ref mMonitorAllowed, value,
					Properties.MonitorAllowed);
			}
		}

		[PropertyMetadata("HCI_CTI_TAPI_Call_Control_Allowed")]
		public bool CallControlAllowed
		{
			// No rule applies while DefaultType is None. For any other type,
			// ValidateCallControlAllowed requires this to be true.
			get { return mCallControlAllowed; }
			set
			{
				SetPropertyValue(ref mCallControlAllowed, value,
					Properties.CallControlAllowed);
			}
		}

		/// <remarks>
		/// This property enables presence function using a single presence control PAC for the user.
		/// </remarks>
		[PropertyMetadata("SinglePresenceControl")]
		public bool SinglePresenceControl
		{
			get { return mSinglePresenceControl; }
			set
			{
				SetPropertyValue(ref mSinglePresenceControl, value,
					Properties.SinglePresenceControl);
			}
		}

		/// <remarks>
		/// This property enables separate on-hook and off-hook status settings for the user.
		/// </remarks>
		[PropertyMetadata("ThirdPartyPresenceControl")]
		public bool ThirdPartyPresenceControl
		{
			get { return mThirdPartyPresenceControl; }
			set
			{
				SetPropertyValue(ref mThirdPartyPresenceControl, value,
					Properties.ThirdPartyPresenceControl);
			}
		}

		/// <remarks>
		/// This property disables support of presence function using PAC for the user. This is the default presence control mechanism for any telephone device.
		/// </remarks>
		[PropertyMetadata("NoPresenceControl")]
		public bool NoPresenceControl
		{
			get { return mNoPresenceControl; }
			set
			{
				SetPropertyValue(ref mNoPresenceControl, value,
					Properties.NoPresenceControl);
			}
		}

		/// <remarks>
		/// This property enables a call forwarding delay timer for the user.
		/// </remarks>
		[PropertyMetadata("CallForwardDelaySeconds", FieldType = typeof(int))]
		public TimeSpan CallForwardDelay
		{
			// With the converter registered in the static constructor, fractional seconds are
			// truncated when this value is turned into its int column form.
			get { return mCallForwardDelay; }
			set
			{
				SetPropertyValue(ref mCallForwardDelay, value,
					Properties.CallForwardDelay);
			}
		}

		/// <remarks>
		/// This property enables a call forwarding no answer timer for the user.
		/// </remarks>
		[PropertyMetadata("CallForwardNoAnswerTimerSeconds", FieldType = typeof(int))]
		public TimeSpan CallForwardNoAnswerTimer
		{
			get { return mCallForwardNoAnswerTimer; }
			set
			{
				SetPropertyValue(ref mCallForwardNoAnswerTimer, value,
					Properties.CallForwardNoAnswerTimer);
			}
		}

		/// <remarks>
		/// This property indicates if the user is allowed to leave message waiting notification to other users.
		/// </remarks>
		[PropertyMetadata("MessageWaiting")]
		public bool MessageWaiting
		{
			get { return mMessageWaiting; }
			set
			{
				SetPropertyValue(ref mMessageWaiting, value,
					Properties.MessageWaiting);
			}
		}

		/// <remarks>
		/// This property indicates if an audible message waiting notification is to be given to the user when off-hook after receiving notification to users.
		/// </remarks>
		[PropertyMetadata("MessageWaitingAudibleToneNotification")]
		public bool MessageWaitingAudibleToneNotification
		{
			get { return mMessageWaitingAudibleToneNotification; }
			set
			{
				SetPropertyValue(ref mMessageWaitingAudibleToneNotification, value,
					Properties.MessageWaitingAudibleToneNotification);
			}
		}

		/// <remarks>
		/// This property allows activation or deactivation of the DND( Do not disturb ) button feature for the user.
		/// </remarks>
		[PropertyMetadata("DoNotDisbturb")]
		public bool DoNotDisbturb
		{
			get { return mDoNotDisbturb; }
			set
			{
				SetPropertyValue(ref mDoNotDisbturb, value,
					Properties.DoNotDisbturb);
			}
		}

		/// <remarks>
		/// This property indicates that the users DND( Do not Disturb ) button is a permanently assigned as a busy indication, even if they are not configured as a Private Line Service user.
		/// If enabled, the users DND button will show that they are busy when someone calls them - even just internally - and the DND lamp shows that they are busy in the SoftConsole user status bar.
		/// The DND button MUST NOT be configured as a DSS/BLF on a 'private line service' users own telephone!
		/// </remarks>
		[PropertyMetadata("DoNotDisbturbPermanent")]
		public bool DoNotDisbturbPermanent
		{
			get { return mDoNotDisbturbPermanent; }
			set
			{
				SetPropertyValue(ref mDoNotDisbturbPermanent, value,
					Properties.DoNotDisbturbPermanent);
			}
		}

		/// <remarks>
		/// This property enables access to the public network using DPNSS feature codes.
		/// </remarks>
		[PropertyMetadata("PublicNetworkAccessViaDpnss")]
		public bool PublicNetworkAccessViaDpnss
		{
			get { return mPublicNetworkAccessViaDpnss; }
			set
			{
				SetPropertyValue(ref mPublicNetworkAccessViaDpnss, value,
					Properties.PublicNetworkAccessViaDpnss);
			}
		}

		/// <remarks>
		/// This property enables suppression of simulated call progress messages after receiving ISDN Q.931 PROGRESS message.
		/// </remarks>
		[PropertyMetadata("SuppressSimulatedCallConnectMessageAfterIsdnProgress")]
		public bool SuppressSimulatedCallConnectMessageAfterIsdnProgress
		{
			get { return mSuppressSimulatedCallConnectMessageAfterIsdnProgress; }
			set
			{
				SetPropertyValue(ref mSuppressSimulatedCallConnectMessageAfterIsdnProgress, value,
					Properties.SuppressSimulatedCallConnectMessageAfterIsdnProgress);
			}
		}

		/// <remarks>
		/// This property enables access to the associated RAD port.
		/// </remarks>
		[PropertyMetadata("RecordedAnnouncementDevice")]
		public bool RecordedAnnouncementDevice
		{
			get { return mRecordedAnnouncementDevice; }
			set
			{
				SetPropertyValue(ref mRecordedAnnouncementDevice, value,
					Properties.RecordedAnnouncementDevice);
			}
		}

		/// <remarks>
		/// This property indicates the default type of COS.
		/// </remarks>
		[PropertyMetadata("DefaultType", FieldType = typeof(int))]
		public CosDefaultType DefaultType
		{
			// Most rules read this value, and each of those rules is registered as dependent on
			// it, so setting DefaultType rechecks them.
			get { return mDefaultType; }
			set
			{
				SetPropertyValue(ref mDefaultType, value,
					Properties.DefaultType);
			}
		}

		/// <remarks>
		/// This property allows hot desk users, with the associated RAD COS assigned to their hot desk media stream, to login from the RAD. Once logged in, at the appropriate time, the RAD will dial these users.
		/// If this flag is true for a hot desk user, but their COS does not allow them to log in from a RAD, when the RAD hot desk login function dials the internal number used for hot desk login, they will receive reorder tone and will be prompted to enter their internal number again. Only hot desk users must have this property set to true.
		/// </remarks>
		[PropertyMetadata("AcceptHotDeskLogin")]
		public bool AcceptHotDeskLogin
		{
			// Must not be true together with RecordedAnnouncementDevice. For a RadPort, Fix clears
			// this flag when the exclusivity rule is broken.
			get { return mAcceptHotDeskLogin; }
			set
			{
				SetPropertyValue(ref mAcceptHotDeskLogin, value,
					Properties.AcceptHotDeskLogin);
			}
		}

		/// <remarks>
		/// This property indicates that this COS is intended for a voice mail port.
		/// </remarks>
		[PropertyMetadata("VoiceMailPort")]
		public bool IsVoiceMailPort
		{
			// Maps to the column VoiceMailPort rather than a column named after the property.
			get { return mIsVoiceMailPort; }
			set
			{
				SetPropertyValue(ref mIsVoiceMailPort, value,
					Properties.IsVoiceMailPort);
			}
		}

		/// <remarks>
		/// This is a calculated read only property that cocats the Name and Comment properties.
		/// </remarks>
		public string DisplayName
		{
			// Pads a one-character Name with four spaces and any other Name with three before
			// Comment. For example, Name "A" and Comment "Desk" give "A    Desk", while "AB" gives
			// "AB   Desk". Reading Name.Length requires Name to be non-null.
			get { return Name + (Name.Length == 1 ? "    " : "   ") + Comment; }
		}

		/// <remarks>
		/// This property indicates the amount of delay allowed if a voice mail port needs to stop a call because of length of message restrictions.
		/// </remarks>
		[PropertyMetadata("MessageLengthTimerSeconds", FieldType = typeof(int))]
		public TimeSpan MessageLengthTimer
		{
			// Starts at 10 seconds. A RadPort is expected to hold exactly 120 seconds, which in
			// turn needs an off-hook timer above 120 seconds.
			get { return mMessageLengthTimer; }
			set
			{
				SetPropertyValue(ref mMessageLengthTimer, value,
					Properties.MessageLengthTimer);
			}
		}

		/// <remarks>
		/// This property indicates the maximum time that a RAD will wait for a user to answer before playing unauthorised call tone and disconnecting the call. This delay timer must stop on network proceed/progress(180/183) messages or ringing.
		/// </remarks>
		[PropertyMetadata("ExpectedOffHookTimerSeconds", FieldType = typeof(int))]
		public TimeSpan ExpectedOffHookTimer
		{
			// Must stay strictly above MessageLengthTimer. Fix may raise it to MessageLengthTimer
			// plus one second.
			get { return mExpectedOffHookTimer; }
			set
			{
				SetPropertyValue(ref mExpectedOffHookTimer, value,
					Properties.ExpectedOffHookTimer);
			}
		}

		/// <remarks>
		/// This property indicates if external hot desk logins require an answer confirmation message. If set to true, the agent will not be considered logged in until they press the # key
		/// (otherwise they will be logged out and receive a reorder tone). If the COS does not allow external call control, the call control number is dialled in a # terminated number if a prompt back by the recipient is desired.
		/// </remarks>
		[PropertyMetadata("ExternalHotDeskUserAnswerConfirmation")]
		public bool ExternalHotDeskUserAnswerConfirmation
		{
			get { return mExternalHotDeskUserAnswerConfirmation; }
			set
			{
				SetPropertyValue(ref mExternalHotDeskUserAnswerConfirmation, value,
					Properties.ExternalHotDeskUserAnswerConfirmation);
			}
		}

		/// <remarks>
		/// This property indicates the maximum after-call work time to record in SMDR for agents configured with this COS.
		/// </remarks>
		[PropertyMetadata("WorkTimerSeconds", FieldType = typeof(int))]
		public TimeSpan WorkTimer
		{
			// No rule checks this timer. It is only loaded, saved and converted as whole seconds.
			get { return mWorkTimer; }
			set
			{
				SetPropertyValue(ref mWorkTimer, value,
					Properties.WorkTimer);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies at most one RadPort correction per call, chosen by which properties currently
		/// have broken rules, and then always runs the base Fix. A broken rule on
		/// RecordedAnnouncementDevice can come from either the hot-desk exclusivity error or the
		/// RAD warning. The hot-desk flag is cleared only when it is set; otherwise the timer
		/// branch is tried.
		/// </summary>
		public override void Fix()
		{
			if (DefaultType == CosDefaultType.RadPort)
			{
				// Broken rules are matched by property name. This works only because
				// AddBusinessRules attaches the exclusivity rule to RecordedAnnouncementDevice.
				if (ValidationRules.GetBrokenRules().ToList().Any(br => br.Property == Properties.RecordedAnnouncementDevice.Name)
					&& AcceptHotDeskLogin)
				{
					AcceptHotDeskLogin = false;
				}
				else if (ValidationRules.GetBrokenRules().ToList().Any(br => br.Property == Properties.MessageLengthTimer.Name))
				{
					// Either MessageLengthTimer rule can lead here. The off-hook timer is moved
					// one second past the message length so the strict greater-than check passes:
					// a 120 second message length gives a 121 second off-hook timer. The message
					// length itself is left unchanged.
					ExpectedOffHookTimer = MessageLengthTimer.Add(TimeSpan.FromSeconds(1));
				}
			}

			// Runs after the local corrections, so the base works on the adjusted values.
			base.Fix();
		}

		/// <summary>
		/// Supplies the table name followed by Name as the constraint values for the Entity base.
		/// Two instances with the same Name produce the same pair.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[] { TableName, Name };
		}

		/// <summary>
		/// Copies each column of the row straight into its backing field, bypassing the setters.
		/// The PropertyInfo passed to GetField carries the column name, so MonitorAllowed reads
		/// HCI_CTI_TAPI_Monitor_Allowed and IsVoiceMailPort reads VoiceMailPort. The TimeSpan and
		/// CosDefaultType settings are declared as int columns, for which the static constructor
		/// registered converters.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mMediaServerRefId = aQueryResult.GetField<Guid>(Properties.FKNode);
			mComment = aQueryResult.GetField<string>(Properties.Comment);
			mCallControlAllowed = aQueryResult.GetField<bool>(Properties.CallControlAllowed);
			mMonitorAllowed = aQueryResult.GetField<bool>(Properties.MonitorAllowed);
			mSmdrExternal = aQueryResult.GetField<bool>(Properties.SMDRExternal);
			mSmdrInternal = aQueryResult.GetField<bool>(Properties.SMDRInternal);
			mNoPresenceControl = aQueryResult.GetField<bool>(Properties.NoPresenceControl);
			mSinglePresenceControl = aQueryResult.GetField<bool>(Properties.SinglePresenceControl);
			mThirdPartyPresenceControl = aQueryResult.GetField<bool>(Properties.ThirdPartyPresenceControl);
			mCallForwardDelay = aQueryResult.GetField<TimeSpan>(Properties.CallForwardDelay);
			mCallForwardNoAnswerTimer = aQueryResult.GetField<TimeSpan>(Properties.CallForwardNoAnswerTimer);
			mMessageWaiting = aQueryResult.GetField<bool>(Properties.MessageWaiting);
			mMessageWaitingAudibleToneNotification = aQueryResult.GetField<bool>(Properties.MessageWaitingAudibleToneNotification);
			mDoNotDisbturb = aQueryResult.GetField<bool>(Properties.DoNotDisbturb);
			mDoNotDisbturbPermanent = aQueryResult.GetField<bool>(Properties.DoNotDisbturbPermanent);
			mPublicNetworkAccessViaDpnss = aQueryResult.GetField<bool>(Properties.PublicNetworkAccessViaDpnss);
			mSuppressSimulatedCallConnectMessageAfterIsdnProgress = aQueryResult.GetField<bool>(Properties.SuppressSimulatedCallConnectMessageAfterIsdnProgress);
			mRecordedAnnouncementDevice = aQueryResult.GetField<bool>(Properties.RecordedAnnouncementDevice);
			mDefaultType = aQueryResult.GetField<CosDefaultType>(Properties.DefaultType);
			mAcceptHotDeskLogin = aQueryResult.GetField<bool>(Properties.AcceptHotDeskLogin);
			mIsVoiceMailPort = aQueryResult.GetField<bool>(Properties.IsVoiceMailPort);
			mMessageLengthTimer = aQueryResult.GetField<TimeSpan>(Properties.MessageLengthTimer);
			mExpectedOffHookTimer = aQueryResult.GetField<TimeSpan>(Properties.ExpectedOffHookTimer);
			mExternalHotDeskUserAnswerConfirmation = aQueryResult.GetField<bool>(Properties.ExternalHotDeskUserAnswerConfirmation);
			mWorkTimer = aQueryResult.GetField<TimeSpan>(Properties.WorkTimer);
		}

		/// <summary>
		/// Adds one parameter per setting, keyed by its PropertyInfo, for the base class to write.
		/// It must mirror LoadFields, so a new setting needs a field, a registration in Properties,
		/// a read in LoadFields and a parameter here.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.FKNode, FKNode);
			AddParamTo(aParams, Properties.Comment, Comment);
			AddParamTo(aParams, Properties.CallControlAllowed, CallControlAllowed);
			AddParamTo(aParams, Properties.MonitorAllowed, MonitorAllowed);
			AddParamTo(aParams, Properties.SMDRExternal, SMDRExternal);
			AddParamTo(aParams, Properties.SMDRInternal, SMDRInternal);
			AddParamTo(aParams, Properties.SinglePresenceControl, SinglePresenceControl);
			AddParamTo(aParams, Properties.ThirdPartyPresenceControl, ThirdPartyPresenceControl);
			AddParamTo(aParams, Properties.NoPresenceControl, NoPresenceControl);
			AddParamTo(aParams, Properties.CallForwardDelay, CallForwardDelay);
			AddParamTo(aParams, Properties.CallForwardNoAnswerTimer, CallForwardNoAnswerTimer);
			AddParamTo(aParams, Properties.MessageWaiting, MessageWaiting);
			AddParamTo(aParams, Properties.MessageWaitingAudibleToneNotification, MessageWaitingAudibleToneNotification);
			AddParamTo(aParams, Properties.DoNotDisbturb, DoNotDisbturb);
			AddParamTo(aParams, Properties.DoNotDisbturbPermanent, DoNotDisbturbPermanent);
			AddParamTo(aParams, Properties.PublicNetworkAccessViaDpnss, PublicNetworkAccessViaDpnss);
			AddParamTo(aParams, Properties.SuppressSimulatedCallConnectMessageAfterIsdnProgress, SuppressSimulatedCallConnectMessageAfterIsdnProgress);
			AddParamTo(aParams, Properties.RecordedAnnouncementDevice, RecordedAnnouncementDevice);
			AddParamTo(aParams, Properties.DefaultType, DefaultType);
			AddParamTo(aParams, Properties.AcceptHotDeskLogin, AcceptHotDeskLogin);
			AddParamTo(aParams, Properties.IsVoiceMailPort, IsVoiceMailPort);
			AddParamTo(aParams, Properties.MessageLengthTimer, MessageLengthTimer);
			AddParamTo(aParams, Properties.ExpectedOffHookTimer, ExpectedOffHookTimer);
			AddParamTo(aParams, Properties.ExternalHotDeskUserAnswerConfirmation, ExternalHotDeskUserAnswerConfirmation);
			AddParamTo(aParams, Properties.WorkTimer, WorkTimer);
		}

		#endregion

		#region Business Rules

		/// <summary>
		/// Each rule gets a PropertyInfo, a severity and a priority number as the last argument.
		/// The media server reference, hot-desk/RAD exclusivity and timer ordering are Errors;
		/// every other rule is a Warning. Most rules are followed by
		/// AddDependentProperty(DefaultType, X), so checking DefaultType also rechecks the rules on
		/// X, which read DefaultType.
		/// </summary>
		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule<COS, RuleArgs>(CommonRules.EmptyGuidValdation,
				new RuleArgs(Properties.FKNode, RuleSeverity.Error)
				{
					Description = Resources.ErrorMediaServerRefId
				}, 1);

			// Attached to RecordedAnnouncementDevice rather than AcceptHotDeskLogin, so the broken
			// rule is reported under that property's name.
			ValidationRules.AddRule<COS, RuleArgs>(EnsureExclusiveHotDeskAndRad,
				new RuleArgs(Properties.RecordedAnnouncementDevice, RuleSeverity.Error)
				{
					Description = Resources.ErrorCosHotDeskAndRad
				}, 2);
			// RecordedAnnouncementDevice can not be required since  FixIt depends on it being in the list of broken rules.
			ValidationRules.AddDependentProperty(Properties.RecordedAnnouncementDevice, Properties.AcceptHotDeskLogin, true);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateCallControlAllowed,
				new RuleArgs(Properties.CallControlAllowed, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosCallControlAllowed,
					RuleIdentifier = "HCI/CTI/TAPI Call Control Allowed"
				}, 2);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.CallControlAllowed);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateMonitorAllowed,
				new RuleArgs(Properties.MonitorAllowed, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosMonitorAllowed,
					RuleIdentifier = "HCI/CTI/TAPI Monitor Allowed is set to No"
				}, 3);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.MonitorAllowed);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateSmdrExternal,
				new RuleArgs(Properties.SMDRExternal, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosSmdrExternal,
					RuleIdentifier = "SMDR External"
				}, 4);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.SMDRExternal);

			// This rule is skipped entirely when the referenced media server is historical.
			ValidationRules.AddRule<COS, RuleArgs>(ValidateSmdrInternalOnNonHistoricMediaServer,
				new RuleArgs(Properties.SMDRInternal, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosSmdrInternal,
					RuleIdentifier = "SMDR Internal"
				}, 5);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.SMDRInternal);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateCallForwardDelay,
				new RuleArgs(Properties.CallForwardDelay, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosCallForwardDelay
				}, 6);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.CallForwardDelay);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateCallForwardNoAnswerTimer,
				new RuleArgs(Properties.CallForwardNoAnswerTimer, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosCallForwardNoAnswerTimer
				}, 7);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.CallForwardNoAnswerTimer);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateMessageWaiting,
				new RuleArgs(Properties.MessageWaiting, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosMessageWaiting,
					RuleIdentifier = "Message Waiting"
				}, 8);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.MessageWaiting);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateMessageWaitingAudibleToneNotification,
				new RuleArgs(Properties.MessageWaitingAudibleToneNotification, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosMessageWaitingAudibleToneNotification
				}, 10);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.MessageWaitingAudibleToneNotification);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateDoNotDistrurb,
				new RuleArgs(Properties.DoNotDisbturb, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosDoNotDisturb,
					RuleIdentifier = "Do Not Disturb"
				}, 11);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.DoNotDisbturb);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateDoNotDistrurbPermanent,
				new RuleArgs(Properties.DoNotDisbturbPermanent, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosDoNotDisturbPermanent
				}, 12);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.DoNotDisbturbPermanent);

			ValidationRules.AddRule<COS, RuleArgs>(ValidatePublicNetworkAccess,
				new RuleArgs(Properties.PublicNetworkAccessViaDpnss, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosPublicNetworkAccess,
					RuleIdentifier = "Public Network Access via DPNSS"
				}, 13);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.PublicNetworkAccessViaDpnss);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateSupressSimulated,
				new RuleArgs(Properties.SuppressSimulatedCallConnectMessageAfterIsdnProgress, RuleSeverity.Warning)
				{
					Description = Resources.ErrorCosSupressSimulated,
					RuleIdentifier = "Suppress Simulated ZENVAFEN after ISDN Progress"
				}, 14);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.SuppressSimulatedCallConnectMessageAfterIsdnProgress);

			// No Description is set here because ValidateRecordedAnnoucementDevice chooses its
			// text per DefaultType each time it runs.
			ValidationRules.AddRule<COS, RuleArgs>(ValidateRecordedAnnoucementDevice,
				new RuleArgs(Properties.RecordedAnnouncementDevice, RuleSeverity.Warning)
				{
					RuleIdentifier = "Recorded Announcement Device"
				}, 15);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.RecordedAnnouncementDevice);

			// IsVoiceMailPort has no rule of its own; only the dependency on DefaultType is
			// registered.
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.IsVoiceMailPort);

			// Two rules sit on MessageLengthTimer: this Warning checks the RadPort value, and the
			// following Error compares it with ExpectedOffHookTimer.
			ValidationRules.AddRule<COS, RuleArgs>(ValidateMessageLengthTimer,
				new RuleArgs(Properties.MessageLengthTimer, RuleSeverity.Warning)
				{
					Description = Resources.WarningMessageLengthTimerDuration2min
				}, 17);
			ValidationRules.AddDependentProperty(Properties.DefaultType, Properties.MessageLengthTimer);

			ValidationRules.AddRule<COS, RuleArgs>(ValidateMessageLengthTimerShorterThanOffHookTimer,
				new RuleArgs(Properties.MessageLengthTimer, RuleSeverity.Error)
				{
					Description = Resources.ErrorMessageLengthGreaterThanOffHookTimers
				}, 18);
			// Without this dependency, editing only ExpectedOffHookTimer would not recheck the
			// comparison rule, because that rule is registered on MessageLengthTimer.
			ValidationRules.AddDependentProperty(Properties.ExpectedOffHookTimer, Properties.MessageLengthTimer);
		}

		/// <summary>
		/// Rule methods return true when the value is acceptable and set SuggestedValue to the
		/// value they expect. A MessagingPort must have the flag off and a RadPort must have it on.
		/// Any other DefaultType passes, with true as the suggestion and the Description left as
		/// registered.
		/// </summary>
		private static bool ValidateRecordedAnnoucementDevice(COS aCos, RuleArgs aArgs)
		{
			switch (aCos.DefaultType)
			{
				case CosDefaultType.MessagingPort:
					aArgs.SuggestedValue = false;
					aArgs.Description = Resources.ErrorCosMessageRecordedAnnouncementDevice;
					return !aCos.RecordedAnnouncementDevice;
				case CosDefaultType.RadPort:
					aArgs.SuggestedValue = true;
					aArgs.Description = Resources.ErrorCosRadRecordedAnnouncementDevice;
					return aCos.RecordedAnnouncementDevice;
				default:
					aArgs.SuggestedValue = true;
					return true;
			}
		}

		/// <summary>
		/// For MessagingPort and RadPort the timer must be exactly 15 seconds, so 14 or 16 seconds
		/// both fail. Other types always pass and get a zero suggestion.
		/// </summary>
		private static bool ValidateCallForwardNoAnswerTimer(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = IsPortDefault(aCos) ? TimeSpan.FromSeconds(15) : new TimeSpan(0);
			return !IsPortDefault(aCos) || aCos.CallForwardNoAnswerTimer == TimeSpan.FromSeconds(15);
		}

		/// <summary>
		/// Port types must have no forward delay, so any non-zero value fails for them. Other types
		/// always pass, and the suggestion is zero in either case.
		/// </summary>
		private static bool ValidateCallForwardDelay(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = IsPortDefault(aCos) ? TimeSpan.Zero : new TimeSpan(0);
			return !IsPortDefault(aCos) || aCos.CallForwardDelay == TimeSpan.Zero;
		}

		/// <summary>
		/// Port types must have the suppression flag set. The suggestion equals IsPortDefault: true
		/// for ports and false otherwise.
		/// </summary>
		private static bool ValidateSupressSimulated(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = IsPortDefault(aCos);
			return !IsPortDefault(aCos) || aCos.SuppressSimulatedCallConnectMessageAfterIsdnProgress;
		}

		/// <summary>
		/// Same shape as the suppression rule: port types must have public network access via DPNSS
		/// enabled.
		/// </summary>
		private static bool ValidatePublicNetworkAccess(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = IsPortDefault(aCos);
			return !IsPortDefault(aCos) || aCos.PublicNetworkAccessViaDpnss;
		}

		/// <summary>
		/// Port types must have the permanent DND flag off. The suggestion is the negation of
		/// IsPortDefault: false for ports and true for other types.
		/// </summary>
		private static bool ValidateDoNotDistrurbPermanent(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = !IsPortDefault(aCos);
			return !IsPortDefault(aCos) || !aCos.DoNotDisbturbPermanent;
		}

		/// <summary>
		/// Unlike the permanent flag, DND differs between the two port types. MessagingPort
		/// requires it off and RadPort requires it on, and the Description is switched to match the
		/// case being checked.
		/// </summary>
		private static bool ValidateDoNotDistrurb(COS aCos, RuleArgs aArgs)
		{
			switch (aCos.DefaultType)
			{
				case CosDefaultType.MessagingPort:
					aArgs.SuggestedValue = false;
					aArgs.Description = Resources.ErrorCosDoNotDisturb;
					return !aCos.DoNotDisbturb;
				case CosDefaultType.RadPort:
					aArgs.SuggestedValue = true;
					aArgs.Description = Resources.ErrorCosRadDoNotDisturb;
					return aCos.DoNotDisbturb;
				default:
					aArgs.SuggestedValue = true;
					return true;
			}
		}

		/// <summary>
		/// Port types must have the audible tone notification off; other types always pass.
		/// </summary>
		private static bool ValidateMessageWaitingAudibleToneNotification(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = !IsPortDefault(aCos);
			return !IsPortDefault(aCos) || !aCos.MessageWaitingAudibleToneNotification;
		}

		/// <summary>
		/// Port types must have message waiting off; the suggestion is false for them and true
		/// otherwise.
		/// </summary>
		private static bool ValidateMessageWaiting(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = !IsPortDefault(aCos);
			return !IsPortDefault(aCos) || !aCos.MessageWaiting;
		}

		/// <summary>
		/// Exactly two DefaultType values count as ports. None, and any unnamed value cast from the
		/// database, count as non-port.
		/// </summary>
		private static bool IsPortDefault(COS aCos)
		{
			return aCos.DefaultType == CosDefaultType.MessagingPort || aCos.DefaultType == CosDefaultType.RadPort;
		}

		/// <summary>
		/// Returns true without setting a suggestion when the referenced media server is
		/// historical. Otherwise any DefaultType other than None requires SMDR Internal on. Reads
		/// the backing field rather than the property, which returns the same value.
		/// </summary>
		private static bool ValidateSmdrInternalOnNonHistoricMediaServer(COS aCos, RuleArgs aArgs)
		{
			if (aCos.IsHistorical())
			{
				return true;
			}

			aArgs.SuggestedValue = aCos.DefaultType != CosDefaultType.None;
			return aCos.DefaultType == CosDefaultType.None
				|| aCos.mSmdrInternal;
		}

		/// <summary>
		/// Any DefaultType other than None, not only the port types, requires external SMDR on. The
		/// suggestion is true exactly when the rule applies.
		/// </summary>
		private static bool ValidateSmdrExternal(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = aCos.DefaultType != CosDefaultType.None;
			return aCos.DefaultType == CosDefaultType.None
				|| aCos.SMDRExternal;
		}

		/// <summary>
		/// Resolves FKNode to a media server, trying the voice-only lookup first and falling back
		/// to GetByID when the lookup yields null. Returns false for an empty FKNode or when
		/// neither source finds a server, so an unresolved server still has the SMDR Internal rule
		/// applied.
		/// </summary>
		private bool IsHistorical()
		{
			bool lIsHistorical = false;
			if (FKNode != Guid.Empty)
			{
				MediaServerBase lMediaServer = LookUpManager.MediaServerVoiceOnly[FKNode]
					?? MediaServerBase.GetByID(FKNode);
				if (lMediaServer != null)
				{
					lIsHistorical = lMediaServer.IsHistorical;
				}
			}

			return lIsHistorical;
		}

		/// <summary>
		/// Any DefaultType other than None requires call control allowed; None always passes.
		/// </summary>
		private static bool ValidateCallControlAllowed(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = aCos.DefaultType != CosDefaultType.None;
			return aCos.DefaultType == CosDefaultType.None
				|| aCos.mCallControlAllowed;
		}

		/// <summary>
		/// Same shape as the call control rule: any DefaultType other than None requires monitoring
		/// allowed.
		/// </summary>
		private static bool ValidateMonitorAllowed(COS aCos, RuleArgs aRule)
		{
			aRule.SuggestedValue = aCos.DefaultType != CosDefaultType.None;
			return aCos.DefaultType == CosDefaultType.None
				|| aCos.MonitorAllowed;
		}

		/// <summary>
		/// Fails only when both AcceptHotDeskLogin and RecordedAnnouncementDevice are true. The
		/// suggestion for RecordedAnnouncementDevice is true for a RadPort or when hot-desk login
		/// is off, and false otherwise. A RadPort with both flags set therefore keeps the RAD flag,
		/// and Fix clears the hot-desk flag instead.
		/// </summary>
		private static bool EnsureExclusiveHotDeskAndRad(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = aCos.DefaultType == CosDefaultType.RadPort || !aCos.AcceptHotDeskLogin;

			return !aCos.AcceptHotDeskLogin || !aCos.RecordedAnnouncementDevice;
		}

		/// <summary>
		/// A RadPort must have a message length timer of exactly 120 seconds, and other types pass
		/// with a zero suggestion. Meeting this also requires an off-hook timer of at least 121
		/// seconds to satisfy the next rule.
		/// </summary>
		private static bool ValidateMessageLengthTimer(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = aCos.DefaultType == CosDefaultType.RadPort ? TimeSpan.FromSeconds(120) : TimeSpan.Zero;
			return aCos.DefaultType != CosDefaultType.RadPort || aCos.MessageLengthTimer == TimeSpan.FromSeconds(120);
		}

		/// <summary>
		/// Requires the off-hook timer to be strictly longer than the message length timer, so
		/// equal values fail. The suggestion is one second less than the off-hook timer: with a 30
		/// second off-hook timer, a message length of 30 fails and 29 seconds is suggested. A zero
		/// off-hook timer gives a zero suggestion instead.
		/// </summary>
		private static bool ValidateMessageLengthTimerShorterThanOffHookTimer(COS aCos, RuleArgs aArgs)
		{
			aArgs.SuggestedValue = aCos.ExpectedOffHookTimer != TimeSpan.Zero ? aCos.ExpectedOffHookTimer.Subtract(TimeSpan.FromSeconds(1)) : TimeSpan.Zero;
			return aCos.ExpectedOffHookTimer > aCos.MessageLengthTimer;
		}

		#endregion

		#region Inner Types

		/// <summary>
		/// Holds one CSLA PropertyInfo per property. These serve as the keys for rules, converters,
		/// field reads and parameters throughout the entity. Its static constructor registers them
		/// all against typeof(COS), and GetAll exposes them by name.
		/// </summary>
		public static class Properties
		{
			/// <summary>
			/// Instance created only so GetAll can reach its FieldManager.
			/// </summary>
			private static COS local;
			/// <summary>
			/// Built on the first GetAll call and returned unchanged by every later call.
			/// </summary>
			private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			/// <summary>
			/// Each FieldName is the column name that LoadFields and AdditionalParams use. Most
			/// match the property name, but MonitorAllowed, CallControlAllowed, IsVoiceMailPort and
			/// the TimeSpan settings map to differently named columns.
			/// </summary>
			public static Csla.PropertyInfo<Guid> FKNode;

			public static Csla.PropertyInfo<string> Comment;

			public static Csla.PropertyInfo<bool> SMDRInternal;

			public static Csla.PropertyInfo<bool> SMDRExternal;

			public static Csla.PropertyInfo<bool> MonitorAllowed;

			public static Csla.PropertyInfo<bool> CallControlAllowed;

			public static Csla.PropertyInfo<bool> SinglePresenceControl;

			public static Csla.PropertyInfo<bool> ThirdPartyPresenceControl;

			public static Csla.PropertyInfo<bool> NoPresenceControl;

			public static Csla.PropertyInfo<TimeSpan> CallForwardDelay;

			public static Csla.PropertyInfo<TimeSpan> CallForwardNoAnswerTimer;

			public static Csla.PropertyInfo<bool> MessageWaiting;

			public static Csla.PropertyInfo<bool> MessageWaitingAudibleToneNotification;

			public static Csla.PropertyInfo<bool> DoNotDisbturb;

			public static Csla.PropertyInfo<bool> DoNotDisbturbPermanent;

			public static Csla.PropertyInfo<bool> PublicNetworkAccessViaDpnss;

			public static Csla.PropertyInfo<bool> SuppressSimulatedCallConnectMessageAfterIsdnProgress;

			public static Csla.PropertyInfo<bool> RecordedAnnouncementDevice;

			public static Csla.PropertyInfo<CosDefaultType> DefaultType;

			public static Csla.PropertyInfo<bool> AcceptHotDeskLogin;

			public static Csla.PropertyInfo<bool> IsVoiceMailPort;

			public static Csla.PropertyInfo<TimeSpan> MessageLengthTimer;

			public static Csla.PropertyInfo<TimeSpan> ExpectedOffHookTimer;

			public static Csla.PropertyInfo<bool> ExternalHotDeskUserAnswerConfirmation;

			public static Csla.PropertyInfo<TimeSpan> WorkTimer;

			#region Base_Properties

			/// <summary>
			/// Columns shared with the Entity base: ID maps to Pkey, and the audit timestamps map
			/// to CreatedOn and ModifiedOn.
			/// </summary>
			public static Csla.PropertyInfo<Guid> ID;

			public static Csla.PropertyInfo<string> Name;

			public static Csla.PropertyInfo<DateTime> Created;

			public static Csla.PropertyInfo<DateTime> LastModified;

			public static Csla.PropertyInfo<string> CreatedBy;

			public static Csla.PropertyInfo<string> LastModifiedBy;

			public static Csla.PropertyInfo<Guid> SiteRefId;

			#endregion

			/// <summary>
			/// Lazily creates the single COS instance that GetAll reads registered properties from.
			/// </summary>
			private static COS Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new COS();
						}
					}

					return local;
				}
			}

			/// <summary>
			/// Copies the column names of Name and ID into the generic
			/// Entity&lt;COS&gt;.Properties, so the base class uses the same columns as this class:
			/// Name and Pkey. The COS static constructor calls this.
			/// </summary>
			internal static void Initialize()
			{
				Entity<COS>.Properties.Name.FieldName =
					Name.FieldName;
				Entity<COS>.Properties.ID.FieldName =
					ID.FieldName;
			}

			/// <summary>
			/// Runs the first time any member of Properties is touched, which the COS static
			/// constructor triggers through Initialize. Each registration passes the property name
			/// as both name and friendly name, except the base properties, whose friendly names
			/// come from Resources.
			/// </summary>
			static Properties()
			{
				FKNode =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<Guid>(
							nameof(FKNode),
							nameof(FKNode),
							default(Guid),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "FKNode", FieldType = typeof(Guid) });

				Comment =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<string>(
							nameof(Comment),
							nameof(Comment),
							string.Empty,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "Comment", FieldType = typeof(string) });

				SMDRInternal =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(SMDRInternal),
							nameof(SMDRInternal),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "SMDRInternal", FieldType = typeof(bool) });

				SMDRExternal =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(SMDRExternal),
							nameof(SMDRExternal),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "SMDRExternal", FieldType = typeof(bool) });

				MonitorAllowed =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(MonitorAllowed),
							nameof(MonitorAllowed),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "HCI_CTI_TAPI_Monitor_Allowed", FieldType = typeof(bool) });

				CallControlAllowed =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(CallControlAllowed),
							nameof(CallControlAllowed),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "HCI_CTI_TAPI_Call_Control_Allowed", FieldType = typeof(bool) });

				SinglePresenceControl =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(SinglePresenceControl),
							nameof(SinglePresenceControl),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "SinglePresenceControl", FieldType = typeof(bool) });

				ThirdPartyPresenceControl =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(ThirdPartyPresenceControl),
							nameof(ThirdPartyPresenceControl),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "ThirdPartyPresenceControl", FieldType = typeof(bool) });

				NoPresenceControl =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(NoPresenceControl),
							nameof(NoPresenceControl),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "NoPresenceControl", FieldType = typeof(bool) });

				// TimeSpan settings declare FieldType int, matching the seconds converters
				// registered in the COS static constructor; their column names carry a Seconds
				// suffix.
				CallForwardDelay =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<TimeSpan>(
							nameof(CallForwardDelay),
							nameof(CallForwardDelay),
							default(TimeSpan),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "CallForwardDelaySeconds", FieldType = typeof(int) });

				CallForwardNoAnswerTimer =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<TimeSpan>(
							nameof(CallForwardNoAnswerTimer),
							nameof(CallForwardNoAnswerTimer),
							default(TimeSpan),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "CallForwardNoAnswerTimerSeconds", FieldType = typeof(int) });

				MessageWaiting =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(MessageWaiting),
							nameof(MessageWaiting),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "MessageWaiting", FieldType = typeof(bool) });

				MessageWaitingAudibleToneNotification =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(MessageWaitingAudibleToneNotification),
							nameof(MessageWaitingAudibleToneNotification),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "MessageWaitingAudibleToneNotification", FieldType = typeof(bool) });

				DoNotDisbturb =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(DoNotDisbturb),
							nameof(DoNotDisbturb),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "DoNotDisbturb", FieldType = typeof(bool) });

				DoNotDisbturbPermanent =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(DoNotDisbturbPermanent),
							nameof(DoNotDisbturbPermanent),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "DoNotDisbturbPermanent", FieldType = typeof(bool) });

				PublicNetworkAccessViaDpnss =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(PublicNetworkAccessViaDpnss),
							nameof(PublicNetworkAccessViaDpnss),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "PublicNetworkAccessViaDpnss", FieldType = typeof(bool) });

				SuppressSimulatedCallConnectMessageAfterIsdnProgress =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(SuppressSimulatedCallConnectMessageAfterIsdnProgress),
							nameof(SuppressSimulatedCallConnectMessageAfterIsdnProgress),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "SuppressSimulatedCallConnectMessageAfterIsdnProgress", FieldType = typeof(bool) });

				RecordedAnnouncementDevice =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(RecordedAnnouncementDevice),
							nameof(RecordedAnnouncementDevice),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "RecordedAnnouncementDevice", FieldType = typeof(bool) });

				// Registered with None as the default and an int column, matching the enum
				// converter.
				DefaultType =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<CosDefaultType>(
							nameof(DefaultType),
							nameof(DefaultType),
							CosDefaultType.None,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "DefaultType", FieldType = typeof(int) });

				AcceptHotDeskLogin =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(AcceptHotDeskLogin),
							nameof(AcceptHotDeskLogin),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "AcceptHotDeskLogin", FieldType = typeof(bool) });

				IsVoiceMailPort =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(IsVoiceMailPort),
							nameof(IsVoiceMailPort),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "VoiceMailPort", FieldType = typeof(bool) });

				MessageLengthTimer =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<TimeSpan>(
							nameof(MessageLengthTimer),
							nameof(MessageLengthTimer),
							default(TimeSpan),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "MessageLengthTimerSeconds", FieldType = typeof(int) });

				ExpectedOffHookTimer =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<TimeSpan>(
							nameof(ExpectedOffHookTimer),
							nameof(ExpectedOffHookTimer),
							default(TimeSpan),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "ExpectedOffHookTimerSeconds", FieldType = typeof(int) });

				ExternalHotDeskUserAnswerConfirmation =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<bool>(
							nameof(ExternalHotDeskUserAnswerConfirmation),
							nameof(ExternalHotDeskUserAnswerConfirmation),
							false,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "ExternalHotDeskUserAnswerConfirmation", FieldType = typeof(bool) });

				WorkTimer =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<TimeSpan>(
							nameof(WorkTimer),
							nameof(WorkTimer),
							default(TimeSpan),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "WorkTimerSeconds", FieldType = typeof(int) });

				#region Base_Properties
				// Base properties follow the same pattern, with ID stored in the Pkey column.
				ID =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<Guid>(
							nameof(ID),
							nameof(ID),
							Guid.Empty,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "Pkey", FieldType = typeof(Guid) });

				Name =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<string>(
							nameof(Name),
							Resources.Name,
							string.Empty,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "Name", FieldType = typeof(string) });

				Created =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<DateTime>(
							nameof(Created),
							Resources.Created,
							default(DateTime),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "CreatedOn", FieldType = typeof(DateTime) });

				LastModified =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<DateTime>(
							nameof(LastModified),
							Resources.LastModified,
							default(DateTime),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

				CreatedBy =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<string>(
							nameof(CreatedBy),
							Resources.CreatedBy,
							string.Empty,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "CreatedBy", FieldType = typeof(string) });

				LastModifiedBy =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<string>(
							nameof(LastModifiedBy),
							Resources.LastModifiedBy,
							string.Empty,
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "ModifiedBy", FieldType = typeof(string) });

				SiteRefId =
					Csla.Core.BusinessBase.RegisterProperty(typeof(COS),
						new Csla.PropertyInfo<Guid>(
							nameof(SiteRefId),
							Resources.SiteRefId,
							default(Guid),
							Csla.RelationshipTypes.PrivateField)
						{ FieldName = "", FieldType = typeof(Guid) });
				#endregion

			}

			/// <summary>
			/// Looks a property up by the name it was registered under. An unknown name makes the
			/// dictionary indexer throw KeyNotFoundException.
			/// </summary>
			public static Csla.Core.IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Builds the name-to-PropertyInfo map under a lock on the first call, from the
			/// registered properties of the Local instance, and returns the same dictionary on
			/// every call.
			/// </summary>
			public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
						// Keys are the PropertyInfo Name, not the database FieldName. A repeated
						// name would keep the last entry.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
							mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}

				return mPropInfoLookup;
			}
		}

		#endregion
	}
}
