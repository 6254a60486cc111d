/*
 * Defines the persisted computer entity. Its configuration values live in private fields, are
 * loaded from a query result row in LoadFields and are written back as named parameters in
 * AdditionalParams, while the nested Properties class maps each property to its table column.
 * Setters raise change notifications, and Name and Domain also announce FullName because the full
 * name is calculated from them unless a stored override exists. Validation rules check the name,
 * the address and the downloader limit, and the IPv4 addresses behind IPAddress are resolved
 * through DNS on demand and cached until the address changes. After each insert or update, a
 * remote server runs a PowerShell script with its address and name when Settings.GCPInstance is
 * set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using PropertyConverter = jaltaRen.Configuration.BusinessObjects.Util.PropertyConverter;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using IDictionary = System.Collections.IDictionary;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using Settings = jaltaRen.BAL.Settings.Common;

    /// <summary>
    /// Computer (business object type).<br />
    /// This is a generated <see cref="Computer"/> business object.
    /// </summary>
    [Serializable()]
    public class Computer : Entity<Computer>
    {

        #region Business Properties

        /// <summary>
        /// Starts empty, and the setter turns null into an empty string; LoadFields assigns the
        /// column value directly without going through the setter.
        /// </summary>
        private string mIPAddress = String.Empty;

        /// <summary>
        /// IPAddress.
        /// </summary>
        [PropertyMetadata("ComputerIP")]
        public string IPAddress
        {
            get
            {
                return mIPAddress;
            }

            set
            {
                value = value ?? String.Empty;
                // Assigning the current value again does nothing, so no change notification fires
                // and the cached DNS results are kept.
                if (!mIPAddress.Equals(value))
                {
                    mIPAddress = value;
                    // Drops the cached DNS results so that GetIPAddreses resolves the new address
                    // on its next call.
                    mNetworkAddresses = null;
                    PropertyHasChanged(Properties.IPAddress.Name);
                }
            }
        }

        /// <summary>
        /// Filled lazily by GetIPAddreses. It is not serialized, so a deserialized copy starts with
        /// null and resolves again when first asked.
        /// </summary>
        [NonSerialized]
        private List<string> mNetworkAddresses;

        /// <summary>
        /// Name.
        /// </summary>
        [PropertyMetadata("ComputerName")]
        public override String Name
        {
            get { return base.Name; }
            // Stores the value both in the base class and in m_Name, which GetCalculatedName
            // reads; FullName is announced too because the calculated full name changes with the
            // name.
            set { base.Name = m_Name = value; PropertyHasChanged(Properties.FullName); }
        }

        /// <summary>
        /// ExchangeRouterInboundPort.
        /// </summary>
        [PropertyMetadata("ExchangeRouterInboundPort")]
        public int ExchangeRouterInboundPort
        {
            get
            {
                return mExchangeRouterInboundPort;
            }

            set
            {
                // Only a differing value is stored and announced; the other integer settings below
                // follow the same pattern.
                if (!mExchangeRouterInboundPort.Equals(value))
                {
                    mExchangeRouterInboundPort = value;
                    PropertyHasChanged("ExchangeRouterInboundPort");
                }
            }
        }

        /// <summary>
        /// CallsWaitingIntervalSeconds.
        /// </summary>
        [PropertyMetadata("CallsWaitingIntervalSeconds")]
        public int CallsWaitingIntervalSeconds
        {
            get
            {
                return mCallsWaitingIntervalSeconds;
            }

            set
            {
                if (!mCallsWaitingIntervalSeconds.Equals(value))
                {
                    mCallsWaitingIntervalSeconds = value;
                    PropertyHasChanged("CallsWaitingIntervalSeconds");
                }
            }
        }

        /// <summary>
        /// PollingDelayMilliseconds.
        /// </summary>
        [PropertyMetadata("PollingDelayMilliseconds")]
        public int PollingDelayMilliseconds
        {
            get
            {
                return mPollingDelayMilliseconds;
            }

            set
            {
                if (!mPollingDelayMilliseconds.Equals(value))
                {
                    mPollingDelayMilliseconds = value;
                    PropertyHasChanged("PollingDelayMilliseconds");
                }
            }
        }

        /// <summary>
        /// DiagnosticsIntervalMinutes
        /// </summary>
        [PropertyMetadata("DiagnosticsIntervalMinutes")]
        public int DiagnosticsIntervalMinutes
        {
            get
            {
                return mDiagnosticsIntervalMinutes;
            }

            set
            {
                if (!mDiagnosticsIntervalMinutes.Equals(value))
                {
                    mDiagnosticsIntervalMinutes = value;
                    PropertyHasChanged("DiagnosticsIntervalMinutes");
                }
            }
        }

        /// <summary>
        /// Defaults for new objects; LoadFields overwrites them with the stored values.
        /// </summary>
        private int mExchangeRouterInboundPort = 8090;
        private int mCallsWaitingIntervalSeconds = 15;
        private int mPollingDelayMilliseconds = 1000;
        private int mDiagnosticsIntervalMinutes = 15;

        private AppType m_appValue;

        /// <summary>
        /// AppTypeValue.
        /// </summary>
        [PropertyMetadata("AppTypeValue", FieldType = typeof(int))]
        public AppType AppTypeValue
        {
            get { return m_appValue; }
            // Unlike the integer settings, this setter raises the notification even when the value
            // is unchanged.
            set
            {
                m_appValue = value;
                PropertyHasChanged(Properties.AppTypeValue);
            }
        }

        private string m_domain = String.Empty;

        /// <summary>
        /// Domain.
        /// </summary>
        [PropertyMetadata("Domain")]
        public string Domain
        {
            get { return m_domain; }
            set
            {
                m_domain = value;
                // Domain is part of the calculated full name, so FullName is announced as well.
                PropertyHasChanged(Properties.Domain);
                PropertyHasChanged(Properties.FullName);
            }
        }

        private String mMiTAIBindingIP;

        /// <summary>
        /// MitaiBindingIP
        /// </summary>
        [PropertyMetadata("MitaiBindingIP")]
        public string MitaiBindingIP
        {
            get
            {
                return mMiTAIBindingIP;
            }

            set
            {
                mMiTAIBindingIP = value;
                PropertyHasChanged(Properties.MitaiBindingIP);
            }
        }

        private int mMaxAllowedConcurrentUpdateDownloaders = 50;

        /// <summary>
        /// MaxAllowedConcurrentUpdateDownloaders
        /// </summary>
        [PropertyMetadata("MaxAllowedConcurrentUpdateDownloaders")]
        public int MaxAllowedConcurrentUpdateDownloaders
        {
            get
            {
                return mMaxAllowedConcurrentUpdateDownloaders;
            }

            set
            {
                mMaxAllowedConcurrentUpdateDownloaders = value;
                PropertyHasChanged(Properties.MaxAllowedConcurrentUpdateDownloaders);
            }
        }

        /// <summary>
        /// FullName (computer name with associated domain).
        /// </summary>
        [PropertyMetadata("AlternateDomainRoot")]
        public string FullName
        {
            // Returns the stored override when one is set, otherwise the name joined with the
            // domain.
            get { return GetFullName(); }
            set
            {
                // Setting null or an empty string clears the override, after which the getter
                // falls back to the calculated name.
                m_fullName = value;
                PropertyHasChanged(Properties.FullName);
            }
        }

        private string m_fullName = String.Empty;
        private string m_Name = String.Empty;

        /// <summary>
        /// Resolves an address or host name to the IPv4 addresses of its host. A reverse lookup
        /// finds the host name, then a forward lookup lists that host's addresses, keeping only
        /// InterNetwork ones. For example, a host with one IPv4 and one IPv6 address yields a
        /// one-item list. If either lookup throws, the failure is logged and the list holds just
        /// the input string. If the lookups succeed but find no IPv4 address, the list is empty.
        /// </summary>
        public static List<string> GetNetworkAddressByIp(string ipAddress)
        {
            var networkAddresses = new List<string>();
            try
            {
                var hostEntryIpInfo = Dns.GetHostEntry(ipAddress);
                networkAddresses.AddRange(Dns.GetHostAddresses(hostEntryIpInfo.HostName)
                                             .Where(aAddress => aAddress.IsIPv6LinkLocal == false &&
                                                                aAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                             .Select(aAddress => aAddress.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.INFO, "No IP address were found using {0} - {1}", ipAddress, ex.ToString());
                networkAddresses.Add(ipAddress);
            }
            return networkAddresses;
        }

        public List<string> GetIPAddreses()
        {
            // Resolves once and reuses the list until IPAddress changes. The cached list instance
            // itself is returned, so any change a caller makes to it stays in the cache.
            return mNetworkAddresses ?? (mNetworkAddresses = GetNetworkAddressByIp(IPAddress));
        }

        public DeleteSyncDateTimeStampsForComputer DeleteAllAssociatedSyncDateTimeStampsForComputer()
        {
            // Runs the delete command through the data portal, keyed by the computer's name rather
            // than its ID, and returns the executed command.
            return DataPortal.Execute(new DeleteSyncDateTimeStampsForComputer(Name));
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds the object from a query result row and passes the child flag on to the base
        /// constructor.
        /// </summary>
        public Computer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        /// <summary>
        /// Creates a <see cref="Computer"/> object with the given ID.
        /// </summary>
        /// <param name="id">The ID of the <see cref="Computer"/> object.</param>
        internal Computer(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Creates a new, unsaved instance through the private constructor on every access.
        /// </summary>
        public static Computer EmptyComputer
        {
            get { return new Computer(); }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// No extra constraint values are supplied for this entity.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        /// <summary>
        /// Assigns the backing fields directly, so loading raises no PropertyHasChanged
        /// notifications. The stored full name goes into m_fullName, so a saved non-empty value
        /// takes precedence over the calculated name.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_Name = aQueryResult.GetField<string>(Properties.Name);
            mIPAddress = aQueryResult.GetField<string>(Properties.IPAddress);
            mExchangeRouterInboundPort = aQueryResult.GetField<int>(Properties.ExchangeRouterInboundPort);
            mCallsWaitingIntervalSeconds = aQueryResult.GetField<int>(Properties.CallsWaitingIntervalSeconds);
            mPollingDelayMilliseconds = aQueryResult.GetField<int>(Properties.PollingDelayMilliseconds);
            mDiagnosticsIntervalMinutes = aQueryResult.GetField<int>(Properties.DiagnosticsIntervalMinutes);
            m_appValue = aQueryResult.GetField<AppType>(Properties.AppTypeValue);
            m_domain = aQueryResult.GetField<string>(Properties.Domain);
            mMiTAIBindingIP = aQueryResult.GetField<string>(Properties.MitaiBindingIP);
            mMaxAllowedConcurrentUpdateDownloaders = aQueryResult.GetField<int>(Properties.MaxAllowedConcurrentUpdateDownloaders);
            m_fullName = aQueryResult.GetField<string>(Properties.FullName);
        }

        /// <summary>
        /// Adds the values written on insert or update. FullName is read through its getter, so
        /// when no override is set the calculated name, such as "srv01.corp.local", is what is
        /// stored in the AlternateDomainRoot column.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.IPAddress, IPAddress);
            AddParamTo(aParams, Properties.ExchangeRouterInboundPort, mExchangeRouterInboundPort);
            AddParamTo(aParams, Properties.CallsWaitingIntervalSeconds, mCallsWaitingIntervalSeconds);
            AddParamTo(aParams, Properties.PollingDelayMilliseconds, mPollingDelayMilliseconds);
            AddParamTo(aParams, Properties.DiagnosticsIntervalMinutes, mDiagnosticsIntervalMinutes);
            AddParamTo(aParams, Properties.AppTypeValue, AppTypeValue);
            AddParamTo(aParams, Properties.Domain, Domain);
            AddParamTo(aParams, Properties.MitaiBindingIP, MitaiBindingIP);
            AddParamTo(aParams, Properties.MaxAllowedConcurrentUpdateDownloaders, MaxAllowedConcurrentUpdateDownloaders);
            AddParamTo(aParams, Properties.FullName, FullName);
        }

        /// <summary>
        /// The last argument is the rule priority. The required-name check runs first and the
        /// address check second, followed by the uniqueness and downloader-limit checks, which
        /// share the third priority.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, Resources.ErrorEmptyName), 1);
            ValidationRules.AddRule(CommonRules.CheckIPAddressOrDNS, new RuleArgs(Properties.IPAddress.Name, RuleSeverity.Error, Resources.ErrorInvalidIPAddressOrDNS), 2);
            ValidationRules.AddRule<Computer, RuleArgs>(IsNameUnique, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, Resources.UniqueNameRequired), 3);
            ValidationRules.AddRule<Computer, RuleArgs>(ValidateMaxAllowedConcurrentUpdateDownloadersIsZeroOrGreater, new RuleArgs(Properties.MaxAllowedConcurrentUpdateDownloaders.Name, RuleSeverity.Error, Resources.MaxNumberCurrentDownloadsMustBeGreaterThanZero), 3);
        }
        /// <summary>
        /// Accepts zero and any positive value; a negative limit fails the rule.
        /// </summary>
        private static bool ValidateMaxAllowedConcurrentUpdateDownloadersIsZeroOrGreater(Computer target, RuleArgs e)
        {
            return target.MaxAllowedConcurrentUpdateDownloaders >= 0;
        }

        #endregion

        /// <summary>
        /// Registers one PropertyInfo per property, where FieldName names the table column, and
        /// provides name-based lookup over all registered properties.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Copies the column names of Name and ID onto the base entity's property descriptors,
            /// so the base Entity code works with ComputerName and Pkey for this table.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Computer>.Properties.Name.FieldName = Name.FieldName;
                Entity<Computer>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// Instance used only to reach FieldManager in GetAll; it is created on first access.
            /// </summary>
            private static Computer Local
            {
                get 
                {
                    if (local == null)
                        lock (sync)
                        {
                            local = new Computer();
                        }
                    return local;
                }
            }

            public static PropertyInfo<string> IPAddress = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty) { FieldName = "ComputerIP", FieldType = typeof(string) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("Name", Resources.ComputerName, string.Empty) { FieldName = "ComputerName", FieldType = typeof(string) });
            public static PropertyInfo<int> ExchangeRouterInboundPort = RegisterProperty<int>(typeof(Computer), new PropertyInfo<int>("ExchangeRouterInboundPort", "ExchangeRouterInboundPort", 0) { FieldName = "ExchangeRouterInboundPort", FieldType = typeof(int) });
            public static PropertyInfo<int> CallsWaitingIntervalSeconds = RegisterProperty<int>(typeof(Computer), new PropertyInfo<int>("CallsWaitingIntervalSeconds", "CallsWaitingIntervalSeconds", 0) { FieldName = "CallsWaitingIntervalSeconds", FieldType = typeof(int) });
            public static PropertyInfo<int> PollingDelayMilliseconds = RegisterProperty<int>(typeof(Computer), new PropertyInfo<int>("PollingDelayMilliseconds", "PollingDelayMilliseconds", 0) { FieldName = "PollingDelayMilliseconds", FieldType = typeof(int) });
            public static PropertyInfo<int> DiagnosticsIntervalMinutes = RegisterProperty<int>(typeof(Computer), new PropertyInfo<int>("DiagnosticsIntervalMinutes", "DiagnosticsIntervalMinutes", 0) { FieldName = "DiagnosticsIntervalMinutes", FieldType = typeof(int) });
            /// <summary>
            /// The enum is stored as an int column, and the static constructor registers the
            /// conversion between the two.
            /// </summary>
            public static PropertyInfo<AppType> AppTypeValue = RegisterProperty<AppType>(typeof(Computer), new PropertyInfo<AppType>("AppTypeValue", "AppTypeValue", AppType.Enterprise) { FieldName = "AppTypeValue", FieldType = typeof(int) });
            public static PropertyInfo<string> Domain = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("Domain", Resources.Domain, string.Empty) { FieldName = "Domain", FieldType = typeof(string) });
            public static PropertyInfo<string> MitaiBindingIP = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("MitaiBindingIP", "MitaiBindingIP", string.Empty) { FieldName = "MitaiBindingIP", FieldType = typeof(string) });
            public static PropertyInfo<int> MaxAllowedConcurrentUpdateDownloaders = RegisterProperty<int>(typeof(Computer), new PropertyInfo<int>("MaxAllowedConcurrentUpdateDownloaders", "MaxAllowedConcurrentUpdateDownloaders", 0) { FieldName = "MaxAllowedConcurrentUpdateDownloaders", FieldType = typeof(int) });
            /// <summary>
            /// FullName is persisted in the AlternateDomainRoot column.
            /// </summary>
            public static PropertyInfo<string> FullName = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("FullName", "FullName", String.Empty) { FieldName = "AlternateDomainRoot", FieldType = typeof(string) });
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Computer), new PropertyInfo<Guid>("ID", "ID", default(Guid)) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(Computer), new PropertyInfo<System.DateTime>("Created", Resources.Created, default(System.DateTime)) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(Computer), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, default(System.DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Computer), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Computer), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid)) { FieldName = "", FieldType = typeof(Guid) });

            private static Computer local = null;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException.
            /// Keys are property names such as "IPAddress", not column names.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-property dictionary once under lLookupSync from the properties
            /// registered on the field manager, then returns the same instance on every call.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

        private Computer()
        { /* Require use of factory methods */
        }

        /// <summary>
        /// Example: with no stored override, Name "srv01" and Domain "corp.local" give
        /// "srv01.corp.local", and an empty Domain gives just "srv01".
        /// </summary>
        private string GetFullName()
        {
            if (!string.IsNullOrEmpty(m_fullName))
            {
                return m_fullName;
            }
            return GetCalculatedName();
        }

        private string GetCalculatedName()
        {
            if (!String.IsNullOrEmpty(m_domain))
            {
                return m_Name + "." + m_domain;
            }
            else
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Fails when any other computer in LookUpManager.Computers has the same name, ignoring
        /// case. The ID check stops the object from conflicting with its own entry; for example,
        /// "SRV01" conflicts with an existing "srv01" that has a different ID.
        /// </summary>
        private static bool IsNameUnique(Computer target, RuleArgs e)
        {
            return !LookUpManager.Computers.Where(cpu => cpu.ID != target.ID &&
                                                    string.Equals(cpu.Name, target.Name,
                                                    StringComparison.InvariantCultureIgnoreCase)).Any();
        }

        private static bool IsSafeScriptArgument(string aValue)
        {
            return !String.IsNullOrEmpty(aValue) && Regex.IsMatch(aValue, @"^[A-Za-z0-9._:\-]+$");
        }

        /// <summary>
        /// Runs after the base insert/update step. Only when Settings.GCPInstance is set and the
        /// computer is a remote server does it call CreateDNSEntryHostRecord.ps1 from the install
        /// directory, passing the address and name as two arguments. If either value fails
        /// IsSafeScriptArgument, the script is skipped with a log entry and no exception is raised.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);
            if (Settings.GCPInstance)
            {
                if (AppTypeValue == AppType.RemoteServer)
                {
                    if (!IsSafeScriptArgument(IPAddress) || !IsSafeScriptArgument(Name))
                    {
                        Logger.Log(Level.VERBOSE, "host file not updated, invalid characters in {0} {1}", IPAddress, Name);
                        return;
                    }
                    Logger.Log(Level.VERBOSE, "updating host file with {0} {1}", IPAddress, Name);
                    PowershellHelper.RunPowershellScript(Path.Combine(Settings.InstallDir, "CreateDNSEntryHostRecord.ps1"), String.Format("{0} {1}", IPAddress, Name));
                }
            }
        }

        /// <summary>
        /// Runs once before the type is first used. It sets the table and device type, points the
        /// base entity properties at this table's columns, and registers the AppType/int conversion
        /// for AppTypeValue, whose column type is int.
        /// </summary>
        static Computer()
        {
            SetTableName("tblEnterprise_Computer");
            mDeviceType = DeviceTypes.Computer;

            Properties.Initialize();

            PropertyConverter.GetInstance()
                .Register<AppType, int>(
                    Properties.AppTypeValue,
                    appType => (int)appType,
                    appTypeInt => (AppType)appTypeInt);
        }
    }

}
