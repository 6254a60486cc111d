using System;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        private readonly System.Collections.Generic.Dictionary<short, System.Guid> mMediaServerIdToPkeyMap = new System.Collections.Generic.Dictionary<short, System.Guid>();

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public ApplicationData() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
            this.InitExpressions();
        }

        public ApplicationData(bool correctConstraints)
            : this() {
            if (correctConstraints) {
                SetConstraintDeleteBehavior(
                    global::System.Data.Rule.SetNull,
                    relationtblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint,
                    relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint,
                    relationtblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint,
                    relationtblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint,
                    relationtblConfig_Employee_tblConfig_Employee_fk_constraint,
                    relationtblConfig_Queue_tblConfig_Queue_fk_constraint,
                    relationtblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint,
                    relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint);
            }
        }
        
        public global::System.Guid GetMediaServerPkeyFor(short nodeId) {
            lock (this.mMediaServerIdToPkeyMap) {
                global::System.Guid pkey = global::System.Guid.Empty;
                if (this.mMediaServerIdToPkeyMap.ContainsKey(nodeId)) {
                    return this.mMediaServerIdToPkeyMap[nodeId];
                }
                var nodeWithNodeId = this.tblEnterpriseConfig_Node.SelectSingle(this.tblEnterpriseConfig_Node.NodeIDColumn, nodeId) as
                    tblEnterpriseConfig_NodeRow;
                if (nodeWithNodeId != null) {
                    if (!this.mListeningToChanges) {
                        this.mListeningToChanges = true;
                        this.tblEnterpriseConfig_Node.RowChanged += delegate(object sender,
                            global::System.Data.DataRowChangeEventArgs args) {
                                lock (this.mMediaServerIdToPkeyMap) {
                                    this.mMediaServerIdToPkeyMap.Clear();
                                }
                        };
                    }
                    pkey = nodeWithNodeId.Pkey;
                    this.mMediaServerIdToPkeyMap[nodeId] = pkey;
                }
                return pkey;
            }
        }

        public tblEnterpriseConfig_EnterpriseRow GetEnterprise() {
            return (tblEnterpriseConfig_EnterpriseRow)this.tblEnterpriseConfig_Enterprise.Rows[0];
        }

        public System.Collections.Generic.IEnumerable<tblConfig_MakeBusyReasonCodeRow> NonSysemMakeBusyCodes() {
            sbyte retSbyte;
            return this.tblConfig_MakeBusyReasonCode.Where(delegate(tblConfig_MakeBusyReasonCodeRow makeBusyReason) {
                return sbyte.TryParse(makeBusyReason.Reporting, out retSbyte) && retSbyte >= 0;
            } ).OrderBy(delegate(tblConfig_MakeBusyReasonCodeRow result) {
                    return Convert.ToSByte(result.Reporting);
            } );
        }

        public System.Collections.Generic.IEnumerable<tblConfig_DNDReasonCodeRow> DNDReasonCodes() {
            sbyte retSbyte;
            return this.tblConfig_DNDReasonCode.Where(delegate(tblConfig_DNDReasonCodeRow dndReason) {
                return sbyte.TryParse(dndReason.Reporting, out retSbyte) && retSbyte >= 0;
            } ).OrderBy(delegate(tblConfig_DNDReasonCodeRow result) {
                    return Convert.ToSByte(result.Reporting);
            } );
        }

        public System.Collections.Generic.IList<tblConfig_QueueRow> GetQueuesFor(System.Collections.Generic.IEnumerable<System.Guid> aDeviceIds) {
            var queues = new System.Collections.Generic.List<tblConfig_QueueRow>();

            if (aDeviceIds == null) {
                return queues;
            }

            foreach (var queueId in aDeviceIds) {
                var queue = this.tblConfig_Queue.FindByPkey(queueId);
                if (queue != null) {
                    queues.Add(queue);
                    continue;
                }

                var group = this.tblConfig_QueueGroup.FindByPkey(queueId);
                if (group != null) {
                    queues.AddRange(group.GettblConfig_QueueGroupMembersRows().Where(delegate(tblConfig_QueueGroupMembersRow aRow) {
                        return aRow.tblConfig_QueueRow != null;
                    } ).Select(delegate(tblConfig_QueueGroupMembersRow aRow) {
                        return aRow.tblConfig_QueueRow;
                    } ));
                }
            }

            return queues;
        }

        private static void SetConstraintDeleteBehavior(global::System.Data.Rule deleteBehavior, params global::System.Data.DataRelation[] relations) {
            relations.ForEach(delegate(global::System.Data.DataRelation relation) {
                relation.ChildKeyConstraint.DeleteRule = deleteBehavior;
            } );
        }
    }
}
