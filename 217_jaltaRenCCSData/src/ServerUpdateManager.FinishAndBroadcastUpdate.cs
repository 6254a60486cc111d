/*
 * Completes the client's current data update. It checks the server connection, records pending
 * employee/date changes, and marks conflicts against updates other clients have broadcast. It then
 * enqueues the update on the server and waits for permission before writing the changes to the
 * database. After a successful write it broadcasts to the other clients, sends any adherence
 * message and raises resummarize events. All methods share the static m_currentUpdate, which must
 * be set before finishServerUpdate runs. The remoting callbacks at the end fill
 * m_serverUpdateQueue and set the wait handles that enqueueUpdateToServer and
 * broadcastServerUpdate block on.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Manages locking the client application and sending updates to the server's soap listener
    /// </summary>
    public static partial class ServerUpdateManager
    {
        #region Internal Methods
        
		/// <summary>
		/// Returns true only when the update reached the database. The early connection-test
		/// failure returns false without calling CancelServerUpdate. Every later failure deletes
		/// this client's pending-change rows and calls CancelServerUpdate with a message before
		/// returning false. On success m_currentUpdate is cleared and server synchronization
		/// resumes.
		/// </summary>
		private static bool finishServerUpdate()
		{
		    if (m_currentUpdate == null)
		    {
		        throw new Exception("No server update has been created.");
		    }

		    // Listeners are removed first, so later changes to the data tables made while
		    // finishing are not picked up as part of the update.
		    if (m_dataTableListenersActive)
            {
                removeDataTableListeners();
            }

            OnBeginServerUpdate(m_currentUpdate.UpdateType);

            bool logAdditionalWarnings = false;
            // TryParse leaves the flag false when the setting is missing or is not a boolean, so
            // the extra recurrence logging is opt-in.
            bool.TryParse(ConfigurationManager.AppSettings["LogAdditionalRecurrenceWarnings"],
                          out logAdditionalWarnings);
            if (logAdditionalWarnings)
            {
                LogPotentialRecurrenceWarnings();
            }

            // The connection is tested before any pending-change rows are written, so an
            // unreachable server leaves nothing to clean up.
            if (!m_remoteMessenger.TestServerConnection(String.Format("About to enqueue data update '{0}'.", m_currentUpdate.ID)))
            {
                return false;
            }

            // The stack trace is kept so sendToDatabase can log where the update was finished
            // from, both at verbose level and when re-enabling constraints fails.
            m_finishServerUpdateStackTrace = Environment.StackTrace;

            // The five ChangeMultiple types use the larger mass-update timeout; every other type
            // uses the normal one.
            int serverTimeout = m_serverUpdateTimeout;
			if (m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNet ||
				m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNewSchedule ||
				m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffSameSchedule ||
				m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOnSameNet ||
				m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOnNet)
				serverTimeout = m_serverMassUpdateTimeout;

			// The enqueue wait covers every attempt. For example, a 30000 ms server timeout and 3
			// attempts give a 90000 ms wait for the send-to-database signal.
			int timeout = serverTimeout*m_updateAttempts;

			// Building the update string can throw, and that is only logged, so verbose logging
			// never stops the update.
			if (isLoggingVerboseLevel())
			{
				try
				{
					Logger.Log(Level.All, m_currentUpdate.GetDataUpdateString());
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, new Token("HandledEx"), ex.Message);
				}
			}



            // The result holds the IDs of other clients whose pending changes overlap this
            // update's employees and dates. It is empty when nothing was modified.
            List<Guid> conflictLists = GetPendingChagesConflicts();


            if (conflictLists.Count > 0)
            {
				// When GetClientsStatus reports true for the conflicting clients, this update is
				// abandoned. Otherwise their pending rows are deleted and this client proceeds.
				// Because GetClientsStatus returns false on an exception, a failed status query
				// also leads to the deletion.
				if (GetClientsStatus(conflictLists))
				{
				    Logger.Log(Level.All, "GetPendingChagesConflicts has conflictedClients.");
					CancelServerUpdate(false, jaltaRen.CCS.Data.Strings.MessageUpdateFailedPendingChanges);
					return false;
				}
				RemoteDataAccessManager.DeletePendingChanges(conflictLists);
			}

            try
            {
                // A SqlException while recording this client's pending changes removes whatever
                // this client already inserted, then cancels the update.
                InsertPendingChages();
            }
            catch (SqlException ex)
            {
                Logger.Log(Level.Error, new Token("HandledEx"), ex.Message);
                RemoteDataAccessManager.DeletePendingChanges(new List<Guid> { m_currentUpdate.ClientID });
                CancelServerUpdate(false, jaltaRen.CCS.Data.Strings.MessageUpdateFailedPendingChanges);
                return false;
            }
            
			// The same lock guards m_remoteMessenger_ServerUpdateBroadcast, which enqueues updates
			// from other clients on a remoting thread. Each queued update not yet applied locally
			// is checked for conflicts with this one.
			lock (m_serverUpdateQueue)
			{
				foreach(DataUpdate item in m_serverUpdateQueue)
				{
					m_currentUpdate.MarkConflicts(item);
				}
			}

			if (m_currentUpdate.UpdateType == DataUpdateType.EmployeePortal && hasEmployeePortalConflict(m_currentUpdate as DataRowUpdate))
			{
                ((DataRowUpdate)m_currentUpdate).markAllOperationsAsAvailabilityConflict();
			}
            
            // The builder is only filled on the conflict path, so OnEndServerUpdate below always
            // receives an empty message.
            StringBuilder conflictMessageBuilder = new StringBuilder();

			if (m_currentUpdate.HasConflicts)
			{
			    // These two update types get the singular conflict message; all other types get
			    // the plural one.
			    if (
			        (m_currentUpdate.UpdateType == DataUpdateType.AgentScheduleManagement)
			        ||
			        (m_currentUpdate.UpdateType == DataUpdateType.TimeEventManagement)
			        )
			    {
			        conflictMessageBuilder.Append(Strings.MessageConflictOperation);
			    }
			    else
			    {
					conflictMessageBuilder.Append(Strings.MessageConflictOperations);
			    }
                

				RemoteDataAccessManager.DeletePendingChanges(new List<Guid>{m_currentUpdate.ClientID});
                CancelServerUpdate(false, conflictMessageBuilder.ToString());

				return false;
			}

            // Waits up to the combined timeout for the server to allow the database write.
            if(!enqueueUpdateToServer(timeout))
			{
                RemoteDataAccessManager.DeletePendingChanges(new List<Guid>{m_currentUpdate.ClientID});
                CancelServerUpdate(false, Strings.MessageUpdateFailedServer);
				return false;
			}

		    // Once sendToDatabase returns false, the update is cancelled here with the generic
		    // failure message, so the block below only runs after a successful write.
		    bool fetchFromDB = sendToDatabase();
		    if (!fetchFromDB)
		    {
                RemoteDataAccessManager.DeletePendingChanges(new List<Guid> { m_currentUpdate.ClientID });
                CancelServerUpdate(false, Strings.MessageUpdateFailed);
                return false;
		    }

			if(fetchFromDB)
			{
                // Managed not to broadcast if this client is the only client
                if (ClientRemoteMessenger.GetNumberOfClients() > 1 && !broadcastServerUpdate(m_currentUpdate, serverTimeout))
                {
                    Logger.Log(Level.Error, new Token("HandledEx"), "Failed to broadcast update '{0}'",
                               m_currentUpdate.ID);
                }

                // This client's pending-change rows are removed only after the broadcast attempt.
                RemoteDataAccessManager.DeletePendingChanges(new List<Guid>{m_currentUpdate.ClientID});
                
                // The adherence message may have been set by sendToDatabase. It is sent only when
                // non-trivial and is cleared either way so it cannot leak into the next update.
                if (m_adherenceEngineMessage != null && !m_adherenceEngineMessage.IsTrivialMessage)
				{
					m_remoteMessenger.SendAdherenceEngineMessage(m_adherenceEngineMessage);
				}

				m_adherenceEngineMessage = null;

				if (UndoManager.CurrentlyLogging)
				{
					UndoManager.EndLoggingUserAction();
				}

				m_deletedDataRowLookup.Clear();

                OnEndServerUpdate(m_currentUpdate.UpdateType, Strings.CaptionConflictDetected, conflictMessageBuilder.ToString());

                // If we're licensed for Adherence and if we aren't turned off by preference,
				// determine whether or not we have changed anything in the past and would
				// require resummarization.  If so, raise the ChangeRequiresADResummarize event.
				if (IsLicensedForAdherence)
				{
					bool requiresResummarizeCheck;
					// Preference 50 controls the resummarize check. A value that does not parse as
					// a boolean enables the check.
					if (!Boolean.TryParse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(50).Value, out requiresResummarizeCheck))
                    {
						requiresResummarizeCheck = true;
                    }

					if (requiresResummarizeCheck)
					{
                        // Uses the server's date rather than the local clock, so "in the past"
                        // matches the server.
                        DateTime today = m_remoteMessenger.GetServerCurrentDateTime().Date;
						if (m_currentUpdate.UpdateType == DataUpdateType.ReassignTimeEvents || 
							m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOnNet ||
							m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNet ||
							m_currentUpdate.UpdateType == DataUpdateType.TimeEventManagementEventsOnly ||
							m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNewSchedule || 
							m_currentUpdate.UpdateType == DataUpdateType.AgentScheduleManagement || 
							m_currentUpdate.UpdateType == DataUpdateType.TimeEventManagement || 
							m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOnSameNet)
						{
							bool isResummarize = false;
							// Conflicting operations are skipped. The first remaining operation
							// that touches a day before today is enough. For example, an embedded
							// event whose ShiftStart is two days ago at 08:00 with a StartDelta of
							// one hour starts before today and triggers resummarization.
							foreach (DataRowOperation operation in m_currentUpdate.DataRowOperations)
							{
								if(operation.IsConflict)
                                    continue;

								if (operation is PrimaryTimeEventOperation)
								{
									PrimaryTimeEventOperation primary = operation as PrimaryTimeEventOperation;
									// Among primary events only scheduled ones count; other event
									// types are ignored here.
									if (primary.EventType == EventType.Scheduled && primary.StartDateTime < today)
									{
										isResummarize = true;
										break;
									}
								}
								else if (operation is EmbeddedTimeEventOperation)
								{
									EmbeddedTimeEventOperation embedded = operation as EmbeddedTimeEventOperation;
									if (embedded.ShiftStart.Add(embedded.StartDelta) < today)
									{
										isResummarize = true;
										break;
									}
								}
							}
							if (isResummarize)
							{
								OnDataChangeRequiresResummarize();
							}
						}
						else if (m_currentUpdate.UpdateType == DataUpdateType.RunACDDataSchedulerTask)
						{
							OnDataChangeRequiresResummarize();
						}
						else if (m_currentUpdate.UpdateType == DataUpdateType.AddCallStaffingProfileData || m_currentUpdate.UpdateType == DataUpdateType.AddRequirementData)
						{
							// The flag was set by sendToDatabase for these two types and is reset
							// after raising the event, so one change raises it once.
							if (m_requiresReSummarize)
							{
								OnDataChangeRequiresResummarize();
                                m_requiresReSummarize = false;
							}
						}
					}
				}
			}

		    m_currentUpdate = null;
            UnsuspendServerSychronization();

		    return fetchFromDB;
        }
        

		/// <summary>
		/// Attempts the enqueue up to m_updateAttempts times, sleeping 50 ms between failures. A
		/// failure on the last attempt returns false without waiting on the signal. After an
		/// accepted enqueue, the signal is set locally when the connection test passes. Otherwise
		/// only m_remoteMessenger_SendChangesToDatabaseSignalled sets it. The return value is
		/// whether it was set within the timeout.
		/// </summary>
		private static bool enqueueUpdateToServer(int timeoutMilliseconds)
		{
			bool success = false;

            UpdateParameters updateParams = new UpdateParameters()
            {
                UpdateID = m_currentUpdate.ID,
                ClientID = ClientRemoteMessenger.ClientID,
                TimeoutMilliseconds = timeoutMilliseconds
            };

			bool remoteMessengerFound = false;
			// When m_updateAttempts is zero or less the loop body never runs, and the method goes
			// straight to the connection test and wait.
			for (int i = 1; i <= m_updateAttempts; i++)
			{
				try
				{	
                    m_remoteMessenger.EnqueueUpdateToServer(updateParams);
				    remoteMessengerFound = true;
				}
				catch (Exception ex)
				{
                    Logger.Log(Level.Error, new Token("HandledEx"), "In enqueueUpdateToServer Exception:{0}", ex.ToString());
                    if (i < m_updateAttempts)
					{
                        Logger.Log(Level.Error, new Token("HandledEx"), "Failed to enqueue update '{0}'. Trying again", m_currentUpdate.ID);
                        Thread.Sleep(50);
					}
					else
					{
						return false;
					}
				}

				if (remoteMessengerFound) break;				
			}
                
            if (m_remoteMessenger.TestServerConnection(DateTime.Now.ToString()))
            {
                m_currentUpdateSignalledForSendToDB.Set();
            }

            // Returns false on timeout. finishServerUpdate then deletes the pending rows and
            // cancels with the server failure message.
            success = m_currentUpdateSignalledForSendToDB.WaitOne(timeoutMilliseconds, false);
            
            if (!success)
            {
                Logger.Log(Level.Warning,
                           "m_currentUpdateSignalledForSendToDB timed out in enqueueUpdateToServer() after {0} ms", timeoutMilliseconds);                
            }

		    return success;
		}


        /// <summary>
        /// Skips the remote call and returns an empty list when the update modified no employees.
        /// </summary>
        private static List<Guid> GetPendingChagesConflicts()
        {
            if (m_currentUpdate.GetModifiedEmployeesWithDates().Count > 0)
            {
                return RemoteDataAccessManager.GetPendingChangesConflicts(m_currentUpdate.ClientID, m_currentUpdate.GetModifiedEmployeesWithDates());


            }
            return new List<Guid>();
        }
        /// <summary>
        /// Records this client's modified employees with dates on the server so other clients can
        /// detect overlaps. Nothing is inserted when the set is empty.
        /// </summary>
        private static void InsertPendingChages()
        {
            if (m_currentUpdate.GetModifiedEmployeesWithDates().Count > 0)
            {
                RemoteDataAccessManager.InsertPendingChanges(m_currentUpdate.ClientID, m_currentUpdate.GetModifiedEmployeesWithDates());
            }
        }
        
        /// <summary>
        /// Broadcasts the update so that all connected Apps get a copy
        /// </summary>
        /// <param name="update">The update.</param>
        /// <param name="timeoutSeconds">The timeout seconds.</param>
        private static bool broadcastServerUpdate(DataUpdate update, int timeoutSeconds)
        {
            bool success = false;
     
            for (int i = 0; i < m_updateAttempts; i++)
            {
                Thread broadcastingThread = new Thread(()=>attemptBroadcastUpdateThreadMethod(update));
                broadcastingThread.IsBackground = true;
                broadcastingThread.Name = "Attempt broadcast server update Thread";
                broadcastingThread.Start();

                success = m_currentUpdateBroadcasted.WaitOne(timeoutSeconds);

                if (success) break;

                Logger.Log(Level.Warning, "m_currentUpdateBroadcasted timed out after {0} ms on update {1}", timeoutSeconds, m_currentUpdate.UpdateType);
                broadcastingThread.Abort();

                Thread.Sleep(50);
            }

            return success;
        }

        /// <summary>
        /// Attempts the broadcast update thread method.
        /// </summary>
        /// <param name="update">The update.</param>
        private static void attemptBroadcastUpdateThreadMethod(DataUpdate update)
        {
            try
            {
                m_remoteMessenger.BroadcastUpdate(update);
                m_currentUpdateBroadcasted.Set();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

		/// <summary>
		/// Any exception is logged and reported as false, which finishServerUpdate treats as
		/// "conflicting clients may be overridden".
		/// </summary>
		private static bool GetClientsStatus(List<Guid> clientID)
		{
            try
            {
                return m_remoteMessenger.GetClientsStatus(clientID);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
		}
		/// <summary>
		/// Writes the current update according to its runtime type and returns true only when a
		/// branch completes. An update of any other type, or an ActivateDeactivateScheduleUpdate
		/// with conflicts, returns false. Exceptions caught at the outer level keep success at
		/// whatever value it had when thrown.
		/// </summary>
		private static bool sendToDatabase()
		{
			bool success = false;

		    try
		    {
		        // For staffing-profile and requirement data, whether resummarization is needed is
		        // decided before the write, from the server date and any cascading or mass
		        // deletes. ImportActivityData always requires it.
		        if (m_currentUpdate.UpdateType == DataUpdateType.AddCallStaffingProfileData || m_currentUpdate.UpdateType == DataUpdateType.AddRequirementData)
		        {
                    DateTime serverCurrentDateTime = m_remoteMessenger.GetServerCurrentDateTime();
					//Checking requirement effect of resummarization.
		            m_requiresReSummarize = RemoteDataAccessManager.RequiresResummarize(serverCurrentDateTime.Date, m_currentUpdate.CascadingOrMassPrimaryDeletes, m_currentUpdate.CascadingOrMassEmbeddedDeletes);
		        }
                else if (m_currentUpdate.UpdateType == DataUpdateType.ImportActivityData)
                {
                    //Always force reload in case of Activity data for issue BAR#15 on redmine
                    m_requiresReSummarize = true;
                }
                
                #region TimeEvents
                if(m_currentUpdate is DataRowUpdate)
		        {
		            // Constraints on ConfigurationData are switched off while operations are
		            // applied one by one, so intermediate states do not throw. They are switched
		            // back on after the changes are accepted.
		            SchedulingData.Instance.ConfigurationData.EnforceConstraints = false;
                    try
                    {
                        if (m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNewSchedule
						|| m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNet
						)
                        {
                            // Only the two ChangeMultipleOff types use a bulk transaction.
                            m_bulkTransactions = new TimeEventBulkTransaction();
                        }
                            
                        foreach (DataRowOperation operation in m_currentUpdate.DataRowOperations)
                        {
                            updateDatabase(operation);
                        }

                        if(m_bulkTransactions != null)
                        {
                            m_bulkTransactions.ExecuteBulkDBTransactions();

                            DataRowOperation[] resyncOperations = m_bulkTransactions.ModifyOperations;

                            // The field is cleared before the resync operations are replayed
                            // through updateDatabase, and the finally block clears it again on
                            // every exit path.
                            m_bulkTransactions = null;

                            foreach(DataRowOperation resyncOperation in resyncOperations)
                            {
                                updateDatabase(resyncOperation);
                            }
                        }
                    }
		            catch (InvalidConstraintException ex)
		            {
                        Logger.Log(Level.Error, new Token("HandledEx"), "ConstraintException. Because data have been modified but did not update.ServerUpdateManager.sendToDatabase() line 1135\n, {0},\n {1}", ex.Message, ex.StackTrace);
		                return false;
		            }
                    catch (ConstraintException ex)
                    {
                        Logger.Log(Level.Error, new Token("HandledEx"), "ConstraintException. Because data have been modified but did not update.ServerUpdateManager.sendToDatabase() line 1135\n, {0},\n {1}", ex.Message, ex.StackTrace);
                        return false;
                    }
		            catch (Exception ex)
		            {
		                Logger.Log(Level.Error, new Token("HandledEx"), "Exception is from ServerUpdateManager.sendToDatabase() line 1135\n" + ex.Message, ex);
                        return false;
		            }
		            finally
		            {
		                m_bulkTransactions = null;
		            }

				    SchedulingData.Instance.TimeEventData.AcceptChanges();
                    success = true;
                    try
                    {
                        // Re-enabling constraints validates all rows. If that fails, each error
                        // row is logged with its table, primary key values and row error, plus the
                        // stored stack trace, and the method returns false even though success was
                        // already set.
                        SchedulingData.Instance.ConfigurationData.EnforceConstraints = true;
                    }
                    catch (ConstraintException ex)
                    {
                        // The data tables in scheduling.xsd seem to have some typing issue that cause the resetting of EnforceConstraints fail
                        // So log the detail for further analysis
                        StringBuilder message = new StringBuilder("Failed to enable constraints on ConfigurationData after data sent to DB");
                        message.Append(Environment.NewLine)
                            .Append(ex.Message)
                            .Append(Environment.NewLine);
                        foreach (DataTable table in SchedulingData.Instance.ConfigurationData.Tables)
                        {
                            foreach (DataRow row in table.GetErrors())
                            {
                                message.Append(table.TableName).Append(" : ");
                                foreach (DataColumn primaryColumn in table.PrimaryKey)
                                {
                                    message.Append(row[primaryColumn]).Append(" ");
                                }
                                message.Append(": ").Append(row.RowError).Append(Environment.NewLine);
                            }
                        }
                        Logger.Log(Level.Error, new Token("HandledEx"), message.ToString() + "\n" + ex.Message);

                        Logger.Log(Level.Error, m_finishServerUpdateStackTrace);

                        return false;
                    }
		        }
                else if(m_currentUpdate is MassDeleteUpdate)
                {
                    MassDeleteUpdate massDeleteUpdate = m_currentUpdate as MassDeleteUpdate;
                    // The mass delete runs on the server for this client over the date range,
                    // schedule, event types and recurring flag; the local time event data is then
                    // accepted as is.
                    RemoteDataAccessManager.ExecuteMassDelete(m_remoteMessenger.ClientID,
                                                              massDeleteUpdate.StartDateTime,
                                                              massDeleteUpdate.EndDateTime,
                                                              massDeleteUpdate.ScheduleID,
                                                              massDeleteUpdate.EventTypesArray,
                                                              massDeleteUpdate.DeleteRecurring);
                    SchedulingData.Instance.TimeEventData.AcceptChanges();
                    success = true;
                }
                else if (m_currentUpdate is ActivateDeactivateScheduleUpdate)
                {
                    ActivateDeactivateScheduleUpdate activateDeactivateUpdate = m_currentUpdate as ActivateDeactivateScheduleUpdate;
                    if (!((DataUpdate)activateDeactivateUpdate).HasConflicts)
                    {
                        if (activateDeactivateUpdate.IsActivating)
                        {
                            activateSchedule(activateDeactivateUpdate.ScheduleID, activateDeactivateUpdate.OverrideShiftsInOtherSchedules, false);
                        }
                        else
                        {
                            deactivateSchedule(activateDeactivateUpdate.ScheduleID, false);
                        }
                        // This message is read and sent by finishServerUpdate after a successful
                        // write.
                        m_adherenceEngineMessage = new AdherenceEngineMessage(false, false, true);
                        SchedulingData.Instance.TimeEventData.AcceptChanges();
                        success = true;
                    }
                }
                else if (m_currentUpdate is TimeEventCollisionsDeleteUpdate)
                {
                    RemoteDataAccessManager.RemovePrimaryTimeEventsCollisions();
                    SchedulingData.Instance.TimeEventData.AcceptChanges();
                    success = true;
                    
                }
                #endregion
		        
				// Check for time event collisions so we can try to figure out what happened
				if (m_currentUpdate.UpdateType == DataUpdateType.TimeEventManagementEventsOnly || m_currentUpdate.UpdateType == DataUpdateType.ChangeMultipleOffNet)
				{
					// Only these two update types are checked. A true result means a collision
					// exists, so the recurrence dump, if any, is logged and the write is reported
					// as failed.
					if (SchedulingData.Instance.ValidateDatabaseAgainstTimeEventCollisions(false))
					{
                        if(RecurrenceManager.LogDump != null)
                        Logger.Log(Level.Error, new Token("HandledEx"), RecurrenceManager.LogDump.ToString());
                        Logger.Log(Level.Error, new Token("HandledEx"), "A Time Event collision was detected in the database after this update.");
				        return false;
					}
				}

				if (Logger.Detailed.AllowLog(Level.All))
				{   
				    Logger.Log(Level.All, m_finishServerUpdateStackTrace);
                    Logger.Log(Level.All, getCurrentServerDataRowUpdateString());
				}

				// At this point, there should not be changes pending with the TimeEventData object
				bool hasPendingChanges = false;

				if (SchedulingData.Instance.TimeEventData.HasChanges())
				{
					foreach (DataTable table in SchedulingData.Instance.TimeEventData.Tables)
					{
						foreach (DataRow row in table.Rows)
						{
							if (row.RowState != DataRowState.Unchanged)
							{
								string shortMessge = "TimeEventData should not have any changes after sending changes to the DB.";
								StringBuilder longMessage = new StringBuilder(table.TableName).Append(Environment.NewLine);
								foreach (object keyItem in (object[])getDataRowKeys(row).Keys)
								{
									longMessage.Append("[").Append(keyItem.ToString()).Append("]").Append(Environment.NewLine);
								}
								Logger.Log(Level.Warning, "{0} {1}", shortMessge, longMessage.ToString());
								if (!hasPendingChanges) hasPendingChanges = true;
							}
						}
					}
					SchedulingData.Instance.TimeEventData.AcceptChanges();
				}

				// Check for changes in ConfigurationData
				if (SchedulingData.Instance.ConfigurationData.HasChanges())
				{
					foreach (DataTable table in SchedulingData.Instance.ConfigurationData.Tables)
					{
						foreach (DataRow row in table.Rows)
						{
							if (row.RowState != DataRowState.Unchanged)
							{
								string shortMessge = "ConfigurationData should not have any changes after sending changes to the DB.";
								StringBuilder longMessage = new StringBuilder(table.TableName).Append(Environment.NewLine);
								foreach (object keyItem in (object[])getDataRowKeys(row).Keys)
								{
									longMessage.Append("[").Append(keyItem.ToString()).Append("]").Append(Environment.NewLine);
								}
								Logger.Log(Level.Warning, "{0} {1}", shortMessge, longMessage.ToString());
								if (!hasPendingChanges) hasPendingChanges = true;
							}
						}
					}
					SchedulingData.Instance.ConfigurationData.AcceptChanges();
				}
                
			}
			catch (Exception exception)
			{
			    // Remembers whether the outer exception came from the server, then logs only the
			    // innermost exception. The server-exception event receives the outer exception.
			    bool serverException = exception is ServerException;
			    Exception lastException = exception;

			    while (exception.InnerException != null)
				{
				    exception = exception.InnerException;
				}
                               
                Logger.Log(buildServerUpdateException(exception));

			    if (serverException)
			    {
			        OnSendChangesToDatabaseException(lastException);
			    }
			}

			return success;
		}

        #region Remoting

        /// <summary>
        /// A thread method to send Data changes to database
        /// </summary>
        private static void m_remoteMessenger_SendChangesToDatabaseSignalled(Guid updateID)
        {
            Logger.Log(Level.Debug, "m_remoteMessenger_SendChangesToDatabaseSignalled called for updateID '{0}'", updateID);

            if (m_currentUpdate == null)
            {
                Logger.Log(Level.Error, "This client has no current update.");
            }
            else if (m_currentUpdate.ID != updateID)
            {
                Logger.Log(Level.Error, "This update does not match this app's pending current updateID '{0}'", m_currentUpdate.ID);
            }

            // If we're still waiting for this client update to be copied from database to server, signal
            // that it is ok to start.
            if (m_currentUpdate != null && m_currentUpdate.ID == updateID)
            {
                m_currentUpdateSignalledForSendToDB.Set();
            }
        }

        /// <summary>
        /// Returns false when no detailed logger is configured, so callers can test verbosity
        /// without a null check.
        /// </summary>
        private static bool isLoggingVerboseLevel()
        {
            bool isVerbose = false;
            if (Logger.Detailed != null)
            {
                isVerbose = Logger.Detailed.AllowLog(Level.All);
            }
            return isVerbose;
        }

        /// <summary>
        /// A thread method to broadcast server update has been completed
        /// </summary>
        /// <param name="update"></param>
        private static void m_remoteMessenger_ServerUpdateBroadcast(DataUpdate update)
        {
            if(update == null)
            {
                Logger.Log(Level.Debug, "Calling m_remoteMessenger_ServerUpdateBroadcast  for geting Client status");
                return;
            }

            Logger.Log(Level.Debug, "Calling m_remoteMessenger_ServerUpdateBroadcast  for updateID '{0}'", update.ID);
            try
            {
                if (isLoggingVerboseLevel())
                {
                    Logger.Log(Level.All, update.GetDataUpdateString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message);
            }

            if (update.ClientID == m_remoteMessenger.ClientID)
            {
                Logger.Log(Level.Error, "Client received his own update '{0}'", update.ID);
                return;
            }

            lock (m_serverUpdateQueue)
            {
                m_serverUpdateQueue.Enqueue(update);                
                m_serverUpdateEnqueued.Set();
            }
        }

		/// <summary>
		/// Adds the portal message to its queue and sets the handle so the consumer of that queue
		/// wakes up.
		/// </summary>
		private static void m_remoteMessenger_MessageFromEmployeePortal(EmployeePortalMessage message)
		{
			m_employeePortalMessageQueue.Add(message);
			m_employeePortalMessageEnqueued.Set();
		}

        #endregion

        #endregion
    }
}
