namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_QueueRow : global::System.Data.DataRow
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTimeSeconds
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InterflowDirectoryNumber
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'InterflowDirectoryNumber\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowOverflowToInterflowBeforeTimeOut
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UnavailableAnswerPointDirectoryNumber
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnavailableAnswerPointDirectoryNumber\' in table \'tblConfig_Queue" +
                                "\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeEventsEnabled
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.ExistsOnPBXColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Queue.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_Queue\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InterflowEnabled
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.InterflowEnabledColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.InterflowEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.isActiveColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.IsRealTimeColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.IsRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Queue.CreatedOnColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Queue.ModifiedOnColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForMitai
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeWorkTimer
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.IncludeWorkTimerColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.IncludeWorkTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassificationCodeMandatory
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WrapUpTimerValue
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_Queue.WrapUpTimerValueColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.WrapUpTimerValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWrapUpTimeEnabled
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ClassificationCodeCancelsWorkTimer
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallbackPlanAbandon
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKCallbackPlanAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallbackPlanAbandon\' in table \'tblConfig_Queue\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.FKCallbackPlanAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueDestinationAbandon
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueDestinationAbandon\' in table \'tblConfig_Queue\' is " +
                                "DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallbackQueueCondition
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallbackQueueCondition\' in table \'tblConfig_Queue\' is D" +
                                "BNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueForWebCallbacks
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackPlanRow tblConfig_VWM_CallbackPlanRow
            {
                get
                {
                    return ((tblConfig_VWM_CallbackPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_CallbackPlan_tblConfig_Queue_fk_constraint"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_CallbackPlan_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowParent
            {
                get
                {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRow
            {
                get
                {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow
            {
                get
                {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKBusinessHourProfileForRealTimeAndReportingNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKBusinessHourProfileForRealTimeAndReportingNull()
            {
                this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowDirectoryNumberNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.InterflowDirectoryNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInterflowDirectoryNumberNull()
            {
                this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnavailableAnswerPointDirectoryNumberNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnavailableAnswerPointDirectoryNumberNull()
            {
                this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull()
            {
                this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull()
            {
                this[this.tabletblConfig_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull()
            {
                this[this.tabletblConfig_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull()
            {
                this[this.tabletblConfig_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull()
            {
                this[this.tabletblConfig_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallbackPlanAbandonNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.FKCallbackPlanAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallbackPlanAbandonNull()
            {
                this[this.tabletblConfig_Queue.FKCallbackPlanAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueDestinationAbandonNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueDestinationAbandonNull()
            {
                this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallbackQueueConditionNull()
            {
                return this.IsNull(this.tabletblConfig_Queue.FKCallbackQueueConditionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallbackQueueConditionNull()
            {
                this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Chat_QueueRow[] GettblConfig_Attributes_Chat_QueueRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_Chat_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_Chat_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow[] GettblConfig_Attributes_Exchange_QueueRowsBytblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_Exchange_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_Exchange_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow[] GettblConfig_Attributes_Exchange_QueueRowsBytblConfig_Queue_tblConfig_Attributes_Exchange_Queue1_fk_constraint()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue1_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_Exchange_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_Exchange_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Fax_QueueRow[] GettblConfig_Attributes_Fax_QueueRowsBytblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_Fax_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_Fax_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Fax_QueueRow[] GettblConfig_Attributes_Fax_QueueRowsBytblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_Fax_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_Fax_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"] == null))
                {
                    return new tblConfig_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"] == null))
                {
                    return new tblConfig_QueueAgentGroupMembersRow[0];
                }
                else
                {
                    return ((tblConfig_QueueAgentGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"] == null))
                {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else
                {
                    return ((tblConfig_QueueControlPlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"] == null))
                {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else
                {
                    return ((tblConfig_QueueControlPlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueGroupMembersRow[] GettblConfig_QueueGroupMembersRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"] == null))
                {
                    return new tblConfig_QueueGroupMembersRow[0];
                }
                else
                {
                    return ((tblConfig_QueueGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueSpectrumsRow[] GettblConfig_QueueSpectrumsRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"] == null))
                {
                    return new tblConfig_QueueSpectrumsRow[0];
                }
                else
                {
                    return ((tblConfig_QueueSpectrumsRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_OCS_QueueRow[] GettblConfig_Attributes_OCS_QueueRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_OCS_Queue_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_OCS_QueueRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_OCS_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_OCS_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_UPiQ_SettingsRow[] GettblConfig_VWM_UPiQ_SettingsRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_VWM_UPiQ_Settings_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_UPiQ_SettingsRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_UPiQ_SettingsRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_VWM_UPiQ_Settings_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListQueueMembersRow[] GettblConfig_PlayListQueueMembersRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"] == null))
                {
                    return new tblConfig_PlayListQueueMembersRow[0];
                }
                else
                {
                    return ((tblConfig_PlayListQueueMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackGlobalPropertiesRow[] GettblConfig_VWM_CallbackGlobalPropertiesRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"] == null))
                {
                    return new tblConfig_VWM_CallbackGlobalPropertiesRow[0];
                }
                else
                {
                    return ((tblConfig_VWM_CallbackGlobalPropertiesRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"])));
                }
            }
        }
    }
}
