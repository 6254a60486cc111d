using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : DataSet {

        public partial class tblConfig_RecordedAnnouncementRowChangeEvent : System.EventArgs {
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action { get => this.eventAction; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueAnnouncement_RecordedAnnouncementRowChangeEvent : System.EventArgs {
            
            private tblConfig_QueueAnnouncement_RecordedAnnouncementRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_QueueAnnouncement_RecordedAnnouncementRowChangeEvent(tblConfig_QueueAnnouncement_RecordedAnnouncementRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_QueueAnnouncement_RecordedAnnouncementRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_ClusterNameRowChangeEvent : System.EventArgs {
            
            private tblEnterprise_ClusterNameRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterprise_ClusterNameRowChangeEvent(tblEnterprise_ClusterNameRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterprise_ClusterNameRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_ComputerRowChangeEvent : System.EventArgs {
            
            private tblEnterprise_ComputerRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterprise_ComputerRowChangeEvent(tblEnterprise_ComputerRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterprise_ComputerRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_EnterpriseRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_EnterpriseRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_EnterpriseRowChangeEvent(tblEnterpriseConfig_EnterpriseRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_EnterpriseRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_NodeRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_NodeRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_NodeRowChangeEvent(tblEnterpriseConfig_NodeRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_NodeRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_ExchangeRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_ExchangeRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_ExchangeRowChangeEvent(tblEnterpriseConfig_Node_Attributes_ExchangeRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_ExchangeRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRowChangeEvent(tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRowChangeEvent(tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRowChangeEvent(tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRowChangeEvent(tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_SmsProviderRowChangeEvent : System.EventArgs {
            
            private tblConfig_SmsProviderRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_SmsProviderRowChangeEvent(tblConfig_SmsProviderRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_SmsProviderRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_SX200RowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_SX200Row eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX200RowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX200Row row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX200Row Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_SX2000UCDRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX2000UCDRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_SX200RTRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_SX200RTRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX200RTRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SX200RTRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_SX200RTRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Node_Attributes_Callator5000Row eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent(tblEnterpriseConfig_Node_Attributes_Callator5000Row row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_SiteRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_SiteRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_SiteRowChangeEvent(tblEnterpriseConfig_SiteRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_SiteRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Site_PriorityRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Site_PriorityRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Site_PriorityRowChangeEvent(tblEnterpriseConfig_Site_PriorityRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Site_PriorityRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Site_SpeechRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Site_SpeechRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Site_SpeechRowChangeEvent(tblEnterpriseConfig_Site_SpeechRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Site_SpeechRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Site_TTSVoiceRowChangeEvent : System.EventArgs {
            
            private tblEnterpriseConfig_Site_TTSVoiceRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Site_TTSVoiceRowChangeEvent(tblEnterpriseConfig_Site_TTSVoiceRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblEnterpriseConfig_Site_TTSVoiceRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_AuditCallsRowChangeEvent : System.EventArgs {
            
            private tblLookup_AuditCallsRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_AuditCallsRowChangeEvent(tblLookup_AuditCallsRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_AuditCallsRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_CountryRowChangeEvent : System.EventArgs {
            
            private tblLookup_CountryRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_CountryRowChangeEvent(tblLookup_CountryRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_CountryRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_NodeTypeRowChangeEvent : System.EventArgs {
            
            private tblLookup_NodeTypeRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_NodeTypeRowChangeEvent(tblLookup_NodeTypeRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_NodeTypeRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_TimeIntervalRowChangeEvent : System.EventArgs {
            
            private tblLookup_TimeIntervalRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_TimeIntervalRowChangeEvent(tblLookup_TimeIntervalRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblLookup_TimeIntervalRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblSmtpServersRowChangeEvent : System.EventArgs {
            
            private tblSmtpServersRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblSmtpServersRowChangeEvent(tblSmtpServersRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblSmtpServersRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AccountCodeGroupRowChangeEvent : System.EventArgs {
            
            private tblConfig_AccountCodeGroupRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AccountCodeGroupRowChangeEvent(tblConfig_AccountCodeGroupRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AccountCodeGroupRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AccountCodeGroupMembersRowChangeEvent : System.EventArgs {
            
            private tblConfig_AccountCodeGroupMembersRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AccountCodeGroupMembersRowChangeEvent(tblConfig_AccountCodeGroupMembersRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_AccountCodeGroupMembersRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ContactRowChangeEvent : System.EventArgs {
            
            private tblConfig_ContactRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_ContactRowChangeEvent(tblConfig_ContactRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_ContactRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ContactGroupMembersRowChangeEvent : System.EventArgs {
            
            private tblConfig_ContactGroupMembersRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_ContactGroupMembersRowChangeEvent(tblConfig_ContactGroupMembersRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_ContactGroupMembersRow Row {
                get => this.eventRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                get => this.eventAction;
            }
        }
    }
}

#pragma warning restore 1591
