/*
 * Turns agent ACD records and agent state changes into rows for three tab-separated tables in the
 * output folder: one row per successful ACD record, one crediting row per state an agent leaves,
 * and one row per agent shift. ProcessRecord must have seen an ACD record before any state change
 * is credited, because every fact row is tied to an ACD record key. Each state change credits the
 * agent's previous state from its start time up to the change, then stores the new state. Shift
 * rows stay in memory until a day end or Close flushes them, and at that point a shift still
 * lacking a logout row gets one from the flush handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    public class AgentStateFactManager
    {
        private DimAgentEventRecordRow lastAgentEventRow;

        /// <summary>
        /// Holds one entry per agent PKey with the state currently being timed. An entry is created
        /// the first time a change is seen for that agent and is never removed.
        /// </summary>
        private Dictionary<Guid, AgentState> agents = new Dictionary<Guid, AgentState>();

        private CSVTableGenerator factAgentEventCreditingTable;
        private CSVTableGenerator dimAgentEventRecordTable;
        private DimAgentShiftTable dimAgentShiftTable;
        /// <summary>
        /// Gives fact row keys whose numbering restarts for each calendar day of the change time;
        /// see GetNextId.
        /// </summary>
        private DailyIncrementingIdGenerator idGenerator = new DailyIncrementingIdGenerator();

        public AgentStateFactManager(string outputFilePath)
        {
            dimAgentEventRecordTable = new CSVTableGenerator("dimAgentEventRecord", Path.Combine(outputFilePath, "dimAgentEventRecord.csv"));
            factAgentEventCreditingTable = new CSVTableGenerator("factAgentEventCrediting", Path.Combine(outputFilePath, "factAgentEventCrediting.csv"));
            dimAgentShiftTable = new DimAgentShiftTable("DimAgentShift", Path.Combine(outputFilePath, "dimAgentShift.csv"));
            // The handler writes into the fact table, which is why Close disposes the shift table
            // before the fact table.
            dimAgentShiftTable.OnShiftFlushing += dimAgentShiftTable_OnShiftFlushing;
        }

        private void dimAgentShiftTable_OnShiftFlushing(object sender, ShiftFlushEventArgs args)
        {
            // MatchingLogoutRecordCreated is set by WriteLogoutFactRow, so a shift whose logout
            // was already credited gets no second logout row here.
            if (!args.Row.MatchingLogoutRecordCreated)
            {
                // Get the dimAgentEventRecord associated with the last emitted record.
                var dimAgentEventRowKey = RecordKeyGenerator.GetRecordKey(LastAcdRecord);

                // This is a temporary state that starts at the shift's logout time, so the
                // computed duration is zero and the agent key is the shift's agent.
                var tempAgentState = new AgentState();
                tempAgentState.Agent = args.Row.OriginalShift.AssocAgent;
                tempAgentState.PKey = tempAgentState.Agent.PKey;
                var dt = args.Row.OriginalShift.Logout;
                tempAgentState.StateStartTime = dt;
                // Peg is false and the credit time is the logout time. WriteLogoutFactRow then
                // sets the shift's flag, so this runs at most once per shift.
                WriteLogoutFactRow(tempAgentState, dimAgentEventRowKey, args.Row.OriginalShift, false, dt);
            }
        }

        private IACDRecord LastAcdRecord { get; set; }

        public void ProcessRecord(IACDRecord record)
        {
            // The record is kept even when it failed, so the state changes that follow are tied to
            // its key although it produced no dimension row.
            LastAcdRecord = record;

            if (record.LastError == ACDRecordReturnCodes.Success)
            {
                lastAgentEventRow = new DimAgentEventRecordRow(record, RecordKeyGenerator.GetRecordKey(record));
                dimAgentEventRecordTable.WriteRow(lastAgentEventRow);
            }
        }

        public void OnAgentStateChanged(AgentStateChangedEventArgs args)
        {
            // State changes that arrive before any ACD record are dropped, because there is no
            // record key to tie them to.
            if (LastAcdRecord == null) return;

            var agentState = GetAgentState(args, LastAcdRecord);

            var dimAgentEventRowKey = RecordKeyGenerator.GetRecordKey(agentState.LastAcdRecord);
            // Order matters here. The previous state is credited using the key of the ACD record
            // stored when that state began, and only after that does Update replace the state,
            // start time and record. For example, a state stored at 10:00:00 with a change at
            // 10:05:30 gives a 330-second row. The first change seen for an agent gives 0 seconds,
            // because its entry starts at that change.
            CreditFactRow(dimAgentEventRowKey, agentState, args);
            agentState.Update(args, LastAcdRecord);
        }

        private void CreditFactRow(ulong dimAgentEventRowKey, AgentState agentState, AgentStateChangedEventArgs args)
        {
            // This is null for non-voice agents and when no shift covers the change time.
            var shift = GetAgentShift(args);
            var agent = args.Agent as VoiceAgent;

            // Need to start the agent shift above if the agent change happened during
            // an outbound call. On top of that, it is possible the agent gets logged
            // out but a callhistory is still being created to close out the call, causing
            // the agent login state to end with 'Work Not Ready' instead of 'Logout'
            //
            // Checking null on the agent instance for the current state is the only way
            // to get past all of the issues involved which include pegging logic and
            // proper agent shift generation.
            if ((agent != null && agent.LoggedIn) || (shift != null && shift.Login == args.CurrentTime))
            {
                // The row is created before the shift update so UpdateAgentShift can stamp the
                // shift id on it. When shift is null, the row is still written, without a shift
                // id.
                var row = CreateFactRow(dimAgentEventRowKey, agentState, args.Peg, args.CurrentTime);

                // This is true only the first time a shift id reaches the shift table, so the
                // login row is written once per shift and ahead of the state row.
                if (UpdateAgentShift(shift, row))
                {
                    // The agent just logged in...
                    AddLoginRecord(args, shift, agentState);
                }

                factAgentEventCreditingTable.WriteRow(row);
            }
            else if (agent != null
                    && !agent.LoggedIn
                    && shift != null
                    && shift.Logout == args.CurrentTime)
            {
                // This means we had agent states but no agent login state,
                // so a logout state is credited instead.
                if (agent.GetOverridingState() == AgentStates.Logout)
                {
                    // Nothing is written when the agent is not logged in and the change time is
                    // not the shift's logout, or when the overriding state is not Logout.
                    WriteLogoutFactRow(agentState, dimAgentEventRowKey, shift, args.Peg, args.CurrentTime);
                }
            }
        }

        private void WriteLogoutFactRow(AgentState agentState, ulong dimAgentEventRowKey,
            VoiceAgentShift shift, bool peg, DateTime currentTime)
        {
            // The row is built like a state row to get its agent and device keys, then overwritten
            // with the fixed state key 0x01, zero duration and zero peg, and timed at the shift's
            // logout.
            var row = CreateFactRow(dimAgentEventRowKey, agentState, peg, currentTime);

            row.AgentStateKey = 0x01;
            row.Duration = 0;
            row.Peg = 0;
            row.TimeKey = shift.Logout.GetTimeKey();
            // Registers the shift if it is new and refreshes its logout time, before the once-only
            // check below.
            UpdateAgentShift(shift, row);
            var dimAgentShiftRow = dimAgentShiftTable.FindShift(shift.AgentShiftId);
            // The flag limits each shift to one logout row, and the flush handler checks the same
            // flag. If no shift row is found, nothing is written.
            if (dimAgentShiftRow != null && !dimAgentShiftRow.MatchingLogoutRecordCreated)
            {
                dimAgentShiftRow.MatchingLogoutRecordCreated = true;
                factAgentEventCreditingTable.WriteRow(row);
            }
        }

        private void AddLoginRecord(AgentStateChangedEventArgs args, VoiceAgentShift shift, AgentState agentState)
        {
            // Uses the latest ACD record's key rather than the agent state's key. The row gets the
            // fixed state key 0x11, zero duration and zero peg, and is timed at the shift's login.
            var row = CreateFactRow(
                    RecordKeyGenerator.GetRecordKey(LastAcdRecord),
                    agentState,
                    args.Peg,
                    args.CurrentTime);

            row.AgentStateKey = 0x11;
            row.Duration = 0;
            row.Peg = 0;
            row.TimeKey = shift.Login.GetTimeKey();
            row.AgentShiftId = shift.AgentShiftId;
            factAgentEventCreditingTable.WriteRow(row);
        }

        private bool UpdateAgentShift(VoiceAgentShift shift, FactAgentEventCreditingRow factRow)
        {
            // Returns false and changes neither argument when either one is null.
            if (shift == null || factRow == null) return false;

            factRow.AgentShiftId = shift.AgentShiftId;

            bool isAdded = false; // Means a new DimAgentShift record has been created

            // Does a linear search by shift id over every shift row held in memory.
            var lastShift = dimAgentShiftTable.FindShift(shift.AgentShiftId);
            if (lastShift == null)
            {
                isAdded = true;

                lastShift = new DimAgentShiftRow();
                lastShift.AgentShiftId = shift.AgentShiftId;
                lastShift.LoginTime = shift.Login;
                dimAgentShiftTable.AddShfit(lastShift);
                lastShift.OriginalShift = shift;
            }

            // Runs on every call, so the shift row always carries the latest logout time the shift
            // reported.
            lastShift.LogoutTime = shift.Logout;
            return isAdded;
        }

        private static VoiceAgentShift GetAgentShift(AgentStateChangedEventArgs args)
        {
            AgentShift tempShift = null;
            var agent = args.Agent as VoiceAgent;
            if (agent != null)
            {
                // The current shift wins. Otherwise the first past shift whose login-to-logout
                // range contains the change time is used, with both ends inclusive.
                if (agent.ShiftStats.CurrentShift != null)
                {
                    tempShift = agent.ShiftStats.CurrentShift;
                }
                else
                {
                    foreach (var oldShift in agent.ShiftStats.Shifts
                                .Where(oldShift => oldShift.Login <= args.CurrentTime
                                                && args.CurrentTime <= oldShift.Logout))
                    {
                        tempShift = oldShift;
                        break;
                    }
                }
            }

            // Yields null when the shift found is not a VoiceAgentShift.
            return tempShift as VoiceAgentShift;
        }

        private FactAgentEventCreditingRow CreateFactRow(ulong dimAgentEventRowKey,
            AgentState agentState, bool peg, DateTime currentTime)
        {
            var row = new FactAgentEventCreditingRow(dimAgentEventRowKey)
            {
                FactAgentEventKey = idGenerator.GetNextId(currentTime),
                AgentKey = agentState.PKey,
                AgentStateKey = (short)agentState.State,
            };

            // Reason codes are copied only for MKB and DND states; rows for other states keep the
            // row's default.
            if (agentState.State == AgentStates.MKB || agentState.State == AgentStates.DND)
            {
                row.AgentStateReasonCodeKey = agentState.ReasonCode;
            }

            var voiceAgent = agentState.Agent as VoiceAgent;
            if (voiceAgent != null)
            {
                // A missing device yields Guid.Empty through GetDeviceKey, not an exception.
                row.MediaServerKey = GetDeviceKey(voiceAgent.MediaServer);
                row.QueueKey = GetDeviceKey(voiceAgent.AssocQueue);
                row.ExtensionKey = GetDeviceKey(voiceAgent.AssocExtn);
                row.MKBReasonKey = GetDeviceKey(agentState.MakeBusyReasonCode);
                row.DNDReasonKey = GetDeviceKey(agentState.DndReasonCode);

                if (voiceAgent.EmployeePKey.HasValue)
                {
                    row.EmployeeKey = voiceAgent.EmployeePKey.Value;
                }
            }

            row.Peg = (short)(peg ? 1 : 0);
            // Whole seconds, truncated by the cast. The date key comes from the change time but
            // the time key comes from the state start. So a state starting at 23:59:50 and
            // credited at 00:00:10 gets 20 seconds, the later day's date key and a 23:59:50 time
            // key.
            row.Duration = (int)(currentTime - agentState.StateStartTime).TotalSeconds;
            row.DateKey = currentTime.GetDateKey();
            row.TimeKey = agentState.StateStartTime.GetTimeKey();
            return row;
        }

        private static Guid GetDeviceKey(Device device)
        {
            if (device == null) return Guid.Empty;
            return device.PKey;
        }

        private AgentState GetAgentState(AgentStateChangedEventArgs args, IACDRecord lastAcdRecord)
        {
            // Only the first call for a PKey creates an entry. Later calls return the existing
            // entry unchanged and leave updating to OnAgentStateChanged.
            if (!agents.ContainsKey(args.Agent.PKey))
            {
                var state = AgentStates.Unknown;
                Agent agent = null;
                if (args.Agent != null)
                {
                    agent = args.Agent;
                    state = agent.GetOverridingState();
                }
                agents[args.Agent.PKey] = new AgentState
                {
                    PKey = args.Agent.PKey,
                    DN = args.Agent.ID,
                    StateStartTime = args.CurrentTime,
                    State = state,
                    Agent = agent,
                    LastAcdRecord = lastAcdRecord,
                };
            }
            return agents[args.Agent.PKey];
        }

        public void DayFinished(DateTime newDay)
        {
            // There shouldn't be any loggedin agents... but if there were and the shift logic
            // did not account for it, then we need to make sure all loggedin agents get a
            // logout credit at the end of the day.
            foreach (var agentState in agents.Values.Where(agentState => agentState.Agent != null
                                                                        && agentState.Agent.LoggedIn))
            {
                // Each agent still logged in gets a synthetic change at one second before midnight
                // of newDay's date, so newDay at 00:00 gives 23:59:59 of the previous day. This
                // credits the open state to the end of that day and restarts timing from 23:59:59.
                OnAgentStateChanged(new AgentStateChangedEventArgs(
                    newDay.Date.AddSeconds(-1),
                    agentState.Agent));
            }

            // After that, shift rows whose logout falls before newDay's date are written, and the
            // flush handler is raised for each one.
            dimAgentShiftTable.FlushActiveShifts(newDay);
        }

        public void Close()
        {
            // The shift table goes first because its Close raises the flush handler, which writes
            // logout rows into the fact table while that table is still open.
            dimAgentShiftTable.Dispose();
            dimAgentEventRecordTable.Dispose();
            factAgentEventCreditingTable.Dispose();
        }

        /// <summary>
        /// Per-agent record of the state being timed: when it started, its reason codes, and the
        /// ACD record current when it began.
        /// </summary>
        private class AgentState
        {
            public Guid PKey { get; set; }
            public string DN { get; set; }
            public AgentStates State { get; set; }
            public DateTime StateStartTime { get; set; }
            public string ReasonCode { get; set; }
            public Agent Agent { get; set; }
            public IACDRecord LastAcdRecord { get; set; }
            public MKBCode MakeBusyReasonCode { get; set; }
            public DNDCode DndReasonCode { get; set; }

            public void Update(AgentStateChangedEventArgs args, IACDRecord lastAcdRecord)
            {
                var newAgent = args.Agent;
                // With a null agent only the record is replaced; the state and its start time stay
                // as they were.
                if (newAgent != null)
                {
                    StateStartTime = args.CurrentTime;
                    State = newAgent.GetOverridingState();
                    var newExtn = newAgent.AssocExtn;
                    // Both codes are cleared first so a code from an earlier MKB or DND state
                    // never carries into the next state. ReasonCode becomes an empty string when
                    // the extension has no matching code.
                    MakeBusyReasonCode = null;
                    DndReasonCode = null;

                    if (newExtn != null
                        && State == AgentStates.MKB
                        && newExtn.MKBCode != null)
                    {
                        ReasonCode = newExtn.MKBCode.ID;
                        MakeBusyReasonCode = newExtn.MKBCode;
                    }
                    else if (newExtn != null
                                && State == AgentStates.DND
                                && newExtn.DNDCode != null)
                    {
                        ReasonCode = newExtn.DNDCode.ID;
                        DndReasonCode = newExtn.DNDCode;
                    }
                    else
                    {
                        ReasonCode = "";
                    }
                }

                LastAcdRecord = lastAcdRecord;
            }

            public override string ToString()
            {
                // The doubled braces print literal braces around the PKey.
                return string.Format("{0} {1} {{{2}}} {3} @ {4}",
                    GetType().Name, DN, PKey, State, StateStartTime);
            }
        }
    }
}
