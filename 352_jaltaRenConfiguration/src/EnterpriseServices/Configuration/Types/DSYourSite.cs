#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
        
        
        /// <summary>
        ///Represents a strongly typed in-memory cache of data.
        ///</summary>
        public partial class DSYourSite : global::System.Data.DataSet {
            /// <summary>
            /// Pass initTable as true when the tables must also refresh their own cached state, and
            /// false when only this DataSet's fields need re-pointing; the field assignments happen
            /// either way. A name missing from Tables makes the string indexer return null, so that
            /// field becomes null and no error is raised. A table stored under the name but not of
            /// the nested class makes the explicit cast throw InvalidCastException, which ends the
            /// method with the later fields still holding their old values. The attribute marks the
            /// method as non-user code, so debugger stepping passes over it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars(bool initTable) {
                // Every table block below follows one pattern: fetch by exact name from
                // base.Tables, cast to the nested typed class, then, only if initTable is true and
                // the fetch found a table, call that table's InitVars. A block touches only its
                // own field, so the order of blocks matters only for which fields are already
                // updated when a cast throws. Relation names read below pair tblConfig_AccountCode
                // with tblEnterpriseConfig_Site, tblConfig_Employee,
                // tblConfig_CA_SubscriberAccountCodeMembers and tblConfig_AccountCodeGroupMembers.
                this.tabletblConfig_AccountCode = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AccountCodeDataTable)(base.Tables["tblConfig_AccountCode"]));
                // Comparing with true is the same as testing initTable alone. When it is false the
                // block does nothing beyond the field assignment above, and the table's own state
                // is left as it was.
                if ((initTable == true)) {
                    // A table missing from the collection leaves the field null. Skipping the call
                    // in that case keeps a true initTable from causing a NullReferenceException.
                    if ((this.tabletblConfig_AccountCode != null)) {
                        // This call runs after the field is assigned, so when the table refreshes
                        // itself this DataSet already caches that same instance.
                        this.tabletblConfig_AccountCode.InitVars();
                    }
                }
                // Relation names read below pair tblConfig_Agent with tblEnterpriseConfig_Node
                // twice (one name ends in Agent1), and also with tblConfig_COR, tblConfig_COS,
                // tblConfig_Employee, tblEnterpriseConfig_Site and tblConfig_AgentGroupMembers.
                // One more name pairs the table with itself.
                this.tabletblConfig_Agent = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentDataTable)(base.Tables["tblConfig_Agent"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Agent != null)) {
                        this.tabletblConfig_Agent.InitVars();
                    }
                }
                // Relation names pair tblConfig_AgentGroup with tblEnterpriseConfig_Node twice,
                // with tblEnterpriseConfig_Site, and with the AgentGroupMembers,
                // Attributes_Exchange_AgentGroup, Attributes_SMS_AgentGroup,
                // QueueAgentGroupMembers and TeamAgentGroupMembers tables.
                this.tabletblConfig_AgentGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupDataTable)(base.Tables["tblConfig_AgentGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AgentGroup != null)) {
                        this.tabletblConfig_AgentGroup.InitVars();
                    }
                }
                // Two relation names read below involve this table, one pairing it with
                // tblConfig_Agent and one with tblConfig_AgentGroup.
                this.tabletblConfig_AgentGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersDataTable)(base.Tables["tblConfig_AgentGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AgentGroupMembers != null)) {
                        this.tabletblConfig_AgentGroupMembers.InitVars();
                    }
                }
                // One relation name read below mentions tblConfig_ANI, and it pairs the table with
                // tblEnterpriseConfig_Site.
                this.tabletblConfig_ANI = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ANIDataTable)(base.Tables["tblConfig_ANI"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_ANI != null)) {
                        this.tabletblConfig_ANI.InitVars();
                    }
                }
                // The type and table name carry the 6150 segment exactly as written. The only
                // relation name that mentions this table pairs it with tblConfig_Employee.
                this.tabletblConfig_Attributes_6150_Employee = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_6150_EmployeeDataTable)(base.Tables["tblConfig_Attributes_6150_Employee"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_6150_Employee != null)) {
                        this.tabletblConfig_Attributes_6150_Employee.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Queue, and twice with
                // tblConfig_Exchange_Response; the second of those names ends in Queue1.
                this.tabletblConfig_Attributes_Chat_Queue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_Chat_QueueDataTable)(base.Tables["tblConfig_Attributes_Chat_Queue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_Chat_Queue != null)) {
                        this.tabletblConfig_Attributes_Chat_Queue.InitVars();
                    }
                }
                // The only relation name read below that mentions this table pairs it with
                // tblConfig_AgentGroup.
                this.tabletblConfig_Attributes_Exchange_AgentGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_Exchange_AgentGroupDataTable)(base.Tables["tblConfig_Attributes_Exchange_AgentGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_Exchange_AgentGroup != null)) {
                        this.tabletblConfig_Attributes_Exchange_AgentGroup.InitVars();
                    }
                }
                // The only relation name read below that mentions this table pairs it with
                // tblConfig_Queue.
                this.tabletblConfig_Attributes_Exchange_Queue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_Exchange_QueueDataTable)(base.Tables["tblConfig_Attributes_Exchange_Queue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_Exchange_Queue != null)) {
                        this.tabletblConfig_Attributes_Exchange_Queue.InitVars();
                    }
                }
                // As with the other per-media queue attribute tables, one relation name ties this
                // table to tblConfig_Queue.
                this.tabletblConfig_Attributes_OpenMedia_Queue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_OpenMedia_QueueDataTable)(base.Tables["tblConfig_Attributes_OpenMedia_Queue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_OpenMedia_Queue != null)) {
                        this.tabletblConfig_Attributes_OpenMedia_Queue.InitVars();
                    }
                }
                // The only relation name read below that mentions this table pairs it with
                // tblConfig_AgentGroup.
                this.tabletblConfig_Attributes_SMS_AgentGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_SMS_AgentGroupDataTable)(base.Tables["tblConfig_Attributes_SMS_AgentGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_SMS_AgentGroup != null)) {
                        this.tabletblConfig_Attributes_SMS_AgentGroup.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Queue, and twice with
                // tblConfig_Exchange_Response, the two names differing by a trailing 1.
                this.tabletblConfig_Attributes_SMS_Queue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_SMS_QueueDataTable)(base.Tables["tblConfig_Attributes_SMS_Queue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_SMS_Queue != null)) {
                        this.tabletblConfig_Attributes_SMS_Queue.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Queue, with
                // tblConfig_QueueControlPlan, and twice with tblConfig_Schedule, the second of
                // those ending in Queue1.
                this.tabletblConfig_Attributes_Mitai_Queue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_Mitai_QueueDataTable)(base.Tables["tblConfig_Attributes_Mitai_Queue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_Mitai_Queue != null)) {
                        this.tabletblConfig_Attributes_Mitai_Queue.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Employee and tblSecurity_Role. Two
                // more names place it first, before tblConfig_Contact and before
                // tblConfig_Attributes_User_Preferences.
                this.tabletblConfig_Attributes_User_Employee = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_User_EmployeeDataTable)(base.Tables["tblConfig_Attributes_User_Employee"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_User_Employee != null)) {
                        this.tabletblConfig_Attributes_User_Employee.InitVars();
                    }
                }
                // The only relation name read below that mentions tblConfig_DNIS pairs it with
                // tblConfig_DNISGroupMembers.
                this.tabletblConfig_DNIS = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_DNISDataTable)(base.Tables["tblConfig_DNIS"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_DNIS != null)) {
                        this.tabletblConfig_DNIS.InitVars();
                    }
                }
                // Relation names pair the DNIS group table with tblEnterpriseConfig_Site and with
                // tblConfig_DNISGroupMembers.
                this.tabletblConfig_DNISGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_DNISGroupDataTable)(base.Tables["tblConfig_DNISGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_DNISGroup != null)) {
                        this.tabletblConfig_DNISGroup.InitVars();
                    }
                }
                // Two relation names mention this membership table: one with tblConfig_DNIS and
                // one with tblConfig_DNISGroup.
                this.tabletblConfig_DNISGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_DNISGroupMembersDataTable)(base.Tables["tblConfig_DNISGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_DNISGroupMembers != null)) {
                        this.tabletblConfig_DNISGroupMembers.InitVars();
                    }
                }
                // tblConfig_Employee appears in more relation names than any other table here
                // except Site, Node and Queue. They pair it with WorkLoad, AccountCode, Agent, the
                // Attributes_6150 and Attributes_User employee tables, extension, group and
                // contact membership tables, CCS scheduling, payroll and relation tables,
                // AgentPreannounce and the alarm config, sharing and status tables. One more name
                // pairs it with itself.
                this.tabletblConfig_Employee = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeDataTable)(base.Tables["tblConfig_Employee"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Employee != null)) {
                        this.tabletblConfig_Employee.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Employee and with
                // tblConfig_Extension.
                this.tabletblConfig_EmployeeExtensionMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeExtensionMembersDataTable)(base.Tables["tblConfig_EmployeeExtensionMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_EmployeeExtensionMembers != null)) {
                        this.tabletblConfig_EmployeeExtensionMembers.InitVars();
                    }
                }
                // Relation names pair the employee group table with tblEnterpriseConfig_Site and
                // with tblConfig_EmployeeGroupMembers.
                this.tabletblConfig_EmployeeGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeGroupDataTable)(base.Tables["tblConfig_EmployeeGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_EmployeeGroup != null)) {
                        this.tabletblConfig_EmployeeGroup.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_Employee and one with
                // tblConfig_EmployeeGroup.
                this.tabletblConfig_EmployeeGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeGroupMembersDataTable)(base.Tables["tblConfig_EmployeeGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_EmployeeGroupMembers != null)) {
                        this.tabletblConfig_EmployeeGroupMembers.InitVars();
                    }
                }
                // Four relation names start with tblConfig_Exchange_Response. Two point at the
                // Chat queue attributes table and two at the SMS queue attributes table, and each
                // pair differs only by a trailing 1.
                this.tabletblConfig_Exchange_Response = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Exchange_ResponseDataTable)(base.Tables["tblConfig_Exchange_Response"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Exchange_Response != null)) {
                        this.tabletblConfig_Exchange_Response.InitVars();
                    }
                }
                // Relation names pair tblConfig_Extension with tblConfig_COS,
                // tblEnterprise_Computer, tblConfig_VWM_Callflow, twice with
                // tblEnterpriseConfig_Node, and with the employee, extension-group,
                // queue-agent-group, subscriber and hunt-group membership tables.
                this.tabletblConfig_Extension = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionDataTable)(base.Tables["tblConfig_Extension"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Extension != null)) {
                        this.tabletblConfig_Extension.InitVars();
                    }
                }
                // Relation names pair the extension group table with tblEnterpriseConfig_Site and
                // with tblConfig_ExtensionGroupMembers.
                this.tabletblConfig_ExtensionGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionGroupDataTable)(base.Tables["tblConfig_ExtensionGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_ExtensionGroup != null)) {
                        this.tabletblConfig_ExtensionGroup.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_Extension and one with
                // tblConfig_ExtensionGroup.
                this.tabletblConfig_ExtensionGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionGroupMembersDataTable)(base.Tables["tblConfig_ExtensionGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_ExtensionGroupMembers != null)) {
                        this.tabletblConfig_ExtensionGroupMembers.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_GatewayMediaServer, so
                // only this block depends on its name.
                this.tabletblConfig_GatewayMediaServer = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_GatewayMediaServerDataTable)(base.Tables["tblConfig_GatewayMediaServer"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_GatewayMediaServer != null)) {
                        this.tabletblConfig_GatewayMediaServer.InitVars();
                    }
                }
                // The only relation name read below that mentions this table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_IQueueAction = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueActionDataTable)(base.Tables["tblConfig_IQueueAction"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueAction != null)) {
                        this.tabletblConfig_IQueueAction.InitVars();
                    }
                }
                // One relation name mentions this table, and it pairs the table with
                // tblConfig_IQueueActionGroupMembers; no name pairs it with a site or node table.
                this.tabletblConfig_IQueueActionGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueActionGroupDataTable)(base.Tables["tblConfig_IQueueActionGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueActionGroup != null)) {
                        this.tabletblConfig_IQueueActionGroup.InitVars();
                    }
                }
                // The only relation name that mentions this membership table pairs it with
                // tblConfig_IQueueActionGroup; none pairs it with tblConfig_IQueueAction.
                this.tabletblConfig_IQueueActionGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueActionGroupMembersDataTable)(base.Tables["tblConfig_IQueueActionGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueActionGroupMembers != null)) {
                        this.tabletblConfig_IQueueActionGroupMembers.InitVars();
                    }
                }
                // The only relation name read below that mentions this table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_IQueueExitReason = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueExitReasonDataTable)(base.Tables["tblConfig_IQueueExitReason"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueExitReason != null)) {
                        this.tabletblConfig_IQueueExitReason.InitVars();
                    }
                }
                // Relation names pair this table with tblEnterpriseConfig_Node and with
                // tblConfig_IQueueWebCallbackQueueGroupMembers; the second of these joins a voice
                // name to a web membership table.
                this.tabletblConfig_IQueueVoiceCallbackQueue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueVoiceCallbackQueueDataTable)(base.Tables["tblConfig_IQueueVoiceCallbackQueue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueVoiceCallbackQueue != null)) {
                        this.tabletblConfig_IQueueVoiceCallbackQueue.InitVars();
                    }
                }
                // The only relation name read below that mentions this group table pairs it with
                // tblConfig_IQueueVoiceCallbackQueueGroupMembers.
                this.tabletblConfig_IQueueVoiceCallbackQueueGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueVoiceCallbackQueueGroupDataTable)(base.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueVoiceCallbackQueueGroup != null)) {
                        this.tabletblConfig_IQueueVoiceCallbackQueueGroup.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_IQueueVoiceCallbackQueueGroup and
                // with tblConfig_IQueueWebCallbackQueue.
                this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable)(base.Tables["tblConfig_IQueueVoiceCallbackQueueGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers != null)) {
                        this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.InitVars();
                    }
                }
                // Relation names pair this table with tblEnterpriseConfig_Node and with
                // tblConfig_IQueueVoiceCallbackQueueGroupMembers.
                this.tabletblConfig_IQueueWebCallbackQueue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueWebCallbackQueueDataTable)(base.Tables["tblConfig_IQueueWebCallbackQueue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueWebCallbackQueue != null)) {
                        this.tabletblConfig_IQueueWebCallbackQueue.InitVars();
                    }
                }
                // The only relation name read below that mentions this group table pairs it with
                // tblConfig_IQueueWebCallbackQueueGroupMembers.
                this.tabletblConfig_IQueueWebCallbackQueueGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueWebCallbackQueueGroupDataTable)(base.Tables["tblConfig_IQueueWebCallbackQueueGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueWebCallbackQueueGroup != null)) {
                        this.tabletblConfig_IQueueWebCallbackQueueGroup.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_IQueueVoiceCallbackQueue and with
                // tblConfig_IQueueWebCallbackQueueGroup.
                this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_IQueueWebCallbackQueueGroupMembersDataTable)(base.Tables["tblConfig_IQueueWebCallbackQueueGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_IQueueWebCallbackQueueGroupMembers != null)) {
                        this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.InitVars();
                    }
                }
                // The only relation name read below that mentions this reason-code table pairs it
                // with tblEnterpriseConfig_Site.
                this.tabletblConfig_MakeBusyReasonCode = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_MakeBusyReasonCodeDataTable)(base.Tables["tblConfig_MakeBusyReasonCode"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_MakeBusyReasonCode != null)) {
                        this.tabletblConfig_MakeBusyReasonCode.InitVars();
                    }
                }
                // tblConfig_Queue appears in many relation names. They pair it with Schedule,
                // Node, VWM_Callflow (twice), VWM_Subroutine and PlayList, with itself, and with
                // the per-media attribute, RingGroupProperties, QueueControlPlan (twice),
                // QueueAgentGroupMembers, QueueGroupMembers, QueueSpectrums, PlayListQueueMembers,
                // VWM_CallbackGlobalProperties and AgentPreannounce tables.
                this.tabletblConfig_Queue = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueDataTable)(base.Tables["tblConfig_Queue"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Queue != null)) {
                        this.tabletblConfig_Queue.InitVars();
                    }
                }
                // This block sits between the queue and queue-agent-group-member blocks. Blocks
                // are independent, so its position changes nothing except which fields are set
                // before a failing cast. One relation name ties it to tblConfig_Queue.
                this.tabletblConfig_RingGroupProperties = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_RingGroupPropertiesDataTable)(base.Tables["tblConfig_RingGroupProperties"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_RingGroupProperties != null)) {
                        this.tabletblConfig_RingGroupProperties.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Extension, tblConfig_AgentGroup
                // and tblConfig_Queue.
                this.tabletblConfig_QueueAgentGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueAgentGroupMembersDataTable)(base.Tables["tblConfig_QueueAgentGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueAgentGroupMembers != null)) {
                        this.tabletblConfig_QueueAgentGroupMembers.InitVars();
                    }
                }
                // Relation names pair the control plan table twice with tblConfig_Queue and once
                // with tblEnterpriseConfig_Site. Other names place it first, before the Mitai
                // queue attributes table and before its decision-tree table.
                this.tabletblConfig_QueueControlPlan = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueControlPlanDataTable)(base.Tables["tblConfig_QueueControlPlan"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueControlPlan != null)) {
                        this.tabletblConfig_QueueControlPlan.InitVars();
                    }
                }
                // The only relation name that mentions this decision-tree table pairs it with
                // tblConfig_QueueControlPlan. Do not confuse it with the QueueCondition
                // decision-tree table loaded later, which no relation name mentions.
                this.tabletblConfig_QueueControlPlan_DecisionTree = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueControlPlan_DecisionTreeDataTable)(base.Tables["tblConfig_QueueControlPlan_DecisionTree"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueControlPlan_DecisionTree != null)) {
                        this.tabletblConfig_QueueControlPlan_DecisionTree.InitVars();
                    }
                }
                // Relation names pair the queue group table with tblEnterpriseConfig_Site,
                // tblConfig_QueueGroupMembers and tblCCS_Schedule.
                this.tabletblConfig_QueueGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueGroupDataTable)(base.Tables["tblConfig_QueueGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueGroup != null)) {
                        this.tabletblConfig_QueueGroup.InitVars();
                    }
                }
                // Two relation names mention this membership table: one with tblConfig_Queue and
                // one with tblConfig_QueueGroup.
                this.tabletblConfig_QueueGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueGroupMembersDataTable)(base.Tables["tblConfig_QueueGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueGroupMembers != null)) {
                        this.tabletblConfig_QueueGroupMembers.InitVars();
                    }
                }
                // The only relation name read below that mentions this table pairs it with
                // tblConfig_Queue.
                this.tabletblConfig_QueueSpectrums = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueSpectrumsDataTable)(base.Tables["tblConfig_QueueSpectrums"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueSpectrums != null)) {
                        this.tabletblConfig_QueueSpectrums.InitVars();
                    }
                }
                // Relation names pair tblConfig_Schedule twice with the Mitai queue attributes
                // table, and also with tblConfig_Queue, tblConfig_Schedule_ExclusionDaysList,
                // tblEnterpriseConfig_Site, tblEnterpriseConfig_Enterprise and
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_Schedule = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ScheduleDataTable)(base.Tables["tblConfig_Schedule"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Schedule != null)) {
                        this.tabletblConfig_Schedule.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblConfig_Schedule_ExclusionDaysList.
                this.tabletblConfig_Schedule_ExclusionDays = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Schedule_ExclusionDaysDataTable)(base.Tables["tblConfig_Schedule_ExclusionDays"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Schedule_ExclusionDays != null)) {
                        this.tabletblConfig_Schedule_ExclusionDays.InitVars();
                    }
                }
                // This list table comes first in two relation names, one before tblConfig_Schedule
                // and one before tblConfig_Schedule_ExclusionDays.
                this.tabletblConfig_Schedule_ExclusionDaysList = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Schedule_ExclusionDaysListDataTable)(base.Tables["tblConfig_Schedule_ExclusionDaysList"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Schedule_ExclusionDaysList != null)) {
                        this.tabletblConfig_Schedule_ExclusionDaysList.InitVars();
                    }
                }
                // Relation names pair tblConfig_Team with tblEnterpriseConfig_Site and with
                // tblConfig_TeamAgentGroupMembers.
                this.tabletblConfig_Team = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_TeamDataTable)(base.Tables["tblConfig_Team"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Team != null)) {
                        this.tabletblConfig_Team.InitVars();
                    }
                }
                // Two relation names mention this membership table: one with tblConfig_AgentGroup
                // and one with tblConfig_Team.
                this.tabletblConfig_TeamAgentGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_TeamAgentGroupMembersDataTable)(base.Tables["tblConfig_TeamAgentGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_TeamAgentGroupMembers != null)) {
                        this.tabletblConfig_TeamAgentGroupMembers.InitVars();
                    }
                }
                // Relation names pair tblConfig_Trunk with tblEnterpriseConfig_Node,
                // tblEnterpriseConfig_Site and tblConfig_TrunkGroupMembers.
                this.tabletblConfig_Trunk = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_TrunkDataTable)(base.Tables["tblConfig_Trunk"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Trunk != null)) {
                        this.tabletblConfig_Trunk.InitVars();
                    }
                }
                // Relation names pair the trunk group table with tblConfig_CA_CarrierPlan,
                // tblEnterpriseConfig_Node, tblEnterpriseConfig_Site and
                // tblConfig_TrunkGroupMembers.
                this.tabletblConfig_TrunkGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_TrunkGroupDataTable)(base.Tables["tblConfig_TrunkGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_TrunkGroup != null)) {
                        this.tabletblConfig_TrunkGroup.InitVars();
                    }
                }
                // Two relation names mention this membership table: one with tblConfig_Trunk and
                // one with tblConfig_TrunkGroup.
                this.tabletblConfig_TrunkGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_TrunkGroupMembersDataTable)(base.Tables["tblConfig_TrunkGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_TrunkGroupMembers != null)) {
                        this.tabletblConfig_TrunkGroupMembers.InitVars();
                    }
                }
                // Relation names pair the CA subscriber table with tblConfig_CA_SubscriberPlan and
                // with the subscriber account-code, extension and group membership tables.
                this.tabletblConfig_CA_Subscriber = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberDataTable)(base.Tables["tblConfig_CA_Subscriber"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_Subscriber != null)) {
                        this.tabletblConfig_CA_Subscriber.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_AccountCode and one
                // with tblConfig_CA_Subscriber.
                this.tabletblConfig_CA_SubscriberAccountCodeMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberAccountCodeMembersDataTable)(base.Tables["tblConfig_CA_SubscriberAccountCodeMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberAccountCodeMembers != null)) {
                        this.tabletblConfig_CA_SubscriberAccountCodeMembers.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_Extension and one with
                // tblConfig_CA_Subscriber.
                this.tabletblConfig_CA_SubscriberExtensionMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberExtensionMembersDataTable)(base.Tables["tblConfig_CA_SubscriberExtensionMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberExtensionMembers != null)) {
                        this.tabletblConfig_CA_SubscriberExtensionMembers.InitVars();
                    }
                }
                // The only relation name that mentions this group table pairs it with
                // tblConfig_CA_SubscriberGroup_Members, which is loaded further down. Block order
                // does not matter for that, because relations are read by name only after all
                // tables.
                this.tabletblConfig_CA_SubscriberGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberGroupDataTable)(base.Tables["tblConfig_CA_SubscriberGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberGroup != null)) {
                        this.tabletblConfig_CA_SubscriberGroup.InitVars();
                    }
                }
                // Relation names pair the subscriber plan table with tblConfig_CA_Subscriber,
                // three times with tblConfig_CA_DigitPatterns (plain, then suffixes 1 and 2), with
                // the billing-period member table and with the digit-pattern subscriber-rate
                // member table.
                this.tabletblConfig_CA_SubscriberPlan = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberPlanDataTable)(base.Tables["tblConfig_CA_SubscriberPlan"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberPlan != null)) {
                        this.tabletblConfig_CA_SubscriberPlan.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_CA_BillingPeriodOption
                // and one with tblConfig_CA_SubscriberPlan.
                this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable)(base.Tables["tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members != null)) {
                        this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.InitVars();
                    }
                }
                // No relation name read in this method mentions
                // tblConfig_CA_SubscriberPlanDNISRates.
                this.tabletblConfig_CA_SubscriberPlanDNISRates = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberPlanDNISRatesDataTable)(base.Tables["tblConfig_CA_SubscriberPlanDNISRates"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberPlanDNISRates != null)) {
                        this.tabletblConfig_CA_SubscriberPlanDNISRates.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with the
                // subscriber-plan billing-period member table.
                this.tabletblConfig_CA_BillingPeriodOption = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_BillingPeriodOptionDataTable)(base.Tables["tblConfig_CA_BillingPeriodOption"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_BillingPeriodOption != null)) {
                        this.tabletblConfig_CA_BillingPeriodOption.InitVars();
                    }
                }
                // The only relation name that mentions the call type table pairs it with
                // tblConfig_CA_DigitPatterns.
                this.tabletblConfig_CA_CallType = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_CallTypeDataTable)(base.Tables["tblConfig_CA_CallType"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_CallType != null)) {
                        this.tabletblConfig_CA_CallType.InitVars();
                    }
                }
                // Relation names pair the carrier plan table with tblConfig_TrunkGroup and three
                // times with tblConfig_CA_DigitPatterns, the names differing only by no suffix, 1
                // or 2.
                this.tabletblConfig_CA_CarrierPlan = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_CarrierPlanDataTable)(base.Tables["tblConfig_CA_CarrierPlan"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_CarrierPlan != null)) {
                        this.tabletblConfig_CA_CarrierPlan.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_CA_CarrierPlanDNISRates.
                this.tabletblConfig_CA_CarrierPlanDNISRates = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_CarrierPlanDNISRatesDataTable)(base.Tables["tblConfig_CA_CarrierPlanDNISRates"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_CarrierPlanDNISRates != null)) {
                        this.tabletblConfig_CA_CarrierPlanDNISRates.InitVars();
                    }
                }
                // Relation names pair tblConfig_CA_DigitPatterns three times each with the
                // subscriber and carrier plan tables, and with tblConfig_CA_CallType and
                // tblConfig_CA_Rate. One more name pairs the table with itself.
                this.tabletblConfig_CA_DigitPatterns = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_DigitPatternsDataTable)(base.Tables["tblConfig_CA_DigitPatterns"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_DigitPatterns != null)) {
                        this.tabletblConfig_CA_DigitPatterns.InitVars();
                    }
                }
                // This block sits inside the run of CA tables, but only its own field changes. The
                // only relation name that mentions it pairs it with tblEnterpriseConfig_Site.
                this.tabletblConfig_DNDReasonCode = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_DNDReasonCodeDataTable)(base.Tables["tblConfig_DNDReasonCode"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_DNDReasonCode != null)) {
                        this.tabletblConfig_DNDReasonCode.InitVars();
                    }
                }
                // Two relation names mention this member table: one with
                // tblConfig_CA_SubscriberPlan and one with tblConfig_CA_Rate.
                this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable)(base.Tables["tblConfig_CA_DigitPatterns_SubscriberRate_Members"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members != null)) {
                        this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_CA_PhoneNumberGroup.
                this.tabletblConfig_CA_PhoneNumberGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_PhoneNumberGroupDataTable)(base.Tables["tblConfig_CA_PhoneNumberGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_PhoneNumberGroup != null)) {
                        this.tabletblConfig_CA_PhoneNumberGroup.InitVars();
                    }
                }
                // No relation name read in this method mentions this member table either, so its
                // field is the only thing that depends on its name.
                this.tabletblConfig_CA_PhoneNumberGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_PhoneNumberGroupMembersDataTable)(base.Tables["tblConfig_CA_PhoneNumberGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_PhoneNumberGroupMembers != null)) {
                        this.tabletblConfig_CA_PhoneNumberGroupMembers.InitVars();
                    }
                }
                // Relation names pair tblConfig_CA_Rate with tblConfig_CA_DigitPatterns, the
                // digit-pattern subscriber-rate member table and tblConfig_CA_ChargeBand.
                this.tabletblConfig_CA_Rate = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_RateDataTable)(base.Tables["tblConfig_CA_Rate"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_Rate != null)) {
                        this.tabletblConfig_CA_Rate.InitVars();
                    }
                }
                // Relation names pair the charge band table with tblCCS_Recurrence and with
                // tblConfig_CA_Rate.
                this.tabletblConfig_CA_ChargeBand = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_ChargeBandDataTable)(base.Tables["tblConfig_CA_ChargeBand"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_ChargeBand != null)) {
                        this.tabletblConfig_CA_ChargeBand.InitVars();
                    }
                }
                // The only relation name that mentions tblCCS_Recurrence pairs it with
                // tblConfig_CA_ChargeBand.
                this.tabletblCCS_Recurrence = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblCCS_RecurrenceDataTable)(base.Tables["tblCCS_Recurrence"]));
                if ((initTable == true)) {
                    if ((this.tabletblCCS_Recurrence != null)) {
                        this.tabletblCCS_Recurrence.InitVars();
                    }
                }
                // Two relation names mention this member table: one with
                // tblConfig_CA_SubscriberGroup and one with tblConfig_CA_Subscriber.
                this.tabletblConfig_CA_SubscriberGroup_Members = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_SubscriberGroup_MembersDataTable)(base.Tables["tblConfig_CA_SubscriberGroup_Members"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CA_SubscriberGroup_Members != null)) {
                        this.tabletblConfig_CA_SubscriberGroup_Members.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblConfig_QueueAnnouncement_RecordedAnnouncement.
                this.tabletblConfig_QueueAnnouncement = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueAnnouncementDataTable)(base.Tables["tblConfig_QueueAnnouncement"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueAnnouncement != null)) {
                        this.tabletblConfig_QueueAnnouncement.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblConfig_QueueAnnouncement_RecordedAnnouncement.
                this.tabletblConfig_RecordedAnnouncement = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_RecordedAnnouncementDataTable)(base.Tables["tblConfig_RecordedAnnouncement"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_RecordedAnnouncement != null)) {
                        this.tabletblConfig_RecordedAnnouncement.InitVars();
                    }
                }
                // Two relation names mention this link table: one with tblConfig_QueueAnnouncement
                // and one with tblConfig_RecordedAnnouncement.
                this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable)(base.Tables["tblConfig_QueueAnnouncement_RecordedAnnouncement"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement != null)) {
                        this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.InitVars();
                    }
                }
                // The only relation name that mentions the cluster-name table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterprise_ClusterName = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterprise_ClusterNameDataTable)(base.Tables["tblEnterprise_ClusterName"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterprise_ClusterName != null)) {
                        this.tabletblEnterprise_ClusterName.InitVars();
                    }
                }
                // Relation names pair tblEnterprise_Computer with tblConfig_Extension,
                // tblEnterpriseConfig_Site, tblConfig_PlayListComputerMembers and
                // tblEnterpriseConfig_NodeMembers.
                this.tabletblEnterprise_Computer = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterprise_ComputerDataTable)(base.Tables["tblEnterprise_Computer"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterprise_Computer != null)) {
                        this.tabletblEnterprise_Computer.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Schedule, tblSecurity_Role and
                // tblEnterpriseConfig_Site. The Site pairing appears twice, with the two table
                // names in opposite orders, and the two strings fill separate fields.
                this.tabletblEnterpriseConfig_Enterprise = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EnterpriseDataTable)(base.Tables["tblEnterpriseConfig_Enterprise"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Enterprise != null)) {
                        this.tabletblEnterpriseConfig_Enterprise.InitVars();
                    }
                }
                // tblEnterpriseConfig_Node appears in many relation names. They pair it with
                // Agent, AgentGroup and Extension (two names each), IQueue, Queue, Trunk, COS,
                // COR, options, HuntGroup, NodeMembers and Endpoint tables, with every per-type
                // attribute and media-server table, with ClusterName, Site, NodeType, PlayList and
                // Schedule, and with AuditCalls three times. One more name pairs it with itself.
                this.tabletblEnterpriseConfig_Node = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeDataTable)(base.Tables["tblEnterpriseConfig_Node"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node != null)) {
                        this.tabletblEnterpriseConfig_Node.InitVars();
                    }
                }
                // The type and table name keep the 3300ICPMiTAI segment exactly as written.
                // Relation names pair this table with tblEnterpriseConfig_Node and with
                // tblLookup_TimeInterval.
                this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.InitVars();
                    }
                }
                // The only relation name that mentions this attributes table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_Attributes_Exchange = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_ExchangeDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_Exchange != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_Exchange.InitVars();
                    }
                }
                // Each MCC media server table, this mail one included, is paired by a single
                // relation name with tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable)(base.Tables["tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer != null)) {
                        this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.InitVars();
                    }
                }
                // The only relation name that mentions this SMS media server table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable)(base.Tables["tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer != null)) {
                        this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.InitVars();
                    }
                }
                // The only relation name that mentions this open media server table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable)(base.Tables["tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer != null)) {
                        this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.InitVars();
                    }
                }
                // The only relation name that mentions this chat media server table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable)(base.Tables["tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer != null)) {
                        this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_SmsProvider, although it
                // sits among the node attribute blocks.
                this.tabletblConfig_SmsProvider = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_SmsProviderDataTable)(base.Tables["tblConfig_SmsProvider"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_SmsProvider != null)) {
                        this.tabletblConfig_SmsProvider.InitVars();
                    }
                }
                // The only relation name that mentions this attributes table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_Attributes_SX200 = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX200"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200 != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX200.InitVars();
                    }
                }
                // The only relation name that mentions this attributes table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.InitVars();
                    }
                }
                // Relation names pair this table with tblLookup_TimeInterval and with
                // tblEnterpriseConfig_Node, in that order among the relation reads.
                this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.InitVars();
                    }
                }
                // The only relation name that mentions this attributes table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.InitVars();
                    }
                }
                // The name ends in SX200RT, not SX2000, so it is a different table from the SX2000
                // blocks above. One relation name ties it to tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200RT != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.InitVars();
                    }
                }
                // The only relation name that mentions this attributes table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.InitVars();
                    }
                }
                // tblEnterpriseConfig_Site appears in the most relation names here. They pair it
                // with Enterprise and Node (twice each, in both orders), Computer and
                // VWM_CallbackGlobalProperties, with its Priority, Speech and TTSVoice tables, and
                // with many group, reason-code, schedule, team, trunk, queue-plan, VWM, playlist,
                // song, holiday and workload tables.
                this.tabletblEnterpriseConfig_Site = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_SiteDataTable)(base.Tables["tblEnterpriseConfig_Site"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Site != null)) {
                        this.tabletblEnterpriseConfig_Site.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblEnterpriseConfig_Site.
                this.tabletblEnterpriseConfig_Site_Priority = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Site_PriorityDataTable)(base.Tables["tblEnterpriseConfig_Site_Priority"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Site_Priority != null)) {
                        this.tabletblEnterpriseConfig_Site_Priority.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblEnterpriseConfig_Site.
                this.tabletblEnterpriseConfig_Site_Speech = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Site_SpeechDataTable)(base.Tables["tblEnterpriseConfig_Site_Speech"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Site_Speech != null)) {
                        this.tabletblEnterpriseConfig_Site_Speech.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblEnterpriseConfig_Site.
                this.tabletblEnterpriseConfig_Site_TTSVoice = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Site_TTSVoiceDataTable)(base.Tables["tblEnterpriseConfig_Site_TTSVoice"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Site_TTSVoice != null)) {
                        this.tabletblEnterpriseConfig_Site_TTSVoice.InitVars();
                    }
                }
                // Three relation names pair this lookup table with tblEnterpriseConfig_Node, told
                // apart by no suffix, 1 and 2. That yields three separate relation fields.
                this.tabletblLookup_AuditCalls = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_AuditCallsDataTable)(base.Tables["tblLookup_AuditCalls"]));
                if ((initTable == true)) {
                    if ((this.tabletblLookup_AuditCalls != null)) {
                        this.tabletblLookup_AuditCalls.InitVars();
                    }
                }
                // No relation name read in this method mentions tblLookup_Country. The country
                // relation read later names tblConfig_Country instead.
                this.tabletblLookup_Country = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_CountryDataTable)(base.Tables["tblLookup_Country"]));
                if ((initTable == true)) {
                    if ((this.tabletblLookup_Country != null)) {
                        this.tabletblLookup_Country.InitVars();
                    }
                }
                // The only relation name that mentions this lookup table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblLookup_NodeType = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_NodeTypeDataTable)(base.Tables["tblLookup_NodeType"]));
                if ((initTable == true)) {
                    if ((this.tabletblLookup_NodeType != null)) {
                        this.tabletblLookup_NodeType.InitVars();
                    }
                }
                // Two relation names mention this lookup table, pairing it with the 3300ICPMiTAI
                // and SX2000MiTAI node attribute tables.
                this.tabletblLookup_TimeInterval = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_TimeIntervalDataTable)(base.Tables["tblLookup_TimeInterval"]));
                if ((initTable == true)) {
                    if ((this.tabletblLookup_TimeInterval != null)) {
                        this.tabletblLookup_TimeInterval.InitVars();
                    }
                }
                // No relation name read in this method mentions tblSmtpServers.
                this.tabletblSmtpServers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblSmtpServersDataTable)(base.Tables["tblSmtpServers"]));
                if ((initTable == true)) {
                    if ((this.tabletblSmtpServers != null)) {
                        this.tabletblSmtpServers.InitVars();
                    }
                }
                // Relation names pair the account code group table with tblEnterpriseConfig_Site
                // and with tblConfig_AccountCodeGroupMembers.
                this.tabletblConfig_AccountCodeGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AccountCodeGroupDataTable)(base.Tables["tblConfig_AccountCodeGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AccountCodeGroup != null)) {
                        this.tabletblConfig_AccountCodeGroup.InitVars();
                    }
                }
                // Two relation names mention this membership table: one with tblConfig_AccountCode
                // and one with tblConfig_AccountCodeGroup.
                this.tabletblConfig_AccountCodeGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AccountCodeGroupMembersDataTable)(base.Tables["tblConfig_AccountCodeGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AccountCodeGroupMembers != null)) {
                        this.tabletblConfig_AccountCodeGroupMembers.InitVars();
                    }
                }
                // Relation names pair tblConfig_Contact with the user employee attributes table
                // and with tblConfig_ContactGroupMembers.
                this.tabletblConfig_Contact = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ContactDataTable)(base.Tables["tblConfig_Contact"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Contact != null)) {
                        this.tabletblConfig_Contact.InitVars();
                    }
                }
                // This block runs before the ContactGroup block it relates to. That is harmless,
                // since no table block reads another's field. Relation names pair it with
                // Employee, Contact and ContactGroup.
                this.tabletblConfig_ContactGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ContactGroupMembersDataTable)(base.Tables["tblConfig_ContactGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_ContactGroupMembers != null)) {
                        this.tabletblConfig_ContactGroupMembers.InitVars();
                    }
                }
                // Relation names pair the contact group table with tblConfig_ContactGroupMembers
                // and with tblEnterpriseConfig_Site.
                this.tabletblConfig_ContactGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ContactGroupDataTable)(base.Tables["tblConfig_ContactGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_ContactGroup != null)) {
                        this.tabletblConfig_ContactGroup.InitVars();
                    }
                }
                // Relation names pair tblConfig_COS with tblConfig_Agent, tblConfig_Extension and
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_COS = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_COSDataTable)(base.Tables["tblConfig_COS"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_COS != null)) {
                        this.tabletblConfig_COS.InitVars();
                    }
                }
                // Relation names pair tblConfig_COR with tblConfig_Agent and with
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_COR = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CORDataTable)(base.Tables["tblConfig_COR"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_COR != null)) {
                        this.tabletblConfig_COR.InitVars();
                    }
                }
                // The only relation name that mentions the system options table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_SystemOptions = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_SystemOptionsDataTable)(base.Tables["tblConfig_SystemOptions"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_SystemOptions != null)) {
                        this.tabletblConfig_SystemOptions.InitVars();
                    }
                }
                // The only relation name that mentions the SMDR options table pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblConfig_SMDROptions = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_SMDROptionsDataTable)(base.Tables["tblConfig_SMDROptions"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_SMDROptions != null)) {
                        this.tabletblConfig_SMDROptions.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_DeleteTracking.
                this.tabletblConfig_DeleteTracking = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_DeleteTrackingDataTable)(base.Tables["tblConfig_DeleteTracking"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_DeleteTracking != null)) {
                        this.tabletblConfig_DeleteTracking.InitVars();
                    }
                }
                // Relation names pair tblCCS_Schedule with tblConfig_QueueGroup and with
                // tblCCS_ScheduleEmployeeRelation. It is a different table from tblConfig_Schedule
                // above.
                this.tabletblCCS_Schedule = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblCCS_ScheduleDataTable)(base.Tables["tblCCS_Schedule"]));
                if ((initTable == true)) {
                    if ((this.tabletblCCS_Schedule != null)) {
                        this.tabletblCCS_Schedule.InitVars();
                    }
                }
                // The only relation name that mentions this profile table pairs it with
                // tblConfig_Employee.
                this.tabletblCCS_EmployeeSchedulingProfile = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblCCS_EmployeeSchedulingProfileDataTable)(base.Tables["tblCCS_EmployeeSchedulingProfile"]));
                if ((initTable == true)) {
                    if ((this.tabletblCCS_EmployeeSchedulingProfile != null)) {
                        this.tabletblCCS_EmployeeSchedulingProfile.InitVars();
                    }
                }
                // The only relation name that mentions this payroll table pairs it with
                // tblConfig_Employee.
                this.tabletblCCS_EmployeePayroll = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblCCS_EmployeePayrollDataTable)(base.Tables["tblCCS_EmployeePayroll"]));
                if ((initTable == true)) {
                    if ((this.tabletblCCS_EmployeePayroll != null)) {
                        this.tabletblCCS_EmployeePayroll.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblCCS_Schedule and one with
                // tblConfig_Employee.
                this.tabletblCCS_ScheduleEmployeeRelation = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblCCS_ScheduleEmployeeRelationDataTable)(base.Tables["tblCCS_ScheduleEmployeeRelation"]));
                if ((initTable == true)) {
                    if ((this.tabletblCCS_ScheduleEmployeeRelation != null)) {
                        this.tabletblCCS_ScheduleEmployeeRelation.InitVars();
                    }
                }
                // Relation names pair tblSecurity_Role with the user employee attributes table and
                // with tblEnterpriseConfig_Enterprise.
                this.tabletblSecurity_Role = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblSecurity_RoleDataTable)(base.Tables["tblSecurity_Role"]));
                if ((initTable == true)) {
                    if ((this.tabletblSecurity_Role != null)) {
                        this.tabletblSecurity_Role.InitVars();
                    }
                }
                // No relation name read in this method mentions this decision-tree table, unlike
                // the QueueControlPlan decision-tree table loaded earlier.
                this.tabletblConfig_QueueCondition_DecisionTree = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueCondition_DecisionTreeDataTable)(base.Tables["tblConfig_QueueCondition_DecisionTree"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_QueueCondition_DecisionTree != null)) {
                        this.tabletblConfig_QueueCondition_DecisionTree.InitVars();
                    }
                }
                // The only relation name that mentions this preferences table pairs it with
                // tblConfig_Attributes_User_Employee.
                this.tabletblConfig_Attributes_User_Preferences = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_User_PreferencesDataTable)(base.Tables["tblConfig_Attributes_User_Preferences"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Attributes_User_Preferences != null)) {
                        this.tabletblConfig_Attributes_User_Preferences.InitVars();
                    }
                }
                // The only relation name that mentions tblConfig_Country pairs it with
                // tblConfig_CountryPrefix.
                this.tabletblConfig_Country = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CountryDataTable)(base.Tables["tblConfig_Country"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Country != null)) {
                        this.tabletblConfig_Country.InitVars();
                    }
                }
                // The only relation name that mentions the prefix table pairs it with
                // tblConfig_Country.
                this.tabletblConfig_CountryPrefix = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CountryPrefixDataTable)(base.Tables["tblConfig_CountryPrefix"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_CountryPrefix != null)) {
                        this.tabletblConfig_CountryPrefix.InitVars();
                    }
                }
                // Relation names pair the VWM callflow table with tblConfig_Extension, twice with
                // tblConfig_Queue (the second ending in Queue1), and with
                // tblConfig_VWM_PortGroups, tblConfig_HuntGroup, tblConfig_VWM_ConditionBranches
                // and tblConfig_VWM_CallflowSubroutineMembers.
                this.tabletblConfig_VWM_Callflow = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_CallflowDataTable)(base.Tables["tblConfig_VWM_Callflow"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Callflow != null)) {
                        this.tabletblConfig_VWM_Callflow.InitVars();
                    }
                }
                // The only relation name that mentions the port groups table pairs it with
                // tblConfig_VWM_Callflow.
                this.tabletblConfig_VWM_PortGroups = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_PortGroupsDataTable)(base.Tables["tblConfig_VWM_PortGroups"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_PortGroups != null)) {
                        this.tabletblConfig_VWM_PortGroups.InitVars();
                    }
                }
                // Relation names pair the VWM subroutine table with tblConfig_Queue,
                // tblConfig_VWM_CallbackGlobalProperties, tblConfig_VWM_ConditionBranches and
                // tblConfig_VWM_CallflowSubroutineMembers.
                this.tabletblConfig_VWM_Subroutine = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_SubroutineDataTable)(base.Tables["tblConfig_VWM_Subroutine"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Subroutine != null)) {
                        this.tabletblConfig_VWM_Subroutine.InitVars();
                    }
                }
                // The only relation name that mentions this member table pairs it with
                // tblConfig_VWM_Prompts, whose block comes next.
                this.tabletblConfig_VWM_PromptMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_PromptMembersDataTable)(base.Tables["tblConfig_VWM_PromptMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_PromptMembers != null)) {
                        this.tabletblConfig_VWM_PromptMembers.InitVars();
                    }
                }
                // Relation names pair the prompts table with tblConfig_VWM_PromptMembers,
                // tblEnterpriseConfig_Site and tblConfig_PlayListSongMembers.
                this.tabletblConfig_VWM_Prompts = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_PromptsDataTable)(base.Tables["tblConfig_VWM_Prompts"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Prompts != null)) {
                        this.tabletblConfig_VWM_Prompts.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblConfig_VWM_Rules.
                this.tabletblConfig_VWM_Rules_RoutingRules = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_Rules_RoutingRulesDataTable)(base.Tables["tblConfig_VWM_Rules_RoutingRules"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Rules_RoutingRules != null)) {
                        this.tabletblConfig_VWM_Rules_RoutingRules.InitVars();
                    }
                }
                // Relation names pair the VWM rules table with its RoutingRules and Variables
                // child tables and with tblEnterpriseConfig_Site.
                this.tabletblConfig_VWM_Rules = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_RulesDataTable)(base.Tables["tblConfig_VWM_Rules"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Rules != null)) {
                        this.tabletblConfig_VWM_Rules.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_VWM_Rules, tblConfig_VWM_Variables
                // and tblEnterpriseConfig_Site.
                this.tabletblConfig_VWM_Rules_Variables = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_Rules_VariablesDataTable)(base.Tables["tblConfig_VWM_Rules_Variables"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Rules_Variables != null)) {
                        this.tabletblConfig_VWM_Rules_Variables.InitVars();
                    }
                }
                // Relation names pair the VWM variables table with tblConfig_VWM_Rules_Variables
                // and with tblEnterpriseConfig_Site.
                this.tabletblConfig_VWM_Variables = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_VariablesDataTable)(base.Tables["tblConfig_VWM_Variables"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_Variables != null)) {
                        this.tabletblConfig_VWM_Variables.InitVars();
                    }
                }
                // Relation names pair tblConfig_PlayList with tblConfig_Queue,
                // tblEnterpriseConfig_Node and tblEnterpriseConfig_Site, and with its computer,
                // queue and song member tables.
                this.tabletblConfig_PlayList = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_PlayListDataTable)(base.Tables["tblConfig_PlayList"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_PlayList != null)) {
                        this.tabletblConfig_PlayList.InitVars();
                    }
                }
                // Two relation names mention this member table: one with tblEnterprise_Computer
                // and one with tblConfig_PlayList.
                this.tabletblConfig_PlayListComputerMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_PlayListComputerMembersDataTable)(base.Tables["tblConfig_PlayListComputerMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_PlayListComputerMembers != null)) {
                        this.tabletblConfig_PlayListComputerMembers.InitVars();
                    }
                }
                // Two relation names mention this member table: one with tblConfig_Queue and one
                // with tblConfig_PlayList.
                this.tabletblConfig_PlayListQueueMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_PlayListQueueMembersDataTable)(base.Tables["tblConfig_PlayListQueueMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_PlayListQueueMembers != null)) {
                        this.tabletblConfig_PlayListQueueMembers.InitVars();
                    }
                }
                // Relation names pair this member table with tblConfig_VWM_Prompts,
                // tblConfig_PlayList and tblConfig_Song.
                this.tabletblConfig_PlayListSongMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_PlayListSongMembersDataTable)(base.Tables["tblConfig_PlayListSongMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_PlayListSongMembers != null)) {
                        this.tabletblConfig_PlayListSongMembers.InitVars();
                    }
                }
                // Relation names pair tblConfig_Song with tblConfig_PlayListSongMembers and with
                // tblEnterpriseConfig_Site.
                this.tabletblConfig_Song = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_SongDataTable)(base.Tables["tblConfig_Song"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_Song != null)) {
                        this.tabletblConfig_Song.InitVars();
                    }
                }
                // Relation names pair the hunt group table with tblEnterpriseConfig_Node,
                // tblConfig_VWM_Callflow and tblConfig_HuntGroupMembers.
                this.tabletblConfig_HuntGroup = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_HuntGroupDataTable)(base.Tables["tblConfig_HuntGroup"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_HuntGroup != null)) {
                        this.tabletblConfig_HuntGroup.InitVars();
                    }
                }
                // Two relation names mention this member table: one with tblConfig_Extension and
                // one with tblConfig_HuntGroup.
                this.tabletblConfig_HuntGroupMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_HuntGroupMembersDataTable)(base.Tables["tblConfig_HuntGroupMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_HuntGroupMembers != null)) {
                        this.tabletblConfig_HuntGroupMembers.InitVars();
                    }
                }
                // The only relation name that mentions the holiday table pairs it with
                // tblEnterpriseConfig_Site.
                this.tabletblCCS_Holiday = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblCCS_HolidayDataTable)(base.Tables["tblCCS_Holiday"]));
                if ((initTable == true)) {
                    if ((this.tabletblCCS_Holiday != null)) {
                        this.tabletblCCS_Holiday.InitVars();
                    }
                }
                // Relation names pair this table with tblConfig_Queue and
                // tblConfig_VWM_Subroutine. One more name places it first, before
                // tblEnterpriseConfig_Site.
                this.tabletblConfig_VWM_CallbackGlobalProperties = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_CallbackGlobalPropertiesDataTable)(base.Tables["tblConfig_VWM_CallbackGlobalProperties"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_CallbackGlobalProperties != null)) {
                        this.tabletblConfig_VWM_CallbackGlobalProperties.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_VWM_DBConnection.
                this.tabletblConfig_VWM_DBConnection = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_DBConnectionDataTable)(base.Tables["tblConfig_VWM_DBConnection"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_DBConnection != null)) {
                        this.tabletblConfig_VWM_DBConnection.InitVars();
                    }
                }
                // ApplicationConfigurationSettings is the only table name here without the tbl
                // prefix. The field name is still table plus the table name, and no relation name
                // read below mentions it.
                this.tableApplicationConfigurationSettings = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.ApplicationConfigurationSettingsDataTable)(base.Tables["ApplicationConfigurationSettings"]));
                if ((initTable == true)) {
                    if ((this.tableApplicationConfigurationSettings != null)) {
                        this.tableApplicationConfigurationSettings.InitVars();
                    }
                }
                // Relation names pair the condition branches table with tblConfig_VWM_Callflow,
                // tblConfig_VWM_Subroutine and tblEnterpriseConfig_Site.
                this.tabletblConfig_VWM_ConditionBranches = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_ConditionBranchesDataTable)(base.Tables["tblConfig_VWM_ConditionBranches"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_ConditionBranches != null)) {
                        this.tabletblConfig_VWM_ConditionBranches.InitVars();
                    }
                }
                // Two relation names mention this member table: one with tblConfig_VWM_Callflow
                // and one with tblConfig_VWM_Subroutine.
                this.tabletblConfig_VWM_CallflowSubroutineMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_VWM_CallflowSubroutineMembersDataTable)(base.Tables["tblConfig_VWM_CallflowSubroutineMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_VWM_CallflowSubroutineMembers != null)) {
                        this.tabletblConfig_VWM_CallflowSubroutineMembers.InitVars();
                    }
                }
                // Relation names pair tblConfig_WorkLoad with tblConfig_Employee and with
                // tblEnterpriseConfig_Site.
                this.tabletblConfig_WorkLoad = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_WorkLoadDataTable)(base.Tables["tblConfig_WorkLoad"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_WorkLoad != null)) {
                        this.tabletblConfig_WorkLoad.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_WorkLoadMediaType.
                this.tabletblConfig_WorkLoadMediaType = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_WorkLoadMediaTypeDataTable)(base.Tables["tblConfig_WorkLoadMediaType"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_WorkLoadMediaType != null)) {
                        this.tabletblConfig_WorkLoadMediaType.InitVars();
                    }
                }
                // Two relation names mention this member table: one with tblEnterprise_Computer
                // and one with tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_NodeMembers = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeMembersDataTable)(base.Tables["tblEnterpriseConfig_NodeMembers"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_NodeMembers != null)) {
                        this.tabletblEnterpriseConfig_NodeMembers.InitVars();
                    }
                }
                // The only relation name that mentions tblEnterpriseConfig_Endpoint pairs it with
                // tblEnterpriseConfig_Node.
                this.tabletblEnterpriseConfig_Endpoint = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EndpointDataTable)(base.Tables["tblEnterpriseConfig_Endpoint"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Endpoint != null)) {
                        this.tabletblEnterpriseConfig_Endpoint.InitVars();
                    }
                }
                // No relation name read in this method mentions tblEnterpriseConfig_SIPEndpoint,
                // although one does mention the Endpoint table just above.
                this.tabletblEnterpriseConfig_SIPEndpoint = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_SIPEndpointDataTable)(base.Tables["tblEnterpriseConfig_SIPEndpoint"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_SIPEndpoint != null)) {
                        this.tabletblEnterpriseConfig_SIPEndpoint.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_Employee and one with
                // tblConfig_Queue.
                this.tabletblConfig_AgentPreannounce = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentPreannounceDataTable)(base.Tables["tblConfig_AgentPreannounce"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AgentPreannounce != null)) {
                        this.tabletblConfig_AgentPreannounce.InitVars();
                    }
                }
                // Relation names pair the SIP node attributes table with tblEnterpriseConfig_Node
                // and with tblEnterprise_Gateway, whose block comes next.
                this.tabletblEnterpriseConfig_Node_Attributes_SIP = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_Node_Attributes_SIPDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SIP"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterpriseConfig_Node_Attributes_SIP != null)) {
                        this.tabletblEnterpriseConfig_Node_Attributes_SIP.InitVars();
                    }
                }
                // The only relation name that mentions tblEnterprise_Gateway pairs it with the SIP
                // node attributes table.
                this.tabletblEnterprise_Gateway = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterprise_GatewayDataTable)(base.Tables["tblEnterprise_Gateway"]));
                if ((initTable == true)) {
                    if ((this.tabletblEnterprise_Gateway != null)) {
                        this.tabletblEnterprise_Gateway.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_WarningReason.
                this.tabletblConfig_WarningReason = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_WarningReasonDataTable)(base.Tables["tblConfig_WarningReason"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_WarningReason != null)) {
                        this.tabletblConfig_WarningReason.InitVars();
                    }
                }
                // No relation name read in this method mentions tblConfig_ScoringStopTerm.
                this.tabletblConfig_ScoringStopTerm = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ScoringStopTermDataTable)(base.Tables["tblConfig_ScoringStopTerm"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_ScoringStopTerm != null)) {
                        this.tabletblConfig_ScoringStopTerm.InitVars();
                    }
                }
                // Relation names pair tblConfig_AlarmConfig with tblConfig_Employee and with the
                // alarm items, sharing and status tables.
                this.tabletblConfig_AlarmConfig = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AlarmConfigDataTable)(base.Tables["tblConfig_AlarmConfig"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AlarmConfig != null)) {
                        this.tabletblConfig_AlarmConfig.InitVars();
                    }
                }
                // The only relation name that mentions this table pairs it with
                // tblConfig_AlarmConfig.
                this.tabletblConfig_AlarmConfigItems = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AlarmConfigItemsDataTable)(base.Tables["tblConfig_AlarmConfigItems"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AlarmConfigItems != null)) {
                        this.tabletblConfig_AlarmConfigItems.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_AlarmConfig and one
                // with tblConfig_Employee.
                this.tabletblConfig_AlarmSharing = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AlarmSharingDataTable)(base.Tables["tblConfig_AlarmSharing"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AlarmSharing != null)) {
                        this.tabletblConfig_AlarmSharing.InitVars();
                    }
                }
                // Two relation names mention this table: one with tblConfig_AlarmConfig and one
                // with tblConfig_Employee.
                this.tabletblConfig_AlarmStatus = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AlarmStatusDataTable)(base.Tables["tblConfig_AlarmStatus"]));
                if ((initTable == true)) {
                    if ((this.tabletblConfig_AlarmStatus != null)) {
                        this.tabletblConfig_AlarmStatus.InitVars();
                    }
                }
                // Last table block, and no relation name mentions this lookup table. Execution
                // reaches the relation reads that follow only if no cast above threw.
                this.tabletblLookup_AlarmFieldsByDeviceType = ((global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblLookup_AlarmFieldsByDeviceTypeDataTable)(base.Tables["tblLookup_AlarmFieldsByDeviceType"]));
                if ((initTable == true)) {
                    if ((this.tabletblLookup_AlarmFieldsByDeviceType != null)) {
                        this.tabletblLookup_AlarmFieldsByDeviceType.InitVars();
                    }
                }
                // From here on, relation fields are filled. Each field is named relation plus the
                // relation name and is read from this.Relations by that exact string, with no cast
                // and no null check. The DataRelationCollection string indexer returns null for an
                // unknown name, so a missing relation leaves its field null without an error.
                // These reads ignore initTable and the table fields, so they run the same whether
                // or not any table was found.
                this.relationtblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_AccountCode_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"];
                this.relationtblConfig_COR_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_COR_tblConfig_Agent_fk_constraint"];
                this.relationtblConfig_COS_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_COS_tblConfig_Agent_fk_constraint"];
                // Same two table names as
                // relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint, told apart only
                // by the 1 before _fk_constraint. Swapping the two strings would swap which field
                // holds which relation.
                this.relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"];
                // Both halves of this relation name are tblConfig_Agent, so the name pairs the
                // table with itself.
                this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_Agent_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Agent_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"];
                // Differs from relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint
                // only by the 1. The two are separate entries in Relations and separate fields.
                this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"];
                this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"];
                this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"];
                this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"];
                // Second relation named for Exchange_Response and the Chat queue attributes,
                // marked by the trailing 1. The string has to match the registered name exactly.
                this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"];
                this.relationtblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint"];
                this.relationtblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint"];
                this.relationtblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"];
                // Second relation named for Exchange_Response and the SMS queue attributes. The
                // SMS_Queue read sits between the two Exchange_Response ones, and the order of
                // these reads does not matter.
                this.relationtblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
                this.relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint = this.Relations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
                this.relationtblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint = this.Relations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
                // Second relation named for Schedule and the Mitai queue attributes. The
                // QueueControlPlan relation read sits between the two.
                this.relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint = this.Relations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"];
                this.relationtblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint = this.Relations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint"];
                this.relationtblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint = this.Relations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"];
                this.relationtblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint = this.Relations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"];
                this.relationtblConfig_WorkLoad_tblConfig_Employee_fk_constraint = this.Relations["tblConfig_WorkLoad_tblConfig_Employee_fk_constraint"];
                // This name pairs tblConfig_Employee with itself.
                this.relationtblConfig_Employee_tblConfig_Employee_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Employee_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"];
                this.relationtblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"];
                this.relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint = this.Relations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"];
                this.relationtblConfig_COS_tblConfig_Extension_fk_constraint = this.Relations["tblConfig_COS_tblConfig_Extension_fk_constraint"];
                this.relationtblEnterprise_Computer_tblConfig_Extension_fk_constraint = this.Relations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"];
                this.relationtblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"];
                // Second Node-to-Extension relation name, with a trailing 1. It fills its own
                // field, separate from
                // relationtblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint.
                this.relationtblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"];
                this.relationtblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"];
                this.relationtblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint = this.Relations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"];
                this.relationtblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"];
                this.relationtblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"];
                // The name joins the web callback queue table to the voice callback group members
                // table. Lookup is by this exact string, so it must stay as registered, web part
                // first.
                this.relationtblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"];
                // The counterpart of the name above: the voice callback queue table joined to the
                // web callback group members table, again matched by exact string.
                this.relationtblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"];
                this.relationtblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"];
                this.relationtblConfig_Schedule_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"];
                this.relationtblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"];
                this.relationtblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint"];
                this.relationtblConfig_PlayList_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"];
                // Second callflow-to-queue relation name, with a trailing 1. It fills a field
                // separate from relationtblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint.
                this.relationtblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint"];
                // This name pairs tblConfig_Queue with itself.
                this.relationtblConfig_Queue_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Queue_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"];
                this.relationtblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint"];
                this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"];
                // Second Queue-to-QueueControlPlan relation name, marked by the trailing 1.
                this.relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"];
                this.relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint = this.Relations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"];
                this.relationtblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint = this.Relations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"];
                // Here the exclusion-days list table comes first in the name, ahead of
                // tblConfig_Schedule. The field name keeps that same order.
                this.relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint = this.Relations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint"];
                this.relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint = this.Relations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_Team_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Team_fk_constraint"];
                this.relationtblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"];
                this.relationtblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"];
                this.relationtblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint = this.Relations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"];
                this.relationtblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint = this.Relations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"];
                this.relationtblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint = this.Relations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"];
                this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint = this.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"];
                this.relationtblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint = this.Relations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"];
                this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint = this.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"];
                this.relationtblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"];
                this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint = this.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"];
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"];
                // Second of three DigitPatterns-to-SubscriberPlan relation names. Together with
                // the plain name and the one ending in 2, it fills three distinct fields.
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"];
                // Third DigitPatterns-to-SubscriberPlan relation name. Removing or renaming a
                // relation in Relations would leave only the matching one of these three fields
                // null.
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"];
                this.relationtblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint = this.Relations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint"];
                this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint = this.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint"];
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"];
                // Second of three DigitPatterns-to-CarrierPlan relation names, in the same plain,
                // 1 and 2 pattern as the subscriber plan names above.
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"];
                // Third DigitPatterns-to-CarrierPlan relation name.
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"];
                this.relationtblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint = this.Relations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"];
                // This name pairs tblConfig_CA_DigitPatterns with itself.
                this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"];
                this.relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint = this.Relations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"];
                this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint = this.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"];
                this.relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint = this.Relations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"];
                this.relationtblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint = this.Relations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"];
                this.relationtblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint = this.Relations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"];
                this.relationtblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint = this.Relations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint"];
                this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint = this.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint"];
                this.relationtblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint = this.Relations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"];
                this.relationtblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint = this.Relations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"];
                this.relationtblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint = this.Relations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"];
                this.relationtblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint = this.Relations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"];
                // The Site and Enterprise names appear here and again further down with the table
                // names reversed. Those are distinct strings, so each lands in its own field.
                this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"];
                this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"];
                // This name pairs tblEnterpriseConfig_Node with itself.
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"];
                this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"];
                // Second of three AuditCalls-to-Node relation names, marked by the 1.
                this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint = this.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"];
                // Third AuditCalls-to-Node relation name, marked by the 2. Each of the three reads
                // is independent and may come back null on its own.
                this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint = this.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"];
                this.relationtblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"];
                this.relationtblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint"];
                this.relationtblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
                this.relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = this.Relations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"];
                this.relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = this.Relations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"];
                // Reverse of the Site-then-Enterprise name read earlier. Both fields are filled,
                // and neither depends on the other.
                this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"];
                // Reverse of the Site-then-Node name read earlier, kept as its own field.
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"];
                this.relationtblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint"];
                this.relationtblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint"];
                this.relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint = this.Relations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"];
                this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint = this.Relations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"];
                this.relationtblConfig_Attributes_User_Employee_tblConfig_Contact_fk_constraint = this.Relations["tblConfig_Attributes_User_Employee_tblConfig_Contact_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint"];
                this.relationtblConfig_Contact_tblConfig_ContactGroupMembers_fk_constraint = this.Relations["tblConfig_Contact_tblConfig_ContactGroupMembers_fk_constraint"];
                this.relationtblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint = this.Relations["tblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_COS_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_COR_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"];
                this.relationtblConfig_QueueGroup_tblCCS_Schedule_fk_constraint = this.Relations["tblConfig_QueueGroup_tblCCS_Schedule_fk_constraint"];
                this.relationtblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint = this.Relations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"];
                this.relationtblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint = this.Relations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"];
                this.relationtblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint = this.Relations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"];
                this.relationtblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint = this.Relations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"];
                this.relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint = this.Relations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"];
                this.relationtblConfig_Country_tblConfig_CountryPrefix_fk_constraint = this.Relations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"];
                this.relationtblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"];
                this.relationtblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint = this.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"];
                this.relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint = this.Relations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"];
                this.relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint = this.Relations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"];
                this.relationtblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint = this.Relations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"];
                this.relationtblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint = this.Relations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"];
                this.relationtblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"];
                this.relationtblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"];
                this.relationtblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint = this.Relations["tblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint"];
                this.relationtblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"];
                this.relationtblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint = this.Relations["tblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_Song_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Song_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"];
                this.relationtblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"];
                this.relationtblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"];
                this.relationtblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint = this.Relations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"];
                this.relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"];
                this.relationtblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint"];
                this.relationtblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"];
                this.relationtblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"];
                this.relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"];
                this.relationtblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint = this.Relations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint"];
                this.relationtblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint"];
                this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"];
                this.relationtblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint = this.Relations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_AlarmConfig_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"];
                this.relationtblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint = this.Relations["tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint"];
                this.relationtblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint = this.Relations["tblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint"];
                this.relationtblConfig_Employee_tblConfig_AlarmSharing_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint"];
                this.relationtblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint = this.Relations["tblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint"];
                // Last relation read. Once it runs, every relation field assigned in this method
                // reflects this.Relations as it stands, even where a table lookup above returned
                // null, because the relation reads never consult the table fields.
                this.relationtblConfig_Employee_tblConfig_AlarmStatus_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AlarmStatus_fk_constraint"];
            }
        }
}

#pragma warning restore 1591
