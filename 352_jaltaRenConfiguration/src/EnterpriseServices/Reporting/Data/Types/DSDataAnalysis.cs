namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types {
    using System.Xml.Serialization;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSDataAnalysis : global::System.Data.DataSet {
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class SMDRAnalyzedCallTypeLookupRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row that changed. It is set once by the constructor and exposed read-only.
            /// </summary>
            private SMDRAnalyzedCallTypeLookupRow eventRow;

            /// <summary>
            /// Tells handlers what happened to the row, such as add, change or delete.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public SMDRAnalyzedCallTypeLookupRowChangeEvent(SMDRAnalyzedCallTypeLookupRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// A handler reading this sees the live row, so any change it makes alters the data
            /// set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public SMDRAnalyzedCallTypeLookupRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class VoiceAgentByPeriodRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row that changed. It is set once by the constructor and exposed read-only.
            /// </summary>
            private VoiceAgentByPeriodRow eventRow;

            /// <summary>
            /// Tells handlers what happened to the row.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public VoiceAgentByPeriodRowChangeEvent(VoiceAgentByPeriodRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public VoiceAgentByPeriodRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class ACDParsedMiTAIQueueSyncEventsRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row that changed. It is set once by the constructor and exposed read-only.
            /// </summary>
            private ACDParsedMiTAIQueueSyncEventsRow eventRow;

            /// <summary>
            /// Tells handlers what happened to the row.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ACDParsedMiTAIQueueSyncEventsRowChangeEvent(ACDParsedMiTAIQueueSyncEventsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ACDParsedMiTAIQueueSyncEventsRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class QueueSyncDeviceTypeLookupRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row that changed. It is set once by the constructor and exposed read-only.
            /// </summary>
            private QueueSyncDeviceTypeLookupRow eventRow;

            /// <summary>
            /// Tells handlers what happened to the row.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public QueueSyncDeviceTypeLookupRowChangeEvent(QueueSyncDeviceTypeLookupRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public QueueSyncDeviceTypeLookupRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDParsedReturnCodeLookupRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDParsedReturnCodeLookupRowChangeEventHandler(object sender, ACDParsedReturnCodeLookupRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDAnalyzedElementRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDAnalyzedElementRowChangeEventHandler(object sender, ACDAnalyzedElementRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDAnalyzedRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDAnalyzedRowChangeEventHandler(object sender, ACDAnalyzedRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDFunctionCodeLookupRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDFunctionCodeLookupRowChangeEventHandler(object sender, ACDFunctionCodeLookupRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDIdleModifierLookupRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDIdleModifierLookupRowChangeEventHandler(object sender, ACDIdleModifierLookupRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDParsedAgentEventsRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDParsedAgentEventsRowChangeEventHandler(object sender, ACDParsedAgentEventsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDParsedDateEventsRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDParsedDateEventsRowChangeEventHandler(object sender, ACDParsedDateEventsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDParsedMiTAIQueueSyncEventsRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDParsedMiTAIQueueSyncEventsRowChangeEventHandler(object sender, ACDParsedMiTAIQueueSyncEventsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDParsedNonACDFormatEventsRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDParsedNonACDFormatEventsRowChangeEventHandler(object sender, ACDParsedNonACDFormatEventsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ACDParsedQueueAgentGrpEventsRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ACDParsedQueueAgentGrpEventsRowChangeEventHandler(object sender, ACDParsedQueueAgentGrpEventsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="AgentShiftRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void AgentShiftRowChangeEventHandler(object sender, AgentShiftRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="AgentStateRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void AgentStateRowChangeEventHandler(object sender, AgentStateRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="EmployeeStateRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeStateRowChangeEventHandler(object sender, EmployeeStateRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="QueueSyncDeviceTypeLookupRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void QueueSyncDeviceTypeLookupRowChangeEventHandler(object sender, QueueSyncDeviceTypeLookupRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="SMDRAnalyzedCallTypeLookupRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SMDRAnalyzedCallTypeLookupRowChangeEventHandler(object sender, SMDRAnalyzedCallTypeLookupRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="SMDRAnalyzedElementRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SMDRAnalyzedElementRowChangeEventHandler(object sender, SMDRAnalyzedElementRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="SMDRNonParsedRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SMDRNonParsedRowChangeEventHandler(object sender, SMDRNonParsedRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="SMDRParsedReturnCodeLookupRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SMDRParsedReturnCodeLookupRowChangeEventHandler(object sender, SMDRParsedReturnCodeLookupRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="SMDRParsedRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SMDRParsedRowChangeEventHandler(object sender, SMDRParsedRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="VoiceAgentByPeriodRowChangeEvent"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void VoiceAgentByPeriodRowChangeEventHandler(object sender, VoiceAgentByPeriodRowChangeEvent e);
    }
}
