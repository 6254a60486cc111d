using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Elderix.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [SettingsProvider(typeof(GlobalApplicationSettingsProvider))]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        static Settings()
        {
            defaultInstance = (Settings)Synchronized(new Settings());
            try
            {
                Default.WatchConfiguration();
                _ = Default.DefaultSettingsInitializer;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Default.WatchConfiguration() failed " + ex?.ToString(), Array.Empty<object>());
            }
        }

        public Settings()
        {
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("127.0.0.1")]
        public string MitaiProxyServerIP
        {
            get
            {
                return (string)this["MitaiProxyServerIP"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("5026")]
        public int MitaiProxyServerPort
        {
            get
            {
                return (int)this["MitaiProxyServerPort"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("inbound")]
        public string ExtensionType
        {
            get
            {
                return (string)this["ExtensionType"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public int CallReceivedEventTimerDelay
        {
            get
            {
                return (int)this["CallReceivedEventTimerDelay"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool DisableElderixAuditor
        {
            get
            {
                return (bool)this["DisableElderixAuditor"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("120")]
        public int MinimumThreadsPool
        {
            get
            {
                return (int)this["MinimumThreadsPool"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool OutboundTerminateWorkflowOnIDLE
        {
            get
            {
                return (bool)this["OutboundTerminateWorkflowOnIDLE"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("10")]
        public double InqueueConversationBuffer
        {
            get
            {
                return (double)this["InqueueConversationBuffer"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("5090")]
        public int MrcpClientSipPort
        {
            get
            {
                return (int)this["MrcpClientSipPort"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool WaitForPendingRequestsOnConsult
        {
            get
            {
                return (bool)this["WaitForPendingRequestsOnConsult"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("1500")]
        public int WaitForPendingRequestsDelay
        {
            get
            {
                return (int)this["WaitForPendingRequestsDelay"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("500")]
        public int WaitBeforeTransferFailedBranch
        {
            get
            {
                return (int)this["WaitBeforeTransferFailedBranch"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string TransferDNsToSaveMediaRecordFor
        {
            get
            {
                return (string)this["TransferDNsToSaveMediaRecordFor"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool EnableFastShutdown
        {
            get
            {
                return (bool)this["EnableFastShutdown"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public int PlaybackCompleteEventTimerDelay
        {
            get
            {
                return (int)this["PlaybackCompleteEventTimerDelay"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("2")]
        public int MiAUDIOLoggingLevel
        {
            get
            {
                return (int)this["MiAUDIOLoggingLevel"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>CallRetrievedEvent</string>\r\n  <string>CallEstablishedEvent</string>\r\n  <string>AccountCodeSetEvent</string>\r\n  <string>RemotePartyUpdateEvent</string>\r\n  <string>CallDeliveredEvent</string>\r\n  <string>InformationUpdate</string>\r\n  <string>CallHeldEvent</string>\r\n  <string>CallConferencedEvent</string>\r\n</ArrayOfString>")]
        public StringCollection OnPlayIgnoreMitaiEvents
        {
            get
            {
                return (StringCollection)this["OnPlayIgnoreMitaiEvents"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("6")]
        public int MitaiEventQueueThreadCount
        {
            get
            {
                return (int)this["MitaiEventQueueThreadCount"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("60")]
        public int AuditInactivityPortTime
        {
            get
            {
                return (int)this["AuditInactivityPortTime"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public int GetTransferredCallMediaRecordMaxRetryCount
        {
            get
            {
                return (int)this["GetTransferredCallMediaRecordMaxRetryCount"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("500")]
        public int GetTransferredCallMediaRecordRetryDelayInMilliseconds
        {
            get
            {
                return (int)this["GetTransferredCallMediaRecordRetryDelayInMilliseconds"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool AlwaysSendMediaRecord
        {
            get
            {
                return (bool)this["AlwaysSendMediaRecord"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("500")]
        public int GlobalCallIDReceivingDelayTimeoutInMilliseconds
        {
            get
            {
                return (int)this["GlobalCallIDReceivingDelayTimeoutInMilliseconds"];
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer
        {
            get
            {
                string value = "DefaultSettingsInitializer";
                try
                {
                    value = this["DefaultSettingsInitializer"] as string;
                }
                catch (SettingsPropertyNotFoundException)
                {
                }
                return value;
            }
        }
    }
}
