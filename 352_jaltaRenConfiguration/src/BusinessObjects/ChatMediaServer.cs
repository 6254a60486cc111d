/*
 * Holds the configuration of a contact center's chat media server as a business object built on
 * MCCMediaServer, adding a port, a secure-port flag, an agent-nickname flag and a session idle
 * timer. New objects come from the New factories, which create the object through the DataPortal,
 * give it a random password and attach the default chat inbound and response workflows. Validation
 * rules check the username format and the idle-timer range, and OnBeforeSave refuses to add a
 * second non-historical chat-only media server. On load, the extra columns are read from the
 * vw_MCC_ChatMediaServer view; on save, they are written through a stored procedure. The nested
 * Properties class registers the metadata that maps each property to its database field and caches
 * a lookup of it by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.CallRecording;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
	using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

	/// <summary>
	/// ChatMediaServer - the chat media server of the contact center.
	/// </summary>
	[Serializable]
	public class ChatMediaServer : MCCMediaServer
	{
        /// <summary>
        /// Port of the media server.
        /// </summary>
        [PropertyMetadata("Port")]
        public int Port
        {
            // Reads the backing field directly, so the value is whatever
            // LoadExtendedAttributesFromResult or the setter last stored; it starts at 0.
            get { return this.m_Port; }
            // Goes through SetPropertyValue with the registered Port metadata rather than
            // assigning the field, so the base class's property-change handling sees the change
            // under the same PropertyInfo used when the value is saved.
            set { this.SetPropertyValue(ref m_Port, value, Properties.Port); }
        }

        /// <summary>
        /// gets/sets the timer
        /// </summary>
        [PropertyMetadata("SessionIdleTimer")]
        public int SessionIdleTimer
        {
            get
            {
                // A fresh object reports 10 here, because the backing field is initialised to 10
                // and not to the registered default of 0.
                return this.m_SessionIdleTimer;
            }
            set
            {
                // The PropertyInfo passed here has the same name that the idle-timer validation
                // rule is attached to in AddBusinessRules, so the setter and the rule refer to one
                // property.
                this.SetPropertyValue(ref m_SessionIdleTimer, value, Properties.SessionIdleTimer);
            }
        }
        /// <summary>
        /// isSecurePort
        /// </summary>
        [PropertyMetadata("IsSecurePort")]
        public bool IsSecurePort
        {
            get { return this.m_isSecurePort; }
            // Stored through SetPropertyValue like the other settings; the value is saved as its
            // own stored-procedure parameter in InsertUpdateCommandSetup.
            set { this.SetPropertyValue(ref m_isSecurePort, value, Properties.IsSecurePort); }
        }

        /// <summary>
        /// UseAgentNickname
        /// </summary>
        [PropertyMetadata("UseAgentNickname")]
        public bool UseAgentNickname
        {
            get { return this.m_useAgentNickname; }
            // Kept in step with the UseAgentNickname column, which
            // LoadExtendedAttributesFromResult reads and InsertUpdateCommandSetup writes.
            set { this.SetPropertyValue(ref m_useAgentNickname, value, Properties.UseAgentNickname); }
        }

        /// <summary>
        /// Utility member to extract the default ChatMediaServer instance
        /// </summary>
        /// <returns>A ChatMediaServer instance</returns>
        public static ChatMediaServer EmptyChatMediaServer
		{
			get
			{
				// Each read builds a new object through the private constructor, bypassing the
				// DataPortal and New, so it gets no password, no site and no default workflows:
				// only field defaults such as Port 0 and SessionIdleTimer 10.
				return new ChatMediaServer();
			}
		}

		/// <summary>
		/// Creates a new ChatMediaServer object in a new, random GUID.<br />
		/// </summary>
		/// <returns>Newly created ChatMediaServer</returns>
		public static new ChatMediaServer New()
		{
			// Delegates to the Guid overload with a freshly generated identifier, so every call
			// yields a distinct ID.
			return ChatMediaServer.New(Guid.NewGuid());
		}

		/// <summary>
		/// Creates a new ChatMediaServer object
		/// </summary>
		/// <param name="id">id of the object that would be used to create the CMS</param>
		/// <returns>Newly instantiated ChatMediaServer</returns>
		public static new ChatMediaServer New(Guid id)
		{
		    // Creation goes through the DataPortal with the given id as criteria; all the setup
		    // steps below run on the object that the portal returns.
		    var chatMediaServer = DataPortal.Create<ChatMediaServer>(id);
		    // CEXM-19268, CEX-54476 - Layer the new media server with a unique password
			// For purposes of trunk to trunk MS.
		    byte[] passwordBytes = new byte[16];
		    // The RandomNumberGenerator is a cryptographic generator from the framework, and the
		    // using block disposes it as soon as the 16 bytes are filled.
		    using (var rng = RandomNumberGenerator.Create())
		    {
		        // Fills all 16 bytes, which is exactly the length the Guid byte-array constructor
		        // requires; any other length would make that constructor throw.
		        rng.GetBytes(passwordBytes);
		    }
		    // The "N" format writes the 16 bytes as 32 hexadecimal digits with no hyphens or
		    // braces, so each new server gets a 32-character password made only of hex characters.
		    chatMediaServer.Password = new Guid(passwordBytes).ToString("N");
		         // End CEXM-19268, CEX-54476
            AssignSiteIfTenanting(chatMediaServer);
		    // The default chat inbound workflow is requested with an empty string as the second
		    // argument; the resulting workflow object becomes this server's InboundWorkflow.
		    chatMediaServer.InboundWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.ChatInbound, "");
		    // Validation is switched off on the assigned workflow object itself, so a new server
		    // starts with this workflow's rule disabled until other code turns it back on.
		    chatMediaServer.InboundWorkflow.EnableValidationRule = false;
		    // Mirrors the inbound step for the response side: the default ChatResponse workflow is
		    // fetched the same way and assigned to ResponseWorkflow.
		    chatMediaServer.ResponseWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.ChatResponse, "");
		    // As with the inbound workflow, the rule is disabled on the object just assigned, so
		    // both default workflows leave New in the same state.
		    chatMediaServer.ResponseWorkflow.EnableValidationRule = false;
            // Returns the object only after the password, the site assignment and both workflows
            // have been applied, so callers of New always get a fully seeded instance.
            return chatMediaServer;
		}

		/// <summary>
		/// Gets the Active chats calling the CSDK method
		/// </summary>
		/// <returns>the number of active chats</returns>
		public static int GetActiveChatsFromSdk()
		{
		    // The count comes from running a GetActiveChatCountFromSdkCommand through the
		    // DataPortal and reading its Result once it has executed.
		    int result = DataPortal.Execute(new GetActiveChatCountFromSdkCommand()).Result;
		    return result;
		}

		/// <summary>
		/// Reloads this media server by its ID.
		/// </summary>
		/// <returns>The reloaded media server</returns>
		public override MediaServerBase Reload()
		{
		    // Returns whatever GetByID loads for this object's current ID; this instance is not
		    // updated in place, so callers must use the returned object.
		    return GetByID(this.ID);
		}

		/// <summary>
        /// checks to be sure the agent username is valid
		/// </summary>
		/// <param name="target">the object being validated</param>
		/// <param name="args">RuleArgs</param>
		/// <returns>True/False</returns>
		public static bool CheckChatUserName(MediaServerBase target, RuleArgs args)
		{
			// A null target or a null or empty username passes this rule; empty names are left to
			// the StringRequired rule that AddBusinessRules registers at a lower priority.
			if (target != null && target.Username != null && target.Username.Length > 0)
			{
				// The target arrives typed as MediaServerBase, so a safe cast is used; a target
				// that is not a ChatMediaServer skips the CloudlinkEnabled branch and is checked
				// against the ordinary chat pattern.
				var chatMediaServer = target as ChatMediaServer;
				if (chatMediaServer != null && chatMediaServer.CloudlinkEnabled)
				{
					// The description is set before the match so that, when the rule fails, the
					// message reported names the CloudlinkEnabled username format that was
					// actually applied.
					args.Description = Resources.ErrorCloudlinkUsernameNotValid;
					// The Regex is built from the shared CloudlinkChatUserName pattern on every
					// call rather than cached, so any change to that pattern in CommonRules takes
					// effect here at once.
					var regExRuleCloudlink = new Regex(CommonRules.RegExRuleArgs.GetPattern(CommonRules.RegExPatterns.CloudlinkChatUserName));
					return !string.IsNullOrEmpty(target.Username) && regExRuleCloudlink.IsMatch(target.Username);
				}

				// This overrides the description that was supplied when the rule was registered,
				// keeping the message tied to the ordinary pattern used on this path.
				args.Description = Resources.ErrorUsernameNotValid;
				// The ChatUsername pattern from CommonRules applies to every target that is not a
				// ChatMediaServer with CloudlinkEnabled set.
				var regExRule = new Regex(CommonRules.RegExRuleArgs.GetPattern(CommonRules.RegExPatterns.ChatUsername));
				return !string.IsNullOrEmpty(target.Username) && regExRule.IsMatch(target.Username);
			}
			// Reached when there is no target or no username, so this rule reports no error in
			// those cases.
			return true;
		}

        /// <summary>
        /// checks that, with Cloudlink enabled, the session idle timer is either zero or at least the minimum value
        /// </summary>
        /// <param name="target">the object being validated</param>
        /// <param name="args">RuleArgs</param>
        /// <returns>True/False</returns>
		public static bool CheckSessionIdleTimer(MediaServerBase target, RuleArgs args)
		{
		    // Short-circuits on CloudlinkEnabled: with it off, any timer value passes. With it on,
		    // only 0 or values of 10 and above pass, so 0 and 10 pass while 5 and -1 fail. The
		    // cast relies on the rule being registered for ChatMediaServer in AddBusinessRules.
		    return !target.CloudlinkEnabled || ((ChatMediaServer) target).SessionIdleTimer >= 10 || ((ChatMediaServer) target).SessionIdleTimer == 0;
		}

        /// <summary>
        /// Resolves where chat reply templates live: an explicit ReplyTemplateLocation wins, and
        /// otherwise the base location gets a Chat subfolder. For example, a base result of
        /// D:\Templates becomes D:\Templates\Chat.
        /// </summary>
        public override string GetCurrentReplyTemplateLocation()
        {
			// IsNullOrWhiteSpace treats null, empty and all-space values alike, so a location of
			// only spaces also falls back to the derived path.
			if (string.IsNullOrWhiteSpace(this.ReplyTemplateLocation))
			{
				// The Chat segment is added with a literal backslash, so the result follows
				// Windows path syntax whatever the base method returns.
				return base.GetCurrentReplyTemplateLocation() + @"\Chat";
			}
            // A configured location is returned exactly as stored, with no Chat suffix added.
            return this.ReplyTemplateLocation;
        }

		/// <summary>
		/// Checks if the media server is a new instance or not, cannot save if there is already another<br />
		/// non-historical chat media server available.
		/// </summary>
		public override void OnBeforeSave()
		{
			// The uniqueness check runs only for new objects, so saving changes to an existing
			// chat media server never triggers the query.
			if (IsNew)
			{
				// Loads every chat-only media server that is not marked historical. Historical
				// ones are filtered out, so a retired server does not block creating a
				// replacement.
				MediaServerCollection mediaServerCollection = new MediaServerCollection().WhereIsChatOnly().WhereIsNotHistorical().Load();
				// Any match at all blocks the save. This enforces at most one active chat-only
				// media server: with one existing, Count is 1 and the new one is rejected.
				if (mediaServerCollection.Count > 0)
				{
					// Throwing here stops the save before base.OnBeforeSave runs, so none of the
					// base pre-save work happens for a rejected object.
					throw new MaxOneMediaServerException(Resources.MaxMediaServerLimitReached);
				}
			}
			// Base pre-save logic runs only after the uniqueness check has passed or been skipped
			// for an existing object.
			base.OnBeforeSave();
		}

        /// <summary>
        /// Add CSLA business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Inherited rules are registered first; the three rules below add chat-specific checks
            // on top of them.
            base.AddBusinessRules();
            // Priority 1 puts the required-field check ahead of the pattern check, which depends
            // on this because CheckChatUserName lets empty names through.
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Username.Name, RuleSeverity.Error, string.Format(Resources.Invalid_EmptyField, Resources.Username)), 1);
            // The description given here is replaced inside CheckChatUserName on each run,
            // depending on which username pattern applies.
            ValidationRules.AddRule<ChatMediaServer, RuleArgs>(CheckChatUserName, new RuleArgs(Properties.Username.Name, RuleSeverity.Error, Resources.ErrorUsernameNotValid), 2);
            // Attached to SessionIdleTimer, so changes that the setter routes through
            // Properties.SessionIdleTimer are what this rule validates.
            ValidationRules.AddRule<ChatMediaServer, RuleArgs>(CheckSessionIdleTimer, new RuleArgs(Properties.SessionIdleTimer.Name, RuleSeverity.Error, Resources.ErrorSessionIdleTooShort), 3);
        }

        /// <summary>
        /// Gets the DataProvider Criteria for Extended attributes
        /// </summary>
        /// <returns>DataProviderCriteria</returns>
		protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
			// Builds a query over the vw_MCC_ChatMediaServer view for every registered property,
			// filtered to this object's ID, so exactly one row per server is expected.
			return new DataProviderCriteria(GetType(), "vw_MCC_ChatMediaServer", Properties.GetAll(),
				new WhereInfo(Properties.ID, this.ID));
        }

        /// <summary>
        /// Loads the ChatMediaServer's extra attributes.
        /// </summary>
        /// <param name="queryResult">Query result.</param>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            // The base attributes are loaded first, then this class's four extra columns are read
            // from the same result.
            base.LoadExtendedAttributesFromResult(queryResult);
            // The backing fields are assigned directly instead of through the setters, so loading
            // does not go through SetPropertyValue.
            this.m_Port = queryResult.GetField<int>(Properties.Port);
            this.m_isSecurePort = queryResult.GetField<bool>(Properties.IsSecurePort);
            this.m_useAgentNickname = queryResult.GetField<bool>(Properties.UseAgentNickname);
            // Overwrites the field's starting value of 10 with the stored value, so a saved 0 is
            // restored as 0.
            this.m_SessionIdleTimer = queryResult.GetField<int>(Properties.SessionIdleTimer);
        }

        /// <summary>
        /// Gets the custom insert/update IDbCommand for ChatMediaServer for insert/update.
        /// </summary>
        /// <param name="command">The command to set up and execute.</param>
        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
			// The reply-template directory that GetCurrentReplyTemplateLocation resolves is
			// checked before any database work, so that check comes ahead of both the base command
			// and this class's procedure.
			Helper.CheckDirectoryAccessByEnterpriseServer(GetCurrentReplyTemplateLocation());
            // The base class prepares the command first; its parameters are then cleared so the
            // same command object can carry this class's stored procedure.
            base.InsertUpdateCommandSetup(command);
            // Without clearing, parameters left by the base setup would be sent along to
            // proc_InsertUpdate_MCC_ChatMediaServer.
            command.Parameters.Clear();
            // Switching to StoredProcedure makes CommandText name a procedure rather than hold SQL
            // text.
            command.CommandType = CommandType.StoredProcedure;
            // A single procedure handles both insert and update, so this method does not branch on
            // whether the object is new.
            command.CommandText = "proc_InsertUpdate_MCC_ChatMediaServer";
            // The ID parameter uses a literal name, while the remaining parameters are named from
            // the registered PropertyInfo metadata.
            mDbWrapper.AddParamWithValue(command, "@ID", this.ID);
            // Each value passed is the current property value, so it is whatever the setter or the
            // loader stored last.
            mDbWrapper.AddParamWithValue(command, Properties.Port, this.Port);
            mDbWrapper.AddParamWithValue(command, Properties.IsSecurePort, this.IsSecurePort);
            mDbWrapper.AddParamWithValue(command, Properties.UseAgentNickname, this.UseAgentNickname);
            // The idle timer is saved as is; its range check belongs to the validation rule and
            // not to this step.
            mDbWrapper.AddParamWithValue(command, Properties.SessionIdleTimer, this.SessionIdleTimer);
            // The method executes the command itself, so it both configures and runs the write of
            // the four chat-specific columns for this ID.
            command.ExecuteNonQuery();
        }
       
		#region Constructor

		/// <summary>
		/// Static Constructor - initializes the registered properties.
		/// </summary>
		static ChatMediaServer()
		{
			// Runs once before the type is first used, so the base entity's Name and ID field
			// names are set before any object is created or queried.
			Properties.Initialize();
			// The inherited MCCMediaServer metadata is initialised after this class's own.
			MCCMediaServer.Properties.Initialize();
		}

		/// <summary>
		/// Private Constructor.
		/// </summary>
		private ChatMediaServer()
		{
			// use factory methods and do not use direct creation
		}

		/// <summary>
		/// Internal Constructor - Use by DataPortal
		/// </summary>
		internal ChatMediaServer(Guid id) : base(id) {}

        /// <summary>
        /// Constructor of ChatMediaServer class from a query result.
        /// </summary>
        /// <param name="aResult">IQueryResult</param>
        /// <param name="aIsChild">Is it a child object.</param>
        public ChatMediaServer(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) {}
		#endregion

        #region Properties
        // New Properties
        private int m_Port;
        /// <summary>
        /// Loaded from and saved to the IsSecurePort column; it defaults to false on new objects.
        /// </summary>
        private bool m_isSecurePort;
        /// <summary>
        /// Loaded from and saved to the UseAgentNickname column; it defaults to false on new
        /// objects.
        /// </summary>
        private bool m_useAgentNickname;
        /// <summary>
        /// Starts at 10, the smallest non-zero value CheckSessionIdleTimer accepts, so a new object
        /// passes that rule even when CloudlinkEnabled is set.
        /// </summary>
        private int m_SessionIdleTimer = 10;
		#endregion // Properties

		#region Property Info.

		/// <summary>
		/// Registered properties of the ChatMediaServer.
		/// </summary>
		public static new class Properties
		{
			#region Instance

			/// <summary>
			/// A single shared instance, created lazily, whose FieldManager supplies the list of
			/// registered properties for GetAll.
			/// </summary>
			private static ChatMediaServer local;

			/// <summary>
			/// Built through the private constructor, so no DataPortal call or New setup runs when
			/// it is created.
			/// </summary>
			private static ChatMediaServer Local
			{
				get
				{
					// Creation is deferred until the first access, which is the first GetAll call
					// that has to build the lookup.
					if (null == local)
					{
						// Uses the sync object, which is separate from the lock that GetAll holds
						// while building the lookup.
						lock (sync)
						{
							// A plain instance is enough here because only its registered-property
							// metadata is read, never its data.
							local = new ChatMediaServer();
						}
					}
					// Later calls reuse the same instance.
					return local;
				}
			}

			#endregion // Instance

			#region Static Getters

			/// <summary>
			///     Gets AgentGreetingWorkflowHasWarnings
			/// </summary>
			public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets OutboundRoutingWorkflowHasWarnings
			/// </summary>
			public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets InboundRoutingWorkflowHasWarnings
			/// </summary>
			public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets AgentGreetingWorkflowHasErrors
			/// </summary>
			public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets OutboundRoutingWorkflowHasErrors
			/// </summary>
			public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets InboundRoutingWorkflowHasErrors
			/// </summary>
			public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets AgentGreetingWorkflow
			/// </summary>
			public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> AgentGreetingWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof (ChatMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("AgentGreetingWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow() , RelationshipTypes.Private) {FieldName = "", FieldType = typeof (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});

			/// <summary>
			///     Gets OutboundWorkflow
			/// </summary>
			public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> OutboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof (ChatMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("OutboundWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow() , RelationshipTypes.Private) {FieldName = "", FieldType = typeof (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});

			/// <summary>
			///     Gets InboundWorkflow
			/// </summary>
			public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> InboundWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof (ChatMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("InboundWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow() , RelationshipTypes.Private) {FieldName = "", FieldType = typeof (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});

			/// <summary>
			///     Gets RingtoneAudioFile
			/// </summary>
			public static PropertyInfo<string> RingtoneAudioFile = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty , RelationshipTypes.Private) {FieldName = "RingtoneAudioFile", FieldType = typeof (string)});

			/// <summary>
			///     Gets StartAwayTimerOnCallEnd
			/// </summary>
			public static PropertyInfo<bool> StartAwayTimerOnCallEnd = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false , RelationshipTypes.Private) {FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets EnterpriseOperates24hrs
			/// </summary>
			public static PropertyInfo<bool> EnterpriseOperates24hrs = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false , RelationshipTypes.Private) {FieldName = "Is24HourEnabled", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets CreditUnansweredCalls
			/// </summary>
			public static PropertyInfo<bool> CreditUnansweredCalls = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false , RelationshipTypes.Private) {FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets IsTraceReportingEnabled
			/// </summary>
			public static PropertyInfo<bool> IsTraceReportingEnabled = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false , RelationshipTypes.Private) {FieldName = "IsTraceReportingEnabled", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets FKMusicOnHoldPlaylist
			/// </summary>
			public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets AgentGreetingWorkflowRefID
			/// </summary>
			public static PropertyInfo<Guid> AgentGreetingWorkflowRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKAgentGreetingWorkflow", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets OutboundRoutingWorkflowRefID
			/// </summary>
			public static PropertyInfo<Guid> OutboundRoutingWorkflowRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets InboundRoutingWorkflowRefID
			/// </summary>
			public static PropertyInfo<Guid> InboundRoutingWorkflowRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKInboundRoutingWorkflow", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets AllowAgentPreview
			/// </summary>
			public static PropertyInfo<bool> AllowAgentPreview = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false , RelationshipTypes.Private) {FieldName = "AllowAgentPreview", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets FKSchedule
			/// </summary>
			public static PropertyInfo<Guid> FKSchedule = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("FKSchedule", "FKSchedule", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKSchedule", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets DataAlarmTimeOutMinutes
			/// </summary>
			public static PropertyInfo<int> DataAlarmTimeOutMinutes = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0 , RelationshipTypes.Private) {FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets SiteRefId
			/// </summary>
			public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty , RelationshipTypes.Private) {FieldName = "FKSite", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets NodeID
			/// </summary>
			public static PropertyInfo<int> NodeID = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("NodeID", "NodeID", 0 , RelationshipTypes.Private) {FieldName = "NodeID", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets MediaServerType
			/// </summary>
			public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof (ChatMediaServer), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes) , RelationshipTypes.Private) {FieldName = "FKNodeType", FieldType = typeof (int)});

			/// <summary>
			///     Gets MisyncLastSyncTime
			/// </summary>
			public static PropertyInfo<DateTime> MisyncLastSyncTime = RegisterProperty<DateTime>(typeof (ChatMediaServer), new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", DateTime.MinValue , RelationshipTypes.Private) {FieldName = "MisyncLastSyncTime", FieldType = typeof (DateTime)});

			/// <summary>
			///     Gets MisyncSkipSynchronization
			/// </summary>
			public static PropertyInfo<bool> MisyncSkipSynchronization = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false , RelationshipTypes.Private) {FieldName = "MisyncSkipSync", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets CarrierPlanRefID
			/// </summary>
			public static PropertyInfo<Guid> CarrierPlanRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID", Guid.Empty , RelationshipTypes.Private) {FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets IsHistorical
			/// </summary>
			public static PropertyInfo<bool> IsHistorical = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical, false , RelationshipTypes.Private) {FieldName = "IsHistorical", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets SilentMonitor
			/// </summary>
			public static PropertyInfo<string> SilentMonitor = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty , RelationshipTypes.Private) {FieldName = "SilentMonitor", FieldType = typeof (string)});

			/// <summary>
			///     Gets MediaServerFunctionType
			/// </summary>
			public static PropertyInfo<MediaServerFunction> MediaServerFunctionType = RegisterProperty<MediaServerFunction>(typeof (ChatMediaServer), new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway, RelationshipTypes.Private) {FieldName = "MediaServerController", FieldType = typeof (int)});

			/// <summary>
			///     Gets MediaServerFamilyType
			/// </summary>
			public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof (ChatMediaServer), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies) , RelationshipTypes.Private) {FieldName = "FKNodeFamily", FieldType = typeof (int), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Private) {FieldName = "FKNodeFamily", FieldType = typeof (NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey"}});

			/// <summary>
			///     Gets IgnoreAllAgentSecondaryLines
			/// </summary>
			public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false , RelationshipTypes.Private) {FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets OutboundDialingPrefix
			/// </summary>
			public static PropertyInfo<string> OutboundDialingPrefix = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty , RelationshipTypes.Private) {FieldName = "OutboundDialingPrefix", FieldType = typeof (string)});

			/// <summary>
			///     Gets CallRecorderConnectionInfo
			/// </summary>
			public static PropertyInfo<DataTable> CallRecorderConnectionInfo = RegisterProperty<DataTable>(typeof (ChatMediaServer), new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null , RelationshipTypes.Private) {FieldName = "CallRecorderConnectionInfo", FieldType = typeof (string)});

			/// <summary>
			///     Gets CallRecorderType
			/// </summary>
			public static PropertyInfo<CallRecording.RecorderName> CallRecorderType = RegisterProperty<CallRecording.RecorderName>(typeof (ChatMediaServer), new PropertyInfo<CallRecording.RecorderName>("CallRecorderType", "CallRecorderType", null , RelationshipTypes.Private) {FieldName = "CallRecorderType", FieldType = typeof (string)});

			/// <summary>
			///     Gets FailOverMediaServerRefId
			/// </summary>
			public static PropertyInfo<Guid> FailOverMediaServerRefId = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer, Guid.Empty , RelationshipTypes.Private) {FieldName = "FKFailOver", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets ClusterNameRefId
			/// </summary>
			public static PropertyInfo<Guid> ClusterNameRefId = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKClusterName", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets DefaultCOR
			/// </summary>
			public static PropertyInfo<int> DefaultCOR = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0 , RelationshipTypes.Private) {FieldName = "DefaultCOR", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets Username
			/// </summary>
			public static PropertyInfo<string> Username = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("Username", Resources.Username, string.Empty , RelationshipTypes.Private) {FieldName = "UserName", FieldType = typeof (string)});

			/// <summary>
			///     Gets Password
			/// </summary>
			public static PropertyInfo<string> Password = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("Password", Resources.Password, string.Empty , RelationshipTypes.Private) {FieldName = "Password", FieldType = typeof (string)});

			/// <summary>
			///     Gets IsLicensedForCallAccounting
			/// </summary>
			public static PropertyInfo<bool> IsLicensedForCallAccounting = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false , RelationshipTypes.Private) {FieldName = "IsLicensedForCallAccounting", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets IsLicensedForVoice
			/// </summary>
			public static PropertyInfo<bool> IsLicensedForVoice = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false , RelationshipTypes.Private) {FieldName = "IsLicensedForVoice", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets AgentRingingStateTime
			/// </summary>
			public static PropertyInfo<TimeSpan> AgentRingingStateTime = RegisterProperty<TimeSpan>(typeof (ChatMediaServer), new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime", TimeSpan.Zero , RelationshipTypes.Private) {FieldName = "AgentRingingStateTime", FieldType = typeof (int)});

			/// <summary>
			///     Gets AreaCodeID
			/// </summary>
			public static PropertyInfo<Guid> AreaCodeID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID", Guid.Empty , RelationshipTypes.Private) {FieldName = "FkAreaCode", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets CountryRefID
			/// </summary>
			public static PropertyInfo<Guid> CountryRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("CountryRefID", "CountryRefID", Guid.Empty , RelationshipTypes.Private) {FieldName = "FkCountry", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets MinDigitsDialed
			/// </summary>
			public static PropertyInfo<int> MinDigitsDialed = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0 , RelationshipTypes.Private) {FieldName = "MinimumDigits", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets MaxDigitsDialed
			/// </summary>
			public static PropertyInfo<int> MaxDigitsDialed = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0 , RelationshipTypes.Private) {FieldName = "MaximumDigits", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets PrefixDigits
			/// </summary>
			public static PropertyInfo<string> PrefixDigits = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty , RelationshipTypes.Private) {FieldName = "PrefixDigits", FieldType = typeof (string)});

			/// <summary>
			///     Gets PostfixDigits
			/// </summary>
			public static PropertyInfo<string> PostfixDigits = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty , RelationshipTypes.Private) {FieldName = "PostfixDigits", FieldType = typeof (string)});

			/// <summary>
			///     Gets AuditPrimeLineCalls
			/// </summary>
			public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls = RegisterProperty<AuditTimeType>(typeof (ChatMediaServer), new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None , RelationshipTypes.Private) {FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets AuditSecondaryCalls
			/// </summary>
			public static PropertyInfo<AuditTimeType> AuditSecondaryCalls = RegisterProperty<AuditTimeType>(typeof (ChatMediaServer), new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None , RelationshipTypes.Private) {FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets AuditHoldingCalls
			/// </summary>
			public static PropertyInfo<AuditTimeType> AuditHoldingCalls = RegisterProperty<AuditTimeType>(typeof (ChatMediaServer), new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None , RelationshipTypes.Private) {FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets MediaState
			/// </summary>
			public static PropertyInfo<PortState> MediaState = RegisterProperty<PortState>(typeof (ChatMediaServer), new PropertyInfo<PortState>("MediaState", "MediaState", default(PortState), RelationshipTypes.Private) {FieldName = "MediaState", FieldType = typeof (int)});

			/// <summary>
			///     Gets SubnetMask
			/// </summary>
			public static PropertyInfo<string> SubnetMask = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty , RelationshipTypes.Private) {FieldName = "SubnetMask", FieldType = typeof (string)});

			/// <summary>
			///     Gets IPAddress
			/// </summary>
			public static PropertyInfo<string> IPAddress = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty , RelationshipTypes.Private) {FieldName = "IPAddress", FieldType = typeof (string)});

			/// <summary>
			///     Gets IPPort
			/// </summary>
			public static PropertyInfo<int> IPPort = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("IPPort", "IPPort", 0 , RelationshipTypes.Private) {FieldName = "IPPort", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets ComputerRefID
			/// </summary>
			public static PropertyInfo<Guid> ComputerRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID", default(Guid) , RelationshipTypes.Private) {FieldName = "FKComputerName", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets EnabledForAlarms
			/// </summary>
			public static PropertyInfo<bool> EnabledForAlarms = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false , RelationshipTypes.Private) {FieldName = "EnabledForAlarms", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets ReplyTemplateLocation
			/// </summary>
			public static PropertyInfo<string> ReplyTemplateLocation = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty , RelationshipTypes.Private) {FieldName = "ReplyTemplateLocation", FieldType = typeof (string)});

			/// <summary>
			///     Gets TicketNumberPrefix
			/// </summary>
			public static PropertyInfo<string> TicketNumberPrefix = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("TicketNumberPrefix", "TicketNumberPrefix", string.Empty , RelationshipTypes.Private) {FieldName = "TicketNumberPrefix", FieldType = typeof (string)});

			/// <summary>
			///     Gets CaseNumberPrefix
			/// </summary>
			public static PropertyInfo<string> CaseNumberPrefix = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("CaseNumberPrefix", "CaseNumberPrefix", string.Empty , RelationshipTypes.Private) {FieldName = "CaseNumberPrefix", FieldType = typeof (string)});

			/// <summary>
			///     Gets AutoCaseTicketNumberGeneration
			/// </summary>
			public static PropertyInfo<bool> AutoCaseTicketNumberGeneration = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("AutoCaseTicketNumberGeneration", "AutoCaseTicketNumberGeneration", false , RelationshipTypes.Private) {FieldName = "AutoCaseTicketNumberGeneration", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets MediaHandlingStartTime
			/// </summary>
			public static PropertyInfo<string> MediaHandlingStartTime = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("MediaHandlingStartTime", "MediaHandlingStartTime", string.Empty , RelationshipTypes.Private) {FieldName = "MediaHandlingStartTime", FieldType = typeof (string)});

			/// <summary>
			///     Gets MediaHandledServiceLevel
			/// </summary>
			public static PropertyInfo<string> MediaHandledServiceLevel = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("MediaHandledServiceLevel", "MediaHandledServiceLevel", string.Empty , RelationshipTypes.Private) {FieldName = "MediaHandledServiceLevel", FieldType = typeof (string)});

			/// <summary>
			///     Gets TrnsfrMakeBusyAgents
			/// </summary>
			public static PropertyInfo<bool> TrnsfrMakeBusyAgents = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("TrnsfrMakeBusyAgents", "TrnsfrMakeBusyAgents", false , RelationshipTypes.Private) {FieldName = "TrnsfrMakeBusyAgents", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets QueueStatsInterval
			/// </summary>
			public static PropertyInfo<int> QueueStatsInterval = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("QueueStatsInterval", "QueueStatsInterval", 0 , RelationshipTypes.Private) {FieldName = "QueueStatsInterval", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets ResponseRoutingWorkflowRefID
			/// </summary>
			public static PropertyInfo<Guid> ResponseRoutingWorkflowRefID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("ResponseRoutingWorkflowRefID", "ResponseRoutingWorkflowRefID", Guid.Empty , RelationshipTypes.Private) {FieldName = "FKResponseRoutingWorkflow", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets IsDeleteAgentState
			/// </summary>
			public static PropertyInfo<bool> IsDeleteAgentState = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("IsDeleteAgentState", "IsDeleteAgentState", false , RelationshipTypes.Private) {FieldName = "EnableDeleteAgentSent", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets DeleteAgentSentOlderThan
			/// </summary>
			public static PropertyInfo<int> DeleteAgentSentOlderThan = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("DeleteAgentSentOlderThan", "DeleteAgentSentOlderThan", 0 , RelationshipTypes.Private) {FieldName = "DeleteAgentSentOlderThan", FieldType = typeof (Int32)});

			/// <summary>
			///     Gets ResponseRoutingWorkflowHasWarnings
			/// </summary>
			public static PropertyInfo<bool> ResponseRoutingWorkflowHasWarnings = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("ResponseRoutingWorkflowHasWarnings", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets ResponseRoutingWorkflowHasErrors
			/// </summary>
			public static PropertyInfo<bool> ResponseRoutingWorkflowHasErrors = RegisterProperty<bool>(typeof (ChatMediaServer), new PropertyInfo<bool>("ResponseRoutingWorkflowHasErrors", "", false, RelationshipTypes.Private) {FieldName = "", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets ResponseWorkflow
			/// </summary>
			public static PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow> ResponseWorkflow = RegisterProperty<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(typeof (ChatMediaServer), new PropertyInfo<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>("ResponseWorkflow", "", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow() , RelationshipTypes.Private) {FieldName = "", FieldType = typeof (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow)});

			/// <summary>
			///     Gets IsSecurePort
			/// </summary>
			public static PropertyInfo<Boolean> IsSecurePort = RegisterProperty<Boolean>(typeof (ChatMediaServer), new PropertyInfo<Boolean>("IsSecurePort", "IsSecurePort", false , RelationshipTypes.Private) {FieldName = "IsSecurePort", FieldType = typeof (Boolean)});

			/// <summary>
			///     Gets Port
			/// </summary>
			public static PropertyInfo<int> Port = RegisterProperty<int>(typeof (ChatMediaServer), new PropertyInfo<int>("Port", "Port", 0, RelationshipTypes.Private) {FieldName = "Port", FieldType = typeof (int)});

		    /// <summary>
		    /// Gets UseAgentNickname
		    /// </summary>
		    public static PropertyInfo<Boolean> UseAgentNickname = RegisterProperty<Boolean>(typeof(ChatMediaServer), new PropertyInfo<Boolean>("UseAgentNickname", "UseAgentNickname", false, RelationshipTypes.Private) { FieldName = "UseAgentNickname", FieldType = typeof(Boolean) });

		    /// <summary>
		    /// Gets SessionIdleTimer
		    /// </summary>
		    public static PropertyInfo<int> SessionIdleTimer = RegisterProperty<int>(typeof(ChatMediaServer), new PropertyInfo<int>("SessionIdleTimer", "SessionIdleTimer", 0, RelationshipTypes.Private) { FieldName = "SessionIdleTimer", FieldType = typeof(int) });

			/// <summary>
			///     Gets ID
			/// </summary>
			public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof (ChatMediaServer), new PropertyInfo<Guid>("ID", "ID", Guid.Empty , RelationshipTypes.Private) {FieldName = "Pkey", FieldType = typeof (Guid)});

			/// <summary>
			///     Gets Name
			/// </summary>
			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("Name", Resources.Name, string.Empty , RelationshipTypes.Private) {FieldName = "Name", FieldType = typeof (string)});

			/// <summary>
			///     Gets Created
			/// </summary>
			public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof (ChatMediaServer), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue , RelationshipTypes.Private) {FieldName = "CreatedOn", FieldType = typeof (DateTime)});

			/// <summary>
			///     Gets LastModified
			/// </summary>
			public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof (ChatMediaServer), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue , RelationshipTypes.Private) {FieldName = "ModifiedOn", FieldType = typeof (DateTime)});

			/// <summary>
			///     Gets CreatedBy
			/// </summary>
			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty , RelationshipTypes.Private) {FieldName = "CreatedBy", FieldType = typeof (string)});

			/// <summary>
			///     Gets LastModifiedBy
			/// </summary>
			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof (ChatMediaServer), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty , RelationshipTypes.Private) {FieldName = "ModifiedBy", FieldType = typeof (string)});
            #endregion // Static Getters

            #region ConstructionManagement

            /// <summary>
            /// Called from the static constructor so the base Entity metadata uses this class's
            /// column names for Name and ID.
            /// </summary>
            internal static void Initialize()
            {
                // Copies the Name field name, which is the Name column, into the base entity's
                // Name metadata.
                Entity<MediaServerBase>.Properties.Name.FieldName = Properties.Name.FieldName;
                // Copies the ID field name, which is Pkey, so base-level lookups by ID refer to
                // that column.
                Entity<MediaServerBase>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            #endregion // ConstructionManagement

            #region Reflection Stuff

            /// <summary>
            /// The name-to-metadata cache; it stays null until GetAll first builds it.
            /// </summary>
            private static IDictionary<String, IPropertyInfo> mPropInfoLookup;
			private static readonly object sync = new object();
			/// <summary>
			/// Guards only the building of the lookup, so it does not contend with the lock used to
			/// create Local.
			/// </summary>
			private static readonly object lLookupSync = new object();

			/// <summary>
			/// Quickly gets the IPropertyInfo instance of a Registered Property by its property name.
			/// </summary>
			/// <param name="propertyName">Property Name.</param>
			/// <returns>IPropertyInfo instance or NULL if none found.</returns>
			public static IPropertyInfo GetBy(String propertyName)
			{
				// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
				// rather than returning null; use GetAll().TryGetValue for a check that doesn't
				// throw.
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Gets all of the registered properties.
			/// </summary>
			/// <returns>IDictionary of property name to IPropertyInfo</returns>
			public static IDictionary<String, IPropertyInfo> GetAll()
			{
				// Holding the lock while testing and filling the cache ensures a single dictionary
				// is built even with concurrent first calls.
				lock (lLookupSync)
				{
					// The check and the build both happen inside the lock, so only the first
					// caller builds the dictionary and later callers skip straight to the return.
					if (Properties.mPropInfoLookup == null)
					{
						// The dictionary is created before it is filled, so the cache field is
						// non-null from this point on.
						Properties.mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
						// Every registered property is stored under its Name; the indexer
						// assignment means a repeated name overwrites the earlier entry instead of
						// throwing.
						Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => Properties.mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				// Every caller receives the same shared dictionary instance, and it is returned
				// after the lock has been released.
				return Properties.mPropInfoLookup;
			}
            #endregion // Reflection Stuff
        }

		#endregion // Property Info
	}
}
