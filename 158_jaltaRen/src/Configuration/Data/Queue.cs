/*
 * Wraps SQL Server stored procedures for queue configuration behind two data-access classes. Queue
 * maps the base class's generic actions to queue procedures. Before an add or update it checks the
 * dialable number, and it turns a positive integer returned by those procedures into a
 * duplicate-reporting error. It also reads role attributes, agent groups, business-hour profiles
 * and spectrum thresholds, and filters the full queue list in memory. QueueChatRole adds and
 * updates a queue's chat settings and exposes only its read-one action through getStoredProc. All
 * database work goes through the base class's _objCNN connection or its connection string; blank
 * Guids are sent as SQL NULL and most flags as 0 or 1.
 */
using jaltaRen.Lookup;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using jaltaRen.Configuration;
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Data
{
		/// <summary>
		/// Queue data access with group membership from BaseBelongsToGroupData. getMembersOf,
		/// getNonMembersOf, AddToGroup and RemoveFromGroup resolve to queue-group procedures, while
		/// IHasMembersData's getMembers and getNonMembers resolve to agent-group procedures.
		/// </summary>
		public class Queue : BaseBelongsToGroupData, IHasMembersData
		{
				//========================================================
				//== Module/Class:	Queue
				//== Inherits:		BaseBelongsToGroupData
				//== 
				//== Description:	Database access logic for Queue devices.
				//========================================================

				//========================================================
				//== Subroutine:	New -- Contructor
				//==
				//== Description:	Accepts the DB connection string which 
				//==				is used to populate an instance 
				//==				variable for later data access.
				//========================================================
        public Queue(string vstrConnString, Guid iSecurityRoleID) : base(vstrConnString)
            {
				//== Specify that Queue devices are protected 
				//== by the device level security mechanisms 
				_bSecurityAppliesToDevice = true;
                // The role id is kept in a base-class field next to the flag set above; how the
                // two are used is decided in the base class.
                _iSecurityRole = iSecurityRoleID;
            }
            /// <summary>
            /// Parameter names shared by AddNew and Update so both send identical names; each must
            /// match the stored procedure's parameter name exactly or the call fails at execution.
            /// </summary>
            const string SPROC_PARAM_NO_HISTORICAL_REPORTING = "@NoHistoricalReporting";
            const string SPROC_PARAM_SHORT_ABD = "@ShortAbd";
            const string SPROC_PARAM_SHORT_TALK = "@ShortTalk";
            const string SPROC_PARAM_SERVICE_LEVEL = "@ServiceLevel";
            const string SPROC_PARAM_DIALABLE = "@Dialable";
            const string SPROC_PARAM_NODE = "@Node";
            const string SPROC_PARAM_NO_REAL_TIME_SCHEDULE = "@ScheduleNoRealTimeTracking";
            /// <summary>
            /// Error codes handed to PFDataException with the offending value as its only argument:
            /// DUP_REPORTING when an add or update procedure returns a positive count, DUP_DIALABLE
            /// when the dialable check reports a conflict.
            /// </summary>
            const int DUP_REPORTING = 11;
            const int DUP_DIALABLE = 35;

				//========================================================
				//== Subroutine:	getStoredProc
				//==
				//== Description:	return the stored procedure name
				//==				that will perform the requested action
				//========================================================
            protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
            {
							// Maps each generic action onto a queue procedure name; the base class
							// calls this to learn which procedure to run for Delete, getAll,
							// getIndividual and the membership actions.
							string functionReturnValue = "";
                switch (vintStoredProc)
                {
                    case BaseDeviceData.enuStoredProcName.Delete:
                        functionReturnValue = "legacy_proc_Config_DeleteQueue";
                        break;
                    case BaseDeviceData.enuStoredProcName.getAll:
                        functionReturnValue = "legacy_proc_Config_getAllQueues";
                        break;
                    case BaseDeviceData.enuStoredProcName.getIndividual:
                        functionReturnValue = "legacy_proc_Config_getIndividualQueue";
                        break;
                    case BaseDeviceData.enuStoredProcName.getMembersOf:
                        functionReturnValue = "legacy_proc_Config_getGroupsQueueIn";
                        break;
                    case BaseDeviceData.enuStoredProcName.getNonMembersOf:
                        functionReturnValue = "legacy_proc_Config_getGroupsQueueNotIn";
                        break;
                    case BaseDeviceData.enuStoredProcName.AddToGroup:
                        functionReturnValue = "legacy_proc_Config_AddQueueToQueueGroup";
                        break;
                    case BaseDeviceData.enuStoredProcName.RemoveFromGroup:
                        functionReturnValue = "legacy_proc_Config_RemoveQueueFromQueueGroup";
                        break;

                    // On a queue, "members" are agent groups, so getMembers and getNonMembers use
                    // agent-group procedures rather than the queue-group ones above.
                    case BaseDeviceData.enuStoredProcName.getMembers:
                        functionReturnValue = "legacy_proc_Config_getAgentGroupsForQueue";
                        break;

                    case BaseDeviceData.enuStoredProcName.getNonMembers:
                        functionReturnValue = "legacy_proc_Config_getAgentGroupsNotForQueue";
                        break;

                    case BaseDeviceData.enuStoredProcName.AddNew:
                        functionReturnValue = "legacy_proc_Config_AddQueue";
                        break;
                    case BaseDeviceData.enuStoredProcName.Update:
                        functionReturnValue = "legacy_proc_Config_UpdateQueue";
                        break;
                    // Any action not listed throws with the action and runtime type in the
                    // message, so an unmapped action fails at once instead of running an
                    // unintended procedure.
                    default:
                        throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + GetType().ToString() + ".");
                }

            return functionReturnValue;
            }

				//========================================================
				//== Subroutine:	AddNew
				//==
				//== Description:	Adds a new Queue device into the DB
				//========================================================

            public Guid AddNew(string vstrName, string vstrReporting, int vintshortAbd, int vintShortTalk, int vintServiceLevel, string vstrDialable, int iServiceLevelGoalPercentage, Guid vintNode, Guid BusinessHourProfileForRealTimeAndReporting, bool ApplyToAllSchedulesForMediaServer, bool GenerateRealTimeStatsDuringBusHoursOnly, int Priority, bool ApplyPriortyOnInterflow, bool vActive)
			{
				// The dialable check runs before anything is written; a true result from
				// ValidateDialableNumber for this number on this node is treated as a conflict and
				// raises DUP_DIALABLE.
				if (DataUtilities.ValidateDialableNumber(vstrDialable, vintNode, _objCNN.ConnectionString))
				{
					throw (new PFDataException(DUP_DIALABLE, new string[] { vstrDialable }));
				}

                // Captures the integer the AddNew procedure returns, which the code reads as a
                // count of reporting-name clashes; it travels in the same array as the input
                // parameters.
                var vReportingCountParam = new SqlParameter();

                vReportingCountParam.Direction = ParameterDirection.ReturnValue;
                vReportingCountParam.SqlDbType = SqlDbType.Int;
                
                // ExecuteSprocAddNew yields the new queue's Guid. A Guid.Empty business-hour
                // profile is sent as DBNull so the column gets NULL rather than an all-zero id.
                // The two schedule flags go as 0 or 1 through the ternary, and Math.Abs leaves
                // those values unchanged. Interflow and active are passed as bool.
                var vintQueueId = DataUtilities.ExecuteSprocAddNew(
                                                                    getStoredProc(BaseDeviceData.enuStoredProcName.AddNew), _objCNN, new  SqlParameter[] {
                        vReportingCountParam,
                        new SqlParameter("@Name", vstrName),
						new SqlParameter("@Reporting", vstrReporting),
						new SqlParameter(SPROC_PARAM_SHORT_ABD,vintshortAbd),
						new SqlParameter(SPROC_PARAM_SHORT_TALK, vintShortTalk),
						new SqlParameter(SPROC_PARAM_SERVICE_LEVEL, vintServiceLevel),
						new SqlParameter(SPROC_PARAM_DIALABLE, vstrDialable),
						new SqlParameter(SPROC_PARAM_NODE, vintNode),
                        // Check for Blank BusinessHours
                        new SqlParameter("@BusinessHourProfileForRealTimeAndReporting",
                                           RuntimeHelpers.GetObjectValue(Interaction.IIf(BusinessHourProfileForRealTimeAndReporting.Equals(Guid.Empty), DBNull.Value, BusinessHourProfileForRealTimeAndReporting))),

                        new SqlParameter("@ServiceLevelGoalPercentage", iServiceLevelGoalPercentage),
                        new SqlParameter("@ApplyToAllSchedulesForMediaServer", System.Math.Abs((ApplyToAllSchedulesForMediaServer == true ? 1 : 0))),
                        new SqlParameter("@GenerateRealTimeStatsDuringBusHoursOnly", System.Math.Abs((GenerateRealTimeStatsDuringBusHoursOnly == true ? 1 : 0))),
                        new SqlParameter("@Priority", Priority),
                        new SqlParameter("@Interflow", ApplyPriortyOnInterflow),
                        new SqlParameter("@isActive", vActive)
                        
                    });

                // Checked only after the procedure has returned: a return value of 1 or more
                // throws DUP_REPORTING with the reporting string and the new id is not returned,
                // while 0 lets the id through.
                if (Conversions.ToBoolean(Operators.ConditionalCompareObjectGreater(vReportingCountParam.Value, 0, true)))
				{
					throw (new PFDataException(DUP_REPORTING, new string[] { vstrReporting }));
				}

                return vintQueueId;
            }

				//========================================================
				//== Subroutine:	Update
				//==
				//== Description:	Updates a Queue device in the DB
				//========================================================
            public void Update(string vstrName, Guid vintID, string vstrReporting, int vintshortAbd, int vintShortTalk, int vintServiceLevel, string vstrDialable, Guid vintNode, Guid BusinessHourProfileForRealTimeAndReporting, int iServiceLevelGoalPercentage, bool ApplyToAllSchedulesForMediaServer, bool GenerateRealTimeStatsDuringBusHoursOnly, int Priority, bool ApplyPriortyOnInterflow, bool vActive)
			{
				// Reads the stored row so the dialable check runs only when the number changes.
				// The compare is a text compare. For example, stored "4001" with "4001" passed
				// skips the check, so the queue's own number is not reported as a conflict; "4002"
				// triggers it. When no row is found, the check is skipped.
				DataTable objTmpDt = getIndividual(vintID);
                if (objTmpDt.Rows.Count > 0 &&
					Conversions.ToBoolean(Operators.ConditionalCompareObjectNotEqual(objTmpDt.Rows[0]["Dialable"], vstrDialable, true)))
				{
					if (DataUtilities.ValidateDialableNumber(vstrDialable, vintNode, _objCNN.ConnectionString))
					{
						throw (new PFDataException(DUP_DIALABLE, new string[] { vstrDialable }));
					}
				}

                // Same return-value capture as in AddNew; here it is appended at the end of the
                // parameter array.
                var vReportingCountParam = new SqlParameter();

                vReportingCountParam.Direction = ParameterDirection.ReturnValue;
                vReportingCountParam.SqlDbType = SqlDbType.Int;
                
                // Runs the update without reading a result set; the return-value parameter is
                // filled by the call and examined below. The business-hour profile follows the
                // same empty-to-NULL rule as AddNew.
                DataUtilities.ExecuteSprocNoReturn(getStoredProc(BaseDeviceData.enuStoredProcName.Update), ref _objCNN, new SqlParameter[] {
                        // Check for Blank BusinessHours
                        new SqlParameter("@BusinessHourProfileForRealTimeAndReporting", RuntimeHelpers.GetObjectValue(Interaction.IIf(BusinessHourProfileForRealTimeAndReporting.Equals(Guid.Empty), DBNull.Value, BusinessHourProfileForRealTimeAndReporting))),
                        new SqlParameter("@ID", vintID),
						new SqlParameter("@Name", vstrName),
						new SqlParameter("@Reporting", vstrReporting),
						new SqlParameter(SPROC_PARAM_SHORT_ABD, vintshortAbd),
						new SqlParameter(SPROC_PARAM_SHORT_TALK, vintShortTalk),
						new SqlParameter(SPROC_PARAM_SERVICE_LEVEL, vintServiceLevel),
						new SqlParameter(SPROC_PARAM_DIALABLE, vstrDialable),
						new SqlParameter(SPROC_PARAM_NODE, vintNode),
                        new SqlParameter("@ServiceLevelGoalPercentage", iServiceLevelGoalPercentage),
                        new SqlParameter("@ApplyToAllSchedulesForMediaServer", System.Math.Abs((ApplyToAllSchedulesForMediaServer== true ? 1: 0))),
                        new SqlParameter("@GenerateRealTimeStatsDuringBusHoursOnly", System.Math.Abs((GenerateRealTimeStatsDuringBusHoursOnly == true ? 1 : 0))),
                        new SqlParameter("@Priority", Priority),
                        new SqlParameter("@Interflow", ApplyPriortyOnInterflow),
                        new SqlParameter("@isActive", vActive),
                        vReportingCountParam
                    });

                // Same rule as AddNew: a positive return value throws DUP_REPORTING, this time
                // after the update procedure has already run.
                if (Conversions.ToBoolean(Operators.ConditionalCompareObjectGreater(vReportingCountParam.Value, 0, true)))
				{
					throw (new PFDataException(DUP_REPORTING, new string[] { vstrReporting }));
				}
			}
        	
        	public DataTable getBusinessHourProfileForRealTimeAndReporting(Guid vintID)
			{
				return DataUtilities.ExecuteSproc("legacy_proc_Config_getQueueBusinessHourProfileForRealTimeAndReportingSchedule", ref _objCNN, new SqlParameter("@ID", vintID));
			}
        
            /// <summary>
            /// Picks the per-media attribute procedure for the role, and any other role throws. It
            /// builds the command by hand on _objCNN and returns null, not an empty table, when the
            /// queue has no row for that role, so callers must check for null.
            /// </summary>
            public DataTable getQueueRole(QueueRoles venuRole, Guid vintQueueID)
			{
				DataTable objDT = null;
                string strSQL = null;
                switch (venuRole)
                {
                    case QueueRoles.VIEWGLO_VOICE:
                        strSQL = "legacy_proc_Config_getQueueMitaiAttributes";
                        break;
                    case QueueRoles.VIEWGLO_CHAT:
                        strSQL = "legacy_proc_Config_getQueueChatAttributes";
                        break;
                    case QueueRoles.VIEWGLO_EMAIL:
                        strSQL = "legacy_proc_Config_getQueueExchangeAttributes";
                        break;
                    case QueueRoles.VIEWGLO_FAX:
                        strSQL = "legacy_proc_Config_getQueueFaxAttributes";
                        break;
                    default:
                        throw new Exception("Queue Role Not supported.");
                }
                var ObjCmd = new SqlCommand();
                var objDTTemp = new DataTable();

                ObjCmd.Connection = _objCNN;
                ObjCmd.CommandText = strSQL;
                ObjCmd.CommandType = CommandType.StoredProcedure;
                ObjCmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = vintQueueID;
                // _objDA is a class-level field: it is overwritten here and cleared after Fill, so
                // any adapter stored there before this call is gone afterwards.
                _objDA = new SqlDataAdapter();
                _objDA.SelectCommand = ObjCmd;

                ////--- Fill the data table with the items that are in this queue
                _objDA.Fill(objDTTemp);

                ObjCmd = null;
                _objDA = null;

                // An empty result is reported as null so a caller can tell that the role is not
                // configured for this queue.
                if (objDTTemp.Rows.Count > 0)
                {
                    //--- Return the role data
                    objDT = objDTTemp;
                }
                else
                {
                    objDT = null;
                }

                return objDT;
			}

            /// <summary>
            /// Agent groups tied to the queue, via the procedure mapped for getMembers.
            /// </summary>
            public DataTable getMembers(Guid vintID)
			{
				return DataUtilities.ExecuteSproc(getStoredProc(BaseDeviceData.enuStoredProcName.getMembers), ref _objCNN, new SqlParameter("@ID", vintID));
			}
		
            public DataTable getNonMembers(Guid vintID)
			{
				return DataUtilities.ExecuteSproc(getStoredProc(BaseDeviceData.enuStoredProcName.getNonMembers), ref _objCNN, new SqlParameter("@ID", vintID));
			}

            /// <summary>
            /// Returns the spectrum threshold rows for one queue through a fixed procedure name.
            /// </summary>
            public DataTable getQueueSpectrums(Guid vintQueueID)
			{
				return DataUtilities.ExecuteSproc("legacy_proc_Config_getQueueSpectrums", ref _objCNN, new SqlParameter("@ID", vintQueueID));
			}
        	
            public void UpdateQueueSpectrum(Guid vintQueueID, int vintSpectrumType, int vintThreshHold_1, int vintThreshHold_2, int vintThreshHold_3, int vintThreshHold_4, int vintThreshHold_5, int vintThreshHold_6, int vintThreshHold_7, int vintThreshHold_8, int vintThreshHold_9, int bApplyToAllQueues)
			{
				DataUtilities.ExecuteSproc("legacy_proc_Config_UpdateQueueSpectrum", ref _objCNN, new SqlParameter("@QueueID", vintQueueID), new SqlParameter("@SpectrumType", vintSpectrumType), new SqlParameter("@ThreshHold_1", vintThreshHold_1), new SqlParameter("@ThreshHold_2", vintThreshHold_2), new SqlParameter("@ThreshHold_3", vintThreshHold_3), new SqlParameter("@ThreshHold_4", vintThreshHold_4), new SqlParameter("@ThreshHold_5", vintThreshHold_5), new SqlParameter("@ThreshHold_6", vintThreshHold_6), new SqlParameter("@ThreshHold_7", vintThreshHold_7), new SqlParameter("@ThreshHold_8", vintThreshHold_8), new SqlParameter("@ThreshHold_9", vintThreshHold_9), new SqlParameter("@ApplyToAllQueues", System.Math.Abs(bApplyToAllQueues)));
			}
        
            /// <summary>
            /// Same parameter set and flag handling as UpdateQueueSpectrum, sent to the add
            /// procedure; no id is returned.
            /// </summary>
            public void AddQueueSpectrum(Guid vintQueueID, int vintSpectrumType, int vintThreshHold_1, int vintThreshHold_2, int vintThreshHold_3, int vintThreshHold_4, int vintThreshHold_5, int vintThreshHold_6, int vintThreshHold_7, int vintThreshHold_8, int vintThreshHold_9, int bApplyToAllQueues)
			{
				DataUtilities.ExecuteSproc("legacy_proc_Config_AddQueueSpectrum", ref _objCNN, new SqlParameter("@QueueID", vintQueueID), new SqlParameter("@SpectrumType", vintSpectrumType), new SqlParameter("@ThreshHold_1", vintThreshHold_1), new SqlParameter("@ThreshHold_2", vintThreshHold_2), new SqlParameter("@ThreshHold_3", vintThreshHold_3), new SqlParameter("@ThreshHold_4", vintThreshHold_4), new SqlParameter("@ThreshHold_5", vintThreshHold_5), new SqlParameter("@ThreshHold_6", vintThreshHold_6), new SqlParameter("@ThreshHold_7", vintThreshHold_7), new SqlParameter("@ThreshHold_8", vintThreshHold_8), new SqlParameter("@ThreshHold_9", vintThreshHold_9), new SqlParameter("@ApplyToAllQueues", System.Math.Abs(bApplyToAllQueues)));
			}
        
            /// <summary>
            /// Sets the overflow time on one agent-group membership row, identified by its key
            /// rather than by queue id.
            /// </summary>
            public void UpdateOverFlowTimeForAgentGroup(Guid iAgentGroupMemberShipPkey, int iOverFlowTime)
			{
				DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateAgentGroupOverFlowTime", ref _objCNN, new SqlParameter("@AgentGroupMemberShipPkey", iAgentGroupMemberShipPkey), new SqlParameter("@OverFlowTime", iOverFlowTime));
			}

            /// <summary>
            /// Searches by name, reporting and dialable text. Each non-empty field becomes a LIKE
            /// term, and the terms are joined with AND. The same search type shapes every field.
            /// Matching is done in memory on the full list returned by getAll, not in the database.
            /// </summary>
            public DataTable Find(string vstrName, string vstrReporting, string vstrDialable, SearchType venusearchtype)
			{
                string strFilter = "";

				string strOrigSearchValue = vstrName;
                string strOrigReportingValue = vstrReporting;
                string strOrigDialableValue = vstrDialable;
				bool bname = false;
                bool bDialable = false;
                bool bReporting = false;
                bool bFirst = true;


				// An empty name drops the field from the filter; CompareString treats a null
				// string as empty, so null is dropped too.
				if (!Operators.CompareString(strOrigSearchValue, "", true).Equals(0))
				{
					bname = true;
					// Anywhere wraps the value in %, Ending prefixes %, and Beginning appends %.
					// Any other search type leaves the value without wildcards, so LIKE then
					// matches the whole value.
					switch (venusearchtype)
					{
						case SearchType.Anywhere:
							//--- Contains
							strOrigSearchValue = "%" + strOrigSearchValue + "%";
							break;
						case SearchType.Ending:
							//--- Ends with
							strOrigSearchValue = "%" + strOrigSearchValue;
							break;
						case SearchType.Beginning:
							//--- Begins With
							strOrigSearchValue = strOrigSearchValue + "%";
							break;
					}
				}

                // Dialable follows the same empty test and wildcard rules as the name.
                if (!Operators.CompareString(strOrigDialableValue, "", true).Equals(0))
                {
                    bDialable = true;
                    switch (venusearchtype)
                    {
                        case SearchType.Anywhere:
                            //--- Contains
                            strOrigDialableValue = "%" + strOrigDialableValue + "%";
                            break;
                        case SearchType.Ending:
                            //--- Ends with
                            strOrigDialableValue = "%" + strOrigDialableValue;
                            break;
                        case SearchType.Beginning:
                            //--- Begins With
                            strOrigDialableValue = strOrigDialableValue + "%";
                            break;
                    }
                }

                // Reporting follows the same empty test and wildcard rules as the name.
                if (!Operators.CompareString(strOrigReportingValue, "", true).Equals(0))
                {
                    bReporting = true;
                    switch (venusearchtype)
                    {
                        case SearchType.Anywhere:
                            //--- Contains
                            strOrigReportingValue = "%" + strOrigReportingValue + "%";
                            break;
                        case SearchType.Ending:
                            //--- Ends with
                            strOrigReportingValue = "%" + strOrigReportingValue;
                            break;
                        case SearchType.Beginning:
                            //--- Begins With
                            strOrigReportingValue = strOrigReportingValue + "%";
                            break;
                    }
                }

                // Terms are added in the order reporting, name, dialable, and bFirst decides
                // whether AND is needed. Single quotes are doubled so a value such as ab'c stays
                // inside the filter literal.
                if (bReporting == true)
				{
					strFilter = strFilter + " Reporting Like '" + strOrigReportingValue.Replace("'", "''") + "'";
					bFirst = false;
				}
				if (bname == true)
				{
					if (bFirst == true)
					{
						strFilter = strFilter + "  Name Like '" + strOrigSearchValue.Replace("'", "''") + "'";
						bFirst = false;
					}
					else
					{
						strFilter = strFilter + " AND  Name Like '" + strOrigSearchValue.Replace("'", "''") + "'";
					}
				}
                // For example, name "Sales", reporting empty, dialable "40" and Beginning give "
                // Name Like 'Sales%' AND Dialable Like '40%'".
                if (bDialable == true)
                {
                    if (bFirst == true)
                    {
                        strFilter = strFilter + " Dialable Like '" + strOrigDialableValue.Replace("'", "''") + "'";
                        bFirst = false;
                    }
                    else
                    {
                        strFilter = strFilter + " AND Dialable Like '" + strOrigDialableValue.Replace("'", "''") + "'";
                    }
                }


				// The filter is applied only to DefaultView, so the returned table's Rows still
				// holds every queue and callers must read the view. An empty filter shows all
				// rows.
				DataTable objAllItems = getAll();
				objAllItems.DefaultView.RowFilter = strFilter;

				return objAllItems;
			}
    }
    
    
    public class QueueChatRole : BaseDeviceData
    {
        /// <summary>
        /// Parameter names shared by AddNew and Update; they must match the chat-role procedures
        /// exactly.
        /// </summary>
        const string SPROC_PARAM_INTERFLOW_TIME = "@InterflowTime";
        const string SPROC_PARAM_REQUEUE_TIME = "@RequeueTime";
        const string SPROC_PARAM_PRIORITY = "@Priority";
        const string SPROC_PARAM_HOLD_REQUEUE_TIMEOUT = "@HoldRequeueTimeOut";
        const string SPROC_PARAM_NON_AVAILABLE_REQUEUE_TIME = "@NonAvailableRequeueTime";
        const string SPROC_PARAM_INTERFLOW_QUEUE = "@InterflowQueue";
        const string SPROC_PARAM_FKQueue = "@FKQueue";

        /// <summary>
        /// Only passes the connection string on; unlike Queue, it sets no device security flag or
        /// role.
        /// </summary>
        public QueueChatRole(string vstrConnString) : base(vstrConnString)
        {
        }

        public Guid AddNew(int vintInterflowTime, int vintRequeueTime, int vintPriority, int vintHoldRequeueTimeOut, int vintNonAvailableRequeueTime, Guid vintInterflowQueueID, Guid vintFKQueue, string vstrTranscriptMailAddress, Guid vResponseInsideBusinessHours, Guid vResponseOutsideBusinessHours, bool vProvideTranscript, bool ResponseEnabled, string PublicFolderName, string PublicMailAddress, int iMaxRouteToAgent)
        {
            return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddQueueChatRole", _objCNN, new SqlParameter(SPROC_PARAM_INTERFLOW_TIME, vintInterflowTime),
                                                                            new SqlParameter(SPROC_PARAM_REQUEUE_TIME, vintRequeueTime),
                                                                            new SqlParameter(SPROC_PARAM_PRIORITY, vintPriority),
                                                                            new SqlParameter(SPROC_PARAM_HOLD_REQUEUE_TIMEOUT, vintHoldRequeueTimeOut),
                                                                            new SqlParameter(SPROC_PARAM_NON_AVAILABLE_REQUEUE_TIME, vintNonAvailableRequeueTime),
                                                                            new SqlParameter(SPROC_PARAM_INTERFLOW_QUEUE, vintInterflowQueueID),
                                                                            new SqlParameter(SPROC_PARAM_FKQueue, vintFKQueue),
                                                                            new SqlParameter("@FKResponseInsideBusinessHours", RuntimeHelpers.GetObjectValue(Interaction.IIf(vResponseInsideBusinessHours.Equals(Guid.Empty), DBNull.Value, vResponseInsideBusinessHours))),
                                                                            new SqlParameter("@FKResponseOutsideBusinessHours", RuntimeHelpers.GetObjectValue(Interaction.IIf(vResponseOutsideBusinessHours.Equals(Guid.Empty), DBNull.Value, vResponseOutsideBusinessHours))),
                                                                            new SqlParameter("@ProvideTranscript", System.Math.Abs((vProvideTranscript == true ? 1 : 0))),
                                                                            new SqlParameter("@TranscriptMailAddress", vstrTranscriptMailAddress),
                                                                            new SqlParameter("@ResponseEnabled", System.Math.Abs((ResponseEnabled == true ? 1 : 0))),
                                                                            new SqlParameter("@PublicFolderName", PublicFolderName),
                                                                            new SqlParameter("@PublicMailAddress", PublicMailAddress),
                                                                            new SqlParameter("@MaxRouteToAgent", iMaxRouteToAgent));
        }

        public void Update(Guid vintID, int vintInterflowTime, int vintRequeueTime, int vintPriority, int vintHoldRequeueTimeOut, int vintNonAvailableRequeueTime, Guid vintInterflowQueueID, string vstrTranscriptMailAddress, Guid vResponseInsideBusinessHours, Guid vResponseOutsideBusinessHours, bool vProvideTranscript, bool ResponseEnabled, string PublicFolderName, string PublicMailAddress, int iMaxRouteToAgent)
        {
            DataUtilities.ExecuteSproc("legacy_proc_Config_UpdateQueueChatRole", ref _objCNN, new SqlParameter("@ID", vintID),
                                                                new SqlParameter(SPROC_PARAM_INTERFLOW_TIME, vintInterflowTime),
                                                                new SqlParameter(SPROC_PARAM_REQUEUE_TIME, vintRequeueTime),
                                                                new SqlParameter(SPROC_PARAM_PRIORITY, vintPriority),
                                                                new SqlParameter(SPROC_PARAM_HOLD_REQUEUE_TIMEOUT, vintHoldRequeueTimeOut),
                                                                new SqlParameter(SPROC_PARAM_NON_AVAILABLE_REQUEUE_TIME, vintNonAvailableRequeueTime),
                                                                new SqlParameter(SPROC_PARAM_INTERFLOW_QUEUE, vintInterflowQueueID),
                                                                new SqlParameter("@FKResponseInsideBusinessHours", RuntimeHelpers.GetObjectValue(Interaction.IIf(vResponseInsideBusinessHours.Equals(Guid.Empty), DBNull.Value, vResponseInsideBusinessHours))),
                                                                new SqlParameter("@FKResponseOutsideBusinessHours", RuntimeHelpers.GetObjectValue(Interaction.IIf(vResponseOutsideBusinessHours.Equals(Guid.Empty), DBNull.Value, vResponseOutsideBusinessHours))),
                                                                new SqlParameter("@ProvideTranscript", System.Math.Abs((vProvideTranscript == true ? 1 : 0))),
                                                                new SqlParameter("@TranscriptEMailAddress", vstrTranscriptMailAddress),
                                                                new SqlParameter("@ResponseEnabled", System.Math.Abs((ResponseEnabled == true ? 1 : 0))),
                                                                new SqlParameter("@PublicFolderName", PublicFolderName),
                                                                new SqlParameter("@PublicMailAddress", PublicMailAddress),
                                                                new SqlParameter("@MaxRouteToAgent", iMaxRouteToAgent));
        }

        //########################################################################################
        //#### Database Action Logic
        //########################################################################################
        protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
        {
            // Starts as null, and only getIndividual replaces it; that action uses the same
            // procedure as Queue.getQueueRole for the chat role.
            string functionReturnValue = null;
            switch (vintStoredProc)
            {
                case BaseDeviceData.enuStoredProcName.Delete:
                    // Delete and getAll throw NotImplementedException, so base-class paths that
                    // ask for these actions fail here rather than reaching the database.
                    throw (new NotImplementedException("The requested role action will be handled by database triggers, not directly callable via code."));
                case BaseDeviceData.enuStoredProcName.getAll:
                    throw (new NotImplementedException("The requested role action will be handled by database triggers, not directly callable via code."));
                case BaseDeviceData.enuStoredProcName.getIndividual:
                    functionReturnValue = "legacy_proc_Config_getQueueChatAttributes";
                    break;
            }

            // Any action not handled above returns null instead of throwing, unlike
            // Queue.getStoredProc, so a caller using an unmapped action gets no procedure name.
            return functionReturnValue;
        }
    }
}
