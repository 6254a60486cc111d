/*
 * Holds the enterprise-wide configuration record as one persisted entity. It carries licensing
 * counts, server address and ports, purge and retention choices, sync defaults, screen-pop options
 * and analytics switches. A nested Properties class registers every setting with its stored field
 * name and stored type. The static constructor names the table, copies the Name and ID field names
 * into the base metadata, and registers converters that turn enums, the sync path list and the
 * sync frequency into int, XML or string values. LoadFields fills an instance from a query result,
 * and AdditionalParams and InsertUpdateQueryPreOp build the save parameters.
 * InsertUpdateQueryPostOp then pushes the saved server address, SSL flag and default SMTP choice
 * back into shared settings, while the rule methods tie the analytics purge values to their
 * enabling flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.Serialization;

using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Net;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Lookup;
using Token = jaltaRen.Framework.Common.Logging.Token;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.Configuration;
using jaltaRen.Framework.Common;
using Microsoft.Synchronization;
using jaltaRen.Common;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using CommonSettings = jaltaRen.BAL.Settings.Common;
using ServerSettings = jaltaRen.BAL.Settings.Server;

namespace jaltaRen.Configuration.BusinessObjects {
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
    [Serializable]
    [KnownType(typeof (PurgeReportDays))]
    [KnownType(typeof (ZipFileDays))]
    [KnownType(typeof (Time15MinInterval))]
    public class Enterprise : Entity<Enterprise> {
        /// <summary>
        /// Keeps one registered PropertyInfo per setting. The registrations below run as static
        /// field initializers of this nested class, and the first touch of the class is the call to
        /// Initialize from the Enterprise static constructor. FieldName is the stored name of the
        /// setting, and each instance property's PropertyMetadataAttribute repeats it. FieldType is
        /// the stored type, which is int for enum-typed settings and string for the path list and
        /// the sync frequency; those are exactly the pairs for which the static constructor
        /// registers converters.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Called once, from the Enterprise static constructor. Touching this class first runs
            /// every RegisterProperty initializer below, so Name and ID already exist when their
            /// FieldName values are read.
            /// </summary>
            internal static void Initialize()
            {
                // The base metadata takes the stored names registered here, so the base-level Name
                // maps to "Name" and ID maps to "Pkey" rather than to whatever the base class held
                // before.
                Entity<Enterprise>.Properties.Name.FieldName = Name.FieldName;
                Entity<Enterprise>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// Lazily created instance, used here only in GetAll to reach FieldManager. It is never
            /// loaded or saved by this class.
            /// </summary>
            static Enterprise local = null;
            private static Enterprise Local
            {
                get
                {
                    // Construction runs the private constructor, which reads shared settings such
                    // as CommonSettings.SSL and ServerSettings.LanguageCode and assigns its
                    // defaults through the property setters.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Enterprise();
                        }
                    }
                    // After the first creation the same instance is returned on every later read.
                    return local;
                }
            }

            /// <summary>
            /// Lock object for the creation of local.
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// Lock object for the one-time build of mPropInfoLookup in GetAll; it is separate from
            /// sync, so building the map and creating local use different locks.
            /// </summary>
            private static object lLookupSync = new object();
            /// <summary>
            /// Map from property name to PropertyInfo. It stays null until the first GetAll call
            /// builds it, and GetAll returns the same instance afterwards.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            #region  BusinessOBject Property Name Accessors

            /// <summary>
            /// Looks a setting up by its property name, not by its stored name. For example,
            /// "MisyncIsWriteBackEnabled" finds the entry whose FieldName is
            /// "MisyncIsWriteEnabled", while "MisyncIsWriteEnabled" is not a key. An unknown name
            /// makes the dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy( string propertyName )
            {
                return GetAll()[ propertyName ];
            }

            /// <summary>
            /// Builds the map on the first call under lLookupSync, then hands back the same
            /// dictionary. Later registrations are not picked up, because the null check skips the
            /// rebuild.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock ( lLookupSync )
                {
                    if ( mPropInfoLookup == null )
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
        
                        // Keys are PropertyInfo.Name. If two registered entries share a name, the
                        // one later in the list overwrites the earlier one.
                        Local.FieldManager.GetRegisteredProperties().ForEach( aInfo => mPropInfoLookup[ aInfo.Name ] = aInfo );
                    }
                }
        
                // The return sits outside the lock, so callers read the shared dictionary without
                // holding lLookupSync.
                return mPropInfoLookup;
            }

            #endregion

            #region Properties

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> ExternalIP = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("ExternalIP", "ExternalIP", String.Empty)
                    { FieldName = @"ExternalIP", FieldType = typeof(String) });
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Boolean> ScreenpopOnNonACDCalls = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("ScreenpopOnNonACDCalls", "ScreenpopOnNonACDCalls", false)
                    { FieldName = @"ScreenpopOnNonACDCalls", FieldType = typeof(Boolean) });
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Boolean> MisyncUpdateDeviceNames = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("MisyncUpdateDeviceNames", "MisyncUpdateDeviceNames", false)
                    { FieldName = @"MisyncUpdateDeviceNames", FieldType = typeof(Boolean) });
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Boolean> MisyncWriteDeviceNames = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("MisyncWriteDeviceNames", "MisyncWriteDeviceNames", false)
                    { FieldName = @"MisyncWriteDeviceNames", FieldType = typeof(Boolean) });

                /// <summary>
                /// Master switch for the analytics group. IsCREnabled reads it, so the can-write
                /// rules allow the manual summary, nightly summary, keep-call-events and
                /// EnablePurgeCRFactsData settings only while it is true. The fact-retention
                /// warning rule is attached to this property.
                /// </summary>
                public static PropertyInfo<Boolean> EnableDataAnalytics = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnableDataAnalytics", "EnableDataAnalytics", false)
                { FieldName = @"EnableDataAnalytics", FieldType = typeof(Boolean) });
                /// <summary>
                /// One of the three sub-flags whose can-write rule is IsCREnabled, so it depends on
                /// EnableDataAnalytics being on.
                /// </summary>
                public static PropertyInfo<Boolean> EnableDataAnalyticsManualSummary = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnableDataAnalyticsManualSummary", "EnableDataAnalyticsManualSummary", false)
                { FieldName = @"EnableDataAnalyticsManualSummary", FieldType = typeof(Boolean) });
                /// <summary>
                /// Gated like the manual summary flag. LoadFields writes its backing field
                /// directly, and AdditionalParams sends it.
                /// </summary>
                public static PropertyInfo<Boolean> EnableDataAnalyticsNightlySummary = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnableDataAnalyticsNightlySummary", "EnableDataAnalyticsNightlySummary", false)
                { FieldName = @"EnableDataAnalyticsNightlySummary", FieldType = typeof(Boolean) });
                /// <summary>
                /// Second-level switch for trace data. IsCRTraceEnabled and IsCRTracePurgeEnabled
                /// read it, and the trace-retention warning rule is attached to it; its own
                /// can-write rule is IsCREnabled.
                /// </summary>
                public static PropertyInfo<Boolean> EnableDataAnalyticsKeepCallEvents = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnableDataAnalyticsKeepCallEvents", "EnableDataAnalyticsKeepCallEvents", false)
                { FieldName = @"EnableDataAnalyticsKeepCallEvents", FieldType = typeof(Boolean) });

                /// <summary>
                /// Derived flag with an empty friendly name and an empty stored name. It is absent
                /// from both LoadFields and AdditionalParams. Its getter reports whether
                /// PurgeConsolidatedReportingFactsData is above zero.
                /// </summary>
                public static PropertyInfo<Boolean> EnablePurgeCRFactsData = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnablePurgeCRFactsData", "", false)
                { FieldName = @"", FieldType = typeof(Boolean) });
                /// <summary>
                /// Positive values turn EnablePurgeCRFactsData on, while zero or below reads as
                /// off. The backing field starts at -1 until LoadFields overwrites it.
                /// IsCRFactPurgeEnabled gates writes to it.
                /// </summary>
                public static PropertyInfo<int> PurgeConsolidatedReportingFactsData = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("PurgeConsolidatedReportingFactsData", "PurgeConsolidatedReportingFactsData", 0)
                { FieldName = @"PurgeConsolidatedReportingFactsData", FieldType = typeof(int) });
                /// <summary>
                /// Trace counterpart of EnablePurgeCRFactsData, with empty names as well. It is
                /// derived from PurgeConsolidatedReportingTraceData and is never loaded or saved
                /// itself.
                /// </summary>
                public static PropertyInfo<Boolean> EnablePurgeCRTraceData = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnablePurgeCRTraceData", "", false)
                { FieldName = @"", FieldType = typeof(Boolean) });
                /// <summary>
                /// Positive values make EnablePurgeCRTraceData true. The backing field also starts
                /// at -1, and writes are gated by IsCRTracePurgeEnabled.
                /// </summary>
                public static PropertyInfo<int> PurgeConsolidatedReportingTraceData = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("PurgeConsolidatedReportingTraceData", "PurgeConsolidatedReportingTraceData", 0)
                { FieldName = @"PurgeConsolidatedReportingTraceData", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> IsDemo = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("IsDemo", "IsDemo", 0)
                    { FieldName = @"IsDemo", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> LicenseSerialNumber = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("LicenseSerialNumber", "LicenseSerialNumber", String.Empty)
                    { FieldName = @"LicenseSerialNumber", FieldType = typeof(String) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> MediaDirectory = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo< String>("MediaDirectory", "MediaDirectory", String.Empty)
                    { FieldName = @"MediaDirectory", FieldType = typeof(String) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxVoice = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxVoice", "LicenseMaxVoice", 0)
                    { FieldName = @"LicenseMaxVoice", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxVoiceMiTAI = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxVoiceMiTAI", "LicenseMaxVoiceMiTAI", 0)
                    { FieldName = @"LicenseMaxVoiceMiTAI", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxiQueue = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxiQueue", "LicenseMaxiQueue", 0)
                    { FieldName = @"LicenseMaxiQueue", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxEmail = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxEmail", "LicenseMaxEmail", 0)
                    { FieldName = @"LicenseMaxEmail", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxOpenMedia = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxOpenMedia", "LicenseMaxOpenMedia", 0)
                    { FieldName = @"LicenseMaxOpenMedia", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxMultiMediaAgents = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxMultiMediaAgents", "LicenseMaxMultiMediaAgents", 0)
                    { FieldName = @"LicenseMaxMultiMediaAgents", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxKnowledgeBase = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxKnowledgeBase", "LicenseMaxKnowledgeBase", 0)
                    { FieldName = @"LicenseMaxKnowledgeBase", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxChat = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxChat", "LicenseMaxChat", 0)
                    { FieldName = @"LicenseMaxChat", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxWebCollaboration = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxWebCollaboration", "LicenseMaxWebCollaboration", 0)
                    { FieldName = @"LicenseMaxWebCollaboration", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<DateTime> LicenseMaintenanceExpires = RegisterProperty<DateTime>(typeof(Enterprise), new PropertyInfo<DateTime>("LicenseMaintenanceExpires", "LicenseMaintenanceExpires", new DateTime())
                    { FieldName = @"LicenseMaintenanceExpires", FieldType = typeof(DateTime) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> ServerIPAddress = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("ServerIPAddress", "ServerIPAddress", String.Empty)
                    { FieldName = @"ServerIPAddress", FieldType = typeof(String) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> ServerAlternateHTTPPort = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("ServerAlternateHTTPPort", "ServerAlternateHTTPPort", 0)
                    { FieldName = @"ServerAlternateHTTPPort", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> Maintenace_StartStopSQL = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("Maintenace_StartStopSQL", "Maintenace_StartStopSQL", false)
                    { FieldName = @"Maintenace_StartStopSQL", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> Maintenance_StartStopIIS = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("Maintenance_StartStopIIS", "Maintenance_StartStopIIS", false)
                    { FieldName = @"Maintenance_StartStopIIS", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> SuperAuditorPort = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("SuperAuditorPort", "SuperAuditorPort", 0)
                    { FieldName = @"SuperAuditorPort", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> SuperAdvisorPort = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("SuperAdvisorPort", "SuperAdvisorPort", 0)
                    { FieldName = @"SuperAdvisorPort", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> MiTAIProxyServerPort = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("MiTAIProxyServerPort", "MiTAIProxyServerPort", 0)
                    { FieldName = @"MiTAIProxyServerPort", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> PurgingEnabled = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("PurgingEnabled", "PurgingEnabled", false)
                    { FieldName = @"PurgingEnabled", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> ReclaimSQLMemoryAfterPurge = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("ReclaimSQLMemoryAfterPurge", "ReclaimSQLMemoryAfterPurge", false)
                    { FieldName = @"ReclaimSQLMemoryAfterPurge", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsLicensedForTrafficReporting = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsLicensedForTrafficReporting", "IsLicensedForTrafficReporting", false)
                    { FieldName = @"IsLicensedForTrafficReporting", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsLicensedForSubscriberModule = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsLicensedForSubscriberModule", "IsLicensedForSubscriberModule", false)
                    { FieldName = @"IsLicensedForSubscriberModule", FieldType = typeof(bool) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> PurgeBackThresholdMB = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("PurgeBackThresholdMB", "PurgeBackThresholdMB", 0)
                    { FieldName = @"PurgeBackThresholdMB", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<PurgeLifeCycleReportDays> PurgeCDRDataOlderThanXDays = RegisterProperty<PurgeLifeCycleReportDays>(typeof(Enterprise), new PropertyInfo<PurgeLifeCycleReportDays>("PurgeCDRDataOlderThanXDays", "PurgeCDRDataOlderThanXDays", PurgeLifeCycleReportDays.Option30)
                    { FieldName = @"PurgeCDRDataOlderThanXDays", FieldType = typeof(int) });

                /// <summary>
                /// Uses the same enum type and Option30 default as PurgeCDRDataOlderThanXDays, and
                /// is stored as int. Its converter is registered last in the static constructor.
                /// </summary>
                public static PropertyInfo<PurgeLifeCycleReportDays> PurgeIVRDataOlderThanXDays = RegisterProperty<PurgeLifeCycleReportDays>(typeof(Enterprise), new PropertyInfo<PurgeLifeCycleReportDays>("PurgeIVRDataOlderThanXDays", "PurgeIVRDataOlderThanXDays", PurgeLifeCycleReportDays.Option30)
                    { FieldName = @"PurgeIVRDataOlderThanXDays", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> CorporateLogoURL = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("CorporateLogoURL", "CorporateLogoURL", String.Empty)
                    { FieldName = @"CorporateLogoURL", FieldType = typeof(String) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> PingPongProtectionMinutes = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("PingPongProtectionMinutes", "PingPongProtectionMinutes", 0)
                    { FieldName = @"PingPongProtectionMinutes", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> ExchangeRouterOutboundPort = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("ExchangeRouterOutboundPort", "ExchangeRouterOutboundPort", 0)
                    { FieldName = @"ExchangeRouterOutboundPort", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> NumberOfTrafficTSpans = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("NumberOfTrafficTSpans", "NumberOfTrafficTSpans", 0)
                    { FieldName = @"NumberOfTrafficTSpans", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> NumberOfSubscriberExtns = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("NumberOfSubscriberExtns", "NumberOfSubscriberExtns", 0)
                    { FieldName = @"NumberOfSubscriberExtns", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> Version = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("Version", "Version", String.Empty)
                    { FieldName = @"Version", FieldType = typeof(String) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> ServerIsUsingSSL = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("ServerIsUsingSSL", "ServerIsUsingSSL", false)
                    { FieldName = @"ServerIsUsingSSL", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> DisableLdapSearching = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("DisableLdapSearching", "DisableLdapSearching", false)
                    { FieldName = @"DisableLdapSearching", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<DateTime> DemoExpires = RegisterProperty<DateTime>(typeof(Enterprise), new PropertyInfo<DateTime>("DemoExpires", "DemoExpires", new DateTime())
                    { FieldName = @"DemoExpires", FieldType = typeof(DateTime) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> SiteKey = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("SiteKey", "SiteKey", String.Empty)
                    { FieldName = @"SiteKey", FieldType = typeof(String) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> IsLicensed = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("IsLicensed", "IsLicensed", 0)
                    { FieldName = @"IsLicensed", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMax6120Employees = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMax6120Employees", "LicenseMax6120Employees", 0)
                    { FieldName = @"LicenseMax6120Employees", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxCostAllocationEmployees = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxCostAllocationEmployees", "LicenseMaxCostAllocationEmployees", 0)
                    { FieldName = @"LicenseMaxCostAllocationEmployees", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> LicenseMaxCostAllocationMediaServers = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("LicenseMaxCostAllocationMediaServers", "LicenseMaxCostAllocationMediaServers", 0)
                    { FieldName = @"LicenseMaxCostAllocationMediaServers", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsLicensedFor6125 = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsLicensedFor6125", "IsLicensedFor6125", false)
                    { FieldName = @"IsLicensedFor6125", FieldType = typeof(bool) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> PurgeThreshold = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("PurgeThreshold", "PurgeThreshold", 0)
                    { FieldName = @"PurgeThreshold", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> WarnThreshold = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("WarnThreshold", "WarnThreshold", 0)
                    { FieldName = @"WarnThreshold", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<ZipFileDays> ZipFilesOlderThanXDays = RegisterProperty<ZipFileDays>(typeof(Enterprise), new PropertyInfo<ZipFileDays>("ZipFilesOlderThanXDays", "ZipFilesOlderThanXDays", ZipFileDays.Option30)
                    { FieldName = @"ZipFilesOlderThanXDays", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<PurgeReportDays> PurgeReportsOlderThanXDays = RegisterProperty<PurgeReportDays>(typeof(Enterprise), new PropertyInfo<PurgeReportDays>("PurgeReportsOlderThanXDays", "PurgeReportsOlderThanXDays", PurgeReportDays.Option30)
                    { FieldName = @"PurgeReportsOlderThanXDays", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<PurgeReportDays> DeleteConfigBackupFilesOlderThanXDays = RegisterProperty<PurgeReportDays>(typeof(Enterprise), new PropertyInfo<PurgeReportDays>("DeleteConfigBackupFilesOlderThanXDays", "DeleteConfigBackupFilesOlderThanXDays", PurgeReportDays.Option30)
                    { FieldName = @"DeleteConfigBackupFilesOlderThanXDays", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Time15MinInterval> MaintMinutes = RegisterProperty<Time15MinInterval>(typeof(Enterprise), new PropertyInfo<Time15MinInterval>("MaintMinutes", "MaintMinutes", Time15MinInterval.Option8)
                    { FieldName = @"MaintMinutes", FieldType = typeof(int) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> ShowWarrantyExpiredSystemMessage = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("ShowWarrantyExpiredSystemMessage", "ShowWarrantyExpiredSystemMessage", false)
                    { FieldName = @"ShowWarrantyExpiredSystemMessage", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Decimal> ClassifyCallsCostingMoreThanThisAmountAsTollFraud = RegisterProperty<Decimal>(typeof(Enterprise), new PropertyInfo<Decimal>("ClassifyCallsCostingMoreThanThisAmountAsTollFraud", "ClassifyCallsCostingMoreThanThisAmountAsTollFraud", new Decimal())
                    { FieldName = @"CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", FieldType = typeof(Decimal) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> SMTPServerAssociated = RegisterProperty<Guid>(typeof(Enterprise), new PropertyInfo<Guid>("SMTPServerAssociated", "SMTPServerAssociated", new Guid())
                    { FieldName = @"SMTPServerAssociated", FieldType = typeof(Guid) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<PurgeReportDays> EmailNotificationInterval = RegisterProperty<PurgeReportDays>(typeof(Enterprise), new PropertyInfo<PurgeReportDays>("EmailNotificationInterval", "EmailNotificationInterval", PurgeReportDays.Option30)
                    { FieldName = @"EmailNotificationInterval", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> DeleteTrackingCleanupInDays = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("DeleteTrackingCleanupInDays", "DeleteTrackingCleanupInDays", 0)
                    { FieldName = @"DeleteTrackingCleanupInDays", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> EnableCrticalAlarm = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("EnableCrticalAlarm", "EnableCrticalAlarm", false)
                    { FieldName = @"EnableCrticalAlaram", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> EmployeePkey = RegisterProperty<Guid>(typeof(Enterprise), new PropertyInfo<Guid>("EmployeePkey", "EmployeePkey", new Guid())
                    { FieldName = @"EmployeePkey", FieldType = typeof(Guid) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> AdminEmailAddress = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("AdminEmailAddress", "AdminEmailAddress", String.Empty)
                    { FieldName = @"AdminEmailAddress", FieldType = typeof(String) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsCollectedDigitDisplayOn = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsCollectedDigitDisplayOn", "IsCollectedDigitDisplayOn", false)
                    { FieldName = @"IsCollectedDigitDisplayOn", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsScreenPopOn = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsScreenPopOn", "IsScreenPopOn", false)
                    { FieldName = @"IsScreenPopOn", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> ScreenPopType = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("ScreenPopType", "ScreenPopType", 0)
                    { FieldName = @"ScreenPopType", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> CommandLineValue = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("CommandLineValue", "CommandLineValue", String.Empty)
                    { FieldName = @"CommandLineValue", FieldType = typeof(String) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsEmployeeIDAssociatedWithNewAgents = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsEmployeeIDAssociatedWithNewAgents", "IsEmployeeIDAssociatedWithNewAgents", false)
                    { FieldName = @"IsEmployeeIDAssociatedWithNewAgents", FieldType = typeof(bool) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsEmployeeIDAssociatedWithExtensions = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsEmployeeIDAssociatedWithExtensions", "IsEmployeeIDAssociatedWithExtensions", false)
                    { FieldName = @"IsEmployeeIDAssociatedWithExtensions", FieldType = typeof(bool) });
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsValidationRunNightly = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsValidationRunNightly", "IsValidationRunNightly", false)
                    { FieldName = @"IsValidationRunNightly", FieldType = typeof(bool) });

                /// <summary>
                /// The property name and the stored name differ. The setting is called
                /// MisyncIsWriteBackEnabled, but it maps to the stored field MisyncIsWriteEnabled,
                /// which the instance property's metadata attribute repeats; changing one without
                /// the other breaks the mapping.
                /// </summary>
                public static PropertyInfo<bool> MisyncIsWriteBackEnabled = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("MisyncIsWriteBackEnabled", "MisyncIsWriteBackEnabled", false)
                    { FieldName = @"MisyncIsWriteEnabled", FieldType = typeof(bool) });

                /// <summary>
                /// The private constructor leaves this false. LoadFields writes the backing field
                /// directly, and AdditionalParams sends it.
                /// </summary>
                public static PropertyInfo<bool> DisplayAccountCodesInCategories = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("DisplayAccountCodesInCategories", "DisplayAccountCodesInCategories", false)
                    { FieldName = @"DisplayAccountCodesInCategories", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsLifeCycleReportsOn = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("IsLifeCycleReportsOn", "IsLifeCycleReportsOn", false)
                    { FieldName = @"IsLifeCycleReportsOn", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<PurgeLifeCycleReportDays> PurgeLifeCycleReportsOlderThanXDays = RegisterProperty<PurgeLifeCycleReportDays>(typeof(Enterprise), new PropertyInfo<PurgeLifeCycleReportDays>("PurgeLifeCycleReportsOlderThanXDays", "PurgeLifeCycleReportsOlderThanXDays", PurgeLifeCycleReportDays.OptionNever)
                    { FieldName = @"PurgeLifeCycleReportsOlderThanXDays", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> AutoUpdateClientApps = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("AutoUpdateClientApps", "AutoUpdateClientApps", false)
                    { FieldName = @"AutoUpdateClientApps", FieldType = typeof(bool) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<AuthenticationType> AuthenticationType = RegisterProperty<AuthenticationType>(typeof(Enterprise), new PropertyInfo<AuthenticationType>("AuthenticationType", "AuthenticationType", default(global::jaltaRen.Common.AuthenticationType))
                    { FieldName = @"AuthenticationType", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> SyncStamp = RegisterProperty<Guid>(typeof(Enterprise), new PropertyInfo<Guid>("SyncStamp", "SyncStamp", new Guid()) { FieldName = @"SyncStamp", FieldType = typeof(Guid) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<String> VWMDefaultDestination = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("VWMDefaultDestination", "VWMDefaultDestination", String.Empty)
                    { FieldName = @"VWMDefaultDestination", FieldType = typeof(String) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<VWMDestinationType> VWMDefaultDestinationType = RegisterProperty<VWMDestinationType>(typeof(Enterprise), new PropertyInfo<VWMDestinationType>("VWMDefaultDestinationType", "VWMDefaultDestinationType", VWMDestinationType.Agent)
                    { FieldName = @"VWMDefaultDestinationType", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> UseSiteBasedSecurity = RegisterProperty<bool>(typeof(Enterprise), new PropertyInfo<bool>("UseSiteBasedSecurity", "UseSiteBasedSecurity", false)
                    { FieldName = @"UseSiteBasedSecurity", FieldType = typeof(bool) });

                // Mid-Release 2.6 Start

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<List<string>> ActiveDirectorySyncPaths = RegisterProperty<List<string>>(typeof( Enterprise ),
                                                                                                                   new PropertyInfo<List<string>>("ActiveDirectorySyncPaths",
                                                                                                                                                  "ActiveDirectorySyncPaths",
                                                                                                                                                  new List<string>()) { FieldName = @"ActiveDirectorySyncPaths", FieldType = typeof( string ) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<System.TimeSpan> ScheduleSyncFrequency = RegisterProperty<System.TimeSpan>(typeof( Enterprise ),
                                                                                                                      new PropertyInfo<TimeSpan>("ScheduleSyncFrequency",
                                                                                                                                                 "ScheduleSyncFrequency",
                                                                                                                                                 new TimeSpan()) { FieldName = @"ScheduleSyncFrequency", FieldType = typeof( string ) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> MisyncDefaultSecurityRoleId = RegisterProperty<Guid>(typeof( Enterprise ),
                                                                                                      new PropertyInfo<Guid>("MisyncDefaultSecurityRoleId",
                                                                                                                             "MisyncDefaultSecurityRoleId",
                                                                                                                             new Guid()) { FieldName = @"MisyncFKDefaultSecurityRole", FieldType = typeof( Guid ) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> MisyncDefaultSiteId = RegisterProperty<Guid>(typeof( Enterprise ),
                                                                                              new PropertyInfo<Guid>("MisyncDefaultSiteId",
                                                                                                                     "MisyncDefaultSiteId",
                                                                                                                     new Guid()) { FieldName = @"MisyncFKDefaultSite", FieldType = typeof( Guid ) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> MisyncDefaultScheduleId = RegisterProperty<Guid>(typeof( Enterprise ),
                                                                                                  new PropertyInfo<Guid>("MisyncDefaultScheduleId",
                                                                                                                         "MisyncDefaultScheduleId",
                                                                                                                         new Guid()) { FieldName = @"MisyncFKDefaultSchedule", FieldType = typeof( Guid ) });

                /// <summary>
                /// The private constructor sets this to false, and LoadFields writes mForcedLogin
                /// directly rather than going through the setter.
                /// </summary>
                public static PropertyInfo<Boolean> ForcedLogin = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("ForcedLogin", "ForcedLogin", false)
                    { FieldName = @"ForcedLogin", FieldType = typeof(Boolean) });
                /// <summary>
                /// Handled the same way as ForcedLogin: false from the private constructor, loaded
                /// straight into mLimitAgentScope.
                /// </summary>
                public static PropertyInfo<Boolean> LimitAgentScope = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("LimitAgentScope", "LimitAgentScope", false)
                    { FieldName = @"LimitAgentScope", FieldType = typeof(Boolean) });

                /// <summary>
                /// The Resilient DN that will be used for queue resiliency 
                /// </summary>
                public static PropertyInfo<String> GlobalResilientDN = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("GlobalResilientDN", "GlobalResilientDN", String.Empty)
                    { FieldName = @"GlobalResilientDN", FieldType = typeof(String) });
                /// <summary>
                /// Specify the number of queue resiliency activation attempts until the queue resiliency activation is initiated 
                /// </summary>
                public static PropertyInfo<int> FailureAttemptsToActivateQueueResiliency = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("FailureAttemptsToActivateQueueResiliency", "FailureAttemptsToActivateQueueResiliency", 0)
                    { FieldName = @"FailureAttemptsToActivateQueueResiliency", FieldType = typeof(int) });
                /// <summary>
                /// This should be set to true when queue resiliency activation is enabled, otherwise this should be false
                /// </summary>
                public static PropertyInfo<Boolean> EnableQueueResiliency = RegisterProperty<Boolean>(typeof(Enterprise), new PropertyInfo<Boolean>("EnableQueueResiliency", "EnableQueueResiliency", false)
                    { FieldName = @"EnableQueueResiliency", FieldType = typeof(Boolean) });

                /// <summary>
                /// Seeded from ServerSettings.LanguageCode in the private constructor. Unlike most
                /// of the settings loaded near it, LoadFields assigns it through the property
                /// setter.
                /// </summary>
                public static PropertyInfo<String> Language = RegisterProperty<String>(typeof(Enterprise), new PropertyInfo<String>("Language", "Language", String.Empty) { FieldName = @"Language", FieldType = typeof(String) });

                // Mid-Release 2.6 End

                // Mid-Release 3.0.1 Start

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> IsSmartSuggestionsEnabled = RegisterProperty<bool>( typeof(Enterprise) , new PropertyInfo<bool>( "IsSmartSuggestionsEnabled" , "IsSmartSuggestionsEnabled" , false ) { FieldName = @"IsSmartSuggestionsEnabled" , FieldType = typeof( bool ) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> MaxAlarmsPerSupervisor = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("MaxAlarmsPerSupervisor", "MaxAlarmsPerSupervisor", 0)
                    { FieldName = @"MaxAlarmsPerSupervisor", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<int> MaxAlarmsPerSystem = RegisterProperty<int>(typeof(Enterprise), new PropertyInfo<int>("MaxAlarmsPerSystem", "MaxAlarmsPerSystem", 0)
                    { FieldName = @"MaxAlarmsPerSystem", FieldType = typeof(int) });

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> EnableSmsSupportForVoiceContacts = RegisterProperty<bool>( typeof (Enterprise ) , new PropertyInfo<bool>( "EnableSmsSupportForVoiceContacts" , "EnableSmsSupportForVoiceContacts" , false ) { FieldName = @"EnableSmsSupportForVoiceContacts" , FieldType = typeof( bool ) } );
                
                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<bool> NotifyAgentsWhenSilentMonitored = RegisterProperty<bool>( typeof (Enterprise ) , new PropertyInfo<bool>( "NotifyAgentsWhenSilentMonitored" , "NotifyAgentsWhenSilentMonitored" , false ) { FieldName = @"NotifyAgentsWhenSilentMonitored" , FieldType = typeof( bool ) } );
                
                #endregion

                #region Inherited Properties

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>( typeof (Enterprise ), new PropertyInfo<System.Guid>( "ID", "ID" , new System.Guid()) { FieldName = "Pkey" , FieldType = typeof(System.Guid) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<string> Name = RegisterProperty<string>( typeof (Enterprise ), new PropertyInfo<string>( "Name", Resources.Name , string.Empty ) { FieldName = "Name" , FieldType = typeof(string) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>( typeof (Enterprise ), new PropertyInfo<DateTime>( "Created", Resources.Created , new DateTime() ) { FieldName = "CreatedOn" , FieldType = typeof(DateTime) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>( typeof (Enterprise ), new PropertyInfo<DateTime>( "LastModified", Resources.LastModified , new DateTime() ) { FieldName = "ModifiedOn" , FieldType = typeof(DateTime) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<string> CreatedBy = RegisterProperty<string>( typeof (Enterprise ), new PropertyInfo<string>( "CreatedBy", Resources.CreatedBy , string.Empty ) { FieldName = "CreatedBy" , FieldType = typeof(string) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>( typeof (Enterprise ), new PropertyInfo<string>( "LastModifiedBy", Resources.LastModifiedBy , string.Empty ) { FieldName = "ModifiedBy" , FieldType = typeof(string) } );

                /// <summary>
                /// For Metadata ONLY - Do not use in code as it will not function properly
                /// </summary>
                public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>( typeof (Enterprise ), new PropertyInfo<Guid>( "SiteRefId", Resources.SiteRefId , new Guid() ) { FieldName = "" , FieldType = typeof(Guid) } );

                #endregion
        }

        #region Properties
        /// <summary>
        /// Static source shared by every Enterprise. The EntityDataChanged event adds and removes
        /// handlers on whatever object this field holds at that moment. It starts as
        /// FilteredEntityChangeHandler.Create(null, null), and SetInternalNotifyHandler can replace
        /// it.
        /// </summary>
        [NonSerialized]
        private static INotifyDataChanged mFilteredEntityChangeHandler = FilteredEntityChangeHandler.Create( null, null );

        /// <summary>
        /// Checked by the CheckIPAddressOrEmpty rule. InsertUpdateQueryPreOp saves null as database
        /// null, while an empty string is passed through unchanged.
        /// </summary>
        [PropertyMetadataAttribute("ExternalIP")]
        public string ExternalIP
        {
            get
            {
                return mExternalIP;
            }
            set
            {
                // SetPropertyValue stores the value and ties the change to the registered
                // PropertyInfo. LoadFields skips this path for ExternalIP by assigning mExternalIP
                // directly.
                SetPropertyValue(ref mExternalIP, value, Properties.ExternalIP);
            }
        }

        /// <summary>
        /// The backing field is spelled mScreenpopOnNonAcdCalls. The private constructor sets
        /// false, and LoadFields goes through this setter.
        /// </summary>
        [PropertyMetadataAttribute("ScreenpopOnNonACDCalls")]
        public bool ScreenpopOnNonACDCalls
        {
            get
            {
                return mScreenpopOnNonAcdCalls;
            }
            set
            {
                SetPropertyValue(ref mScreenpopOnNonAcdCalls, value, Properties.ScreenpopOnNonACDCalls);
            }
        }

        [PropertyMetadataAttribute("MisyncUpdateDeviceNames")]
        public bool MisyncUpdateDeviceNames
        {
            get
            {
                return mMisyncUpdateDeviceNames;
            }
            set
            {
                // LoadFields assigns this through the setter, while its sibling
                // MisyncWriteDeviceNames is loaded straight into its field.
                SetPropertyValue(ref mMisyncUpdateDeviceNames, value, Properties.MisyncUpdateDeviceNames);
            }
        }

        [PropertyMetadataAttribute("MisyncWriteDeviceNames")]
        public bool MisyncWriteDeviceNames
        {
            get
            {
                return mMisyncWriteDeviceNames;
            }
            set
            {
                // Reached only from code that sets the property. LoadFields writes
                // mMisyncWriteDeviceNames itself.
                SetPropertyValue(ref mMisyncWriteDeviceNames, value, Properties.MisyncWriteDeviceNames);
            }
        }

        [PropertyMetadataAttribute("EnableDataAnalytics")]
        public bool EnableDataAnalytics
        {
            get
            {
                return mEnableDataAnalytics;
            }
            set
            {
                // Turning this off makes IsCREnabled return false for the dependent analytics
                // flags. It also makes CRFactRetensionWarning pass regardless of the fact purge
                // value.
                SetPropertyValue(ref mEnableDataAnalytics, value, Properties.EnableDataAnalytics);
            }
        }

        [PropertyMetadataAttribute("EnableDataAnalyticsManualSummary")]
        public bool EnableDataAnalyticsManualSummary
        {
            get
            {
                return mEnableDataAnalyticsManualSummary;
            }
            set
            {
                // Writable only while EnableDataAnalytics is true, per the IsCREnabled can-write
                // rule.
                SetPropertyValue(ref mEnableDataAnalyticsManualSummary, value, Properties.EnableDataAnalyticsManualSummary);
            }
        }

        [PropertyMetadataAttribute("EnableDataAnalyticsNightlySummary")]
        public bool EnableDataAnalyticsNightlySummary
        {
            get
            {
                return mEnableDataAnalyticsNightlySummary;
            }
            set
            {
                // Same IsCREnabled can-write rule as the manual summary flag.
                SetPropertyValue(ref mEnableDataAnalyticsNightlySummary, value, Properties.EnableDataAnalyticsNightlySummary);
            }
        }

        [PropertyMetadataAttribute("EnableDataAnalyticsKeepCallEvents")]
        public bool EnableDataAnalyticsKeepCallEvents
        {
            get
            {
                return mEnableDataAnalyticsKeepCallEvents;
            }
            set
            {
                // Changing this flips IsCRTraceEnabled, which gates EnablePurgeCRTraceData. It
                // also decides whether CRTraceRetensionWarning looks at the trace purge value at
                // all.
                SetPropertyValue(ref mEnableDataAnalyticsKeepCallEvents, value, Properties.EnableDataAnalyticsKeepCallEvents);
            }
        }

        [PropertyMetadataAttribute("")]
        public bool EnablePurgeCRFactsData
        {
            get
            {
                // Derived from the stored number: 0, or the initial -1, gives false, and 30 gives
                // true.
                return mPurgeConsolidatedReportingFactsData > 0;
            }
            set
            {
                // The incoming value is not kept; this only raises a change notification under
                // this name. The flag's reading changes only when
                // PurgeConsolidatedReportingFactsData changes.
                PropertyHasChanged("EnablePurgeCRFactsData");
            }
        }

        [PropertyMetadataAttribute("PurgeConsolidatedReportingFactsData")]
        public int PurgeConsolidatedReportingFactsData
        {
            get
            {
                return mPurgeConsolidatedReportingFactsData;
            }
            set
            {
                // The number is stored first, so the notification on the next line makes bound
                // readers of EnablePurgeCRFactsData see the new value. For example, going from 0
                // to 30 turns the flag from false to true.
                SetPropertyValue(ref mPurgeConsolidatedReportingFactsData, value, Properties.PurgeConsolidatedReportingFactsData);
                // Raised unconditionally, even when SetPropertyValue found the value unchanged.
                PropertyHasChanged("EnablePurgeCRFactsData");
            }
        }

        [PropertyMetadataAttribute("")]
        public bool EnablePurgeCRTraceData
        {
            get
            {
                // Derived the same way from the trace number: -1 or 0 gives false, and any
                // positive value gives true.
                return mPurgeConsolidatedReportingTraceData > 0;
            }
            set
            {
                // Like the fact flag's setter, this ignores its value and only notifies under the
                // flag's name.
                PropertyHasChanged("EnablePurgeCRTraceData");
            }
        }

        [PropertyMetadataAttribute("PurgeConsolidatedReportingTraceData")]
        public int PurgeConsolidatedReportingTraceData
        {
            get
            {
                return mPurgeConsolidatedReportingTraceData;
            }
            set
            {
                // The trace number is stored before the derived flag is notified, so a reader
                // reacting to the change sees the updated getter result.
                SetPropertyValue(ref mPurgeConsolidatedReportingTraceData, value, Properties.PurgeConsolidatedReportingTraceData);
                PropertyHasChanged("EnablePurgeCRTraceData");
            }
        }

        /// <summary>
        /// Was:
        /// IsDemo
        /// </summary>
        [PropertyMetadataAttribute("IsDemo")]
        public int IsDemo
        {
            get
            {
                return mIsDemoField;
            }
            set
            {
                // Stored as an int, not a bool. The private constructor does not assign it, so a
                // new instance holds 0 until LoadFields reads the stored value.
                SetPropertyValue(ref mIsDemoField, value, Properties.IsDemo);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseSerialNumber
        /// </summary>
        [PropertyMetadataAttribute("LicenseSerialNumber")]
        public String LicenseSerialNumber
        {
            get
            {
                return mLicenseSerialNumber;
            }
            set
            {
                // The private constructor seeds a fixed placeholder text. LoadFields replaces it
                // with the stored value, and no rule checks its content.
                SetPropertyValue(ref mLicenseSerialNumber, value, Properties.LicenseSerialNumber);
            }
        }

        /// <summary>
        /// Was:
        /// MediaDirectory
        /// </summary>
        [PropertyMetadataAttribute("MediaDirectory")]
        public String MediaDirectory
        {
            get
            {
                return mMediaDirectory;
            }
            set
            {
                // The private constructor sets empty, so new records save an empty string. Only
                // null becomes database null in InsertUpdateQueryPreOp, and LoadFields writes
                // mMediaDirectory directly.
                SetPropertyValue(ref mMediaDirectory, value, Properties.MediaDirectory);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxVoice
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxVoice")]
        public int LicenseMaxVoice
        {
            get
            {
                return mLicenseMaxVoice;
            }
            set
            {
                // Every LicenseMax count starts at 0 in the private constructor and is read
                // straight from the query result. AddBusinessRules has no range rule for any of
                // them, so a stored negative number loads unchanged.
                SetPropertyValue(ref mLicenseMaxVoice, value, Properties.LicenseMaxVoice);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxVoiceMiTAI
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxVoiceMiTAI")]
        public int LicenseMaxVoiceMiTAI
        {
            get
            {
                return mLicenseMaxVoiceMitai;
            }
            set
            {
                // Same handling as LicenseMaxVoice: 0 by default, loaded through the setter, and
                // sent by AdditionalParams.
                SetPropertyValue(ref mLicenseMaxVoiceMitai, value, Properties.LicenseMaxVoiceMiTAI);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxiQueue
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxiQueue")]
        public int LicenseMaxiQueue
        {
            get
            {
                return mLicenseMaxIQueue;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxIQueue, value, Properties.LicenseMaxiQueue);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxEmail
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxEmail")]
        public int LicenseMaxEmail
        {
            get
            {
                return mLicenseMaxEmail;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxEmail, value, Properties.LicenseMaxEmail);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxOpenMedia
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxOpenMedia")]
        public int LicenseMaxOpenMedia
        {
            get
            {
                return mLicenseMaxOpenMedia;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxOpenMedia, value, Properties.LicenseMaxOpenMedia);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxMultiMediaAgents
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxMultiMediaAgents")]
        public int LicenseMaxMultiMediaAgents
        {
            get
            {
                return mLicenseMaxMultiMediaAgents;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxMultiMediaAgents, value, Properties.LicenseMaxMultiMediaAgents);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxKnowledgeBase
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxKnowledgeBase")]
        public int LicenseMaxKnowledgeBase
        {
            get
            {
                return mLicenseMaxKnowledgeBase;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxKnowledgeBase, value, Properties.LicenseMaxKnowledgeBase);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxChat
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxChat")]
        public int LicenseMaxChat
        {
            get
            {
                return mLicenseMaxChat;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxChat, value, Properties.LicenseMaxChat);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxWebCollaboration
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxWebCollaboration")]
        public int LicenseMaxWebCollaboration
        {
            get
            {
                return mLicenseMaxWebCollaboration;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxWebCollaboration, value, Properties.LicenseMaxWebCollaboration);
            }
        }

        /// <summary>
        /// Was:
        /// mLicenseMaintenanceExpires
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaintenanceExpires")]
        public DateTime LicenseMaintenanceExpires
        {
            get
            {
                return mLicenseMaintenanceExpires;
            }
            set
            {
                // ValidateLicenseMaintenanceExpires rejects DateTime.MinValue and
                // DateTime.MaxValue. The private constructor seeds DateTime.UtcNow, so a new
                // instance passes that rule.
                SetPropertyValue(ref mLicenseMaintenanceExpires, value, Properties.LicenseMaintenanceExpires);
            }
        }

        /// <summary>
        /// Was:
        /// ServerIPAddress
        /// </summary>
        [PropertyMetadataAttribute("ServerIPAddress")]
        public String ServerIPAddress
        {
            get
            {
                return mServerIpAddress;
            }
            set
            {
                // Checked by the CheckIPAddressOrDNS rule. After a save, InsertUpdateQueryPostOp
                // may copy it into CommonSettings.EnterpriseIPAddress. The private constructor
                // never assigns it, so a new instance holds null.
                SetPropertyValue(ref mServerIpAddress, value, Properties.ServerIPAddress);
            }
        }

        /// <summary>
        /// Was:
        /// ServerAlternateHTTPPort
        /// </summary>
        [PropertyMetadataAttribute("ServerAlternateHTTPPort")]
        public int ServerAlternateHTTPPort
        {
            get
            {
                return mServerAlternateHttpPort;
            }
            set
            {
                // Defaults to 0 in the private constructor, and no rule restricts its range.
                SetPropertyValue(ref mServerAlternateHttpPort, value, Properties.ServerAlternateHTTPPort);
            }
        }

        /// <summary>
        /// Was:
        /// Maintenace_StartStopSQL
        /// </summary>
        [PropertyMetadataAttribute("Maintenace_StartStopSQL")]
        public bool Maintenace_StartStopSQL
        {
            get
            {
                return mMaintenaceStartStopSql;
            }
            set
            {
                // The stored name has the same spelling as the property, so the attribute, the
                // registration and the stored field must be renamed together.
                SetPropertyValue(ref mMaintenaceStartStopSql, value, Properties.Maintenace_StartStopSQL);
            }
        }

        /// <summary>
        /// Was:
        /// Maintenance_StartStopIIS
        /// </summary>
        [PropertyMetadataAttribute("Maintenance_StartStopIIS")]
        public bool Maintenance_StartStopIIS
        {
            get
            {
                return mMaintenanceStartStopIis;
            }
            set
            {
                // Defaults to false in the private constructor, like its SQL counterpart.
                SetPropertyValue(ref mMaintenanceStartStopIis, value, Properties.Maintenance_StartStopIIS);
            }
        }

        /// <summary>
        /// Was:
        /// SuperAuditorPort
        /// </summary>
        [PropertyMetadataAttribute("SuperAuditorPort")]
        public int SuperAuditorPort
        {
            get
            {
                return mSuperAuditorPort;
            }
            set
            {
                // The private constructor seeds 5025 here, while SuperAdvisorPort gets 5024. No
                // rule checks port ranges or that the two differ.
                SetPropertyValue(ref mSuperAuditorPort, value, Properties.SuperAuditorPort);
            }
        }

        /// <summary>
        /// Was:
        /// SuperAdvisorPort
        /// </summary>
        [PropertyMetadataAttribute("SuperAdvisorPort")]
        public int SuperAdvisorPort
        {
            get
            {
                return mSuperAdvisorPort;
            }
            set
            {
                // Seeded with 5024 by the private constructor and overwritten by LoadFields.
                SetPropertyValue(ref mSuperAdvisorPort, value, Properties.SuperAdvisorPort);
            }
        }

        /// <summary>
        /// Was:
        /// MiTAIProxyServerPort
        /// </summary>
        [PropertyMetadataAttribute("MiTAIProxyServerPort")]
        public int MiTAIProxyServerPort
        {
            get
            {
                return mMiTaiProxyServerPort;
            }
            set
            {
                // Seeded with 5026, one above the auditor port default, by the private
                // constructor.
                SetPropertyValue(ref mMiTaiProxyServerPort, value, Properties.MiTAIProxyServerPort);
            }
        }

        /// <summary>
        /// Was:
        /// PurgingEnabled
        /// </summary>
        [PropertyMetadataAttribute("PurgingEnabled")]
        public bool PurgingEnabled
        {
            get
            {
                return mPurgingEnabled;
            }
            set
            {
                // Starts true in the private constructor, so new records save with purging on.
                SetPropertyValue(ref mPurgingEnabled, value, Properties.PurgingEnabled);
            }
        }

        /// <summary>
        /// Was:
        /// ReclaimSQLMemoryAfterPurge
        /// </summary>
        [PropertyMetadataAttribute("ReclaimSQLMemoryAfterPurge")]
        public bool ReclaimSQLMemoryAfterPurge
        {
            get
            {
                return mReclaimSqlMemoryAfterPurge;
            }
            set
            {
                // Also starts true in the private constructor.
                SetPropertyValue(ref mReclaimSqlMemoryAfterPurge, value, Properties.ReclaimSQLMemoryAfterPurge);
            }
        }

        /// <summary>
        /// Was:
        /// IsLicensedForTrafficReporting
        /// </summary>
        [PropertyMetadataAttribute("IsLicensedForTrafficReporting")]
        public bool IsLicensedForTrafficReporting
        {
            get
            {
                return mIsLicensedForTrafficReporting;
            }
            set
            {
                // Starts false and is overwritten by LoadFields through the setter.
                SetPropertyValue(ref mIsLicensedForTrafficReporting, value, Properties.IsLicensedForTrafficReporting);
            }
        }

        /// <summary>
        /// Was:
        /// IsLicensedForSubscriberModule
        /// </summary>
        [PropertyMetadataAttribute("IsLicensedForSubscriberModule")]
        public bool IsLicensedForSubscriberModule
        {
            get
            {
                return mIsLicensedForSubscriberModule;
            }
            set
            {
                SetPropertyValue(ref mIsLicensedForSubscriberModule, value, Properties.IsLicensedForSubscriberModule);
            }
        }

        /// <summary>
        /// Was:
        /// PurgeBackThresholdMB
        /// </summary>
        [PropertyMetadataAttribute("PurgeBackThresholdMB")]
        public int PurgeBackThresholdMB
        {
            get
            {
                return mPurgeBackThresholdMb;
            }
            set
            {
                // Seeded with 500 by the private constructor. PurgeThreshold and WarnThreshold get
                // 250 and 300 next to it.
                SetPropertyValue(ref mPurgeBackThresholdMb, value, Properties.PurgeBackThresholdMB);
            }
        }

        /// <summary>
        /// Was:
        /// PurgeCDRDataOlderThanXDays
        /// </summary>
        [PropertyMetadataAttribute("PurgeCDRDataOlderThanXDays", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.PurgeLifeCycleReportDays.Option30")]
        public PurgeLifeCycleReportDays PurgeCDRDataOlderThanXDays
        {
            get
            {
                return mPurgeCDRDataOlderThanXDays;
            }
            set
            {
                // Enum-typed and stored as int through its registered converter. Both the field
                // initializer and the private constructor give Option30, and LoadFields writes the
                // field directly.
                SetPropertyValue(ref mPurgeCDRDataOlderThanXDays, value, Properties.PurgeCDRDataOlderThanXDays);
            }
        }

        /// <summary>
        /// The private constructor does not assign this, so a new instance keeps the field
        /// initializer's Option30. LoadFields fills mPurgeIVRDataOlderThanXDays directly.
        /// </summary>
        [PropertyMetadataAttribute("PurgeIVRDataOlderThanXDays", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.PurgeLifeCycleReportDays.Option30")]
        public PurgeLifeCycleReportDays PurgeIVRDataOlderThanXDays
        {
            get
            {
                return mPurgeIVRDataOlderThanXDays;
            }
            set
            {
                SetPropertyValue(ref mPurgeIVRDataOlderThanXDays, value, Properties.PurgeIVRDataOlderThanXDays);
            }
        }

        /// <summary>
        /// Was:
        /// CorporateLogoURL
        /// </summary>
        [PropertyMetadataAttribute("CorporateLogoURL")]
        public string CorporateLogoURL
        {
            get
            {
                return mCorporateLogoUrl;
            }
            set
            {
                // Never seeded by the private constructor, so a new instance holds null until
                // LoadFields or a caller sets it.
                SetPropertyValue(ref mCorporateLogoUrl, value, Properties.CorporateLogoURL);
            }
        }

        /// <summary>
        /// Was:
        /// PingPongProtectionMinutes
        /// </summary>
        [PropertyMetadataAttribute("PingPongProtectionMinutes")]
        public int PingPongProtectionMinutes
        {
            get
            {
                return mPingPongProtectionMinutes;
            }
            set
            {
                // The private constructor seeds 2.
                SetPropertyValue(ref mPingPongProtectionMinutes, value, Properties.PingPongProtectionMinutes);
            }
        }

        /// <summary>
        /// Was:
        /// ExchangeRouterOutboundPort
        /// </summary>
        [PropertyMetadataAttribute("ExchangeRouterOutboundPort")]
        public int ExchangeRouterOutboundPort
        {
            get
            {
                return mExchangeRouterOutboundPort;
            }
            set
            {
                // The private constructor seeds 8080.
                SetPropertyValue(ref mExchangeRouterOutboundPort, value, Properties.ExchangeRouterOutboundPort);
            }
        }

        /// <summary>
        /// Was:
        /// NumberOfTrafficTSpans
        /// </summary>
        [PropertyMetadataAttribute("NumberOfTrafficTSpans")]
        public int NumberOfTrafficTSpans
        {
            get
            {
                return mNumberOfTrafficTSpans;
            }
            set
            {
                // Starts at 0, as does NumberOfSubscriberExtns.
                SetPropertyValue(ref mNumberOfTrafficTSpans, value, Properties.NumberOfTrafficTSpans);
            }
        }

        /// <summary>
        /// Was:
        /// NumberOfSubscriberExtns
        /// </summary>
        [PropertyMetadataAttribute("NumberOfSubscriberExtns")]
        public int NumberOfSubscriberExtns
        {
            get
            {
                return mNumberOfSubscriberExtns;
            }
            set
            {
                SetPropertyValue(ref mNumberOfSubscriberExtns, value, Properties.NumberOfSubscriberExtns);
            }
        }

        /// <summary>
        /// Was:
        /// Version
        /// </summary>
        [PropertyMetadataAttribute("Version")]
        public String Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                // ValidateVersion reports an error while this is null or empty. The private
                // constructor doesn't assign it, so a freshly built instance breaks that rule
                // until a version is set or loaded.
                SetPropertyValue(ref mVersion, value, Properties.Version);
            }
        }

        /// <summary>
        /// Was:
        /// ServerIsUsingSSL
        /// </summary>
        [PropertyMetadataAttribute("ServerIsUsingSSL")]
        public bool ServerIsUsingSSL
        {
            get
            {
                return mServerIsUsingSsl;
            }
            set
            {
                // Seeded from CommonSettings.SSL. After every insert or update,
                // InsertUpdateQueryPostOp copies it back into CommonSettings.SSL, so the saved
                // value becomes the shared setting.
                SetPropertyValue(ref mServerIsUsingSsl, value, Properties.ServerIsUsingSSL);
            }
        }

        /// <summary>
        /// Was:
        /// DisableLdapSearching
        /// </summary>
        [PropertyMetadataAttribute("DisableLdapSearching")]
        public bool DisableLdapSearching
        {
            get
            {
                return mDisableLdapSearching;
            }
            set
            {
                // Not seeded by the private constructor, so it defaults to false.
                SetPropertyValue(ref mDisableLdapSearching, value, Properties.DisableLdapSearching);
            }
        }

        /// <summary>
        /// Was:
        /// DemoExpires
        /// </summary>
        [PropertyMetadataAttribute("DemoExpires")]
        public DateTime DemoExpires
        {
            get
            {
                return mDemoExpires;
            }
            set
            {
                // ValidateDemoExpires rejects MinValue and MaxValue. The private constructor
                // leaves this at DateTime.MinValue, so a new instance breaks that rule until a
                // date is set.
                SetPropertyValue(ref mDemoExpires, value, Properties.DemoExpires);
            }
        }

        /// <summary>
        /// Was:
        /// SiteKey
        /// </summary>
        [PropertyMetadataAttribute("SiteKey")]
        public String SiteKey
        {
            get
            {
                return mSiteKey;
            }
            set
            {
                // Seeded with a fixed placeholder text in the private constructor and replaced by
                // the stored value on load.
                SetPropertyValue(ref mSiteKey, value, Properties.SiteKey);
            }
        }

        /// <summary>
        /// Was:
        /// IsLicensed
        /// </summary>
        [PropertyMetadataAttribute("IsLicensed")]
        public int IsLicensed
        {
            get
            {
                return mIsLicensed;
            }
            set
            {
                // An int flag like IsDemo, not assigned by the private constructor.
                SetPropertyValue(ref mIsLicensed, value, Properties.IsLicensed);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMax6120Employees
        /// </summary>
        [PropertyMetadataAttribute("LicenseMax6120Employees")]
        public int LicenseMax6120Employees
        {
            get
            {
                return mLicenseMax6120Employees;
            }
            set
            {
                // Starts at 0, as do both cost allocation counts below.
                SetPropertyValue(ref mLicenseMax6120Employees, value, Properties.LicenseMax6120Employees);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxCostAllocationEmployees
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxCostAllocationEmployees")]
        public int LicenseMaxCostAllocationEmployees
        {
            get
            {
                return mLicenseMaxCostAllocationEmployees;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxCostAllocationEmployees, value, Properties.LicenseMaxCostAllocationEmployees);
            }
        }

        /// <summary>
        /// Was:
        /// LicenseMaxCostAllocationMediaServers
        /// </summary>
        [PropertyMetadataAttribute("LicenseMaxCostAllocationMediaServers")]
        public int LicenseMaxCostAllocationMediaServers
        {
            get
            {
                return mLicenseMaxCostAllocationMediaServers;
            }
            set
            {
                SetPropertyValue(ref mLicenseMaxCostAllocationMediaServers, value, Properties.LicenseMaxCostAllocationMediaServers);
            }
        }

        /// <summary>
        /// Was:
        /// IsLicensedFor6125
        /// </summary>
        [PropertyMetadataAttribute("IsLicensedFor6125")]
        public bool IsLicensedFor6125
        {
            get
            {
                return mIsLicensedFor6125;
            }
            set
            {
                // Starts false in the private constructor.
                SetPropertyValue(ref mIsLicensedFor6125, value, Properties.IsLicensedFor6125);
            }
        }

        /// <summary>
        /// Was:
        /// PurgeThreshold
        /// </summary>
        [PropertyMetadataAttribute("PurgeThreshold")]
        public int PurgeThreshold
        {
            get
            {
                return mPurgeThreshold;
            }
            set
            {
                // Seeded with 250, below the 300 given to WarnThreshold. No rule ties the two
                // values together.
                SetPropertyValue(ref mPurgeThreshold, value, Properties.PurgeThreshold);
            }
        }

        /// <summary>
        /// Was:
        /// WarnThreshold
        /// </summary>
        [PropertyMetadataAttribute("WarnThreshold")]
        public int WarnThreshold
        {
            get
            {
                return mWarnThreshold;
            }
            set
            {
                // Seeded with 300. Nothing in the shown rules checks it against PurgeThreshold.
                SetPropertyValue(ref mWarnThreshold, value, Properties.WarnThreshold);
            }
        }

        /// <summary>
        /// Was:
        /// ZipFilesOlderThanXDays
        /// </summary>
        [PropertyMetadataAttribute("ZipFilesOlderThanXDays", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.ZipFileDays.Option30")]
        public ZipFileDays ZipFilesOlderThanXDays
        {
            get
            {
                return mZipFilesOlderThanXDays;
            }
            set
            {
                // The field initializer gives Option7, and the private constructor overwrites it
                // with Option30. Loading constructors keep Option7 until LoadFields reads the
                // stored int through the registered converter.
                SetPropertyValue(ref mZipFilesOlderThanXDays, value, Properties.ZipFilesOlderThanXDays);
            }
        }

        /// <summary>
        /// Was:
        /// PurgeReportsOlderThanXDays
        /// </summary>
        [PropertyMetadataAttribute("PurgeReportsOlderThanXDays", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.PurgeReportDays.Option30")]
        public PurgeReportDays PurgeReportsOlderThanXDays
        {
            get
            {
                return mPurgeReportsOlderThanXDays;
            }
            set
            {
                // Stored as int through its own converter registration, even though
                // DeleteConfigBackupFilesOlderThanXDays and EmailNotificationInterval use the same
                // enum type.
                SetPropertyValue(ref mPurgeReportsOlderThanXDays, value, Properties.PurgeReportsOlderThanXDays);
            }
        }

        /// <summary>
        /// Was:
        /// DeleteConfigBackupFilesOlderThanXDays
        /// </summary>
        [PropertyMetadataAttribute("DeleteConfigBackupFilesOlderThanXDays", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.PurgeReportDays.Option30")]
        public PurgeReportDays DeleteConfigBackupFilesOlderThanXDays
        {
            get
            {
                return mDeleteConfigBackupFilesOlderThanXDays;
            }
            set
            {
                // Option30 in the private constructor and converted to and from int by its own
                // registration.
                SetPropertyValue(ref mDeleteConfigBackupFilesOlderThanXDays, value, Properties.DeleteConfigBackupFilesOlderThanXDays);
            }
        }

        /// <summary>
        /// Was:
        /// MaintMinutes
        /// </summary>
        [PropertyMetadataAttribute("MaintMinutes", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.Time15MinInterval.Option8")]
        public Time15MinInterval MaintMinutes
        {
            get
            {
                return mMaintMinutes;
            }
            set
            {
                // Seeded with Option8. The static constructor registers a cast-based int converter
                // for it.
                SetPropertyValue(ref mMaintMinutes, value, Properties.MaintMinutes);
            }
        }

        /// <summary>
        /// Was:
        /// ShowWarrantyExpiredSystemMessage
        /// </summary>
        [PropertyMetadataAttribute("ShowWarrantyExpiredSystemMessage")]
        public bool ShowWarrantyExpiredSystemMessage
        {
            get
            {
                return mShowWarrantyExpiredSystemMessage;
            }
            set
            {
                // Starts true in the private constructor.
                SetPropertyValue(ref mShowWarrantyExpiredSystemMessage, value, Properties.ShowWarrantyExpiredSystemMessage);
            }
        }

        /// <summary>
        /// Was:
        /// ClassifyCallsCostingMoreThanThisAmountAsTollFraud
        /// </summary>
        [PropertyMetadataAttribute("CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud")]
        public decimal ClassifyCallsCostingMoreThanThisAmountAsTollFraud
        {
            get
            {
                return mClassifyCallsCostingMoreThanThisAmountAsTollFraud;
            }
            set
            {
                // Stored under a longer field name beginning CallCosting_, which the metadata
                // attribute repeats. The backing field is NotUndoable, so CSLA's undo snapshots
                // leave it out.
                SetPropertyValue(ref mClassifyCallsCostingMoreThanThisAmountAsTollFraud, value, Properties.ClassifyCallsCostingMoreThanThisAmountAsTollFraud);
            }
        }

        /// <summary>
        /// Was:
        /// SMTPServerAssociated
        /// </summary>
        [PropertyMetadataAttribute("SMTPServerAssociated")]
        public Guid SMTPServerAssociated
        {
            get
            {
                return mSmtpServerAssociated;
            }
            set
            {
                // Drives UpdateSmtpRegistrySettings after each save. Guid.Empty clears the default
                // flag on every valid SMTP server, and any other id marks that one server as
                // default.
                SetPropertyValue(ref mSmtpServerAssociated, value, Properties.SMTPServerAssociated);
            }
        }

        /// <summary>
        /// Was:
        /// EmailNotificationInterval
        /// </summary>
        [PropertyMetadataAttribute("EmailNotificationInterval", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.PurgeReportDays.Option30")]
        public PurgeReportDays EmailNotificationInterval
        {
            get
            {
                return mEmailNotificationInterval;
            }
            set
            {
                // GetEmailNotificationInterval reads this enum's underlying number as minutes.
                SetPropertyValue(ref mEmailNotificationInterval, value, Properties.EmailNotificationInterval);
            }
        }

        /// <summary>
        /// Was:
        /// DeleteTrackingCleanupInDays
        /// </summary>
        [PropertyMetadataAttribute("DeleteTrackingCleanupInDays")]
        public int DeleteTrackingCleanupInDays
        {
            get
            {
                return mDeleteTrackingCleanupInDays;
            }
            set
            {
                // No default is set in the private constructor, so a new instance holds 0.
                SetPropertyValue(ref mDeleteTrackingCleanupInDays, value, Properties.DeleteTrackingCleanupInDays);
            }
        }

        /// <summary>
        /// Was:
        /// EnableCrticalAlarm
        /// </summary>
        [PropertyMetadataAttribute("EnableCrticalAlaram")]
        public bool EnableCrticalAlarm
        {
            get
            {
                return mEnableCrticalAlarm;
            }
            set
            {
                // The stored name is spelled EnableCrticalAlaram, unlike the property. The private
                // constructor sets true.
                SetPropertyValue(ref mEnableCrticalAlarm, value, Properties.EnableCrticalAlarm);
            }
        }

        /// <summary>
        /// Was:
        /// EmployeePkey
        /// </summary>
        [PropertyMetadataAttribute("EmployeePkey")]
        public Guid EmployeePkey
        {
            get
            {
                return mEmployeePkey;
            }
            set
            {
                // Not seeded, so a new instance has Guid.Empty. InsertUpdateQueryPreOp sends that
                // value as is, unlike the Misync ids.
                SetPropertyValue(ref mEmployeePkey, value, Properties.EmployeePkey);
            }
        }

        /// <summary>
        /// Was:
        /// AdminEmailAddress
        /// </summary>
        [PropertyMetadataAttribute("AdminEmailAddress")]
        public String AdminEmailAddress
        {
            get
            {
                return mAdminEmailAddress;
            }
            set
            {
                // Not seeded by the private constructor, so it stays null until loaded or set.
                SetPropertyValue(ref mAdminEmailAddress, value, Properties.AdminEmailAddress);
            }
        }

        /// <summary>
        /// Was:
        /// IsCollectedDigitDisplayOn
        /// </summary>
        [PropertyMetadataAttribute("IsCollectedDigitDisplayOn")]
        public bool IsCollectedDigitDisplayOn
        {
            get
            {
                return mIsCollectedDigitDisplayOn;
            }
            set
            {
                // Starts false, as do IsScreenPopOn and ScreenPopType (0).
                SetPropertyValue(ref mIsCollectedDigitDisplayOn, value, Properties.IsCollectedDigitDisplayOn);
            }
        }

        /// <summary>
        /// Was:
        /// IsScreenPopOn
        /// </summary>
        [PropertyMetadataAttribute("IsScreenPopOn")]
        public bool IsScreenPopOn
        {
            get
            {
                return mIsScreenPopOn;
            }
            set
            {
                SetPropertyValue(ref mIsScreenPopOn, value, Properties.IsScreenPopOn);
            }
        }

        /// <summary>
        /// Was:
        /// ScreenPopType
        /// </summary>
        [PropertyMetadataAttribute("ScreenPopType")]
        public int ScreenPopType
        {
            get
            {
                return mScreenPopType;
            }
            set
            {
                SetPropertyValue(ref mScreenPopType, value, Properties.ScreenPopType);
            }
        }

        /// <summary>
        /// Was:
        /// CommandLineValue
        /// </summary>
        [PropertyMetadataAttribute("CommandLineValue")]
        public String CommandLineValue
        {
            get
            {
                return mCommandLineValue;
            }
            set
            {
                // The private constructor builds the default from shared settings. LoadFields
                // replaces it with whatever text was stored.
                SetPropertyValue(ref mCommandLineValue, value, Properties.CommandLineValue);
            }
        }

        /// <summary>
        /// Was:
        /// IsEmployeeIDAssociatedWithNewAgents
        /// </summary>
        [PropertyMetadataAttribute("IsEmployeeIDAssociatedWithNewAgents")]
        public bool IsEmployeeIDAssociatedWithNewAgents
        {
            get
            {
                return mIsEmployeeIDAssociatedWithNewAgents;
            }
            set
            {
                // Both employee-ID association flags and IsValidationRunNightly start true in the
                // private constructor.
                SetPropertyValue(ref mIsEmployeeIDAssociatedWithNewAgents, value, Properties.IsEmployeeIDAssociatedWithNewAgents);
            }
        }

        /// <summary>
        /// Was:
        /// IsEmployeeIDAssociatedWithExtensions
        /// </summary>
        [PropertyMetadataAttribute("IsEmployeeIDAssociatedWithExtensions")]
        public bool IsEmployeeIDAssociatedWithExtensions
        {
            get
            {
                return mIsEmployeeIDAssociatedWithExtensions;
            }
            set
            {
                SetPropertyValue(ref mIsEmployeeIDAssociatedWithExtensions, value, Properties.IsEmployeeIDAssociatedWithExtensions);
            }
        }

        /// <summary>
        /// Was:
        /// IsValidationRunNightly
        /// </summary>
        [PropertyMetadataAttribute("IsValidationRunNightly")]
        public bool IsValidationRunNightly
        {
            get
            {
                return mIsValidationRunNightly;
            }
            set
            {
                SetPropertyValue(ref mIsValidationRunNightly, value, Properties.IsValidationRunNightly);
            }
        }

        /// <summary>
        /// Was:
        /// MisyncIsWriteEnabled
        /// </summary>
        [PropertyMetadataAttribute("MisyncIsWriteEnabled")]
        public bool MisyncIsWriteBackEnabled
        {
            get
            {
                return mMisyncIsWriteEnabled;
            }
            set
            {
                // The backing field carries the stored name MisyncIsWriteEnabled. LoadFields
                // writes that field directly, so only callers pass through this setter.
                SetPropertyValue(ref mMisyncIsWriteEnabled, value, Properties.MisyncIsWriteBackEnabled);
            }
        }

        /// <summary>
        /// Was:
        /// DisplayAccountCodesInCategories
        /// </summary>
        [PropertyMetadataAttribute("DisplayAccountCodesInCategories")]
        public bool DisplayAccountCodesInCategories
        {
            get
            {
                return mDisplayAccountCodesInCategories;
            }
            set
            {
                // LoadFields writes mDisplayAccountCodesInCategories directly.
                SetPropertyValue(ref mDisplayAccountCodesInCategories, value, Properties.DisplayAccountCodesInCategories);
            }
        }

        /// <summary>
        /// Was:
        /// IsLifeCycleReportsOn
        /// </summary>
        [PropertyMetadataAttribute("IsLifeCycleReportsOn")]
        public bool IsLifeCycleReportsOn
        {
            get
            {
                return mIsLifeCycleReportsOn;
            }
            set
            {
                // Starts false in the private constructor.
                SetPropertyValue(ref mIsLifeCycleReportsOn, value, Properties.IsLifeCycleReportsOn);
            }
        }

        /// <summary>
        /// Was:
        /// PurgeLifeCycleReportsOlderThanXDays
        /// </summary>
        [PropertyMetadataAttribute("PurgeLifeCycleReportsOlderThanXDays", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.PurgeLifeCycleReportDays.OptionNever")]
        public PurgeLifeCycleReportDays PurgeLifeCycleReportsOlderThanXDays
        {
            get
            {
                return mPurgeLifeCycleReportsOlderThanXDays;
            }
            set
            {
                // The only purge setting whose private constructor default is OptionNever rather
                // than Option30.
                SetPropertyValue(ref mPurgeLifeCycleReportsOlderThanXDays, value, Properties.PurgeLifeCycleReportsOlderThanXDays);
            }
        }

        /// <summary>
        /// Was:
        /// AutoUpdateClientApps
        /// </summary>
        [PropertyMetadataAttribute("AutoUpdateClientApps")]
        public bool AutoUpdateClientApps
        {
            get
            {
                return mAutoUpdateClientApps;
            }
            set
            {
                // Starts true in the private constructor.
                SetPropertyValue(ref mAutoUpdateClientApps, value, Properties.AutoUpdateClientApps);
            }
        }       

        /// <summary>
        /// Was:
        /// AuthenticationType
        /// </summary>
        [PropertyMetadataAttribute("AuthenticationType", FieldType = typeof(int))]
        public AuthenticationType AuthenticationType
        {
            get
            {
                return mAuthenticationType;
            }
            set
            {
                // The private constructor sets Windows, and LoadFields writes mAuthenticationType
                // directly. The registered converter maps it to and from int with plain casts.
                SetPropertyValue( ref mAuthenticationType, value, Properties.AuthenticationType );
            }
        }

        /// <summary>
        /// Was:
        /// SyncStamp
        /// </summary>
        [PropertyMetadataAttribute("SyncStamp")]
        public Guid SyncStamp { get; private set; }

        /// <summary>
        /// Was:
        /// VWMDefaultDestination
        /// </summary>
        [PropertyMetadataAttribute("VWMDefaultDestination")]
        public string VWMDefaultDestination
        {
            get
            {
                return mVwmDefaultDestination;
            }
            set
            {
                // Holds either a dialable DN or the text form of an entity Guid, depending on
                // VWMDefaultDestinationType. GetVWMDefaultDestinationDialable is what interprets
                // it.
                SetPropertyValue(ref mVwmDefaultDestination, value, Properties.VWMDefaultDestination);
            }
        }

        /// <summary>
        /// Was:
        /// VWMDefaultDestinationType
        /// </summary>
        [PropertyMetadataAttribute("VWMDefaultDestinationType", FieldType = typeof(int))]
        public VWMDestinationType VWMDefaultDestinationType
        {
            get
            {
                return mVwmDefaultDestinationType;
            }
            set
            {
                // LoadFields writes the field directly. The private constructor does not assign
                // it, so a new instance holds the enum's zero value, not necessarily the Agent
                // default shown in the registration.
                SetPropertyValue( ref mVwmDefaultDestinationType, value, Properties.VWMDefaultDestinationType );
            }
        }

        /// <summary>
        /// The number the IVR dials for the default destination: the DN as stored, or the
        /// dialable of the agent, extension or queue whose id is stored; empty when none is set
        /// or the entity can't be read.
        /// </summary>
        public string GetVWMDefaultDestinationDialable()
        {
            // Filled by TryParse only when the stored text is a Guid, and read only in the switch
            // below.
            Guid id;
            // The stored text comes back unchanged when it is empty, when the type is DN, or when
            // it isn't a Guid. For example, type Agent with text "1234" returns "1234" without any
            // lookup.
            if (string.IsNullOrEmpty(VWMDefaultDestination) || VWMDefaultDestinationType == VWMDestinationType.DN || !Guid.TryParse(VWMDefaultDestination, out id))
            {
                // The ?? only matters for null, turning it into an empty string. Empty and
                // non-Guid text are returned as they are.
                return VWMDefaultDestination ?? string.Empty;
            }
            try
            {
                // Each branch's ?. and ?? turn a missing entity, or one with a null Dialable, into
                // an empty string.
                switch (VWMDefaultDestinationType)
                {
                    case VWMDestinationType.Agent:
                        // Looks the Guid up as an agent. An agent found with Dialable "5001" gives
                        // "5001", and no agent found gives "".
                        return MediaEntities.Agent.GetByID(id)?.Dialable ?? string.Empty;
                    case VWMDestinationType.Extension:
                        // An Extension type uses the extension lookup, with the same empty-string
                        // fallback.
                        return Extension.GetByID(id)?.Dialable ?? string.Empty;
                    default:
                        // Any type other than Agent or Extension reaches here, since DN was
                        // handled above, and is read as a voice queue id.
                        return MediaEntities.VoiceQueue.GetByID(id)?.Dialable ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                // A lookup that throws is logged and reported as an empty string, so callers never
                // see the exception.
                Logger.Log(ex);
                return string.Empty;
            }
        }

        [Browsable( false )]
        public LicenseInformation LicenseInfo
        {
            get
            {
                // Nothing is cached on the entity. Each read calls
                // LicenseTracker.Get().GetLicenseInformation() again.
                return LicenseTracker.Get().GetLicenseInformation( );
            }
        }

        /// <summary>
        /// Gets a flag indicating if the default vwm destination is a device.
        /// </summary>
        public bool IsVWMDefaultDestinationADevice
        {
            get
            {
                // True for Agent, Extension and every non-DN type, including those that
                // GetVWMDefaultDestinationDialable resolves as queues.
                return VWMDefaultDestinationType != VWMDestinationType.DN;
            }
        }

        /// <summary>
        /// Process-wide public static flag shared by all instances and also exposed through
        /// SyncIsActive. ExecuteSync sets it to true, and nothing in this class sets it back to
        /// false.
        /// </summary>
        public static bool m_SyncIsActive = false;

        /// <summary>
        /// Gets whether or not the Media Server Sync Command is in process.
        /// </summary>
        [PropertyMetadataAttribute("SyncIsActive")]
        public static bool SyncIsActive
        {
            get
            {
                return m_SyncIsActive;
            }
            set
            {
                // Writes the static field, so setting it through any caller changes it for every
                // Enterprise in the process.
                m_SyncIsActive = value;
            }
        }

        /// <summary>
        /// Was:
        /// UseSiteBasedSecurity
        /// </summary>
        [PropertyMetadataAttribute("UseSiteBasedSecurity")]
        public bool UseSiteBasedSecurity
        {
            get
            {
                return mUseSiteBasedSecurity;
            }
            set
            {
                // The backing field starts true, and the private constructor does not assign it.
                // LoadFields writes mUseSiteBasedSecurity directly.
                SetPropertyValue(ref mUseSiteBasedSecurity, value, Properties.UseSiteBasedSecurity);
            }
        }

        /// <summary>
        /// Was:
        /// ActiveDirectorySyncPaths
        /// </summary>
        [PropertyMetadataAttribute( "ActiveDirectorySyncPaths" , FieldType = typeof( string ) )]
        public List<string> ActiveDirectorySyncPaths
        {
            get
            {
                return mActiveDirectorySyncPaths;
            }
            set
            {
                // The list reference is kept as passed, so changing the returned list in place
                // does not go through SetPropertyValue. It is saved as XML through the registered
                // converter, and null or an empty list is saved as database null.
                SetPropertyValue( ref mActiveDirectorySyncPaths , value , Properties.ActiveDirectorySyncPaths );
            }
        }

        /// <summary>
        /// Was:
        /// ScheduleSyncFrequency
        /// </summary>
        [PropertyMetadataAttribute( "ScheduleSyncFrequency" , FieldType = typeof( string ) )]
        public TimeSpan ScheduleSyncFrequency
        {
            get
            {
                return mScheduleSyncFrequency;
            }
            set
            {
                // Saved as the TimeSpan's string form and parsed back on load. For example, 90
                // minutes is stored as "01:30:00", and unparsable stored text loads as
                // TimeSpan.Zero.
                SetPropertyValue( ref mScheduleSyncFrequency , value , Properties.ScheduleSyncFrequency );
            }
        }

        /// <summary>
        /// Was:
        /// MisyncFKDefaultSecurityRole
        /// </summary>
        [PropertyMetadataAttribute( "MisyncFKDefaultSecurityRole" )]
        public Guid MisyncDefaultSecurityRoleId
        {
            get
            {
                return mMisyncDefaultSecurityRoleId;
            }
            set
            {
                // Guid.Empty here is sent as database null by InsertUpdateQueryPreOp. The same
                // holds for the default site and schedule ids.
                SetPropertyValue( ref mMisyncDefaultSecurityRoleId , value , Properties.MisyncDefaultSecurityRoleId );
            }
        }

        /// <summary>
        /// Was:
        /// MisyncFKDefaultSite
        /// </summary>
        [PropertyMetadataAttribute( "MisyncFKDefaultSite" )]
        public Guid MisyncDefaultSiteId
        {
            get
            {
                return mMisyncDefaultSiteId;
            }
            set
            {
                // Mapped to the stored field MisyncFKDefaultSite. Guid.Empty becomes null on save.
                SetPropertyValue( ref mMisyncDefaultSiteId , value , Properties.MisyncDefaultSiteId );
            }
        }

        /// <summary>
        /// Was:
        /// MisyncFKDefaultSchedule
        /// </summary>
        [PropertyMetadataAttribute( "MisyncFKDefaultSchedule" )]
        public Guid MisyncDefaultScheduleId
        {
            get
            {
                return mMisyncDefaultScheduleId;
            }
            set
            {
                // Mapped to MisyncFKDefaultSchedule, with the same Guid.Empty-to-null handling.
                SetPropertyValue( ref mMisyncDefaultScheduleId , value , Properties.MisyncDefaultScheduleId );
            }
        }

        /// <summary>
        /// Was:
        /// ForcedLogin
        /// </summary>
        [PropertyMetadataAttribute("ForcedLogin")]
        public bool ForcedLogin
        {
            get
            {
                return mForcedLogin;
            }
            set
            {
                SetPropertyValue(ref mForcedLogin, value, Properties.ForcedLogin);
            }
        }

        /// <summary>
        /// Was:
        /// LimitAgentScope
        /// </summary>
        [PropertyMetadataAttribute("LimitAgentScope")]
        public bool LimitAgentScope
        {
            get
            {
                return mLimitAgentScope;
            }
            set
            {
                SetPropertyValue(ref mLimitAgentScope, value, Properties.LimitAgentScope);
            }
        }
        
        /// <summary>
        /// Was:
        /// GlobalResilientDN
        /// </summary>
        [PropertyMetadataAttribute("GlobalResilientDN")]
        public string GlobalResilientDN
        {
            get
            {
                return mGlobalResilientDn;
            }
            set
            {
                // The private constructor seeds an empty string. LoadFields writes
                // mGlobalResilientDn directly.
                SetPropertyValue(ref mGlobalResilientDn, value, Properties.GlobalResilientDN);
            }
        }
        
        /// <summary>
        /// Was:
        /// FailureAttemptsToActivateQueueResiliency
        /// </summary>
        [PropertyMetadataAttribute("FailureAttemptsToActivateQueueResiliency")]
        public int FailureAttemptsToActivateQueueResiliency
        {
            get
            {
                return mFailureAttemptsToActivateQueueResiliency;
            }
            set
            {
                // Starts at 0, and no rule checks its range.
                SetPropertyValue(ref mFailureAttemptsToActivateQueueResiliency, value, Properties.FailureAttemptsToActivateQueueResiliency);
            }
        }
        
        /// <summary>
        /// Was:
        /// EnableQueueResiliency
        /// </summary>
        [PropertyMetadataAttribute("EnableQueueResiliency")]
        public bool EnableQueueResiliency
        {
            get
            {
                return mEnableQueueResiliency;
            }
            set
            {
                // Starts false in the private constructor.
                SetPropertyValue(ref mEnableQueueResiliency, value, Properties.EnableQueueResiliency);
            }
        }

        /// <summary>
        /// Was:
        /// Language
        /// </summary>
        [PropertyMetadataAttribute("Language")]
        public String Language
        {
            get
            {
                return mLanguage;
            }
            set
            {
                SetPropertyValue( ref mLanguage , value , Properties.Language );
            }
        }

        /// <summary>
        /// Was:
        /// IsSmartSuggestionsEnabled
        /// </summary>
        [PropertyMetadataAttribute("IsSmartSuggestionsEnabled")]
        public bool IsSmartSuggestionsEnabled
        {
            get
            {
                return mIsSmartSuggestionsEnabled;
            }
            set
            {
                // The private constructor sets true, and LoadFields writes the field directly.
                SetPropertyValue( ref mIsSmartSuggestionsEnabled , value , Properties.IsSmartSuggestionsEnabled );
            }
        }

        /// <summary>
        /// Was:
        /// MaxAlarmsPerSupervisor
        /// </summary>
        [PropertyMetadataAttribute("MaxAlarmsPerSupervisor")]
        public int MaxAlarmsPerSupervisor
        {
            get
            {
                return mMaxAlarmsPerSupervisor;
            }
            set
            {
                // Seeded with 100, against 1000 for MaxAlarmsPerSystem. Both are loaded through
                // their setters.
                SetPropertyValue( ref mMaxAlarmsPerSupervisor , value , Properties.MaxAlarmsPerSupervisor );
            }
        }

        /// <summary>
        /// Was:
        /// MaxAlarmsPerSystem
        /// </summary>
        [PropertyMetadataAttribute("MaxAlarmsPerSystem")]
        public int MaxAlarmsPerSystem
        {
            get
            {
                return mMaxAlarmsPerSystem;
            }
            set
            {
                SetPropertyValue( ref mMaxAlarmsPerSystem , value , Properties.MaxAlarmsPerSystem );
            }
        }

        /// <summary>
        /// Was:
        /// EnableSmsSupportForVoiceContacts
        /// </summary>
        [PropertyMetadataAttribute( "EnableSmsSupportForVoiceContacts" )]
        public bool EnableSmsSupportForVoiceContacts
        {
            get
            {
                return mEnableSmsSupportForVoiceContacts;
            }
            set
            {
                // Not seeded by the private constructor, so it defaults to false until loaded.
                SetPropertyValue( ref mEnableSmsSupportForVoiceContacts , value , Properties.EnableSmsSupportForVoiceContacts );
            }
        }

        /// <summary>
        /// Was:
        /// NotifyAgentsWhenSilentMonitored
        /// </summary>
        [PropertyMetadataAttribute( "NotifyAgentsWhenSilentMonitored" )]
        public bool NotifyAgentsWhenSilentMonitored
        {
            get
            {
                return mNotifyAgentsWhenSilentMonitored;
            }
            set
            {
                // Also left false by the private constructor. LoadFields writes the field
                // directly.
                SetPropertyValue( ref mNotifyAgentsWhenSilentMonitored , value , Properties.NotifyAgentsWhenSilentMonitored );
            }
        }
        #endregion

        #region Factory Methods

        #region Commands

        /// <summary>
        /// Loads the whole enterprise collection and returns its first entry, or null when the
        /// collection is empty. Nothing here chooses among several rows.
        /// </summary>
        public static Enterprise Get()
        {
            return new EnterpriseCollection().Load().FirstOrDefault();
        }

        /// <summary>
        /// Each cloud link helper builds one command, runs it synchronously with DataPortal.Execute
        /// and returns the Result the data portal filled in. An exception thrown during execution
        /// reaches the caller.
        /// </summary>
        public static bool CloudlinkConfigured()
        {
            var command = new GetCloudlinkConfiguredCommand();
            return DataPortal.Execute( command ).Result;
        }

        public static bool CloudlinkDaemonConfigured()
        {
            return DataPortal.Execute( new GetCloudlinkDaemonConfiguredCommand() ).Result;
        }

        public static string CloudlinkDetails()
        {
            return DataPortal.Execute( new GetCloudlinkDetailsCommand() ).Result;
        }

        /// <summary>
        /// The client id and secret are handed to the command unchecked. Whether a blank value is
        /// rejected is up to the command.
        /// </summary>
        public static bool ConfigureCloudlink( string clientId , string clientSecret )
        {
            var command = new ConfigureCloudlinkCommand(clientId , clientSecret);

            return DataPortal.Execute( command ).Result;
        }

        public static bool DisableCloudlink()
        {
            return DataPortal.Execute( new DisableCloudlinkCommand() ).Result;
        }

        /// <summary>
        /// The array is passed to the command as given, and the Boolean result comes from the
        /// command.
        /// </summary>
        public static bool UpdateCloudLinkRedirectUris( string[] redirectUris )
        {
            return DataPortal.Execute( new UpdateCloudLinkRedirectUrisCommand( redirectUris ) ).Result;
        }

        /// <summary>
        /// Returns the list the command produced; this method adds no filtering or copying.
        /// </summary>
        public static List<string> GetCloudLinkRedirectUris()
        {
            return DataPortal.Execute( new GetCloudLinkRedirectUrisCommand() ).Result;
        }

        /// <summary>
        /// Sets the shared flag first, so readers of SyncIsActive see a sync in progress while the
        /// command runs. This method never clears it.
        /// </summary>
        public void ExecuteSync()
        {
            SyncIsActive = true;

            // This enterprise is passed to the command, unlike ExecuteActiveDirectorySync, which
            // uses the parameterless constructor.
            DataPortal.Execute( new MediaServerSyncCommand( this ) );
        }

        /// <summary>
        /// Runs the same command type with no enterprise and leaves SyncIsActive untouched.
        /// </summary>
        public static void ExecuteActiveDirectorySync()
        {
            DataPortal.Execute( new MediaServerSyncCommand() );
        }

        #endregion        

        /// <summary>
        /// EntityDataChanged is similar to the EntityDataChanged event for the EnterpriseCollection,
        /// except it's type specific to Enterprise, and thus is the one you should subscribe to.
        /// 
        /// Unsubscription is not required, as in BusinessListBase instances.
        /// </summary>
        public static event EventHandler<EntityDataChangedEventArgs> EntityDataChanged
        {
            // Adds to the handler object held at this moment. If SetInternalNotifyHandler later
            // swaps it, this subscription stays with the old object.
            add { mFilteredEntityChangeHandler.DataChanged += value; }
            // Removes from the current handler object, which may not be the one the handler was
            // added to after a swap.
            remove { mFilteredEntityChangeHandler.DataChanged -= value; }
        }

        /// <summary>
        /// static version of Notify that ignores incoming args.
        /// </summary>
        public static void NotifyEntityChanged( )
        {
            // Sends a single default-constructed change through the single-change overload.
            NotifyEntityChanged( new EntityDataChange( ) );
        }

        /// <summary>
        /// Use this method to invoke the DataPortal_Update sequence of persistence and notify any handlers
        /// </summary>
        public static void NotifyEntityChanged( IEntity aEntity, EntityDataChangeType aChangeType )
        {
            // Helper.CreateChangeData builds the change record from the entity and change type,
            // with null as its third argument.
            NotifyEntityChanged( Helper.CreateChangeData( aEntity, aChangeType, null ) );
        }

        /// <summary>
        /// Wraps one change in a new list so that every overload ends in the list version.
        /// </summary>
        public static void NotifyEntityChanged( EntityDataChange aChange )
        {
            NotifyEntityChanged( new List<EntityDataChange>( ) { aChange } );
        }

        public static void NotifyEntityChanged( List<EntityDataChange> aChanges )
        {
            // Every overload ends here. The whole list goes into one NotifyEntityChangedCommand
            // run through DataPortalExtensionMethods.ExecuteAsync.
            DataPortalExtensionMethods.ExecuteAsync( new EntityChangeProcessor.NotifyEntityChangedCommand( aChanges ) );
        }
        #endregion

        public TimeSpan GetEmailNotificationInterval()
        {            
            // The enum's underlying number is read as minutes. For example, a member whose value
            // is 60 gives one hour, and a value of 0 gives TimeSpan.Zero.
            return TimeSpan.FromMinutes((int)EmailNotificationInterval);
        }

        /// <summary>
        /// Each read builds a fresh instance with the private constructor's defaults, so two reads
        /// never return the same object.
        /// </summary>
        public static Enterprise EmptyEnterprise
        {
            get
            {
                return new Enterprise();
            }
        }

        /// <summary>
        /// Chains only to the base constructor, so the private constructor's defaults are not
        /// applied. Field initializers such as mUseSiteBasedSecurity = true, the -1 purge values
        /// and Option7 for zip files still hold.
        /// </summary>
        public Enterprise( IQueryResult aResult, bool aIsChild ) : base( aResult, aIsChild ) { }
        
        /// <summary>
        /// Also skips the private constructor's defaults. Only the field initializers and the base
        /// class's handling of the id apply.
        /// </summary>
        internal Enterprise(Guid id) : base(id) { }

        /// <summary>
        /// Seeds a new record's defaults through the property setters. DemoExpires, Version,
        /// ServerIPAddress and the Name base property are not assigned here, so their rules report
        /// errors until those are set.
        /// </summary>
        private Enterprise()
        {
            // These seeds are placeholders. LoadFields overwrites the serial number and the
            // license counts below with stored values.
            LicenseSerialNumber = "site_key";
            LicenseMaxVoice = 0;
            LicenseMaxVoiceMiTAI = 0;
            LicenseMaxiQueue = 0;
            LicenseMaxEmail = 0;
            LicenseMaxOpenMedia = 0;
            LicenseMaxMultiMediaAgents = 0;
            LicenseMaxKnowledgeBase = 0;
            LicenseMaxChat = 0;
            LicenseMaxWebCollaboration = 0;
            // Using the current UTC time keeps ValidateLicenseMaintenanceExpires satisfied for a
            // new record, since that rule rejects only MinValue and MaxValue.
            LicenseMaintenanceExpires = DateTime.UtcNow;
            ServerAlternateHTTPPort = 0;
            // Taken from the shared setting at construction time. After a save,
            // InsertUpdateQueryPostOp writes the entity's value back the other way.
            ServerIsUsingSSL = CommonSettings.SSL;
            Maintenace_StartStopSQL = false;
            Maintenance_StartStopIIS = false;
            // The three fixed defaults are advisor 5024, auditor 5025 and the MiTAI proxy 5026,
            // set further down.
            SuperAdvisorPort = 5024;
            SuperAuditorPort = 5025;
            ZipFilesOlderThanXDays = ZipFileDays.Option30;
            PurgeReportsOlderThanXDays = PurgeReportDays.Option30;
            DeleteConfigBackupFilesOlderThanXDays = PurgeReportDays.Option30;
            MaintMinutes = Time15MinInterval.Option8;
            SiteKey = "sitekey";
            LicenseMax6120Employees = 0;
            LicenseMaxCostAllocationEmployees = 0;
            LicenseMaxCostAllocationMediaServers = 0;
            IsLicensedFor6125 = false;
            // PurgeThreshold 250, WarnThreshold 300 and PurgeBackThresholdMB 500 are plain
            // defaults; no rule relates them.
            PurgeThreshold = 250;
            WarnThreshold = 300;
            PurgeBackThresholdMB = 500;
            // Purging and SQL memory reclaim both start enabled for a new record.
            PurgingEnabled = true;
            ReclaimSQLMemoryAfterPurge = true;
            IsLicensedForTrafficReporting = false;
            IsLicensedForSubscriberModule = false;
            PingPongProtectionMinutes = 2;
            ExchangeRouterOutboundPort = 8080;
            ShowWarrantyExpiredSystemMessage = true;
            NumberOfTrafficTSpans = 0;
            NumberOfSubscriberExtns = 0;
            MiTAIProxyServerPort = 5026;
            // Like the other PurgeReportDays settings, this starts at Option30.
            // GetEmailNotificationInterval reads its number as minutes.
            EmailNotificationInterval = PurgeReportDays.Option30;
            // The setting's property name keeps the spelling EnableCrticalAlarm, and its stored
            // name is spelled differently again.
            EnableCrticalAlarm = true;
            IsCollectedDigitDisplayOn = false;
            IsScreenPopOn = false;
            ScreenPopType = 0;
            // Builds the trace-report link from shared settings at construction time. With SSL on
            // the scheme is "https", otherwise "http", and the host is the current
            // EnterpriseIPAddress; changing those settings later does not rewrite a value already
            // stored.
            CommandLineValue = string.Format( "http{0}://{1}/ZENVAFENWeb/Webforms/Reporting/ElderixSPWebTraceReport.aspx?PHONENUMBER=%PFANI%&CALLERNAME=%PFCALLERNAME%",
                                              CommonSettings.SSL ? "s" : string.Empty,
                                              CommonSettings.EnterpriseIPAddress );
            // Both employee-ID association flags and nightly validation start on for a new record.
            IsEmployeeIDAssociatedWithExtensions = true;
            IsEmployeeIDAssociatedWithNewAgents = true;
            IsValidationRunNightly = true;
            IsLifeCycleReportsOn = false;
            // Sets the Created timestamp from the base metadata for new records.
            Created = DateTime.UtcNow;
            // The private constructor uses OptionNever for life-cycle reports and Option30 for CDR
            // data, set further down.
            PurgeLifeCycleReportsOlderThanXDays = PurgeLifeCycleReportDays.OptionNever;
            AutoUpdateClientApps = true;
            ScreenpopOnNonACDCalls = false;
            // An empty list is what InsertUpdateQueryPreOp saves as database null, so a new record
            // stores no sync paths.
            ActiveDirectorySyncPaths = new List<string>();
            // Empty rather than null, so the saved value is an empty string, not database null.
            MediaDirectory = string.Empty;
            ForcedLogin = false;
            LimitAgentScope = false;
            GlobalResilientDN = string.Empty;
            FailureAttemptsToActivateQueueResiliency = 0;
            EnableQueueResiliency = false;
            // Taken from the server's language setting when the object is built.
            Language = ServerSettings.LanguageCode;
            // Repeats the field initializer's Option30 so the value also passes through
            // SetPropertyValue.
            PurgeCDRDataOlderThanXDays = PurgeLifeCycleReportDays.Option30;
            IsSmartSuggestionsEnabled = true;
            // Windows is the authentication default here, while the registration's default is the
            // enum's default value.
            AuthenticationType = AuthenticationType.Windows;
            // The supervisor alarm limit is 100 and the system alarm limit is 1000 for a new
            // record.
            MaxAlarmsPerSupervisor = 100;
            MaxAlarmsPerSystem = 1000;
        }

        /// <summary>
        /// Runs once per process before the first use of Enterprise. The table name is set first,
        /// then the Name and ID stored names are copied into the base metadata, then the converters
        /// are registered.
        /// </summary>
        static Enterprise()
        {
            // Names the table that the base class's load and save use.
            SetTableName( "tblEnterpriseConfig_Enterprise" );
            // Touching Properties here forces all the RegisterProperty initializers to run before
            // any converter below refers to them.
            Properties.Initialize();

            // Converters are keyed by PropertyInfo, so each setting needs its own registration
            // even when it shares a type with another. PurgeReportDays, for example, is registered
            // three times.
            PropertyConverter converter = PropertyConverter.GetInstance();

            // Enum mappings are plain casts both ways. A stored int that matches no enum member
            // still converts and yields an unnamed enum value rather than an error.
            converter.Register<ZipFileDays, int>( Properties.ZipFilesOlderThanXDays, aDays => (int)aDays, aInt => (ZipFileDays)aInt );
            converter.Register<PurgeReportDays, int>( Properties.PurgeReportsOlderThanXDays, aDays => (int)aDays, aInt => (PurgeReportDays)aInt );
            converter.Register<PurgeReportDays, int>( Properties.DeleteConfigBackupFilesOlderThanXDays, aDays => (int)aDays, aInt => (PurgeReportDays)aInt );
            converter.Register<PurgeReportDays, int>( Properties.EmailNotificationInterval, aInterval => (int)aInterval, aInt => (PurgeReportDays)aInt );
            converter.Register<Time15MinInterval, int>( Properties.MaintMinutes, aMinutes => (int)aMinutes, aInt => (Time15MinInterval)aInt );
            converter.Register<PurgeLifeCycleReportDays, int>( Properties.PurgeLifeCycleReportsOlderThanXDays, aDays => (int)aDays, aInt => (PurgeLifeCycleReportDays)aInt );
            converter.Register<PurgeLifeCycleReportDays, int>( Properties.PurgeCDRDataOlderThanXDays, aDays => (int)aDays, aInt => (PurgeLifeCycleReportDays)aInt );
            // Stored as int, which matches the FieldType declared in the registration and the
            // metadata attribute.
            converter.Register<VWMDestinationType, int>( Properties.VWMDefaultDestinationType, aType => (int)aType, aInt => (VWMDestinationType)aInt );
            converter.Register<AuthenticationType, int>( Properties.AuthenticationType, aType => (int)aType, aInt => (AuthenticationType)aInt );
            // Saves the path list as XML text, and null is saved as null. Reading empty or null
            // text gives a new empty list, never null.
            converter.Register<List<string>, string>( Properties.ActiveDirectorySyncPaths,
                                                      aPaths => aPaths == null ? null : Serializer.ToXml( aPaths ),
                                                      aString =>
                                                      {
                                                          // Starts as an empty list, which is what comes back
                                                          // for null, empty or unreadable text.
                                                          List<string> paths = new List<string>();
                                                          // Parsing is skipped entirely for null or empty
                                                          // text.
                                                          if ( !string.IsNullOrEmpty( aString ) )
                                                          {
                                                              try
                                                              {
                                                                  // Parse failures other than
                                                                  // InvalidOperationException are not caught here and
                                                                  // propagate to the loader.
                                                                  paths = Serializer.FromXml<List<string>>( aString );
                                                              }
                                                              catch ( InvalidOperationException ex )
                                                              {
                                                                  // Logs the raw stored text and the exception as a
                                                                  // warning, then falls through to return the empty
                                                                  // list, so a damaged value loads as "no paths"
                                                                  // instead of failing the load.
                                                                  Logger.Log( Level.Warning, new Token( typeof( Enterprise ) ),
                                                                              "Unable to load sync paths because data is corrupt.{0}Data:  {1}{0}Exception:{2}",
                                                                              Environment.NewLine, aString, ex );
                                                              }
                                                          }
                                                          // The result is either the parsed list or the empty
                                                          // list created above.
                                                          return paths;
                                                      } );
            // Converts with the TimeSpan's default string form. For example, two hours round-trips
            // as "02:00:00".
            converter.Register<TimeSpan, string>( Properties.ScheduleSyncFrequency,
                                                  aTimeSpan => aTimeSpan.ToString(),
                                                  aString =>
                                                  {
                                                      TimeSpan frequency;
                                                      // Anything TryParse rejects, including null and "",
                                                      // loads as TimeSpan.Zero.
                                                      return TimeSpan.TryParse( aString, out frequency ) ? frequency : TimeSpan.Zero;
                                                  } );
            // Registered after the others, but it only needs to be in place before the first load
            // or save that uses this property.
            converter.Register<PurgeLifeCycleReportDays, int>( Properties.PurgeIVRDataOlderThanXDays, aDays => (int)aDays, aInt => (PurgeLifeCycleReportDays)aInt );
        }

        /// <summary>
        /// Replaces the shared change source for every Enterprise. Handlers added earlier stay
        /// attached to the old source, and later add and remove calls reach the new one.
        /// </summary>
        public static void SetInternalNotifyHandler(INotifyDataChanged entityDataChangedSource)
        {
            mFilteredEntityChangeHandler = entityDataChangedSource;
        }

        #region Data Access

        /// <summary>
        /// Supplies no constraint values; an empty array is returned rather than null.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[0];
        }

        /// <summary>
        /// Fills every stored setting from one query result. Some settings go through their setters
        /// and SetPropertyValue; others are written straight into backing fields and skip it,
        /// including the analytics flags that have can-write rules.
        /// </summary>
        protected override void LoadFields( IQueryResult queryResult )
        {
            // A null result is rejected at once, before any field is touched.
            if ( queryResult == null )
            {
                throw new ArgumentNullException( "queryResult" );
            }

            // The first group of assignments goes through property setters, so each one passes
            // through SetPropertyValue.
            LicenseSerialNumber = queryResult.GetField<string>( Properties.LicenseSerialNumber );
            LicenseMaxVoice = queryResult.GetField<int>( Properties.LicenseMaxVoice );
            LicenseMaxVoiceMiTAI = queryResult.GetField<int>( Properties.LicenseMaxVoiceMiTAI );
            LicenseMaxiQueue = queryResult.GetField<int>( Properties.LicenseMaxiQueue );
            LicenseMaxEmail = queryResult.GetField<int>( Properties.LicenseMaxEmail );
            LicenseMaxOpenMedia = queryResult.GetField<int>( Properties.LicenseMaxOpenMedia );
            LicenseMaxMultiMediaAgents = queryResult.GetField<int>( Properties.LicenseMaxMultiMediaAgents );
            LicenseMaxKnowledgeBase = queryResult.GetField<int>( Properties.LicenseMaxKnowledgeBase );
            LicenseMaxChat = queryResult.GetField<int>( Properties.LicenseMaxChat );
            LicenseMaxWebCollaboration = queryResult.GetField<int>( Properties.LicenseMaxWebCollaboration );
            // A missing or out-of-range stored date loads as is and is caught later by
            // ValidateLicenseMaintenanceExpires.
            LicenseMaintenanceExpires = queryResult.GetField<DateTime>( Properties.LicenseMaintenanceExpires );
            ServerIPAddress = queryResult.GetField<string>( Properties.ServerIPAddress );
            ServerAlternateHTTPPort = queryResult.GetField<int>( Properties.ServerAlternateHTTPPort );
            ServerIsUsingSSL = queryResult.GetField<bool>( Properties.ServerIsUsingSSL );
            DisableLdapSearching = queryResult.GetField<bool>( Properties.DisableLdapSearching );
            Maintenace_StartStopSQL = queryResult.GetField<bool>( Properties.Maintenace_StartStopSQL );
            Maintenance_StartStopIIS = queryResult.GetField<bool>( Properties.Maintenance_StartStopIIS );
            SuperAdvisorPort = queryResult.GetField<int>( Properties.SuperAdvisorPort );
            SuperAuditorPort = queryResult.GetField<int>( Properties.SuperAuditorPort );
            Version = queryResult.GetField<string>( Properties.Version );
            // Enum-typed reads pass the enum type to GetField. The static constructor registered
            // int conversions for exactly these properties.
            ZipFilesOlderThanXDays = queryResult.GetField<ZipFileDays>( Properties.ZipFilesOlderThanXDays );
            PurgeReportsOlderThanXDays = queryResult.GetField<PurgeReportDays>( Properties.PurgeReportsOlderThanXDays );
            DeleteConfigBackupFilesOlderThanXDays = queryResult.GetField<PurgeReportDays>( Properties.DeleteConfigBackupFilesOlderThanXDays );
            MaintMinutes = queryResult.GetField<Time15MinInterval>( Properties.MaintMinutes );
            IsDemo = queryResult.GetField<int>( Properties.IsDemo );
            DemoExpires = queryResult.GetField<DateTime>( Properties.DemoExpires );
            SiteKey = queryResult.GetField<string>( Properties.SiteKey );
            IsLicensed = queryResult.GetField<int>( Properties.IsLicensed );
            LicenseMax6120Employees = queryResult.GetField<int>( Properties.LicenseMax6120Employees );
            LicenseMaxCostAllocationEmployees = queryResult.GetField<int>( Properties.LicenseMaxCostAllocationEmployees );
            LicenseMaxCostAllocationMediaServers = queryResult.GetField<int>( Properties.LicenseMaxCostAllocationMediaServers );
            ClassifyCallsCostingMoreThanThisAmountAsTollFraud = queryResult.GetField<decimal>( Properties.ClassifyCallsCostingMoreThanThisAmountAsTollFraud );
            IsLicensedFor6125 = queryResult.GetField<bool>( Properties.IsLicensedFor6125 );
            PurgeThreshold = queryResult.GetField<int>( Properties.PurgeThreshold );
            WarnThreshold = queryResult.GetField<int>( Properties.WarnThreshold );
            PurgeBackThresholdMB = queryResult.GetField<int>( Properties.PurgeBackThresholdMB );
            PurgingEnabled = queryResult.GetField<bool>( Properties.PurgingEnabled );
            ReclaimSQLMemoryAfterPurge = queryResult.GetField<bool>( Properties.ReclaimSQLMemoryAfterPurge );
            IsLicensedForTrafficReporting = queryResult.GetField<bool>( Properties.IsLicensedForTrafficReporting );
            IsLicensedForSubscriberModule = queryResult.GetField<bool>( Properties.IsLicensedForSubscriberModule );
            AdminEmailAddress = queryResult.GetField<string>( Properties.AdminEmailAddress );
            CorporateLogoURL = queryResult.GetField<string>( Properties.CorporateLogoURL );
            PingPongProtectionMinutes = queryResult.GetField<int>( Properties.PingPongProtectionMinutes );
            ExchangeRouterOutboundPort = queryResult.GetField<int>( Properties.ExchangeRouterOutboundPort );
            ShowWarrantyExpiredSystemMessage = queryResult.GetField<bool>( Properties.ShowWarrantyExpiredSystemMessage );
            NumberOfTrafficTSpans = queryResult.GetField<int>( Properties.NumberOfTrafficTSpans );
            NumberOfSubscriberExtns = queryResult.GetField<int>( Properties.NumberOfSubscriberExtns );
            MiTAIProxyServerPort = queryResult.GetField<int>( Properties.MiTAIProxyServerPort );
            SMTPServerAssociated = queryResult.GetField<Guid>( Properties.SMTPServerAssociated );
            EmailNotificationInterval = queryResult.GetField<PurgeReportDays>( Properties.EmailNotificationInterval );
            EnableCrticalAlarm = queryResult.GetField<bool>( Properties.EnableCrticalAlarm );
            EmployeePkey = queryResult.GetField<Guid>( Properties.EmployeePkey );
            IsCollectedDigitDisplayOn = queryResult.GetField<bool>( Properties.IsCollectedDigitDisplayOn );
            IsScreenPopOn = queryResult.GetField<bool>( Properties.IsScreenPopOn );
            ScreenPopType = queryResult.GetField<int>( Properties.ScreenPopType );
            CommandLineValue = queryResult.GetField<string>( Properties.CommandLineValue );
            IsEmployeeIDAssociatedWithNewAgents = queryResult.GetField<bool>( Properties.IsEmployeeIDAssociatedWithNewAgents );
            IsEmployeeIDAssociatedWithExtensions = queryResult.GetField<bool>( Properties.IsEmployeeIDAssociatedWithExtensions );
            IsValidationRunNightly = queryResult.GetField<bool>( Properties.IsValidationRunNightly );
            IsLifeCycleReportsOn = queryResult.GetField<bool>( Properties.IsLifeCycleReportsOn );
            PurgeLifeCycleReportsOlderThanXDays = queryResult.GetField<PurgeLifeCycleReportDays>( Properties.PurgeLifeCycleReportsOlderThanXDays );
            AutoUpdateClientApps = queryResult.GetField<bool>( Properties.AutoUpdateClientApps );
            // The private setter of SyncStamp is used here. InsertUpdateQueryPreOp later writes
            // the same value straight into the save command's parameter.
            SyncStamp = queryResult.GetField<Guid>( Properties.SyncStamp );
            ScreenpopOnNonACDCalls = queryResult.GetField<bool>( Properties.ScreenpopOnNonACDCalls );
            MisyncUpdateDeviceNames = queryResult.GetField<bool>( Properties.MisyncUpdateDeviceNames );
            // From here on most settings are written straight to their m-prefixed fields, which
            // skips SetPropertyValue and whatever checks it runs.
            mMisyncIsWriteEnabled = queryResult.GetField<bool>( Properties.MisyncIsWriteBackEnabled );
            mDisplayAccountCodesInCategories = queryResult.GetField<bool>( Properties.DisplayAccountCodesInCategories );
            DeleteTrackingCleanupInDays = queryResult.GetField<int>( Properties.DeleteTrackingCleanupInDays );
            mMisyncWriteDeviceNames = queryResult.GetField<bool>( Properties.MisyncWriteDeviceNames );
            // Read through the list converter, so stored null, empty or unreadable text yields an
            // empty list.
            mActiveDirectorySyncPaths = queryResult.GetField<List<string>>( Properties.ActiveDirectorySyncPaths );
            // Unparsable stored text comes back as TimeSpan.Zero through the converter.
            mScheduleSyncFrequency = queryResult.GetField<TimeSpan>( Properties.ScheduleSyncFrequency );
            mMisyncDefaultSecurityRoleId = queryResult.GetField<Guid>( Properties.MisyncDefaultSecurityRoleId );
            mMisyncDefaultSiteId = queryResult.GetField<Guid>( Properties.MisyncDefaultSiteId );
            mVwmDefaultDestination = queryResult.GetField<string>( Properties.VWMDefaultDestination );
            mVwmDefaultDestinationType = queryResult.GetField<VWMDestinationType>( Properties.VWMDefaultDestinationType );
            mMisyncDefaultScheduleId = queryResult.GetField<Guid>( Properties.MisyncDefaultScheduleId );
            mMediaDirectory = queryResult.GetField<string>( Properties.MediaDirectory );
            mForcedLogin = queryResult.GetField<bool>( Properties.ForcedLogin );
            mLimitAgentScope = queryResult.GetField<bool>( Properties.LimitAgentScope );
            mGlobalResilientDn = queryResult.GetField<string>( Properties.GlobalResilientDN );
            mFailureAttemptsToActivateQueueResiliency = queryResult.GetField<int>( Properties.FailureAttemptsToActivateQueueResiliency );
            mEnableQueueResiliency = queryResult.GetField<bool>( Properties.EnableQueueResiliency );
            mUseSiteBasedSecurity = queryResult.GetField<bool>( Properties.UseSiteBasedSecurity );
            // Unlike the direct field writes around it, Language goes through its setter.
            Language = queryResult.GetField<string>( Properties.Language );
            mPurgeCDRDataOlderThanXDays = queryResult.GetField<PurgeLifeCycleReportDays>( Properties.PurgeCDRDataOlderThanXDays );
            // Not read from the query result: the storage path comes from CommonSettings at load
            // time. InsertUpdateQueryPreOp checks this path before a save, and an object never
            // loaded keeps the empty initial value.
            mMultimediaStoragePath = CommonSettings.MultimediaStoragePath;
            mExternalIP = queryResult.GetField<string>( Properties.ExternalIP );
            mPurgeIVRDataOlderThanXDays = queryResult.GetField<PurgeLifeCycleReportDays>( Properties.PurgeIVRDataOlderThanXDays );
            mIsSmartSuggestionsEnabled = queryResult.GetField<bool>( Properties.IsSmartSuggestionsEnabled );
            mAuthenticationType = queryResult.GetField<AuthenticationType>( Properties.AuthenticationType );
            MaxAlarmsPerSupervisor = queryResult.GetField<int>( Properties.MaxAlarmsPerSupervisor );
            MaxAlarmsPerSystem = queryResult.GetField<int>( Properties.MaxAlarmsPerSystem );
            mEnableDataAnalytics = queryResult.GetField<bool>( Properties.EnableDataAnalytics );
            mEnableDataAnalyticsManualSummary = queryResult.GetField<bool>( Properties.EnableDataAnalyticsManualSummary );
            mEnableDataAnalyticsNightlySummary = queryResult.GetField<bool>( Properties.EnableDataAnalyticsNightlySummary );
            mEnableDataAnalyticsKeepCallEvents = queryResult.GetField<bool>( Properties.EnableDataAnalyticsKeepCallEvents );
            // Replaces the -1 starting value, so after a load EnablePurgeCRFactsData reflects the
            // stored number; 0 reads as off.
            mPurgeConsolidatedReportingFactsData = queryResult.GetField<int>( Properties.PurgeConsolidatedReportingFactsData );
            mPurgeConsolidatedReportingTraceData = queryResult.GetField<int>( Properties.PurgeConsolidatedReportingTraceData );
            mEnableSmsSupportForVoiceContacts = queryResult.GetField<bool>( Properties.EnableSmsSupportForVoiceContacts );
            mNotifyAgentsWhenSilentMonitored = queryResult.GetField<bool>( Properties.NotifyAgentsWhenSilentMonitored );
        }

        /// <summary>
        /// Lists every stored setting for the save. The derived EnablePurgeCRFactsData and
        /// EnablePurgeCRTraceData flags are not sent; only the two numbers behind them are.
        /// </summary>
        protected override void AdditionalParams( IDictionary<string, object> parameters )
        {
            // Adds the parameters the base class wants before the per-setting ones below.
            AddRedundantParams( parameters );

            AddParamTo( parameters, Properties.LicenseSerialNumber, LicenseSerialNumber );
            AddParamTo( parameters, Properties.LicenseMaxVoice, LicenseMaxVoice );
            AddParamTo( parameters, Properties.LicenseMaxVoiceMiTAI, LicenseMaxVoiceMiTAI );
            AddParamTo( parameters, Properties.LicenseMaxiQueue, LicenseMaxiQueue );
            AddParamTo( parameters, Properties.LicenseMaxEmail, LicenseMaxEmail );
            AddParamTo( parameters, Properties.LicenseMaxOpenMedia, LicenseMaxOpenMedia );
            AddParamTo( parameters, Properties.LicenseMaxMultiMediaAgents, LicenseMaxMultiMediaAgents );
            AddParamTo( parameters, Properties.LicenseMaxKnowledgeBase, LicenseMaxKnowledgeBase );
            AddParamTo( parameters, Properties.LicenseMaxChat, LicenseMaxChat );
            AddParamTo( parameters, Properties.LicenseMaxWebCollaboration, LicenseMaxWebCollaboration );
            AddParamTo( parameters, Properties.LicenseMaintenanceExpires, LicenseMaintenanceExpires );
            AddParamTo( parameters, Properties.ServerIPAddress, ServerIPAddress );
            AddParamTo( parameters, Properties.ServerAlternateHTTPPort, ServerAlternateHTTPPort );
            AddParamTo( parameters, Properties.ServerIsUsingSSL, ServerIsUsingSSL );
            AddParamTo( parameters, Properties.DisableLdapSearching, DisableLdapSearching );
            AddParamTo( parameters, Properties.Maintenace_StartStopSQL, Maintenace_StartStopSQL );
            AddParamTo( parameters, Properties.Maintenance_StartStopIIS, Maintenance_StartStopIIS );
            AddParamTo( parameters, Properties.SuperAdvisorPort, SuperAdvisorPort );
            AddParamTo( parameters, Properties.SuperAuditorPort, SuperAuditorPort );
            AddParamTo( parameters, Properties.Version, Version );
            AddParamTo( parameters, Properties.ZipFilesOlderThanXDays, ZipFilesOlderThanXDays );
            AddParamTo( parameters, Properties.PurgeReportsOlderThanXDays, PurgeReportsOlderThanXDays );
            AddParamTo( parameters, Properties.DeleteConfigBackupFilesOlderThanXDays, DeleteConfigBackupFilesOlderThanXDays );
            AddParamTo( parameters, Properties.MaintMinutes, MaintMinutes );
            AddParamTo( parameters, Properties.IsDemo, IsDemo );
            AddParamTo( parameters, Properties.DemoExpires, DemoExpires );
            AddParamTo( parameters, Properties.SiteKey, SiteKey );
            AddParamTo( parameters, Properties.IsLicensed, IsLicensed );
            AddParamTo( parameters, Properties.LicenseMax6120Employees, LicenseMax6120Employees );
            AddParamTo( parameters, Properties.LicenseMaxCostAllocationEmployees, LicenseMaxCostAllocationEmployees );
            AddParamTo( parameters, Properties.LicenseMaxCostAllocationMediaServers, LicenseMaxCostAllocationMediaServers );
            AddParamTo( parameters, Properties.ClassifyCallsCostingMoreThanThisAmountAsTollFraud, ClassifyCallsCostingMoreThanThisAmountAsTollFraud );
            AddParamTo( parameters, Properties.IsLicensedFor6125, IsLicensedFor6125 );
            AddParamTo( parameters, Properties.PurgeThreshold, PurgeThreshold );
            AddParamTo( parameters, Properties.WarnThreshold, WarnThreshold );
            AddParamTo( parameters, Properties.PurgeBackThresholdMB, PurgeBackThresholdMB );
            AddParamTo( parameters, Properties.PurgingEnabled, PurgingEnabled );
            AddParamTo( parameters, Properties.ReclaimSQLMemoryAfterPurge, ReclaimSQLMemoryAfterPurge );
            AddParamTo( parameters, Properties.IsLicensedForTrafficReporting, IsLicensedForTrafficReporting );
            AddParamTo( parameters, Properties.IsLicensedForSubscriberModule, IsLicensedForSubscriberModule );
            AddParamTo( parameters, Properties.AdminEmailAddress, AdminEmailAddress );
            AddParamTo( parameters, Properties.CorporateLogoURL, CorporateLogoURL );
            AddParamTo( parameters, Properties.PingPongProtectionMinutes, PingPongProtectionMinutes );
            AddParamTo( parameters, Properties.ExchangeRouterOutboundPort, ExchangeRouterOutboundPort );
            AddParamTo( parameters, Properties.ShowWarrantyExpiredSystemMessage, ShowWarrantyExpiredSystemMessage );
            AddParamTo( parameters, Properties.NumberOfTrafficTSpans, NumberOfTrafficTSpans );
            AddParamTo( parameters, Properties.NumberOfSubscriberExtns, NumberOfSubscriberExtns );
            AddParamTo( parameters, Properties.MiTAIProxyServerPort, MiTAIProxyServerPort );
            AddParamTo( parameters, Properties.SMTPServerAssociated, SMTPServerAssociated );
            AddParamTo( parameters, Properties.EmailNotificationInterval, EmailNotificationInterval );
            AddParamTo( parameters, Properties.EnableCrticalAlarm, EnableCrticalAlarm );
            AddParamTo( parameters, Properties.EmployeePkey, EmployeePkey );
            AddParamTo( parameters, Properties.IsCollectedDigitDisplayOn, IsCollectedDigitDisplayOn );
            AddParamTo( parameters, Properties.IsScreenPopOn, IsScreenPopOn );
            AddParamTo( parameters, Properties.ScreenPopType, ScreenPopType );
            AddParamTo( parameters, Properties.CommandLineValue, CommandLineValue );
            AddParamTo( parameters, Properties.IsEmployeeIDAssociatedWithNewAgents, IsEmployeeIDAssociatedWithNewAgents );
            AddParamTo( parameters, Properties.IsEmployeeIDAssociatedWithExtensions, IsEmployeeIDAssociatedWithExtensions );
            AddParamTo( parameters, Properties.IsValidationRunNightly, IsValidationRunNightly );
            AddParamTo( parameters, Properties.IsLifeCycleReportsOn, IsLifeCycleReportsOn );
            AddParamTo( parameters, Properties.PurgeLifeCycleReportsOlderThanXDays, PurgeLifeCycleReportsOlderThanXDays );
            AddParamTo( parameters, Properties.AutoUpdateClientApps, AutoUpdateClientApps );
            // SyncStamp is added like the others, and InsertUpdateQueryPreOp then sets its
            // parameter value again directly.
            AddParamTo( parameters, Properties.SyncStamp, SyncStamp );
            AddParamTo( parameters, Properties.ScreenpopOnNonACDCalls, ScreenpopOnNonACDCalls );
            AddParamTo( parameters, Properties.MisyncUpdateDeviceNames, MisyncUpdateDeviceNames );
            AddParamTo( parameters, Properties.MisyncIsWriteBackEnabled, MisyncIsWriteBackEnabled );
            AddParamTo( parameters, Properties.DisplayAccountCodesInCategories, DisplayAccountCodesInCategories );
            AddParamTo( parameters, Properties.DeleteTrackingCleanupInDays, DeleteTrackingCleanupInDays );
            AddParamTo( parameters, Properties.MisyncWriteDeviceNames, MisyncWriteDeviceNames );
            // The list is passed as is, and InsertUpdateQueryPreOp later sets the parameter to
            // database null when the list is null or empty.
            AddParamTo( parameters, Properties.ActiveDirectorySyncPaths, ActiveDirectorySyncPaths );
            AddParamTo( parameters, Properties.ScheduleSyncFrequency, ScheduleSyncFrequency );
            AddParamTo( parameters, Properties.MisyncDefaultSecurityRoleId, MisyncDefaultSecurityRoleId );
            AddParamTo( parameters, Properties.MisyncDefaultSiteId, MisyncDefaultSiteId );
            AddParamTo( parameters, Properties.VWMDefaultDestination, VWMDefaultDestination );
            AddParamTo( parameters, Properties.VWMDefaultDestinationType, VWMDefaultDestinationType );
            AddParamTo( parameters, Properties.MisyncDefaultScheduleId, MisyncDefaultScheduleId );
            AddParamTo( parameters, Properties.MediaDirectory, MediaDirectory );
            AddParamTo( parameters, Properties.ForcedLogin, ForcedLogin );
            AddParamTo( parameters, Properties.LimitAgentScope, LimitAgentScope );
            AddParamTo( parameters, Properties.GlobalResilientDN, GlobalResilientDN );
            AddParamTo( parameters, Properties.FailureAttemptsToActivateQueueResiliency, FailureAttemptsToActivateQueueResiliency );
            AddParamTo( parameters, Properties.EnableQueueResiliency, EnableQueueResiliency );
            AddParamTo( parameters, Properties.Language, Language );
            AddParamTo( parameters, Properties.UseSiteBasedSecurity, UseSiteBasedSecurity );
            AddParamTo( parameters, Properties.PurgeCDRDataOlderThanXDays, PurgeCDRDataOlderThanXDays );
            AddParamTo( parameters, Properties.ExternalIP, ExternalIP );
            AddParamTo( parameters, Properties.PurgeIVRDataOlderThanXDays, PurgeIVRDataOlderThanXDays );
            AddParamTo( parameters, Properties.IsSmartSuggestionsEnabled, IsSmartSuggestionsEnabled );
            AddParamTo( parameters, Properties.AuthenticationType, AuthenticationType );
            AddParamTo( parameters, Properties.MaxAlarmsPerSupervisor, MaxAlarmsPerSupervisor );
            AddParamTo( parameters, Properties.MaxAlarmsPerSystem, MaxAlarmsPerSystem );
            AddParamTo( parameters, Properties.EnableDataAnalytics, EnableDataAnalytics );
            AddParamTo( parameters, Properties.EnableDataAnalyticsManualSummary, EnableDataAnalyticsManualSummary );
            AddParamTo( parameters, Properties.EnableDataAnalyticsNightlySummary, EnableDataAnalyticsNightlySummary );
            AddParamTo( parameters, Properties.EnableDataAnalyticsKeepCallEvents, EnableDataAnalyticsKeepCallEvents );
            AddParamTo( parameters, Properties.PurgeConsolidatedReportingFactsData, PurgeConsolidatedReportingFactsData );
            AddParamTo( parameters, Properties.PurgeConsolidatedReportingTraceData, PurgeConsolidatedReportingTraceData );
            AddParamTo( parameters, Properties.EnableSmsSupportForVoiceContacts, EnableSmsSupportForVoiceContacts );
            AddParamTo( parameters, Properties.NotifyAgentsWhenSilentMonitored, NotifyAgentsWhenSilentMonitored );
        }

        /// <summary>
        /// Adjusts the prepared save command before it runs. Empty lists, empty Guids and null
        /// strings become database nulls, the sync stamp is written, and the multimedia storage
        /// path is checked.
        /// </summary>
        protected override void InsertUpdateQueryPreOp( IDbCommand command, IDbConnection connection )
        {
            // The base step runs first, and each adjustment below then acts on the command it
            // prepared.
            base.InsertUpdateQueryPreOp( command, connection );

            // Null and empty lists are treated alike, so both are saved as database null rather
            // than as serialized XML.
            if ( CollectionUtil.IsNullOrEmpty( ActiveDirectorySyncPaths ) )
            {
                mDbWrapper.SetParamNull( command, Properties.ActiveDirectorySyncPaths );
            }

            ( (IDbDataParameter)command.Parameters[ "@" + Properties.SyncStamp.Name ] ).Value = SyncStamp;

            // Guid.Empty means "no default site" and is saved as null. The security role and
            // schedule ids follow the same rule below.
            if ( MisyncDefaultSiteId == Guid.Empty )
            {
                mDbWrapper.SetParamNull( command, Properties.MisyncDefaultSiteId );
            }

            if ( MisyncDefaultSecurityRoleId == Guid.Empty )
            {
                mDbWrapper.SetParamNull( command, Properties.MisyncDefaultSecurityRoleId );
            }

            // Only null is converted. An empty MediaDirectory is saved as an empty string.
            if ( MediaDirectory == null )
            {
                mDbWrapper.SetParamNull( command, Properties.MediaDirectory );
            }

            if ( MisyncDefaultScheduleId == Guid.Empty )
            {
                mDbWrapper.SetParamNull( command, Properties.MisyncDefaultScheduleId );
            }

            // Same rule as MediaDirectory: null becomes database null, while an empty string is
            // saved as is.
            if ( ExternalIP == null )
            {
                mDbWrapper.SetParamNull( command, Properties.ExternalIP );
            }

            // Runs on every insert or update. The path used is mMultimediaStoragePath, which
            // LoadFields copies from CommonSettings, and the message passed is the resource for a
            // missing multimedia storage directory.
            Helper.CheckDirectoryAccessibleFromEnterpriseServer( mMultimediaStoragePath, Resources.ErrorMultimediaStorageDirectoryDoesNotExists );
        }

        /// <summary>
        /// Runs after a successful insert or update. It may change the shared enterprise address,
        /// always copies the SSL flag, updates the SMTP default flags and resets the cached
        /// enterprise lookup.
        /// </summary>
        protected override void InsertUpdateQueryPostOp( IDbConnection connection )
        {
            // The base post-step runs before the shared settings are touched.
            base.InsertUpdateQueryPostOp( connection );

            // Compares the saved ServerIPAddress with the shared setting. For example, shared
            // "srv1" and saved "srv2" differ, so the checks below decide whether "srv2" is
            // adopted.
            string currentAddress = CommonSettings.EnterpriseIPAddress;
            string newAddress = ServerIPAddress;
            IPAddress parsedAddress;
            // IPAddress.TryParse decides whether the new value is handled as an address or as a
            // host name.
            bool isIpAddress = IPAddress.TryParse( newAddress, out parsedAddress );

            // When the saved value equals the shared one, the address branch is skipped entirely.
            if ( newAddress != currentAddress )
            {
                if ( isIpAddress )
                {
                    // An address is adopted only when NetworkAddressUtil confirms it belongs to a
                    // local network adapter; otherwise the shared setting stays as it was.
                    if ( NetworkAddressUtil.IsValidIpAddressFromNetworkAdapter( newAddress ) )
                    {
                        CommonSettings.EnterpriseIPAddress = newAddress;
                    }
                }
                else if ( Dns.GetHostName().Equals( newAddress, StringComparison.InvariantCultureIgnoreCase ) ||
                          Dns.GetHostEntry( string.Empty ).HostName.Equals( newAddress, StringComparison.InvariantCultureIgnoreCase ) )
                {
                    // A name is adopted only when it equals this machine's host name, or the host
                    // name returned by Dns.GetHostEntry for an empty string, ignoring case.
                    // GetHostEntry is called only when the first comparison fails.
                    CommonSettings.EnterpriseIPAddress = newAddress;
                }
            }

            // Copied unconditionally, so the shared SSL setting follows the saved entity after
            // every save.
            CommonSettings.SSL = ServerIsUsingSSL;
            // Updates the default flag on the SMTP servers from SMTPServerAssociated.
            UpdateSmtpRegistrySettings();
            // Called last, after the shared settings above have been updated.
            LookUpManager.ResetEnterprise();
        }

        /// <summary>
        /// Keeps the SMTP servers' IsDefault flags in line with SMTPServerAssociated. Servers that
        /// fail validation are logged with their broken rule names and not saved.
        /// </summary>
        private void UpdateSmtpRegistrySettings()
        {
            // Guid.Empty means no server is associated, so every server is considered for
            // clearing.
            if ( SMTPServerAssociated == Guid.Empty )
            {
                // Each valid server is saved with IsDefault false, even one that was already
                // false.
                foreach ( SMTPServer server in SMTPServerCollection.GetAll() )
                {
                    // Null entries in the collection are skipped.
                    if ( server == null )
                    {
                        continue;
                    }

                    // Validation runs before the save, so a server with broken rules is only
                    // logged.
                    server.Validate();
                    if ( !server.IsValid )
                    {
                        Logger.Log( Level.Error, "The following business rules are broken on the smtp object:" );
                        server.BrokenRulesCollection.ForEach( x => Logger.Log( Level.Error, x.RuleName ) );
                    }
                    else
                    {
                        // Clears the flag and saves each server one at a time. A failure in Save
                        // stops the loop for the servers after it.
                        server.IsDefault = false;
                        server.Save();
                    }
                }
            }
            else
            {
                // With an id set, only that server is examined. Other servers' flags are not
                // changed in this branch.
                SMTPServer server = SMTPServer.GetByID( SMTPServerAssociated );
                // An id that no longer finds a server leaves everything unchanged and logs
                // nothing.
                if ( server != null )
                {
                    server.Validate();
                    if ( !server.IsValid )
                    {
                        Logger.Log( Level.Error, "The following business rules are broken on the smtp object:" );
                        server.BrokenRulesCollection.ForEach( x => Logger.Log( Level.Error, x.RuleName ) );
                        // Returns before touching IsDefault, so a server with broken rules is
                        // never marked default.
                        return;
                    }

                    // Saves only when the flag actually changes, so an already-default server
                    // causes no write.
                    if ( !server.IsDefault )
                    {
                        server.IsDefault = true;
                        server.Save();
                    }
                }
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// Registers the error and warning rules on top of the base rules; the trailing number on
        /// each registration is its priority.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // ExternalIP may be empty, but if present it has to pass the IP address check.
            ValidationRules.AddRule( new RuleHandler( CommonRules.CheckIPAddressOrEmpty ), new RuleArgs( Properties.ExternalIP, RuleSeverity.Error ), 2 );
            // ServerIPAddress must be an IP address or a DNS name.
            ValidationRules.AddRule( new RuleHandler( CommonRules.CheckIPAddressOrDNS ), new RuleArgs( Properties.ServerIPAddress, RuleSeverity.Error ), 2 );
            // Name is required, and the message uses the display-name resource.
            ValidationRules.AddRule( new RuleHandler( CommonRules.StringRequired ),
                                     new RuleArgs( Properties.Name, RuleSeverity.Error ) { Description = string.Format( Resources.Invalid_EmptyField, Resources.DisplayName ) }, 1 );
            // Uses ValidateVersion, so an empty Version is an error.
            ValidationRules.AddRule<Enterprise, RuleArgs>( ValidateVersion,
                                                           new RuleArgs( Properties.Version, RuleSeverity.Error ) { Description = Resources.ErrorVersion }, 3 );
            // Uses ValidateDemoExpires, so only the MinValue and MaxValue extremes are rejected;
            // any other date, past or future, passes.
            ValidationRules.AddRule<Enterprise, RuleArgs>( ValidateDemoExpires,
                                                           new RuleArgs( Properties.DemoExpires, RuleSeverity.Error ) { Description = Resources.ErrorDemoExpires }, 5 );
            // Uses ValidateLicenseMaintenanceExpires, which applies the same MinValue and MaxValue
            // check to the maintenance expiry date.
            ValidationRules.AddRule<Enterprise, RuleArgs>( ValidateLicenseMaintenanceExpires,
                                                           new RuleArgs( Properties.LicenseMaintenanceExpires, RuleSeverity.Error ) { Description = Resources.ErrorLicenseMaintenanceExpires }, 2 );
            ValidationRules.AddRule( new RuleHandler( CommonRules.StringRequired ),
                                     new RuleArgs( Properties.Name, RuleSeverity.Error ) { Description = string.Format( Resources.Invalid_EmptyField, Resources.DisplayName ) }, 1 );
            // A warning, not an error, attached to EnableDataAnalytics. It fires when analytics is
            // on and the fact purge value is zero or below.
            ValidationRules.AddRule<Enterprise, RuleArgs>( CRFactRetensionWarning,
                                                           new RuleArgs( Properties.EnableDataAnalytics, RuleSeverity.Warning ) { Description = string.Format( Resources.Warning_FactRetensionNotSet, Resources.ConsolidatedReporting ) }, 3 );
            // The trace counterpart, attached to EnableDataAnalyticsKeepCallEvents, which warns
            // when keep-call-events is on without a positive trace purge value.
            ValidationRules.AddRule<Enterprise, RuleArgs>( CRTraceRetensionWarning,
                                                           new RuleArgs( Properties.EnableDataAnalyticsKeepCallEvents, RuleSeverity.Warning ) { Description = string.Format( Resources.Warning_TraceRetensionNotSet, Resources.ConsolidatedReporting ) }, 3 );
        }

        /// <summary>
        /// Adds can-write rules that tie the analytics sub-settings and purge values to their
        /// enabling flags.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            // IsCREnabled gates the three analytics sub-flags and EnablePurgeCRFactsData, so all
            // four depend on EnableDataAnalytics.
            AddCanWriteRule( Properties.EnableDataAnalyticsKeepCallEvents, new RuleHandler<Enterprise, RuleArgs>( IsCREnabled ) );
            AddCanWriteRule( Properties.EnableDataAnalyticsManualSummary, new RuleHandler<Enterprise, RuleArgs>( IsCREnabled ) );
            AddCanWriteRule( Properties.EnableDataAnalyticsNightlySummary, new RuleHandler<Enterprise, RuleArgs>( IsCREnabled ) );
            // IsCRFactPurgeEnabled requires analytics on and a fact purge value already above
            // zero. With a stored 30 the value can change; with 0 or the initial -1 the handler
            // returns false.
            AddCanWriteRule( Properties.PurgeConsolidatedReportingFactsData, new RuleHandler<Enterprise, RuleArgs>( IsCRFactPurgeEnabled ) );
            AddCanWriteRule( Properties.EnablePurgeCRFactsData, new RuleHandler<Enterprise, RuleArgs>( IsCREnabled ) );
            // IsCRTracePurgeEnabled applies the same rule to the trace purge value, using
            // EnableDataAnalyticsKeepCallEvents as the switch.
            AddCanWriteRule( Properties.PurgeConsolidatedReportingTraceData, new RuleHandler<Enterprise, RuleArgs>( IsCRTracePurgeEnabled ) );
            // EnablePurgeCRTraceData is gated by keep-call-events rather than by the master
            // analytics switch.
            AddCanWriteRule( Properties.EnablePurgeCRTraceData, new RuleHandler<Enterprise, RuleArgs>( IsCRTraceEnabled ) );
        }

        /// <summary>
        /// Returns the master analytics flag. The rule arguments are not used.
        /// </summary>
        private static bool IsCREnabled( Enterprise enterprise, RuleArgs ruleArgs )
        {
            return enterprise.EnableDataAnalytics;
        }

        /// <summary>
        /// Returns only the keep-call-events flag, without checking EnableDataAnalytics.
        /// </summary>
        private static bool IsCRTraceEnabled( Enterprise enterprise, RuleArgs ruleArgs )
        {
            return enterprise.EnableDataAnalyticsKeepCallEvents;
        }

        /// <summary>
        /// True only when both hold. For example, keep-call-events on with a trace value of 14
        /// gives true, while the same flag with 0 gives false.
        /// </summary>
        private static bool IsCRTracePurgeEnabled( Enterprise enterprise, RuleArgs ruleArgs )
        {
            return enterprise.EnableDataAnalyticsKeepCallEvents && enterprise.PurgeConsolidatedReportingTraceData > 0;
        }

        /// <summary>
        /// True only when analytics is on and the fact value is positive. With analytics off the
        /// result is false whatever the number is.
        /// </summary>
        private static bool IsCRFactPurgeEnabled( Enterprise enterprise, RuleArgs ruleArgs )
        {
            return enterprise.EnableDataAnalytics && enterprise.PurgeConsolidatedReportingFactsData > 0;
        }

        /// <summary>
        /// Null and empty both fail. A whitespace-only version passes.
        /// </summary>
        private static bool ValidateVersion( Enterprise enterprise, RuleArgs args )
        {
            return !string.IsNullOrEmpty( enterprise.Version );
        }

        /// <summary>
        /// Passes for any date other than the two DateTime extremes. A new instance, which never
        /// assigns DemoExpires, fails with MinValue.
        /// </summary>
        private static bool ValidateDemoExpires( Enterprise enterprise, RuleArgs args )
        {
            return enterprise.DemoExpires != DateTime.MinValue && enterprise.DemoExpires != DateTime.MaxValue;
        }

        /// <summary>
        /// Passes whenever analytics is off. With analytics on, 0 or -1 fails and produces the
        /// warning, while 30 passes.
        /// </summary>
        private static bool CRFactRetensionWarning( Enterprise enterprise, RuleArgs args )
        {
            return !enterprise.EnableDataAnalytics || enterprise.PurgeConsolidatedReportingFactsData > 0;
        }

        /// <summary>
        /// Passes whenever keep-call-events is off. Otherwise it needs a trace purge value above
        /// zero.
        /// </summary>
        private static bool CRTraceRetensionWarning( Enterprise enterprise, RuleArgs args )
        {
            return !enterprise.EnableDataAnalyticsKeepCallEvents || enterprise.PurgeConsolidatedReportingTraceData > 0;
        }

        /// <summary>
        /// The private constructor's UtcNow seed passes; a stored MinValue or MaxValue fails.
        /// </summary>
        private static bool ValidateLicenseMaintenanceExpires( Enterprise enterprise, RuleArgs args )
        {
            return enterprise.LicenseMaintenanceExpires != DateTime.MinValue && enterprise.LicenseMaintenanceExpires != DateTime.MaxValue;
        }

        #endregion

    #region Private Data

        /// <summary>
        /// Backing fields follow. Several of them are written directly by LoadFields, so their
        /// setters and SetPropertyValue are not involved when a record is loaded.
        /// </summary>
        private string mExternalIP;
        private bool mScreenpopOnNonAcdCalls;
        private bool mMisyncUpdateDeviceNames;
        private bool mMisyncWriteDeviceNames;
        private bool mEnableDataAnalytics;
        private bool mEnableDataAnalyticsManualSummary;
        private bool mEnableDataAnalyticsNightlySummary;
        private bool mEnableDataAnalyticsKeepCallEvents;
        /// <summary>
        /// Starts at -1 so EnablePurgeCRFactsData reads false and CRFactRetensionWarning fires on a
        /// record whose value has not been loaded.
        /// </summary>
        private int mPurgeConsolidatedReportingFactsData = -1;
        /// <summary>
        /// Same -1 start for the trace value, so EnablePurgeCRTraceData is false until a positive
        /// value is loaded or set.
        /// </summary>
        private int mPurgeConsolidatedReportingTraceData = -1;

        /// <summary>
        /// Was:
        /// IsDemo
        /// </summary>
        private int mIsDemoField;

        /// <summary>
        /// Was:
        /// LicenseSerialNumber
        /// </summary>
        private String mLicenseSerialNumber;

        /// <summary>
        /// Was:
        /// MediaDirectory
        /// </summary>
        private String mMediaDirectory;

        /// <summary>
        /// Was:
        /// LicenseMaxVoice
        /// </summary>
        private int mLicenseMaxVoice;

        /// <summary>
        /// Was:
        /// LicenseMaxVoiceMiTAI
        /// </summary>
        private int mLicenseMaxVoiceMitai;

        /// <summary>
        /// Was:
        /// LicenseMaxiQueue
        /// </summary>
        private int mLicenseMaxIQueue;

        /// <summary>
        /// Was:
        /// LicenseMaxEmail
        /// </summary>
        private int mLicenseMaxEmail;

        /// <summary>
        /// Was:
        /// LicenseMaxOpenMedia
        /// </summary>
        private int mLicenseMaxOpenMedia;

        /// <summary>
        /// Was:
        /// LicenseMaxMultiMediaAgents
        /// </summary>
        private int mLicenseMaxMultiMediaAgents;

        /// <summary>
        /// Was:
        /// LicenseMaxKnowledgeBase
        /// </summary>
        private int mLicenseMaxKnowledgeBase;

        /// <summary>
        /// Was:
        /// LicenseMaxChat
        /// </summary>
        private int mLicenseMaxChat;

        /// <summary>
        /// Was:
        /// LicenseMaxWebCollaboration
        /// </summary>
        private int mLicenseMaxWebCollaboration;

        /// <summary>
        /// Was:
        /// mLicenseMaintenanceExpires
        /// </summary>
        private DateTime mLicenseMaintenanceExpires;

        /// <summary>
        /// Was:
        /// ServerIPAddress
        /// </summary>
        private String mServerIpAddress;

        /// <summary>
        /// Was:
        /// ServerAlternateHTTPPort
        /// </summary>
        private int mServerAlternateHttpPort;

        /// <summary>
        /// Was:
        /// Maintenace_StartStopSQL
        /// </summary>
        private bool mMaintenaceStartStopSql;

        /// <summary>
        /// Was:
        /// Maintenance_StartStopIIS
        /// </summary>
        private bool mMaintenanceStartStopIis;

        /// <summary>
        /// Was:
        /// SuperAuditorPort
        /// </summary>
        private int mSuperAuditorPort;

        /// <summary>
        /// Was:
        /// SuperAdvisorPort
        /// </summary>
        private int mSuperAdvisorPort;

        /// <summary>
        /// Was:
        /// MiTAIProxyServerPort
        /// </summary>
        private int mMiTaiProxyServerPort;

        /// <summary>
        /// Was:
        /// PurgingEnabled
        /// </summary>
        private bool mPurgingEnabled;

        /// <summary>
        /// Was:
        /// ReclaimSQLMemoryAfterPurge
        /// </summary>
        private bool mReclaimSqlMemoryAfterPurge;

        /// <summary>
        /// Was:
        /// IsLicensedForTrafficReporting
        /// </summary>
        private bool mIsLicensedForTrafficReporting;

        /// <summary>
        /// Was:
        /// IsLicensedForSubscriberModule
        /// </summary>
        private bool mIsLicensedForSubscriberModule;

        /// <summary>
        /// Was:
        /// PurgeBackThresholdMB
        /// </summary>
        private int mPurgeBackThresholdMb;

        /// <summary>
        /// Was:
        /// PurgeCDRDataOlderThanXDays
        /// </summary>
        private PurgeLifeCycleReportDays mPurgeCDRDataOlderThanXDays = PurgeLifeCycleReportDays.Option30;

        /// <summary>
        /// The private constructor never assigns the IVR setting, so this initializer supplies the
        /// Option30 default for new records as well as for loading constructors.
        /// </summary>
        private PurgeLifeCycleReportDays mPurgeIVRDataOlderThanXDays = PurgeLifeCycleReportDays.Option30;

        /// <summary>
        /// Was:
        /// CorporateLogoURL
        /// </summary>
        private string mCorporateLogoUrl;

        /// <summary>
        /// Was:
        /// PingPongProtectionMinutes
        /// </summary>
        private int mPingPongProtectionMinutes;

        /// <summary>
        /// Was:
        /// ExchangeRouterOutboundPort
        /// </summary>
        private int mExchangeRouterOutboundPort;

        /// <summary>
        /// Was:
        /// NumberOfTrafficTSpans
        /// </summary>
        private int mNumberOfTrafficTSpans;

        /// <summary>
        /// Was:
        /// NumberOfSubscriberExtns
        /// </summary>
        private int mNumberOfSubscriberExtns;

        /// <summary>
        /// Was:
        /// Version
        /// </summary>
        private String mVersion;

        /// <summary>
        /// Was:
        /// ServerIsUsingSSL
        /// </summary>
        private bool mServerIsUsingSsl;

        /// <summary>
        /// Was:
        /// DisableLdapSearching
        /// </summary>
        private bool mDisableLdapSearching;

        /// <summary>
        /// Was:
        /// DemoExpires
        /// </summary>
        private DateTime mDemoExpires;

        /// <summary>
        /// Was:
        /// SiteKey
        /// </summary>
        private String mSiteKey;

        /// <summary>
        /// Was:
        /// IsLicensed
        /// </summary>
        private int mIsLicensed;

        /// <summary>
        /// Was:
        /// LicenseMax6120Employees
        /// </summary>
        private int mLicenseMax6120Employees;

        /// <summary>
        /// Was:
        /// LicenseMaxCostAllocationEmployees
        /// </summary>
        private int mLicenseMaxCostAllocationEmployees;

        /// <summary>
        /// Was:
        /// LicenseMaxCostAllocationMediaServers
        /// </summary>
        private int mLicenseMaxCostAllocationMediaServers;

        /// <summary>
        /// Was:
        /// ClassifyCallsCostingMoreThanThisAmountAsTollFraud
        /// </summary>
        [NotUndoable]
        private decimal mClassifyCallsCostingMoreThanThisAmountAsTollFraud;

        /// <summary>
        /// Was:
        /// IsLicensedFor6125
        /// </summary>
        private bool mIsLicensedFor6125;

        /// <summary>
        /// Was:
        /// PurgeThreshold
        /// </summary>
        private int mPurgeThreshold;

        /// <summary>
        /// Was:
        /// WarnThreshold
        /// </summary>
        private int mWarnThreshold;

        /// <summary>
        /// Was:
        /// Language
        /// </summary>
        private String mLanguage;

        /// <summary>
        /// Was:
        /// ZipFilesOlderThanXDays
        /// </summary>
        private ZipFileDays mZipFilesOlderThanXDays = ZipFileDays.Option7;

        /// <summary>
        /// Was:
        /// PurgeReportsOlderThanXDays
        /// </summary>
        private PurgeReportDays mPurgeReportsOlderThanXDays;
        
        /// <summary>
        /// Was:
        /// DeleteConfigBackupFilesOlderThanXDays
        /// </summary>
        private PurgeReportDays mDeleteConfigBackupFilesOlderThanXDays;

        /// <summary>
        /// Was:
        /// MaintMinutes
        /// </summary>
        private Time15MinInterval mMaintMinutes;

        /// <summary>
        /// Was:
        /// ShowWarrantyExpiredSystemMessage
        /// </summary>
        private bool mShowWarrantyExpiredSystemMessage;

        /// <summary>
        /// Was:
        /// SMTPServerAssociated
        /// </summary>
        private Guid mSmtpServerAssociated;

        /// <summary>
        /// Was:
        /// EmailNotificationInterval
        /// </summary>
        private PurgeReportDays mEmailNotificationInterval;

        /// <summary>
        /// Was:
        /// DeleteTrackingCleanupInDays
        /// </summary>
        private int mDeleteTrackingCleanupInDays;

        /// <summary>
        /// Was:
        /// EnableCrticalAlarm
        /// </summary>
        private bool mEnableCrticalAlarm;

        /// <summary>
        /// Was:
        /// EmployeePkey
        /// </summary>
        private Guid mEmployeePkey;

        /// <summary>
        /// Was:
        /// AdminEmailAddress
        /// </summary>
        private String mAdminEmailAddress;

        /// <summary>
        /// Was:
        /// IsCollectedDigitDisplayOn
        /// </summary>
        private bool mIsCollectedDigitDisplayOn;

        /// <summary>
        /// Was:
        /// IsScreenPopOn
        /// </summary>
        private bool mIsScreenPopOn;

        /// <summary>
        /// Was:
        /// ScreenPopType
        /// </summary>
        private int mScreenPopType;

        /// <summary>
        /// Was:
        /// CommandLineValue
        /// </summary>
        private String mCommandLineValue;

        /// <summary>
        /// Was:
        /// IsEmployeeIDAssociatedWithNewAgents
        /// </summary>
        private bool mIsEmployeeIDAssociatedWithNewAgents;

        /// <summary>
        /// Was:
        /// IsEmployeeIDAssociatedWithExtensions
        /// </summary>
        private bool mIsEmployeeIDAssociatedWithExtensions;

        /// <summary>
        /// Was:
        /// IsValidationRunNightly
        /// </summary>
        private bool mIsValidationRunNightly;
        /// <summary>
        /// Backs MisyncIsWriteBackEnabled and is named after the stored field rather than the
        /// property.
        /// </summary>
        private bool mMisyncIsWriteEnabled;

        /// <summary>
        /// Was:
        /// DisplayAccountCodesInCategories
        /// </summary>
        private bool mDisplayAccountCodesInCategories;

        /// <summary>
        /// Was:
        /// IsLifeCycleReportsOn
        /// </summary>
        private bool mIsLifeCycleReportsOn;

        /// <summary>
        /// Was:
        /// PurgeLifeCycleReportsOlderThanXDays
        /// </summary>
        private PurgeLifeCycleReportDays mPurgeLifeCycleReportsOlderThanXDays;

        /// <summary>
        /// Was:
        /// AutoUpdateClientApps
        /// </summary>
        private bool mAutoUpdateClientApps;       

        /// <summary>
        /// Holds the enum's zero value until the private constructor sets Windows or LoadFields
        /// reads the stored value.
        /// </summary>
        private AuthenticationType mAuthenticationType;
        private string mVwmDefaultDestination;
        private VWMDestinationType mVwmDefaultDestinationType;
        /// <summary>
        /// Starts true, a value the private constructor never overrides, so new records save with
        /// site-based security on.
        /// </summary>
        private bool mUseSiteBasedSecurity = true;
        /// <summary>
        /// Stays null for loading constructors until LoadFields assigns the converted list, which
        /// is never null.
        /// </summary>
        private List<string> mActiveDirectorySyncPaths;
        /// <summary>
        /// Round-trips through its string form. Unparsable stored text loads as TimeSpan.Zero.
        /// </summary>
        private TimeSpan mScheduleSyncFrequency;
        private Guid mMisyncDefaultSecurityRoleId;
        private Guid mMisyncDefaultSiteId;
        private Guid mMisyncDefaultScheduleId;
        private bool mForcedLogin;
        private bool mLimitAgentScope;
        private string mGlobalResilientDn;
        private int mFailureAttemptsToActivateQueueResiliency;
        private bool mEnableQueueResiliency;
        private bool mIsSmartSuggestionsEnabled;
        private int mMaxAlarmsPerSupervisor;
        private int mMaxAlarmsPerSystem;
        private bool mEnableSmsSupportForVoiceContacts;
        private bool mNotifyAgentsWhenSilentMonitored;
        /// <summary>
        /// Starts empty and is filled from CommonSettings only in LoadFields.
        /// InsertUpdateQueryPreOp checks this value on every save.
        /// </summary>
        private string mMultimediaStoragePath = string.Empty;

    #endregion
    }
}
