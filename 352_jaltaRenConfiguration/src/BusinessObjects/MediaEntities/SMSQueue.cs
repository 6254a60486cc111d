/*
 * Defines the SMS variant of a multimedia queue as a CSLA business object: it holds three extra
 * SMS attributes, loads and saves them through base-class hooks, and checks the queue's Dialable
 * number with four ordered validation rules. The static constructor runs before any instance is
 * made. It first sets up the nested Properties metadata and then registers how four TimeSpan
 * properties map to integer columns. The base class reads and writes the attribute row. This class
 * supplies the table name and procedure name, reads its three extra fields from a query result,
 * declares them for the query, and adds them as procedure parameters. Properties also builds a
 * lazily filled name-to-metadata lookup from a private template instance.
 */
namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using Csla;
    using Csla.Core;
    using Csla.Validation;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.Reusable;
    using jaltaRen.Configuration.BusinessObjects.Security;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.Lookup;

    /// <summary>
    /// Marked serializable because CSLA business objects are copied across the data portal by
    /// serialization.
    /// </summary>
    [Serializable()]
    public class SMSQueue : MultimediaQueueBase
    {
        /// <summary>
        /// Attribute table the base class reads for this queue type; the SMS queue uses the table
        /// named for chat queue attributes.
        /// </summary>
        private const string cAttributeTableName = "tblConfig_Attributes_Chat_Queue";
        /// <summary>
        /// Stored procedure the base class calls to insert or update the attribute row; it pairs
        /// with the table above and receives the parameters from
        /// AddChildSpecificProcedureParameters.
        /// </summary>
        private const string cProcedureName = "proc_InsertUpdate_ChatQueue_Attributes";

        /// <summary>
        /// Kept non-null: New sets it to "inbox" and the loader turns a null column into an empty
        /// string, because the setter calls Equals on this field.
        /// </summary>
        protected string mPublicFolderName = string.Empty;
        private bool mDeliverTranscript;
        /// <summary>
        /// Same non-null rule as mPublicFolderName, since the TranscriptAddress setter also calls
        /// Equals on the current value.
        /// </summary>
        private string mTranscriptAddress = string.Empty;

        /// <summary>
        /// Runs once per AppDomain before the first use of SMSQueue. The metadata must be set up
        /// here, before any converter refers to Properties fields or any instance reads field
        /// names.
        /// </summary>
        static SMSQueue()
        {
            // Copies this class's Name and ID column names into the shared QueueBase entity
            // metadata before the base properties are initialised.
            Properties.Initialize();
            QueueBase.Properties.Initialize();

            // A single shared converter instance is used, so these registrations affect every
            // caller that converts these property infos.
            var lConverter = jaltaRen.Configuration.BusinessObjects.Util.PropertyConverter.GetInstance();

            // Stores InterflowTime as whole seconds: a TimeSpan of 90.7 seconds is written as 90
            // because the cast truncates, and reading 90 gives back 00:01:30.
            lConverter.Register<TimeSpan, int>(Properties.InterflowTime, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
            lConverter.Register<TimeSpan, int>(Properties.RequeueTime, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
            lConverter.Register<TimeSpan, int>(Properties.NonAvailableRequeueTime, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
            // Unlike the three above, HoldRequeueTimeOut is stored in minutes: 2 hours is written
            // as 120, and 125 seconds is written as 2, losing the extra 5 seconds.
            lConverter.Register<TimeSpan, int>(Properties.HoldRequeueTimeOut, aTimeSpan => (int)aTimeSpan.TotalMinutes, aInt => TimeSpan.FromMinutes(aInt));
        }

        /// <summary>
        /// Builds an instance from an existing query row; aIsChild is handed to the base class,
        /// which decides whether the object is marked as a child.
        /// </summary>
        public SMSQueue(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// Creates an instance bound to a known identifier; the New factory goes through
        /// DataPortal.Create with an id instead.
        /// </summary>
        public SMSQueue(Guid aId)
            : base(aId)
        {
        }

        /// <summary>
        /// Parameterless constructor, used by Properties.Local to get a template instance for
        /// reading registered property metadata.
        /// </summary>
        public SMSQueue()
        {
        }

        /// <summary>
        /// Convenience factory that gives a new queue a freshly generated Guid.
        /// </summary>
        public static SMSQueue New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates a new SMS queue through the data portal and then sets its SMS-specific defaults.
        /// The steps run in order, so anything set after SetCommonDefaultValues overrides what that
        /// call assigned.
        /// </summary>
        public static SMSQueue New(Guid aId)
        {
            var lNode = DataPortal.Create<SMSQueue>(aId);
            // Sets the node type before the common defaults are applied, so SetCommonDefaultValues
            // sees an SMS server type.
            lNode.ServerType = NodeTypes.ServerSMSQueue;

            SetCommonDefaultValues(lNode);

            // Written to the field directly, which skips PropertyHasChanged, so this default does
            // not raise a change notification.
            lNode.mPublicFolderName = "inbox";

            // Set last so the queue is always reported as an SMS queue, whatever the common
            // defaults assigned.
            lNode.QueueType = QueueType.Sms;

            return lNode;
        }

        /// <summary>
        /// Loads the queue through the base-class child lookup, keyed by id.
        /// </summary>
        public static SMSQueue GetByID(Guid id)
        {
            return GetChildById<SMSQueue>(id);
        }

        #region Business Methods

        /// <summary>
        /// Hidden from property grids. The PropertyMetadata name matches the FieldName of
        /// Properties.PublicFolderName.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("PublicFolderName")]
        public string PublicFolderName
        {
            get
            {
                return mPublicFolderName;
            }
            set
            {
                // string.Equals is an ordinal, case-sensitive comparison, so "Inbox" and "inbox"
                // count as a change and raise a notification.
                if (!mPublicFolderName.Equals(value))
                {
                    mPublicFolderName = value;

                    // Notifies CSLA of the change so the object is marked dirty and the rules for
                    // this property run again.
                    PropertyHasChanged("PublicFolderName");
                }
            }
        }

        /// <summary>
        /// The metadata name "ProvideTranscript" is the stored column name;
        /// Properties.DeliverTranscript maps to that same column while keeping the property name
        /// DeliverTranscript.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("ProvideTranscript")]
        public bool DeliverTranscript
        {
            get
            {
                return mDeliverTranscript;
            }
            set
            {
                // Only a real change marks the object dirty; setting the same value again does
                // nothing.
                if (mDeliverTranscript != value)
                {
                    mDeliverTranscript = value;

                    PropertyHasChanged("DeliverTranscript");
                }
            }
        }

        /// <summary>
        /// The metadata name "TranscriptEmailAddress" matches the column named in
        /// Properties.TranscriptAddress.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("TranscriptEmailAddress")]
        public string TranscriptAddress
        {
            get
            {
                return mTranscriptAddress;
            }
            set
            {
                if (!mTranscriptAddress.Equals(value))
                {
                    mTranscriptAddress = value;

                    PropertyHasChanged("TranscriptAddress");
                }
            }
        }

        /// <summary>
        /// Returns a freshly loaded object for this ID; the current instance and its unsaved edits
        /// are left untouched, so callers must use the returned object.
        /// </summary>
        public override QueueBase Reload()
        {
            return GetByID(ID);
        }

        #endregion

    #region Protected Methods

        /// <summary>
        /// Override used by the base class to choose which attribute table backs this queue type.
        /// </summary>
        protected override string GetAttributeTableName()
        {
            return cAttributeTableName;
        }

        protected override string GetProcedureName()
        {
            return SMSQueue.cProcedureName;
        }

        /// <summary>
        /// Called by the base loader with the attribute row. It fills the backing fields directly,
        /// so loading does not raise change notifications or mark the object dirty.
        /// </summary>
        protected override void LoadChildSpecificExtendedAttributes(IQueryResult aQueryResult)
        {
            // A null column becomes an empty string, which keeps the non-null rule that the
            // PublicFolderName setter depends on.
            mPublicFolderName = aQueryResult.GetField<string>(Properties.PublicFolderName) ?? string.Empty;
            // GetField<bool> supplies the value as the query layer returns it; there is no
            // null-to-default step here, unlike the string fields.
            mDeliverTranscript = aQueryResult.GetField<bool>(Properties.DeliverTranscript);

            mTranscriptAddress = aQueryResult.GetField<string>(Properties.TranscriptAddress) ?? string.Empty;
        }

        /// <summary>
        /// Adds the three SMS-specific columns to the property set the base query selects. Every
        /// field read in LoadChildSpecificExtendedAttributes must be listed here, or GetField will
        /// find no column for it.
        /// </summary>
        protected override void AddChildSpecificExtendedAttributes(Dictionary<string, IPropertyInfo> aQueryProperties)
        {
            AddPropertyTo<string>(aQueryProperties, Properties.PublicFolderName);
            AddPropertyTo<bool>(aQueryProperties, Properties.DeliverTranscript);
            AddPropertyTo<string>(aQueryProperties, Properties.TranscriptAddress);
        }

        /// <summary>
        /// Adds one parameter for each SMS-specific attribute to the insert/update command built
        /// for cProcedureName, using the current property values.
        /// </summary>
        protected override void AddChildSpecificProcedureParameters(IDbWrapper aDbWrapper, System.Data.IDbCommand aCommand)
        {
            aDbWrapper.AddParamWithValue<string>(aCommand, Properties.PublicFolderName, PublicFolderName);

            mDbWrapper.AddParamWithValue<bool>(aCommand, Properties.DeliverTranscript, DeliverTranscript);
            mDbWrapper.AddParamWithValue<string>(aCommand, Properties.TranscriptAddress, TranscriptAddress);
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Keeps the base queue rules and adds four rules on Dialable. Each rule gets a priority
        /// number from 1 to 4 as its third argument, an error code for the caller, and a localized
        /// description.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Called first so every base rule stays in force next to the SMS rules.
            base.AddBusinessRules();

            // The only rule here with Error severity: an empty Dialable makes the object invalid,
            // while the three rules after it only raise warnings.
            ValidationRules.AddRule(jaltaRen.Configuration.BusinessObjects.Util.CommonRules.StringRequired, new RuleArgs(Properties.Dialable, RuleSeverity.Error)
            {
                Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.SMSPhoneNumber),
                ErrorMessageCode = "sms_number_required"
            }, 1);

            // A warning for format: at least seven digits, no letters and no spaces (see
            // CheckVaildPhoneNumber).
            ValidationRules.AddRule<SMSQueue, RuleArgs>(CheckVaildPhoneNumber, new RuleArgs(Properties.Dialable.Name, RuleSeverity.Warning)
            {
                Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.PhoneNumberNotValidError,
                ErrorMessageCode = "invalid_phone_number"
            }, 2);

            // A warning when the number has fewer than 11 digits.
            ValidationRules.AddRule<SMSQueue, RuleArgs>(CheckPhoneNumberWithCountryCode, new RuleArgs(Properties.Dialable.Name, RuleSeverity.Warning)
            {
                Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.PhoneNumberMissingCountryCodeWarning,
                ErrorMessageCode = "phone_number_requires_country_and_area_code"
            }, 3);

            // A warning when another real-time SMS queue already uses the same Dialable.
            ValidationRules.AddRule<SMSQueue, RuleArgs>(CheckDuplicateSMSDialable, new RuleArgs(Properties.Dialable.Name, RuleSeverity.Warning)
            {
                Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.SMSDialableUniqueWarning,
                ErrorMessageCode = "sms_number_not_unique"
            }, 4);
        }

        /// <summary>
        /// Returns true (no warning) for a null target or an empty Dialable, leaving those cases to
        /// the StringRequired rule. Otherwise the number passes only if it has at least seven
        /// numeric characters, contains no letter and contains no space character.
        /// </summary>
        private static bool CheckVaildPhoneNumber(SMSQueue target, RuleArgs e)
        {
            if (target != null && target.Dialable != null && target.Dialable.Length > 0)
            {
                var phoneNumber = target.Dialable;

                // A phone number must be 7 digits or more and can't contain letters or spaces
                var containsMoreThanFiveDigits = StripNonDigits(phoneNumber).Length >= 7;
                // ContainsLetter returns true when the string has no letters, so this flag being
                // true means the letter check passed.
                var containsLetters = ContainsLetter(phoneNumber);
                // Only the plain space character is rejected, so tabs or other whitespace get past
                // this check; hyphens and brackets are allowed too.
                var doesNotContainSpaces = phoneNumber.All(c => c != ' ');

                // Example: "613-5550" has 7 digits, no letters and no spaces, so it passes. "613
                // 5550" fails because of the space, and "555ABCD" fails because of the letters.
                return containsMoreThanFiveDigits && containsLetters && doesNotContainSpaces;
            }

            return true;
        }

        /// <summary>
        /// Applies only to real-time queues with a Dialable set; for any other queue it returns
        /// true.
        /// </summary>
        private static bool CheckDuplicateSMSDialable(SMSQueue target, RuleArgs e)
        {
            if (target.IsRealTime && !string.IsNullOrEmpty(target.Dialable))
            {
                // Scans every cached queue for another real-time SMS queue with a different PKey
                // and the same Dialable. The PKey test stops the queue from matching itself. The
                // string comparison is exact, so "6135550100" and "613-555-0100" are not treated
                // as duplicates.
                return !(from q in LookUpManager.Queue
                         where q is SMSQueue 
                         && q.IsRealTime
                         && q.PKey != target.PKey
                         && q.Dialable == target.Dialable
                         select q).Any();
            }

            return true;
        }

        /// <summary>
        /// Returns true only when no character in the string is a letter; an empty string returns
        /// true.
        /// </summary>
        private static bool ContainsLetter(string phoneNumber)
        {
            return phoneNumber.All(chr => !char.IsLetter(chr));
        }

        /// <summary>
        /// Public, unlike the other checks. Like CheckVaildPhoneNumber, it passes a null target or
        /// an empty Dialable so that only the required rule reports those cases.
        /// </summary>
        public static bool CheckPhoneNumberWithCountryCode(SMSQueue target, RuleArgs e)
        {
            // A phone number that includes the country and area code has 11 digits or more

            if (target == null || target.Dialable == null || target.Dialable.Length <= 0)
                return true;

            // Example: "+1 (613) 555-0100" strips down to "16135550100", which has 11 digits and
            // passes; "613-555-0100" has 10 digits and gets the warning.
            var dialable = StripNonDigits(target.Dialable);

            return dialable.Length >= 11;
        }

        /// <summary>
        /// Collects the numeric characters of the number in their original order; returns an empty
        /// builder for an empty string.
        /// </summary>
        private static StringBuilder StripNonDigits(string phoneNumber)
        {
            var digitBuilder = new StringBuilder();
            foreach (var chr in phoneNumber)
            {
                // char.IsNumber also accepts other Unicode numeric characters, such as superscript
                // digits, so those count towards the digit totals.
                if (char.IsNumber(chr))
                    digitBuilder.Append(chr);
            }

            // Callers only read Length, so the builder is returned without being turned into a
            // string.
            return digitBuilder;
        }

        #endregion

        /// <summary>
        /// Hides the inherited Properties class. It registers CSLA property metadata for SMSQueue,
        /// giving each property a display name, a default value and the database column it maps to
        /// (FieldName and FieldType).
        /// </summary>
        public new static class Properties
        {
            /// <summary>
            /// Template instance, created on first use, whose FieldManager lists the registered
            /// properties.
            /// </summary>
            private static SMSQueue local;
            /// <summary>
            /// Name-to-metadata cache filled once by GetAll and shared by every later call.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Guards the creation of the template instance in Local.
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// A separate lock for building the lookup, so it does not share a lock with the
            /// creation of the template instance.
            /// </summary>
            private static object lLookupSync = new object();

            public static PropertyInfo<string> PublicFolderName = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("PublicFolderName", "PublicFolderName", string.Empty, RelationshipTypes.Child) { FieldName = "PublicFolderName", FieldType = typeof(string) });
            /// <summary>
            /// Property name DeliverTranscript is stored in the ProvideTranscript column, the same
            /// name as the property's PropertyMetadata attribute.
            /// </summary>
            public static PropertyInfo<bool> DeliverTranscript = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("DeliverTranscript", "DeliverTranscript", false, RelationshipTypes.Child) { FieldName = "ProvideTranscript", FieldType = typeof(bool) });
            public static PropertyInfo<string> TranscriptAddress = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("TranscriptAddress", "TranscriptAddress", string.Empty, RelationshipTypes.Child) { FieldName = "TranscriptEmailAddress", FieldType = typeof(string) });
            /// <summary>
            /// AttributesId and ID both map to the Pkey column; QueueRefId maps to FKQueue.
            /// </summary>
            public static PropertyInfo<Guid> AttributesId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("AttributesId", "AttributesId", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("QueueRefId", "QueueRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueue", FieldType = typeof(Guid) });
            public static PropertyInfo<string> PublicEmailAddress = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("PublicEmailAddress", "PublicEmailAddress", string.Empty, RelationshipTypes.Child) { FieldName = "PublicMailAddress", FieldType = typeof(string) });
            /// <summary>
            /// TimeSpan properties declared with FieldType int are stored as whole numbers; this
            /// class registers converters only for InterflowTime, RequeueTime,
            /// NonAvailableRequeueTime and HoldRequeueTimeOut.
            /// </summary>
            public static PropertyInfo<TimeSpan> RequeueTime = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("RequeueTime", "RequeueTime", default(TimeSpan), RelationshipTypes.Child) { FieldName = "RequeueTime", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> HoldRequeueTimeOut = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("HoldRequeueTimeOut", "HoldRequeueTimeOut", default(TimeSpan), RelationshipTypes.Child) { FieldName = "HoldRequeueTimeOut", FieldType = typeof(int) });
            public static PropertyInfo<Guid> InterflowQueueRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("InterflowQueueRefId", "InterflowQueueRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKInterflowQueue", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> ResponseEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("ResponseEnabled", "ResponseEnabled", false, RelationshipTypes.Child) { FieldName = "ResponseEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<string> BackOfficeURL = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("BackOfficeURL", "BackOfficeURL", string.Empty, RelationshipTypes.Child) { FieldName = "BackOfficeURL", FieldType = typeof(string) });
            public static PropertyInfo<int> MaxRouteToAgent = Csla.Core.BusinessBase.RegisterProperty<int>(typeof(SMSQueue), new PropertyInfo<int>("MaxRouteToAgent", "MaxRouteToAgent", 0, RelationshipTypes.Child) { FieldName = "MaxRouteToAgent", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> InterflowTime = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("InterflowTime", "InterflowTime", default(TimeSpan), RelationshipTypes.Child) { FieldName = "InterflowTime", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> NonAvailableRequeueTime = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("NonAvailableRequeueTime", "NonAvailableRequeueTime", default(TimeSpan), RelationshipTypes.Child) { FieldName = "NonAvailableRequeueTime", FieldType = typeof(int) });
            public static PropertyInfo<bool> DeviceIsOk = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("DeviceIsOk", "DeviceIsOk", false, RelationshipTypes.Child) { FieldName = "DeviceIsOk", FieldType = typeof(bool) });
            /// <summary>
            /// Metadata entries with an empty FieldName name no column, so they hold values kept on
            /// the object rather than stored fields.
            /// </summary>
            public static PropertyInfo<bool> InqueueWorkflowHasErrors = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("InqueueWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// Callflow defaults are created once, when the property is registered, by calling the
            /// type's parameterless constructor.
            /// </summary>
            public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity = Csla.Core.BusinessBase.RegisterProperty<Callflow>(typeof(SMSQueue), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", "", (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> InqueueWorkflowHasWarnings = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("InqueueWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", jaltaRen.Configuration.BusinessObjects.Properties.Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> AgentWorkflowHasErrors = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("AgentWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasErrors = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("MediaWorkflowHasErrors", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", default(Guid), RelationshipTypes.Child) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKAgentWorkflow = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow", default(Guid), RelationshipTypes.Child) { FieldName = "FKAgentWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKMediaWorkflow = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow", default(Guid), RelationshipTypes.Child) { FieldName = "FKMediaWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Callflow> AgentWorkflow = Csla.Core.BusinessBase.RegisterProperty<Callflow>(typeof(SMSQueue), new PropertyInfo<Callflow>("AgentWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<Callflow> MediaWorkflow = Csla.Core.BusinessBase.RegisterProperty<Callflow>(typeof(SMSQueue), new PropertyInfo<Callflow>("MediaWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> AgentWorkflowHasWarnings = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("AgentWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasWarnings = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("MediaWorkflowHasWarnings", "", false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
            /// <summary>
            /// The member list is a child collection with no column of its own; its default is
            /// created when the property is registered.
            /// </summary>
            public static PropertyInfo<QueueMemberCollection> Members = Csla.Core.BusinessBase.RegisterProperty<QueueMemberCollection>(typeof(SMSQueue), new PropertyInfo<QueueMemberCollection>("Members", "", (QueueMemberCollection)Activator.CreateInstance(typeof(QueueMemberCollection)), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(QueueMemberCollection) });
            public static PropertyInfo<TimeSpan> ShortAbandon = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("ShortAbandon", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ShortAbandon, default(TimeSpan), RelationshipTypes.Child) { FieldName = "Short_Abd", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ShortTalk = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("ShortTalk", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ShortTalk, default(TimeSpan), RelationshipTypes.Child) { FieldName = "Short_Talk", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ServiceLevel = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("ServiceLevel", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ServiceLevel, default(TimeSpan), RelationshipTypes.Child) { FieldName = "Service_Level", FieldType = typeof(int) });
            public static PropertyInfo<QueueType> QueueType = Csla.Core.BusinessBase.RegisterProperty<QueueType>(typeof(SMSQueue), new PropertyInfo<QueueType>("QueueType", "QueueType", default(QueueType), RelationshipTypes.Child) { FieldName = "QueueType", FieldType = typeof(int) });
            public static PropertyInfo<string> Dialable = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("Dialable", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Dialable, string.Empty, RelationshipTypes.Child) { FieldName = "Dialable", FieldType = typeof(string) });
            /// <summary>
            /// Held as int on the object but declared with a short FieldType, so the stored value
            /// must fit in the 16-bit range.
            /// </summary>
            public static PropertyInfo<int> ServiceLevelGoalPercentage = Csla.Core.BusinessBase.RegisterProperty<int>(typeof(SMSQueue), new PropertyInfo<int>("ServiceLevelGoalPercentage", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ServiceLevelGoalPercentage, 0, RelationshipTypes.Child) { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(short) });
            public static PropertyInfo<Guid> BusinessHoursRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly", false, RelationshipTypes.Child) { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });
            public static PropertyInfo<int> Priority = Csla.Core.BusinessBase.RegisterProperty<int>(typeof(SMSQueue), new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.Child) { FieldName = "Priority", FieldType = typeof(int) });
            /// <summary>
            /// InterflowTimer is stored in a column named InterflowTimeSeconds, which sets its
            /// unit, and is separate from the InterflowTime property above.
            /// </summary>
            public static PropertyInfo<TimeSpan> InterflowTimer = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer", default(TimeSpan), RelationshipTypes.Child) { FieldName = "InterflowTimeSeconds", FieldType = typeof(int) });
            public static PropertyInfo<bool> InterflowEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false, RelationshipTypes.Child) { FieldName = "InterflowEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWorkTimerCancelable = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false, RelationshipTypes.Child) { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsClassificationCodeEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false, RelationshipTypes.Child) { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWrapUpTimeEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.Child) { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> WrapUpTimerValue = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", default(TimeSpan), RelationshipTypes.Child) { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });
            public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority", false, RelationshipTypes.Child) { FieldName = "Interflow", FieldType = typeof(bool) });
            public static PropertyInfo<string> InterflowDirectoryNumber = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty, RelationshipTypes.Child) { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut", false, RelationshipTypes.Child) { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });
            public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber", string.Empty, RelationshipTypes.Child) { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> RealTimeEventsEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false, RelationshipTypes.Child) { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsMitaiEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.Child) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWorkTimerIncluded = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false, RelationshipTypes.Child) { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId", default(Guid), RelationshipTypes.Child) { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackAbandonDestination = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackQueueConditionId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId", default(Guid), RelationshipTypes.Child) { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });
            public static PropertyInfo<string> CallbackQueueConditionData = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty, RelationshipTypes.Child) { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });
            public static PropertyInfo<bool> EnableQueueForWebCallbacks = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false, RelationshipTypes.Child) { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableQueueControl = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl", false, RelationshipTypes.Child) { FieldName = "EnableQueueControl", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> QueueControlPlanRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueueControlPlan", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueControlScheduleRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueueControlSchedule", FieldType = typeof(Guid) });
            /// <summary>
            /// Recording1Dialable links to a column in the Mitai queue attribute table; the link
            /// joins this row's Pkey to FKQueue in that table and reads Recording1DialableNumber.
            /// </summary>
            public static PropertyInfo<string> Recording1Dialable = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "Recording1Dialable",
                FieldType = typeof(string),
                LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable", RelationshipTypes.Child)
                {
                    FieldName = "Recording1DialableNumber",
                    FieldType = typeof(string),
                    SecondaryTableName = "tblConfig_Attributes_Mitai_Queue",
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKQueue"
                }
            });
            public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow", default(Guid), RelationshipTypes.Child) { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsReseizeTimeEnabled = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled", false, RelationshipTypes.Child) { FieldName = "IsReseizeTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> ReseizeTimerValue = Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(SMSQueue), new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue", default(TimeSpan), RelationshipTypes.Child) { FieldName = "ReseizeTimerValue", FieldType = typeof(int) });
            /// <summary>
            /// The media server name comes from the node table through a join from this row's
            /// FKNode to the node's Pkey.
            /// </summary>
            public static PropertyInfo<string> MediaServerName = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "MediaServerName",
                FieldType = typeof(string),
                LinkedProperty = new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, RelationshipTypes.Child)
                {
                    FieldName = "Name",
                    FieldType = typeof(string),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey"
                }
            });
            /// <summary>
            /// FKNode is the join key that MediaServerName, MediaServerType and
            /// MediaServerFamilyType use to reach the node table.
            /// </summary>
            public static PropertyInfo<Guid> MediaServerRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("MediaServerRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.MediaServer, default(Guid), RelationshipTypes.Child) { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsActive = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsActive", jaltaRen.Configuration.BusinessObjects.Properties.Resources.IsActive, false, RelationshipTypes.Child) { FieldName = "isActive", FieldType = typeof(bool) });
            /// <summary>
            /// Has no column name, so the site reference is not stored in this table.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            /// <summary>
            /// IsRealTime decides whether CheckDuplicateSMSDialable checks this queue at all.
            /// </summary>
            public static PropertyInfo<bool> IsRealTime = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.Child) { FieldName = "IsRealTime", FieldType = typeof(bool) });
            public static PropertyInfo<string> Reporting = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, string.Empty, RelationshipTypes.Child) { FieldName = "Reporting", FieldType = typeof(string) });
            public static PropertyInfo<bool> ExistsOnMediaServer = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(SMSQueue), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.Child) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });
            /// <summary>
            /// Reads FKNodeType from the node row reached through FKNode, as a NodeTypes value.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = Csla.Core.BusinessBase.RegisterProperty<NodeTypes>(typeof(SMSQueue), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes), RelationshipTypes.Child)
            {
                FieldName = "MediaServerType",
                FieldType = typeof(int),
                LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.Child)
                {
                    FieldName = "FKNodeType",
                    FieldType = typeof(NodeTypes),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey"
                }
            });
            /// <summary>
            /// A two-step link: this row's FKNode reaches the node row, that row's FKNodeType
            /// reaches the node-type lookup row, and FKNodeFamily is read from there.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = Csla.Core.BusinessBase.RegisterProperty<NodeFamilies>(typeof(SMSQueue), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies), RelationshipTypes.Child)
            {
                FieldName = "MediaServerFamilyType",
                FieldType = typeof(int),
                LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.Child)
                {
                    FieldName = "FKNodeType",
                    FieldType = typeof(NodeFamilies),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey",
                    LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Child)
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(NodeFamilies),
                        SecondaryTableName = "tblLookup_NodeType",
                        PrimaryJoinFieldName = "FKNodeType",
                        SecondaryJoinFieldName = "Pkey"
                    }
                }
            });
            /// <summary>
            /// ID and Name supply the column names that Initialize copies into the shared QueueBase
            /// entity metadata.
            /// </summary>
            public static PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(SMSQueue), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(SMSQueue), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(SMSQueue), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SMSQueue), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Lazily creates the template instance. A check outside the lock can let two threads
            /// each create one; both are equivalent, and the last one assigned is kept.
            /// </summary>
            private static SMSQueue Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SMSQueue();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Called from the SMSQueue static constructor, so the shared QueueBase entity metadata
            /// uses "Pkey" and "Name" as its ID and name columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Looks up one property by its registered name; an unknown name throws
            /// KeyNotFoundException from the dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the lookup once, under lLookupSync, from the properties registered on the
            /// template instance; later calls return the same dictionary object.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Keyed by property name (not column name); if two registrations share a
                        // name, the later one overwrites the earlier.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Returned outside the lock; once built, the field is never reassigned, so every
                // caller sees the same dictionary.
                return mPropInfoLookup;
            }
        }
    }
}
