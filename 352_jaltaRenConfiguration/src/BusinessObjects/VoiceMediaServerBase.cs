/*
 * Holds the settings of one voice media server as an editable CSLA entity built on
 * MediaServerBase. Simulation, traffic, MDR and ringing-state values live in backing fields that
 * are filled from a query result without notification and changed later through setters that
 * report the change. Three connection objects (ACD, SMDR, Traffic) hang off the server. Their
 * PropertyChanged events are relayed into this object's change tracking and validation, and the
 * server's IP address is pushed down into them. The nested Properties class registers the metadata
 * that maps each property to its stored field, and the static constructor aligns the base class's
 * Name and ID field names with it before the type is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using jaltaRen.Lookup;
using Telephony = Elderix.Routing.Workflow.Common.Telephony;
using System.Runtime.Serialization;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Enums = jaltaRen.Configuration.BusinessObjects.Enums;


namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// VoiceMediaServerBase<br/>
	/// This is a generated <see cref="VoiceMediaServerBase"/> business object. This class is
	/// an editable <i>Entity</i> business object. 
	/// </summary>
	[Serializable]
	public class VoiceMediaServerBase : MediaServerBase
	{
        #region Static Internals
        
        /// <summary>
        /// Rule delegate that passes only when Password and ConfirmPassword compare equal with
        /// string ==, which is ordinal and case-sensitive. Two nulls count as a match, while null
        /// against an empty string does not.
        /// </summary>
        protected static bool CheckPasswordConfirmation(VoiceMediaServerBase aEntity, RuleArgs aArgs)
        {
            return aEntity.Password == aEntity.ConfirmPassword;
        }

        /// <summary>
        /// check that the business hour related to the media server has an associated schedule
        /// </summary>
        protected static bool CheckBusinessHoursScheduleAssociated(VoiceMediaServerBase aMediaServer, RuleArgs aArgs)
        {
            // Any non-empty Guid in FKSchedule passes, so this only checks that a schedule key is
            // set, not that it points at an existing schedule.
            return aMediaServer.FKSchedule != Guid.Empty;
        }

        #endregion

        #region Class Level Properties

        /// <summary>
        /// Backing field for RunSimulationForThisManyPBXDays; LoadExtendedAttributesFromResult
        /// writes it directly, so loading does not raise a change.
        /// </summary>
        protected int m_runSimulationForThisManyPBXDays;

        /// <summary>
        /// Backing field for RunSimulationSpeedAtThisMultiplier, filled from the query result and
        /// changed afterwards only through its property setter.
        /// </summary>
        protected int m_runSimulationSpeedAtThisMultiplier;

        /// <summary>
        /// Backing field for RunSimulationStartTime, read straight from the result row on load.
        /// </summary>
        protected int m_runSimulationStartTime;

        /// <summary>
        /// Backing field for RunSimulationEndTime. Nothing in this class checks it against the
        /// start time.
        /// </summary>
        protected int m_runSimulationEndTime;

        /// <summary>
        /// Backing field for RunInSimulationMode. The four simulation numbers above are stored
        /// alongside it, whatever its value.
        /// </summary>
        protected bool m_runInSimulationMode;

        /// <summary>
        /// Backing field for TrafficComportSettings. It is kept as a plain string and never parsed
        /// here.
        /// </summary>
        protected string m_trafficComportSettings;

        /// <summary>
        /// Backing field for IsMDREnabled, loaded from the stored field of the same name.
        /// </summary>
        protected bool m_isMDREnabled;

        /// <summary>
        /// ACD connection. Assign it through ACDConnection so the change handler is moved with it;
        /// only OnDeserialized touches this field directly to re-attach the handler.
        /// </summary>
        protected MediaServerConnection m_ACDConnection; 
        
        /// <summary>
        /// SMDR connection, with the same rule: replace it only through SMDRConnection so that
        /// exactly one handler stays attached.
        /// </summary>
        protected MediaServerConnection m_SMDRConnection;

        /// <summary>
        /// Traffic connection. The IPAddress setter treats it specially and leaves its address
        /// empty when its type is FTP.
        /// </summary>
        protected MediaServerConnection m_trafficConnection;
        #endregion

        #region Static initializer
        /// <summary>
        /// Runs once, before the first use of the type. It calls this class's Initialize first,
        /// which copies the Name and ID field names onto the base entity's metadata, and then lets
        /// MediaServerBase initialize its own property metadata.
        /// </summary>
        static VoiceMediaServerBase()
        {
            //make sure the property is set to the same field name as the base class
            Properties.Initialize();
            MediaServerBase.Properties.Initialize();
        }

        #endregion

        #region Construction

        /// <summary>
        /// Starts as true for a new object, while the registered metadata default further down is
        /// false. A loaded object takes whatever the stored CalcRingState field holds.
        /// </summary>
        protected bool m_monitorAgentRingingState = true;
        
		/// <summary>
		/// Initializes a new instance of the <see cref="VoiceMediaServerBase"/> class.
		/// </summary>
		protected VoiceMediaServerBase()
		{ }

        /// <summary>
        /// Builds an object for an existing key; the id is handed to the base constructor
        /// unchanged.
        /// </summary>
        internal VoiceMediaServerBase(Guid id) : base(id)
        {  }

        /// <summary>
        /// Builds the object from a query row. The result and the child flag go straight to the
        /// base constructor, and this class adds no loading of its own here.
        /// </summary>
        public VoiceMediaServerBase(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

		#endregion

        #region Properties
        /// <summary>
        /// Setting this property does not call PropertyHasChanged, so replacing the whole
        /// connection does not by itself mark the server as changed. Only later changes inside the
        /// connection are relayed.
        /// </summary>
        [Browsable(false)]
        public MediaServerConnection ACDConnection
        {
            get
            {
                return m_ACDConnection;
            }
            set
            {
                // Detaches from the outgoing connection first. Otherwise that connection would
                // keep marking this server as changed after being replaced, and assigning the same
                // instance twice would attach the handler twice.
                if( null != m_ACDConnection )
                { 
                    m_ACDConnection.PropertyChanged -= m_ACDConnection_PropertyChanged;
                }
                // A null value is accepted and simply leaves the server with no ACD connection and
                // no subscription.
                m_ACDConnection = value;

                // Attaches only when a connection was given, so every non-null connection has
                // exactly one handler pointing at this object.
                if(null != m_ACDConnection)
                {
                    m_ACDConnection.PropertyChanged += m_ACDConnection_PropertyChanged;
                }
            }
        }
        /// <summary>
        /// Same swap pattern as ACDConnection: unhook the old SMDR connection, store the new one,
        /// then hook it if it is not null.
        /// </summary>
        [Browsable(false)]
        public MediaServerConnection SMDRConnection
        {
            get
            {
                return m_SMDRConnection;
            }
            set
            {
                // Detaching before the swap keeps the old SMDR connection from relaying its later
                // edits to this server.
                if (null != m_SMDRConnection)
                {
                    m_SMDRConnection.PropertyChanged -= m_SMDRConnection_PropertyChanged;
                }
                m_SMDRConnection = value;

                // Re-attaches to the new SMDR connection so its edits raise PropertyHasChanged and
                // Validate here.
                if (null != m_SMDRConnection)
                {
                    m_SMDRConnection.PropertyChanged += m_SMDRConnection_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Same swap pattern for the traffic connection. SetDataCollectionConnectionType replaces
        /// this connection on every call.
        /// </summary>
        [Browsable(false)]
        public MediaServerConnection TrafficConnection
        {
            get
            {
                return m_trafficConnection;
            }
            set
            {
                // Unhooks the previous traffic connection before the field is overwritten.
                if(null != m_trafficConnection)
                {
                    m_trafficConnection.PropertyChanged -= m_trafficConnection_PropertyChanged;
                }
                m_trafficConnection = value;

                // Hooks the new traffic connection, unless null was assigned.
                if(null != m_trafficConnection)
                {
                    m_trafficConnection.PropertyChanged += m_trafficConnection_PropertyChanged;
                }
            }
        }
        /// <summary>
        /// The setter reports a change on every assignment, even when the new value equals the
        /// current one. MonitorAgentRingingState instead compares the values first.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("IsMDREnabled")]
        public bool IsMDREnabled
        {
            get
            {
                return m_isMDREnabled;
            }
            set
            {
                m_isMDREnabled = value;
                // PropertyHasChanged is the CSLA call that marks the object dirty, checks the
                // rules for that property name and raises PropertyChanged.
                PropertyHasChanged(Properties.IsMDREnabled.Name);
            }
        }
        /// <summary>
        /// Free-form string; nothing here validates its format.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("TrafficComportSettings")]
        public string TrafficComportSettings
        {
            get
            {
                return m_trafficComportSettings;
            }
            set
            {
                m_trafficComportSettings = value;
                // Reports the change under the metadata name, so rules registered for
                // TrafficComportSettings run.
                PropertyHasChanged(Properties.TrafficComportSettings.Name);
            }
        }
        /// <summary>
        /// Switches the simulation flag; the run counts and times are stored regardless of its
        /// value.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("RunInSimulationMode")]
        public bool RunInSimulationMode
        {
            get
            {
                return m_runInSimulationMode;
            }
            set
            {
                m_runInSimulationMode = value;
                // Raises the change even when the flag already had this value.
                PropertyHasChanged(Properties.RunInSimulationMode.Name);
            }
        }
        /// <summary>
        /// Plain int with no range check in this class; the metadata default is 0.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("RunSimulationEndTime")]
        public int RunSimulationEndTime
        {
            get
            {
                return m_runSimulationEndTime;
            }
            set
            {
                m_runSimulationEndTime = value;
                PropertyHasChanged(Properties.RunSimulationEndTime.Name);
            }
        }
        /// <summary>
        /// Plain int with no range check; no rule here compares it with RunSimulationEndTime.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("RunSimulationStartTime")]
        public int RunSimulationStartTime
        {
            get
            {
                return m_runSimulationStartTime;
            }
            set
            {
                m_runSimulationStartTime = value;
                PropertyHasChanged(Properties.RunSimulationStartTime.Name);
            }
        }
        /// <summary>
        /// The multiplier is stored as given, so zero or negative values are not rejected here.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("RunSimulationSpeedAtThisMultiplier")]
        public int RunSimulationSpeedAtThisMultiplier
        {
            get
            {
                return m_runSimulationSpeedAtThisMultiplier;
            }
            set
            {
                m_runSimulationSpeedAtThisMultiplier = value;
                PropertyHasChanged(Properties.RunSimulationSpeedAtThisMultiplier.Name);
            }
        }
        /// <summary>
        /// Number of days to simulate, stored as given with no lower bound.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("RunSimulationForThisManyPBXDays")]
        public int RunSimulationForThisManyPBXDays
        {
            get
            {
                return m_runSimulationForThisManyPBXDays;
            }
            set
            {
                m_runSimulationForThisManyPBXDays = value;
                PropertyHasChanged(Properties.RunSimulationForThisManyPBXDays.Name);
            }
        }
        /// <summary>
        /// The metadata attribute uses the stored column name CalcRingState rather than the
        /// property name, matching the FieldName registered for MonitorAgentRingingState.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("CalcRingState")]
        public bool MonitorAgentRingingState
        {
            get
            {
                return m_monitorAgentRingingState;
            }
            set
            {
                // Only a real change is reported. Assigning the current value leaves the object
                // clean and runs no rules.
                if (!m_monitorAgentRingingState.Equals(value))
                {
                    m_monitorAgentRingingState = value;
                    PropertyHasChanged(Properties.MonitorAgentRingingState.Name);
                }
            }
        }

        /// <summary>
        /// IP address of the MediaServer
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("IPAddress")]
        public new string IPAddress
        {
            // Reads straight from the base class. The new modifier only redefines the setter
            // behaviour for callers that hold this type.
            get
            {
                return base.IPAddress;
            }
            set
            {
                // Because this property hides the base one rather than overriding it, code that
                // sets IPAddress through a MediaServerBase reference skips the copying below.
                base.IPAddress = value;

                //automatically store the IP in the connection settings
                if( null != SMDRConnection )
                {
                    // Copies the stored base value rather than the incoming one, so each
                    // connection gets exactly what the base kept. The connection handlers ignore
                    // the IPAddress name, so this copy does not re-mark the server.
                    SMDRConnection.IPAddress = base.IPAddress;
                }

                // The ACD connection always follows the server address when it exists.
                if( null != ACDConnection)
                {
                    ACDConnection.IPAddress = base.IPAddress;
                }

                if(null != TrafficConnection)
                {
                    TrafficConnection.IPAddress = TrafficConnection.ConnectionType == ConnectionTypes.FTP ? 
                        string.Empty : base.IPAddress;
                }
            }
        }

        #endregion

        #region Extended Attribute Overrides
        /// <summary>
        /// Loads the fields this subclass adds, after the base has read its own. The values are
        /// written into the backing fields so that loading raises no change notifications. The
        /// connections are not read from the row here.
        /// </summary>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);

            // GetField is keyed by the registered metadata, so each value comes from that
            // property's FieldName column.
            m_runSimulationForThisManyPBXDays = queryResult.GetField<int>(Properties.RunSimulationForThisManyPBXDays);
            m_runSimulationSpeedAtThisMultiplier = queryResult.GetField<int>(Properties.RunSimulationSpeedAtThisMultiplier);
            m_runSimulationStartTime = queryResult.GetField<int>(Properties.RunSimulationStartTime);
            m_runSimulationEndTime = queryResult.GetField<int>(Properties.RunSimulationEndTime);
            m_runInSimulationMode = queryResult.GetField<bool>(Properties.RunInSimulationMode);
            m_trafficComportSettings = queryResult.GetField<string>(Properties.TrafficComportSettings);
            m_isMDREnabled = queryResult.GetField<bool>(Properties.IsMDREnabled);
            // Read through MonitorAgentRingingState metadata, whose FieldName is CalcRingState.
            // This replaces the constructor default of true with the stored value.
            m_monitorAgentRingingState = queryResult.GetField<bool>(Properties.MonitorAgentRingingState);
        }
        #endregion

        #region Business Rules

        /// <summary>
        /// Registers this class's rules before the base class's rules. The trailing numbers are the
        /// CSLA rule priorities: 2 for the computer check, 11 for both digit patterns and 9 for the
        /// schedule warning.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // An error on ComputerRefID at priority 2. Historical servers pass, and others must
            // have a non-empty computer Guid.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>( EmptyComputerNameValidation,
                new RuleArgs(Properties.ComputerRefID.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorComputerNameRequired), 2 );

            // The variable named regExPrefix is bound to PostfixDigits and carries the postfix
            // error text. Both digit properties use the same DialedDigitsPreAndPost pattern.
            var regExPrefix = new CommonRules.RegExRuleArgs(Properties.PostfixDigits.Name, CommonRules.RegExPatterns.DialedDigitsPreAndPost, CommonRules.RegExRuleArgs.NullResultOptions.ReturnTrue)
                                  {
                                      Severity = RuleSeverity.Error,
                                      Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorDigitsDialedPostfix
                                  };
            // Attaches the PostfixDigits pattern check with Error severity.
            ValidationRules.AddRule(CommonRules.RegExMatch, regExPrefix, 11);

            // The variable named regExPostfix is bound to PrefixDigits and carries the prefix
            // error text.
            var regExPostfix = new CommonRules.RegExRuleArgs(Properties.PrefixDigits.Name, CommonRules.RegExPatterns.DialedDigitsPreAndPost, CommonRules.RegExRuleArgs.NullResultOptions.ReturnTrue)
            {
                Severity = RuleSeverity.Error,
                Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorDigitsDialedPrefix
            };
            // Attaches the PrefixDigits pattern check at the same priority as the postfix check.
            ValidationRules.AddRule(CommonRules.RegExMatch, regExPostfix, 11);

            // MediaServerType is read when this method runs, not when rules are checked. Changing
            // the type afterwards does not add or remove the schedule warning set up by this call.
            if (MediaServerType == NodeTypes.CallPilot || MediaServerType == NodeTypes.CallPilot150)
            {
                // Registered against the name isValid with Warning severity, so a missing schedule
                // is reported without being treated as an error.
                ValidationRules.AddRule<VoiceMediaServerBase, RuleArgs>(CheckBusinessHoursScheduleAssociated,
                    new RuleArgs("isValid", RuleSeverity.Warning, jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningNoAssociatedSchedule), 9);
            }
            // The base rules come after this class's rules in registration order.
            base.AddBusinessRules();
        }

        /// <summary>
        /// Restored fields bypass the connection setters, so the handlers are re-attached here.
        /// Without this, edits to a connection after a DataPortal round trip would no longer mark
        /// the server as changed.
        /// </summary>
        protected override void OnDeserialized(StreamingContext context)
        {
            // The base handler runs first, so base state is restored before the connections start
            // relaying.
            base.OnDeserialized(context);

            if( null != m_SMDRConnection)
            {
                // Subscribes through the field rather than the setter, because the setter would
                // first try to unhook a handler.
                m_SMDRConnection.PropertyChanged += m_SMDRConnection_PropertyChanged;
            }

            if( null != m_ACDConnection )
            {
                // Re-attaches the ACD handler only when a connection came back with the object.
                m_ACDConnection.PropertyChanged += m_ACDConnection_PropertyChanged;
            }

            if(null != m_trafficConnection)
            {
                // Re-attaches the traffic handler; a null traffic connection is left as it is.
                m_trafficConnection.PropertyChanged += m_trafficConnection_PropertyChanged;
            }
        }

        #endregion
       
        #region Methods

        /// <summary>
        /// Replaces all three connections with new ones that have an empty address, then applies
        /// per-type defaults. Each new connection's disabled flag is taken from the one it replaces
        /// before the swap, and true when there was none. For example, with SMDR enabled, ACD
        /// disabled and no traffic connection, calling COM leaves SMDR enabled, ACD disabled and
        /// Traffic disabled.
        /// </summary>
        public virtual void SetDataCollectionConnectionType(ConnectionTypes connectionType)
        {
            // The condition is evaluated against the old connection before the setter replaces it.
            // The setter also moves the change handler onto the new object.
            SMDRConnection =
                new MediaServerConnection(string.Empty, ConnectionSettingType.SMDR, null == SMDRConnection || SMDRConnection.ConnectionDisabled);
            ACDConnection =
                new MediaServerConnection(string.Empty, ConnectionSettingType.ACD, null == ACDConnection || ACDConnection.ConnectionDisabled);
            TrafficConnection = new MediaServerConnection(string.Empty, ConnectionSettingType.Traffic, null == TrafficConnection || TrafficConnection.ConnectionDisabled);
            // Any enum value without a case leaves the fresh connections without a ConnectionType
            // set here.
            switch (connectionType)
            {
                // COM sets only the type; addresses stay empty and the carried-over disabled flags
                // are kept.
                case ConnectionTypes.COM:
                    SMDRConnection.ConnectionType = ACDConnection.ConnectionType =  TrafficConnection.ConnectionType = ConnectionTypes.COM;
                    break;
                // TCP is the only case that enables all three connections and copies in the server
                // address.
                case ConnectionTypes.TCP:
                    SMDRConnection.ConnectionType = ACDConnection.ConnectionType = TrafficConnection.ConnectionType = ConnectionTypes.TCP;
                    // IPAddress here is this class's hiding property, which returns the base
                    // value. All three connections get the same address.
                    SMDRConnection.IPAddress
                        =ACDConnection.IPAddress=TrafficConnection.IPAddress = IPAddress;
                    SMDRConnection.ConnectionDisabled =
                    ACDConnection.ConnectionDisabled = TrafficConnection.ConnectionDisabled = false;
                    // The fixed TCP defaults are 1752 for SMDR, 15373 for ACD and 1754 for
                    // Traffic.
                    SMDRConnection.PortNumber = 1752;
                    ACDConnection.PortNumber = 15373;
                    TrafficConnection.PortNumber = 1754;
                    break;
                // FTP leaves the addresses empty and keeps the carried-over disabled flags. Port
                // 21 goes to SMDR and ACD, and the traffic port is 0.
                case ConnectionTypes.FTP:
                    SMDRConnection.ConnectionType = ACDConnection.ConnectionType = TrafficConnection.ConnectionType = ConnectionTypes.FTP;
                    SMDRConnection.PortNumber = 21;
                    ACDConnection.PortNumber = 21;
                    TrafficConnection.PortNumber = 0;
                    break;
                // File mode always enables SMDR and ACD and always disables Traffic, whatever
                // their previous state.
                case ConnectionTypes.File:
                    SMDRConnection.ConnectionType = ACDConnection.ConnectionType = TrafficConnection.ConnectionType = ConnectionTypes.File;
                    SMDRConnection.ConnectionDisabled = ACDConnection.ConnectionDisabled = false;
                    TrafficConnection.ConnectionDisabled = true;
                    break;
                // VT100 sets only the type, like COM.
                case ConnectionTypes.VT100:
                    SMDRConnection.ConnectionType = ACDConnection.ConnectionType = TrafficConnection.ConnectionType = ConnectionTypes.VT100;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Marks the enterprise sync as active before the command runs, so it is already set while
        /// the sync for this server executes. The DataPortal runs the command synchronously.
        /// </summary>
        public void ExecuteSync()
        {
            Enterprise.SyncIsActive = true;
            DataPortal.Execute(new MediaServerSyncCommand(this));
        }
        /// <summary>
        /// Syncs the whole cluster from GetCluster() instead of this server alone. Unlike
        /// ExecuteSync, it does not set Enterprise.SyncIsActive.
        /// </summary>
        public void ExecuteClusterSync()
        {
            DataPortal.Execute(new MediaServerSyncCommand(GetCluster()));
        }
		#endregion

        #region Events

        /// <summary>
        /// Relays SMDR connection edits as changes on the server, using the connection's property
        /// name. An empty or null name is skipped, and so is IPAddress, because the server's own
        /// setter pushes that value down. For example, a PortNumber change marks the server dirty
        /// under PortNumber and then runs Validate.
        /// </summary>
        void m_SMDRConnection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Compares with the IPAddress field name, which is registered as IPAddress, so the
            // copies made by the IPAddress setter are not counted twice.
            if (!string.IsNullOrEmpty(e.PropertyName) && 
                !e.PropertyName.Equals(VoiceMediaServerBase.Properties.IPAddress.FieldName))
            {
                //updated the SMDR connection
                PropertyHasChanged(e.PropertyName);
                // Validate runs after PropertyHasChanged, so it sees the object already marked as
                // changed.
                Validate();
            }
        }

        /// <summary>
        /// Same relay for the ACD connection: skip empty names and IPAddress, and forward
        /// everything else to PropertyHasChanged, then call Validate.
        /// </summary>
        void m_ACDConnection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The null-or-empty check keeps a connection's all-properties notification from being
            // forwarded as a property named with an empty string.
            if (!string.IsNullOrEmpty(e.PropertyName) &&
                !e.PropertyName.Equals(VoiceMediaServerBase.Properties.IPAddress.FieldName))
            {
                //updated the ACD connection
                PropertyHasChanged(e.PropertyName);
                Validate();
            }
        }

        /// <summary>
        /// Same relay for the traffic connection. Because SetDataCollectionConnectionType assigns
        /// the new connection before setting its fields, that method's changes go through this
        /// handler.
        /// </summary>
        void m_trafficConnection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName) &&
                !e.PropertyName.Equals(VoiceMediaServerBase.Properties.IPAddress.FieldName))
            {
                //updated the traffic connection
                PropertyHasChanged(e.PropertyName);
                Validate();
            }
        }
        #endregion

        #region Static Rule Validators
        /// <summary>
        /// Empty string BR that properly checks is a media server is historical.
        /// Since this rule shouldn't matter if they are historical.
        /// </summary>
        private static bool EmptyComputerNameValidation(MediaServerBase aTarget, RuleArgs aArgs)
        {
            // Historical servers pass at once through short-circuit evaluation. Only active
            // servers reach the empty-Guid check.
            return aTarget.IsHistorical || CommonRules.EmptyGuidValdation(aTarget, aArgs);
        }
        #endregion

        #region Properties.

        /// <summary>
        /// The Properties subclass is used to provide easy access to Property meta-data definitions 
        /// associated with the containing <see cref="VoiceMediaServerBase"/> class.
        /// </summary>
		// ReSharper disable InconsistentNaming
        public static class Properties
        {
            #region fields
            /// <summary>
            /// Lazily creates one VoiceMediaServerBase through the protected constructor. It is
            /// used only to reach FieldManager for the list of registered properties.
            /// </summary>
            private static VoiceMediaServerBase Local 
            { 
                get
                {
                    // The null test happens before the lock, and the lock only wraps the
                    // construction itself.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new VoiceMediaServerBase();
                        }                        
                    }
                    // Returns the cached instance; later calls reuse it.
                    return local;
                }
            }
            /// <summary>
            /// Cached instance behind Local; it stays for the life of the application domain.
            /// </summary>
            private static VoiceMediaServerBase local;
			/// <summary>
			/// Name-to-metadata map built once by GetAll and shared by every caller.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
	        /// <summary>
	        /// Lock object used only around the creation of Local.
	        /// </summary>
	        private static object sync = new object();
			/// <summary>
			/// Lock object guarding the one-time build of mPropInfoLookup.
			/// </summary>
			private static object lLookupSync = new object();

			#endregion

            /// <summary>
            /// Copies this class's field names onto the base entity's Name and ID metadata. For
            /// example, the base ID metadata ends up with FieldName Pkey and the base Name metadata
            /// with Name. Reading Name and ID here runs this class's static field initializers
            /// first.
            /// </summary>
            internal static void Initialize()
            {
                //use MediaServerBase props
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                // Only ID and Name are aligned. The other base metadata keep their own field
                // names.
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

		    #region local defs

			/// <summary>
			/// Gets the <see cref="IsMDREnabled"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> IsMDREnabled =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("IsMDREnabled", "IsMDREnabled", false){ FieldName = "IsMDREnabled", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="TrafficComportSettings"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<string> TrafficComportSettings = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("TrafficComportSettings", "TrafficComportSettings", string.Empty){ FieldName = "TrafficComportSettings", FieldType = typeof(string) });
			/// <summary>
			/// Gets the <see cref="RunInSimulationMode"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> RunInSimulationMode =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("RunInSimulationMode", "RunInSimulationMode", false){ FieldName = "RunInSimulationMode", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="RunSimulationEndTime"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<int> RunSimulationEndTime =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("RunSimulationEndTime", "RunSimulationEndTime", 0){ FieldName = "RunSimulationEndTime", FieldType = typeof(int) });
			/// <summary>
			/// Gets the <see cref="RunSimulationStartTime"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
            public static PropertyInfo<int> RunSimulationStartTime =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("RunSimulationStartTime", "RunSimulationStartTime", 0) { FieldName = "RunSimulationStartTime", FieldType = typeof(int) });
			/// <summary>
			/// Gets the <see cref="RunSimulationSpeedAtThisMultiplier"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
            public static PropertyInfo<int> RunSimulationSpeedAtThisMultiplier =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("RunSimulationSpeedAtThisMultiplier", "RunSimulationSpeedAtThisMultiplier", 0) { FieldName = "RunSimulationSpeedAtThisMultiplier", FieldType = typeof(int) });
			/// <summary>
			/// Gets the <see cref="RunSimulationForThisManyPBXDays"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
            public static PropertyInfo<int> RunSimulationForThisManyPBXDays =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("RunSimulationForThisManyPBXDays", "RunSimulationForThisManyPBXDays", 0) { FieldName = "RunSimulationForThisManyPBXDays", FieldType = typeof(int) });
			/// <summary>
			/// The property name is MonitorAgentRingingState, but the stored column is
			/// CalcRingState. The default is false, unlike the instance field's initial true.
			/// </summary>
			public static PropertyInfo<bool> MonitorAgentRingingState =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("MonitorAgentRingingState", "MonitorAgentRingingState", false){ FieldName = "CalcRingState", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="IPAddress"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
            public static PropertyInfo<string> IPAddress =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty) { FieldName = "IPAddress", FieldType = typeof(string) });
            /// <summary>
			/// Gets the <see cref="ReplyTemplateLocation"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<string> ReplyTemplateLocation =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty) { FieldName = "ReplyTemplateLocation", FieldType = typeof(string) });
            /// <summary>
			/// Gets the <see cref="EnabledForAlarms"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> EnabledForAlarms =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false) { FieldName = "EnabledForAlarms", FieldType = typeof(bool) });
			/// <summary>
			/// Stored in the FKComputerName column. This is the property that the
			/// EmptyComputerNameValidation error is attached to.
			/// </summary>
			public static PropertyInfo<Guid> ComputerRefID = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID"){ FieldName = "FKComputerName", FieldType = typeof(Guid) });
			/// <summary>
			/// Port number stored as an int; the default is 0.
			/// </summary>
			public static PropertyInfo<int> IPPort = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("IPPort", "IPPort", 0){ FieldName = "IPPort", FieldType = typeof(int) });
			/// <summary>
			/// Gets the <see cref="SubnetMask"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<string> SubnetMask =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty){ FieldName = "SubnetMask", FieldType = typeof(string) });
			/// <summary>
			/// The enum is persisted as an int column; Unknown is the default.
			/// </summary>
			public static PropertyInfo<Telephony.PortState> MediaState = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Telephony.PortState>("MediaState", "MediaState", Telephony.PortState.Unknown){ FieldName = "MediaState", FieldType = typeof(int) });
			/// <summary>
			/// AuditTimeType value persisted as an int in FKAuditHoldingCallsAfterXXSecs; None is
			/// the default.
			/// </summary>
			public static PropertyInfo<AuditTimeType> AuditHoldingCalls = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None){ FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(int) });
			/// <summary>
			/// Same enum-as-int mapping, for secondary line calls.
			/// </summary>
			public static PropertyInfo<AuditTimeType> AuditSecondaryCalls = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None){ FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(int) });
			/// <summary>
			/// Same enum-as-int mapping, for prime line calls.
			/// </summary>
			public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None){ FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(int) });

			/// <summary>
			/// Target of the digit pattern rule that carries the postfix error message.
			/// </summary>
			public static PropertyInfo<string> PostfixDigits = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty){ FieldName = "PostfixDigits", FieldType = typeof(string) });
			/// <summary>
			/// Target of the digit pattern rule that carries the prefix error message.
			/// </summary>
			public static PropertyInfo<string> PrefixDigits = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty){ FieldName = "PrefixDigits", FieldType = typeof(string) });
			/// <summary>
			/// Gets the <see cref="MaxDigitsDialed"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<int> MaxDigitsDialed =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0){ FieldName = "MaximumDigits", FieldType = typeof(int) });
			/// <summary>
			/// Gets the <see cref="MinDigitsDialed"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<int> MinDigitsDialed =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0){ FieldName = "MinimumDigits", FieldType = typeof(int) });
			/// <summary>
			/// Stored in FkCountry and registered without an explicit default value.
			/// </summary>
			public static PropertyInfo<Guid> CountryRefID = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("CountryRefID", "CountryRefID"){ FieldName = "FkCountry", FieldType = typeof(Guid) });
			/// <summary>
			/// Stored in FkAreaCode, with no explicit default.
			/// </summary>
			public static PropertyInfo<Guid> AreaCodeID = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID"){ FieldName = "FkAreaCode", FieldType = typeof(Guid) });

			/// <summary>
			/// Gets the <see cref="AgentRingingStateTime"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<TimeSpan> AgentRingingStateTime =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime"){ FieldName = "AgentRingingStateTime", FieldType = typeof(int) });
			/// <summary>
			/// Gets the <see cref="IsLicensedForVoice"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> IsLicensedForVoice =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false){ FieldName = "IsLicensedForVoice", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="IsLicensedForCallAccounting"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> IsLicensedForCallAccounting =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false){ FieldName = "IsLicensedForCallAccounting", FieldType = typeof(bool) });
            /// <summary>
            /// The display name comes from resources, not a literal string. The column is Password.
            /// </summary>
            public static PropertyInfo<string> Password = 
            RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("Password", Resources.Password, string.Empty){ FieldName = "Password", FieldType = typeof(string) });
            /// <summary>
            /// The property is Username, and the stored column is UserName.
            /// </summary>
            public static PropertyInfo<string> Username = 
            RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("Username", Resources.Username, string.Empty){ FieldName = "UserName", FieldType = typeof(string) });
			/// <summary>
			/// Int stored under the same name; the default is 0.
			/// </summary>
			public static PropertyInfo<int> DefaultCOR = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0){ FieldName = "DefaultCOR", FieldType = typeof(int) });
			/// <summary>
			/// Cluster key stored in FKClusterName.
			/// </summary>
			public static PropertyInfo<Guid> ClusterNameRefId = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId"){ FieldName = "FKClusterName", FieldType = typeof(Guid) });

            /// <summary>
            /// Guid of the fail over media server.
            /// </summary>
            public static PropertyInfo<Guid> FailOverMediaServerRefId =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer, Guid.Empty) { FieldName = "FKFailOver", FieldType = typeof(Guid) });
			/// <summary>
			/// A RecorderName object persisted in a string column; the default is null.
			/// </summary>
			public static PropertyInfo<RecorderName> CallRecorderType = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", (RecorderName)null){ FieldName = "CallRecorderType", FieldType = typeof(string) });
			/// <summary>
			/// A DataTable persisted in a string column; the default is null.
			/// </summary>
			public static PropertyInfo<DataTable> CallRecorderConnectionInfo = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", (DataTable)null){ FieldName = "CallRecorderConnectionInfo", FieldType = typeof(string) });

			/// <summary>
			/// String stored under the same name; the default is empty.
			/// </summary>
			public static PropertyInfo<string> OutboundDialingPrefix = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty){ FieldName = "OutboundDialingPrefix", FieldType = typeof(string) });
			/// <summary>
			/// Gets the <see cref="IgnoreAllAgentSecondaryLines"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false){ FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof(bool) });
			/// <summary>
			/// Stored as the FKNodeFamily int, with a lazy-load link that joins tblLookup_NodeType
			/// on FKNodeType to that table's Pkey to reach the family.
			/// </summary>
			public static PropertyInfo<NodeFamilies> MediaServerFamilyType = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.Unknown){ LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.LazyLoad){ FieldName = "FKNodeFamily", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" }, FieldName = "FKNodeFamily", FieldType = typeof(int) });
            /// <summary>
            /// Stored in the MediaServerController int column; AgentExtensionGateway is the
            /// default.
            /// </summary>
            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway) { FieldName = "MediaServerController", FieldType = typeof(int) });
			/// <summary>
			/// Boolean stored under the same name, with a display name from resources.
			/// </summary>
			public static PropertyInfo<bool> IsHistorical = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical, false){ FieldName = "IsHistorical", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="SilentMonitor"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<string> SilentMonitor =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty){ FieldName = "SilentMonitor", FieldType = typeof(string) });
			/// <summary>
			/// Default carrier plan key stored in CallCosting_DefaultCarrierPlanID.
			/// </summary>
			public static PropertyInfo<Guid> CarrierPlanRefID = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID", Guid.Empty){ FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof(Guid) });
			/// <summary>
			/// Gets the <see cref="MisyncSkipSynchronization"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> MisyncSkipSynchronization =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false){ FieldName = "MisyncSkipSync", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="MisyncLastSyncTime"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<DateTime> MisyncLastSyncTime =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", DateTime.MinValue){ FieldName = "MisyncLastSyncTime", FieldType = typeof(DateTime) });

            /// <summary>
            /// This property Stores the actual media server type. But we have abstracted the features and functions by these New enumerations above.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.Unknown) { FieldName = "FKNodeType", FieldType = typeof(int) });
            /// <summary>
            /// Gets the <see cref="NodeID"/> property metadata.
            /// </summary>
            /// <value>The name used to reference the property.</value>
            public static PropertyInfo<int> NodeID =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("NodeID", "NodeID", 0) { FieldName = "NodeID", FieldType = typeof(int) });

			/// <summary>
			/// Site key stored in FKSite; the default is the empty Guid.
			/// </summary>
			public static PropertyInfo<Guid> SiteRefId = 
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty){ FieldName = "FKSite", FieldType = typeof(Guid) });

			/// <summary>
			/// Int minutes stored under the same name, with no range enforced here.
			/// </summary>
			public static PropertyInfo<int> DataAlarmTimeOutMinutes =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0) { FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof(int) });
            
            /// <summary>
			/// Gets the <see cref="FKSchedule"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<Guid> FKSchedule =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("FKSchedule", "FKSchedule", Guid.Empty){ FieldName = "FKSchedule", FieldType = typeof(Guid) });
			/// <summary>
			/// Boolean flag stored under the same name; the default is false.
			/// </summary>
			public static PropertyInfo<bool> AllowAgentPreview =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false) { FieldName = "AllowAgentPreview", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="InboundRoutingWorkflowRefID"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<Guid> InboundRoutingWorkflowRefID =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", Guid.Empty){ FieldName = "FKInboundRoutingWorkflow", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets the <see cref="OutboundRoutingWorkflowRefID"/> property metadata.
            /// </summary>
            /// <value>The name used to reference the property.</value>
            public static PropertyInfo<Guid> OutboundRoutingWorkflowRefID =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", Guid.Empty) { FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof(Guid) });
            /// <summary>
            /// Workflow key stored in FKAgentGreetingWorkflow; the default is the empty Guid.
            /// </summary>
            public static PropertyInfo<Guid> AgentGreetingWorkflowRefID =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", Guid.Empty) { FieldName = "FKAgentGreetingWorkflow", FieldType = typeof(Guid) });
            /// <summary>
            /// Playlist key stored under the same name.
            /// </summary>
            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", Guid.Empty) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });
            /// <summary>
            /// Boolean flag stored under the same name; the default is false.
            /// </summary>
            public static PropertyInfo<bool> IsTraceReportingEnabled =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false) { FieldName = "IsTraceReportingEnabled", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="CreditUnansweredCalls"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> CreditUnansweredCalls =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false) { FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="EnterpriseOperates24hrs"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> EnterpriseOperates24hrs =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false) { FieldName = "Is24HourEnabled", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="StartAwayTimerOnCallEnd"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
            public static PropertyInfo<bool> StartAwayTimerOnCallEnd =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false) { FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof(bool) });
            /// <summary>
            /// Gets the <see cref="RingtoneAudioFile"/> property metadata.
            /// </summary>
            public static PropertyInfo<string> RingtoneAudioFile =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty){ FieldName = "RingtoneAudioFile", FieldType = typeof(string) });

		    /// <summary>
			/// Gets the <see cref="InboundWorkflow"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<Callflow> InboundWorkflow =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Callflow>("InboundWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow))) { FieldName = "", FieldType = typeof(Callflow) });
			/// <summary>
			/// Gets the <see cref="OutboundWorkflow"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<Callflow> OutboundWorkflow =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Callflow>("OutboundWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow))) { FieldName = "", FieldType = typeof(Callflow) });
			/// <summary>
			/// Gets the <see cref="AgentGreetingWorkflow"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<Callflow> AgentGreetingWorkflow =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Callflow>("AgentGreetingWorkflow", "", (Callflow)Activator.CreateInstance(typeof(Callflow))) { FieldName = "", FieldType = typeof(Callflow) });
			/// <summary>
			/// Gets the <see cref="InboundRoutingWorkflowHasErrors"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="OutboundRoutingWorkflowHasErrors"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="AgentGreetingWorkflowHasErrors"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="InboundRoutingWorkflowHasWarnings"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="OutboundRoutingWorkflowHasWarnings"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });
			/// <summary>
			/// Gets the <see cref="AgentGreetingWorkflowHasWarnings"/> property metadata.
			/// </summary>
			/// <value>The name used to reference the property.</value>
			public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings =
				RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            /// <summary>
            /// Primary key metadata stored in Pkey. Initialize copies this field name onto the base
            /// entity's ID metadata.
            /// </summary>
            public static PropertyInfo<Guid> ID =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });

            /// <summary>
            /// Name metadata, with its display text from resources; Initialize copies its field
            /// name to the base.
            /// </summary>
            public static PropertyInfo<string> Name =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });

            /// <summary>
            /// Creation time stored in CreatedOn, with default(DateTime) as its default.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime))
            { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Gets the LastModified field metadata.
            /// </summary>
            /// <value>The name used to reference the property.</value>
            public static PropertyInfo<DateTime> LastModified =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            /// <summary>
            /// Creator stored in the CreatedBy column.
            /// </summary>
            public static PropertyInfo<string> CreatedBy =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

            /// <summary>
            /// Last editor stored in the ModifiedBy column.
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy =
                RegisterProperty(typeof(VoiceMediaServerBase), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

		    #endregion

            #region Properties Data Access

            /// <summary>
            /// Returns the PropertyInfo associated with the provided propertyName.
            /// </summary>
            /// <param name="propertyName">The Property Name.</param>
            /// <returns>The associated PropertyInfo object.</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the Dictionary indexer, so an unknown name throws KeyNotFoundException
                // rather than returning null. Keys are matched case-sensitively.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns the complete map of all available properties in the system. The key is the property name. The value is the PropertyInfo object.
            /// </summary>
            /// <returns>Returns a map of available PropertyInfo objects. The key is the property name, the value is the associated PropertyInfo object.</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The whole check-and-build runs under the lock, so concurrent first callers build
                // the map only once.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        // The map is created empty before it is filled. It is published to the
                        // field at once, so a fill that throws leaves a partial map behind.
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Each registered property is keyed by its Name. If two share a name, the
                        // later one overwrites the earlier one.
                        Local.FieldManager.GetRegisteredProperties()
							.ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // The shared dictionary itself is returned outside the lock, so changes a caller
                // makes to it are seen by every later caller.
                return mPropInfoLookup;
            }
            #endregion
        }
		// ReSharper restore InconsistentNaming

		#endregion
    }
}
