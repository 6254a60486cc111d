namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet
    {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueAgentGroupMembersRow : global::System.Data.DataRow
        {
            
            private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueAgentGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblConfig_QueueAgentGroupMembers = ((tblConfig_QueueAgentGroupMembersDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey
            {
                get
                {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue
            {
                get
                {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroup
            {
                get
                {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AnswerByPosition
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OverflowTimeSeconds
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PredictiveOverflowAverageCallSeconds
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn] = value;
                }
            }
        }
    }
}
