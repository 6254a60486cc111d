using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
	public class VoiceAgentShifts : AgentShifts
    {
		#region Constructor

		public VoiceAgentShifts(VoiceAgent agent)  : base(agent)
		{
			Shifts						= new List<AgentShift>();
            PresenceShifts              = new List<AgentShift>(); 
			
			ShiftIntervalData			= new VoiceAgentShiftIntervalDataMgr(agent);
			
            PresenceShiftIntervalData   = new VoiceAgentShiftIntervalDataMgr(agent) 
                                            {ReportingType = AgentShift.ShiftReportingType.Presence};
			
			// Day totals begin at the ACD time of the associated extension when the agent is
			// logged in at that time; otherwise they begin at DateTime.MinValue.
			if( Agent.IsLoggedIn(Agent.ACDTimeByMediaUsingAssocExtn))
			{
                ShiftDayTotals  = new VoiceAgentShiftDayTotals(Agent.ACDTimeByMediaUsingAssocExtn, this);
			}
			else
			{
                ShiftDayTotals  = new VoiceAgentShiftDayTotals(DateTime.MinValue, this); 
			}
		}
		#endregion // class constructor
		#region Public Methods

        /// <summary>
        /// This function handles crediting ACD data to the 
        /// current shift object.
        /// </summary>
        /// <param name="record">The ACD record.</param>
		public void CreditACD(IACDRecord record)
		{
            //log all records needed to keep all movements in correct line state
            IACDFunctionCode functionCode = record.Parser;
            
            if ( functionCode.IsAgentAnsACDEvent || functionCode.IsAgentAnsNetACDEvent)
			{
                // Answer events on a line in any hold state are not counted, so a call coming back
                // from hold is not pegged as a second ACD answer.
                if (!LineIsOnHold(record.Parser.Line))
                {
                    SetACDPegCount(record.Parser.Line, true);
                }
			}
			else if ( functionCode.IsAgentRingingEvent)
			{
				// With ringing included, a ringing event counts both as ringing and as an ACD peg.
				if ( IncludeRinging)
				{
					SetRingingPegCount(record.Parser.Line, true);
					SetACDPegCount(record.Parser.Line,true);
				}
			}
			else if ( functionCode.IsAgentAnsNonACDEvent)
			{
				SetNonACDPegCount(record.Parser.Line, true);
			}	
			else if ( functionCode.IsAgentOutboundEvent)
			{
				SetOutPegCount(record.Parser.Line, true);
				SetOutPegDuration(record.Parser.Line, true);
			
			}
			else if ( IsSetWorktimerEvent(record))
			{
				SetWorktimerPegCount(record.Parser.Line, true);
			}

            else if ( functionCode.IsAgentHoldEvent)
            {
                SetHoldPegCount(record.Parser.Line, true);
            }
			
			// Implied login is tried only with no open shift, a record carrying a usable
			// timestamp, and an event that is not itself a login.
			if ( CurrentShift == null && functionCode.IsEventWithValidDateTime
                && !functionCode.IsAgentLoginEvent) 
			{
				// Check if we're implicitly agent logging in.
                //See if Login/Logout is in same day as current ACD record.
				DateTime lastLI = Agent.LoggedInLoggedOutTime;
				// Starts a shift when the agent shows as logged in but the last login or logout
				// was on another calendar day, or when no login or logout time was ever recorded
				// (MinValue). && binds tighter than ||, so the MinValue test alone is enough.
				if (!IsSameDate(lastLI, record.ACDTime) && Agent.LoggedIn ||
					lastLI.CompareTo(DateTime.MinValue) == 0) // assumes we're logged in for purposes of idling application.
				{    
                    // This is the first record since we seem not to be already logged in. The timestamp
                    // on the record becomes the new login time.
                    //suppres any agent logout events when that agent is a 24hr media server
                    if ((!functionCode.IsAgentLogoutEvent) || AgentIsOn24HourMediaServer())
                    {
                        // The record's own timestamp is kept as the actual login, while the shift
                        // start may be moved earlier by GuessTimeOfImpliedLogin.
                        LastActualLoginTime = record.ACDTime;
                        Login(GuessTimeOfImpliedLogin(record)); // hide the true login back a bit, since this is between the implied login and now.
                    }
				}
                //when on 24 hour media server, the current system time date could be off,
                //therefore this condition should be true
                else if (IsSameDate(lastLI, record.ACDTime) && Agent.LoggedIn && !Agent.IsLoggedIn(record.ACDTime))
                {
                    if ((!functionCode.IsAgentLogoutEvent) || AgentIsOn24HourMediaServer())
                    {
                        //PMC/0905/168 If a user restarts 24 hours after the reset and the reset is not captured.
                        // For users - we cannot be certain that the reset from with in the 
                        // current timeframe for users on 24 hr media server.
                        // we are not able to identify whether a reset/midnight occured during system shut down
                        // specifically during the same day. The reset function - is a batch delete
                        // and the same datetime is used to the date. to be sure that
                        // there is no conflict of persistence we log this information.
                        // we will create a new shift to address this issue.
                        // WCR_PS_-_PMC_need_to_create_new_shift_instead_of_appending_when_reset_is_missed
                        Logger.Log(Level.Info, string.Format( "VoiceAgentShifts.cs CreditACD " +
                            "We appear to have received a Reset during the day. "
                            + "We are creating a new shift for the agent [{0}] for the current events",
                            Agent.ID));
                        LastActualLoginTime = record.ACDTime;
                        Login(GuessTimeOfImpliedLogin(record)); // hide the true login back a bit, since this is between the implied login and now.
                    }
                }
			}

			// Still null here when no shift was open and no implied login happened; the record
			// then only touches the line peg counts.
			if ( CurrentShift != null)
			{
                // this is not a bad thing. Maybe the agent logged out and there are some 
                // trailing ACD TS stamped records in the EasyClassicMgr, maybe records.
                // or the implied logi hasn't happened yet..but soon will.
				CurrentShift.LastAcdTime = record.ACDTime;
			}
        }
        private bool IsSameDate(DateTime loggedInOutDate, DateTime recordDate)
        {
            // Compares calendar dates only; the time of day is ignored.
            return loggedInOutDate.Year == recordDate.Year &&
                loggedInOutDate.Month == recordDate.Month &&
                loggedInOutDate.Day == recordDate.Day;
        }

        /// <summary>
        /// True only when the agent's extension is a VoiceExtn, has the line, and that line is in
        /// ACD, non-ACD or outbound hold. Every other case returns false.
        /// </summary>
        protected bool LineIsOnHold(int lineNumber)
        {
            bool retVal = false;
            VoiceExtn voiceExtn = Agent.AssocExtn as VoiceExtn;

            if (voiceExtn != null)
            {
                if (voiceExtn.Lines.ContainsKey(lineNumber))
                {
                    LineInfo lineInfo = voiceExtn.Lines[lineNumber];

                    if (lineInfo != null)
                    {
                        if ((lineInfo.CurrentLineState == LineStates.ACDHold) ||
                            (lineInfo.CurrentLineState == LineStates.NonACDHold) ||
                            (lineInfo.CurrentLineState == LineStates.OutboundHold))
                        {
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        protected override void  CreateNewCurrentShift(DateTime time)
 		{
			// Unlike presence shifts, the new current shift is not added to Shifts here.
			CurrentShift = new VoiceAgentShift(time, this);		
    	}

		/// <summary>
		/// Process an SMDR Record.
		/// </summary>
		/// <param name="record"></param>
		public void CreditSMDR(ISMDRRecord record)
		{
            // Classification code records carry no call to credit.
            if(record is jaltaRen.BAL.DataAnalysis.Engine.ClassificationCodeRecord)
            {
                return;
            }

			ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);

			if ( smdrRecord == null)
			{
				Logger.Log(Level.Warning, "SMDR Cast Failed: " + record.RecordType.ToString());
				return;
			}

			int duration	= 0; 
			int line		= 0;
			IMedia mediaServer = Agent.MediaServer;

			bool talkTimeOnly = false;

			// The checks run in order ACD, non-ACD, outbound; a record is credited to the first
			// that accepts it. Count goes up only when talkTimeOnly is set, but duration is added
			// whenever the call is external.
			if ( smdrRecord.CreditAnswerACD( Agent, ref talkTimeOnly, ref duration, ref line))
			{
				if ( talkTimeOnly == true)
				{
					if ( IsExternalInboundCall(smdrRecord))
                        ShiftDayTotals.ExternalACDCount++;
				}
				if ( IsExternalInboundCall(smdrRecord))
                    ShiftDayTotals.ExternalACDDuration	+= duration;
                
                // Marks the day totals as changed after any credited call, even when no external
                // count or duration was added.
                ShiftDayTotals.Dirty = true;
			}
			else if ( smdrRecord.CreditAnswerNonACD( Agent, ref talkTimeOnly, ref duration))
			{
				if ( talkTimeOnly == true)
				{
					if ( IsExternalInboundCall(smdrRecord))
						ShiftDayTotals.ExternalNonACDCount++;
				}
                
                if ( IsExternalInboundCall(smdrRecord))
                    ShiftDayTotals.ExternalNonACDDuration	+= duration;

				ShiftDayTotals.Dirty = true;
			}
			else if ( smdrRecord.CreditAnswerOutbound(Agent, mediaServer, ref talkTimeOnly, ref duration))
			{
				if ( talkTimeOnly == true)
				{
					if ( IsExternalOutboundCall(smdrRecord))
						ShiftDayTotals.ExternalOutboundCount++;
				}
                
                if ( IsExternalOutboundCall(smdrRecord))
                    ShiftDayTotals.ExternalOutboundDuration	+= duration;

				ShiftDayTotals.Dirty = true;
			}
		}

		/// <summary>
		/// Validates whether the SMDRRecord is an internal call or a external call.
		/// </summary>
		/// <param name="smdrRecord">SMDRRecord object</param>
		/// <returns></returns>
		private bool IsExternalOutboundCall(ISMDRRecord smdrRecord)
		{
			bool retVal = false;

			// Intra-switch outbound calls count as external only when digits were dialed and
			// either no dial-out prefix is set or the digits begin with it.
			if(smdrRecord.IsExternalOutboundCall)
			{
				if(!smdrRecord.IsIntraSwitchOutboundCall)
				{
					retVal = true;
				}
				else if(smdrRecord.OutboundDigitsDialed.Length > 0)
				{					
					// Throws if the agent's media server is not a VoiceMediaServer or is missing
					// from the device manager's media list.
					VoiceMediaServer mediaServer = (VoiceMediaServer)Agent.DeviceManager.Media[Agent.MediaServer.ID];

					if(mediaServer.PhoneRegionalSettings.DialOutPrefix == null ||
						smdrRecord.OutboundDigitsDialed.StartsWith(mediaServer.PhoneRegionalSettings.DialOutPrefix))
					{
						retVal = true;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// This function returns true if the SMDR record is an External Inbound Call (Non-Internal Call or Intra-Switch with no ANI digits or ANI length greater than 6)
		/// </summary>
		/// <param name="smdrRecord">Reference to SMDR Record being passed.</param>
		/// <returns>true/false</returns>
		private static bool IsExternalInboundCall(ISMDRRecord smdrRecord)
		{	
			if(!smdrRecord.IsInternalCall)
			{
				if(!smdrRecord.IsIntraSwitchInboundCall)
				{
					return true;
				}		
				else if(smdrRecord.IsIntraSwitchInboundCall)
				{
					// Intra-switch inbound calls count as external when there are no ANI digits or
					// at least 7 of them; 1 to 6 digits are treated as internal.
					if(smdrRecord.Parser.ANIDigits.Length <= 0 || 
						smdrRecord.Parser.ANIDigits.Length >= 7)
					{
						return true;
					}
				}
							
			}
			return false;			
		}

		/// <summary>
		/// Given an ACD record that we don't and can't know for certain, guesstimate the 
		/// proper login time.
		/// </summary>
		/// <param name="record"></param>
		/// <returns></returns>
		public DateTime GuessTimeOfImpliedLogin(IACDRecord record)
		{
			DateTime retVal = record.ACDTime;
			 
            // On a 24-hour media server with no earlier shift logging out on this date, the login
            // is moved back to midnight. Example: a record at 09:15 gives a login at 00:00 that
            // day. On any other server the record time is used unchanged.
            if(AgentIsOn24HourMediaServer())
            {
                //log problem shift
                bool AgentHasPreviousShiftLoggedOutOnSameDay = 
                    false;
                foreach(VoiceAgentShift shift in Shifts)
                {
                    // Null entries in Shifts are skipped; only their shift details are logged, and
                    // only when warning level is enabled.
                    if (shift != null) //fix for bug - 5179
                    {
                        if(shift.Logout.Date == retVal.Date)
                        {
                            AgentHasPreviousShiftLoggedOutOnSameDay = 
                                true;
                            break;
                        }
                    }
                    else if (Logger.ShouldLog(Level.Warning)) 
                    {
                        LogShiftDetails("VoiceAgentShifts::GuessTimeOfImpliedLogin(IACDRecord record)");
                    }
                }
                
                //this shift can not be a login shift
                if(!AgentHasPreviousShiftLoggedOutOnSameDay)
                    retVal = retVal.Date;
            }
			return retVal;
		}
		
		/// <summary>
		/// Returns true if the ACD the event is Set WorkTimer or Set MilliKey Event with 844.
		/// </summary>
		/// <param name="acdRecord">ACD Record</param>
		/// <returns>bool value</returns>
		protected bool IsSetWorktimerEvent(IACDRecord acdRecord)
		{
			if(acdRecord.Parser.IsAgentWorktimerEvent)
				return true;
			else if(acdRecord.Parser.IsAgentSetMKBEvent)
				return acdRecord.Parser.Line.ToString() == MKBCode.PFWorkTimerCode;
			else
				return false;
		}

        /// <summary>
        /// Returns the extn that the agent was logged into at the time specified.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public Extn GetExtnByTime(DateTime time)
        {
            Extn extn = null;

            AgentShift shift = GetShiftByTime(time);

            if (shift != null)
                extn = shift.Extn;

            return extn;
        }

        /// <summary>
        /// Returns the extn that the agent was logged into at the beginning of
        /// the time specified + IntervalData.INTERVAL_DURATION.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public Extn GetExtnForTimeInterval(DateTime time)
        {
            Extn extn = null;
            // Rounds down to the start of its interval. Example: with a 15-minute interval, 10:37
            // gives 10:30 to 10:45. Only the Minutes part of the duration is used, so durations of
            // an hour or more are not handled.
            DateTime startTime = new DateTime(time.Year, time.Month, time.Day,
                time.Hour, time.Minute - time.Minute % IntervalData.INTERVAL_DURATION.Minutes, 0);
            DateTime endTime = startTime + IntervalData.INTERVAL_DURATION;

            //find first shift in collection that starts before end and ends after start
            foreach (AgentShift shift in Shifts)
            {
                // The first shift in list order that overlaps the interval wins; later overlapping
                // shifts are not looked at.
                if (shift.LoginHHMM < endTime &&
                    shift.LogoutHHMM >= startTime)
                {
                    extn = shift.Extn;
                    break;
                }
            }

            return extn;
        }

        /// <summary>
        /// Returns true if the agent was logged onto the extn at the specified
        /// time, false otherwise.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="extn"></param>
        /// <returns></returns>
        public bool IsLoggedIn(DateTime time, Extn extn)
        {
            bool retVal = false;
            AgentShift shift = GetShiftByTime(time);

            if (shift != null)
            {
                if (shift.Extn == extn)
                    retVal = true;
            }

            return retVal;
        }

        protected override void CreateNewPresenceShift(DateTime time)
        {
            CurrentPresenceShift = new VoiceAgentPresenceShift(time, this);
            // Presence shifts are added to the list here, when they are created.
            PresenceShifts.Add(CurrentPresenceShift);
        }
		#endregion // Public methods
    }
}
