using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
	/// <summary>
	/// SX-200 Outgoing station starts here:
	/// ICA starts at 31
	/// form codes
	///CF (17,18): SMDR/TOLL format codes:
	///
	///    20= IB Supervised call
	///    30= IB Unsupervised call
	///    40= OG Unsupervised intra-switch or inter-switch call
	///    60= WATS incoming or intraswitch wat
	///    60= GENERICODE IC call
	///    60= Unsupervised DID(to internal) call
	///    70= no trunk used
	///    80= Outgoing CO, PRU B1, and interswitch calls
	///    80= Unsupervised incoming tie call
	///
	///DC (17,18): SMDR/TOLL disposition codes
	///    First character:
	///        0= called party picked up
	///        1= main attendant
	///        2= alternate attendant
	///        3= non-participating conferee
	///        4= trunk intercepted to
	///        5= called party disconnected
	///        6= calling party picked up phantom end
	///        7= called party not picked up
	///        8= first phantom end loss state stored
	///
	///    Second character:
	///        0=data Call
	///        1= DID or DOD call
	///        2=forced disconnect
	///        3=Tie traffic status override
	///        4=hard held call
	///        5=hunt restriction
	///        6=origination restriction
	///        7=termination restriction
	///
	///    Third character:
	///        0-call not subject to overflow
	///        1-call subject to overflow
	///        2-not used
	///        3-call on busy
	///        4-no-station
	///        5-called party disconnected
	///        6-calling party disconnected
	///        7-error
	///        8-call blocked
	///        9-no VMDN
	///
	///    Fourth character:
	///        0-call was not return call
	///        1-call was first return call
	///        2-call was second return call
	///        3-data not available
	///        4-roll was intercepted with R made
	///        5-roll was unintercepted
	///        6-invalid agent ID
	///        7-logged out agent
	///        8-consult other call
	///        9-consult conference call
	///
	///SK (23,24):Service Observing free fields
	///    0=no service observing display
	///    1=service observing display
	///
	///CR (81,82): Call Restrict category index
	///    E-restricted from network
	///
	///IC starts here at 39
	///AC starts at 37
	///
	/// </summary>
	public class SX200SMDRRecord : SMDRRecord
	{
		/// <summary>
		/// Builds one record from one parsed SMDR line. The three credit flags are fixed to false
		/// here, and Init runs before the ANI formatter is built, so the formatter is created on a
		/// reset record.
		/// </summary>
		public SX200SMDRRecord(MediaServer mediaServer, StatisticMgr deviceMgr, ICallSequencer callSequencer, ISMDRParser Parser)
			: base()
		{
			this.Media = mediaServer;
			this.DeviceMgr = deviceMgr;
			this.CallSequencer = callSequencer;
			this.Parser = Parser;
			// A null media server gives an empty cluster ID, which turns off the crossed-cluster
			// queue reparse in GetDigitDialedDevices.
			this.clusterID = mediaServer != null ? mediaServer.ClusterID : String.Empty;

			this.CreditTransCallsAsACD = false;
			this.CreditExtendedTTAForQueue = false;
			this.CreditInternalAnsByNonAgentAsInterflow = false;

			this.Init();
			this.ANIFormatter = new ANIFormatter(this, deviceMgr);
		}

		private ANIFormatter ANIFormatter { get; set; }

		#region Public Members
		/// <summary>
		/// Always returns true. A caller must read m_LastError to learn whether the record was
		/// analyzed.
		/// </summary>
		public override bool ProcessRecord()
		{
			PreProcessRecord();

			PostProcessRecord();
			return true;
		}

		public override bool PostProcessRecord()
		{
			// Set to Failure first so that a record failing validation is left marked as failed.
			this.m_LastError = SMDRRecordReturnCodes.Failure;
			if (this.ValidateRecord())
			{
				this.AnalyzeRecord();
				this.m_LastError = SMDRRecordReturnCodes.Success;
			}
			return true;
		}

		public override void ResetRecord()
		{
			Init();
		}

		public override CallAccounting.CostedRecord CostedRecord { get; set; }
		#endregion

		#region Protected Members
		protected bool ValidateRecord()
		{
			return true;
		}

		/// <summary>
		/// A trunk caller is looked up with GetTrunk, not GetCreateTrunk, so an unknown calling
		/// trunk stays null, and a null trunk turns off previous-record linking in AnalyzeRecord. A
		/// queue caller sets no calling device at all.
		/// </summary>
		protected void GetCallingDevices()
		{
			if (Parser.IsCallingPartyValid)
			{
				if (Parser.IsCallingPartyTrunk)
				{
					CallingParty = CallingTrunk = DeviceMgr.GetTrunk(Media.ID, Parser.NormalizedCallingPartyTrunk);
				}
				else if (!Parser.IsCallingPartyQueue)
				{
					// Get the person...
					CallingParty = CallingAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.CallingParty);
					// Agent lookup by reporting DN comes first. The extension is only the
					// fallback, and an agent is taken from the extension only for answered ACD
					// calls.
					if (CallingAgent == null)
					{
						CallingParty = CallingExtn = DeviceMgr.GetExtn(Media.ID, Parser.CallingParty);
						if (CallingExtn != null)
						{
							VoiceExtn vce = (VoiceExtn)CallingExtn;
							if (IsAnsweredACDCall)
							{
								// Try to get the agent, if we can...
								CallingAgent = vce.GetAssocAgent(Parser.RecordTime);
							}
							// Try to get the employee from here.
							CallingEmployee = DeviceMgr.GetEmployee(vce.EmployeePKey);
						}
					}
					else
					{
						// Get the employee
						Agent a = CallingAgent as VoiceAgent;
						// The employee is taken from the agent first and then from the agent's
						// extension, both at the record time.
						CallingExtn = a.GetAssocExtn(Parser.RecordTime);
						CallingEmployee = DeviceMgr.GetEmployee(a.EmployeePKey);
						// Try getting the employee from the extension if we can...
						VoiceExtn ve = CallingExtn as VoiceExtn;
						if (CallingEmployee == null && ve != null)
						{
							CallingEmployee = DeviceMgr.GetEmployee(ve.EmployeePKey);
						}
					}
				}
			}
		}

		// New logic for handling the digits dialed parsing glommed onto the back of this to handle
		// the situation where there is no parsing.
		protected void GetDigitDialedDevices()
		{
			// The first parsed token names the queue. If no queue matches, the token is tried
			// again without its first character, for example "P1234" becomes "1234".
			if (Parser.DoesDigitsDialedContainQueueReporting)
			{
				DigitsDialedQueue = DeviceMgr.GetQueue(Media.ID, Parser.DigitsDialedParsed[0]);
				if (DigitsDialedQueue == null)
				{
					DigitsDialedQueue = DeviceMgr.GetQueue(Media.ID, Parser.DigitsDialedParsed[0].Substring(1));
				}
				else
				{ // As per issue #1401
					// The group is looked up only when the queue was found directly. Leading zeros
					// are trimmed from the last token, so "0042" is looked up as "42".
					if (Parser.DigitsDialedParsed.Length > 1)
					{
						AnsweringAgentGrp = DeviceMgr.GetAgentGrp(Media.ID, Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length - 1].TrimStart(new char[] { '0' }));
					}
				}
			}
			else if (Parser.DigitsDialedParsed != null)
			{
				if (Parser.IsInboundCall)
				{
					// Tokens are tried in order, and the first one that resolves to a queue wins.
					foreach (string s in Parser.DigitsDialedParsed)
					{
						this.DigitsDialedQueue = this.DeviceMgr.GetQueue(this.Media.ID, s);

						this.DigitsDialedQueue = DeviceMgr.GetQueue(Media.ID, s);

						// Handle the crossed cluster case: Trunk 4501-001 called queue 16669750401 and the queue should have been 6975040…then callingTrunk.ClusterID will be 4501 and Parse.DigitsDialed.StartWith (like “4501”), 
						// Remove this prefix “4501”; and then reparsing Parser.DigitsDialed to get the right queue ID. Here shows that, the queue event call’s AssocDevice will be a trunk. 
						// To handle this situation, we need reparse the queue ID.
						if (DigitsDialedQueue == null && clusterID != null && clusterID.Length > 0 && Parser.IsCallingPartyTrunk)
						{
							int clusterLength = clusterID.Length;

							// The cluster prefix is compared without regard to case and must be
							// strictly shorter than the token. With cluster "4501" and token
							// "450169750401", the queue is looked up as "69750401".
							if (clusterLength < s.Length && String.Compare(clusterID, 0, s, 0, clusterLength, true) == 0)
							{
								string postClusterDigits = s.Substring(clusterLength);

								Queue q = DeviceMgr.GetQueue(Media.ID, postClusterDigits);
								if (q != null)
								{
									DigitsDialedQueue = q;
								}
							}
						}

						if (DigitsDialedQueue != null)
						{
							break;
						}
					}
				}
			}

			MediaServer ms = Media;
			// The auto attendant is searched in the parsed tokens first and then in the raw digits
			// split on '*'. In both searches the first match wins.
			if (!String.IsNullOrEmpty(Parser.DigitsDialed) && Parser.DigitsDialedParsed != null)
			{
				foreach (string s in Parser.DigitsDialedParsed)
				{
					Device aa = ms.GetAutoAttendant(s);
					if (aa != null)
					{
						AutoAttendant = aa;
						break;
					}
				}
				if (AutoAttendant == null)
				{
					foreach (string s in Parser.DigitsDialed.Split(new char[] { '*' }))
					{
						Device aa = ms.GetAutoAttendant(s);
						if (aa != null)
						{
							AutoAttendant = aa;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Needs at least two parsed tokens. The second-to-last is the queue and may be on any
		/// media server, and the last is the agent group.
		/// </summary>
		protected void GetNetACDDigitDialedDevices()
		{
			if (Parser.DigitsDialedParsed.Length >= 2)
			{
				DigitsDialedQueue = DeviceMgr.GetQueueAnyMediaServer(Media.ID, Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length - 2]);

				if (DigitsDialedQueue != null)
				{
					NetACDCall = true;
					AnsweringAgentGrp = DeviceMgr.GetAgentGrp(Media.ID, Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length - 1]);
					if (AnsweringAgentGrp == null)
					{
						string trimedAgentGrp = Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length - 1];
						// If the full group is not found, shorter and shorter suffixes are tried,
						// from 1 character up to length minus 2. For "12345" that means "5", "45"
						// and "345".
						for (int i = 1; i < trimedAgentGrp.Length - 1 && AnsweringAgentGrp == null; i++)
						{
							string newTrimedAgentGrp = trimedAgentGrp.Substring(trimedAgentGrp.Length - i);
							AnsweringAgentGrp = DeviceMgr.GetAgentGrp(Media.ID, newTrimedAgentGrp);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike the calling side, an unknown called trunk is created rather than left null.
		/// </summary>
		private void GetCalledDevices()
		{
			if (Parser.IsCalledPartyValid)
			{
				if (Parser.IsCalledPartyTrunk)
				{
					CalledParty = CalledTrunk = DeviceMgr.GetCreateTrunk(Media.ID, Parser.NormalizedCalledPartyTrunk);
				}
				else if (!Parser.IsCalledPartyQueue)
				{
					// Get the person...
					CalledParty = CalledAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.CalledParty);
					if (CalledAgent == null)
					{
						CalledParty = CalledExtn = DeviceMgr.GetExtn(Media.ID, Parser.CalledParty);
						if (CalledExtn != null)
						{
							VoiceExtn vce = (VoiceExtn)CalledExtn;
							if (IsAnsweredACDCall)
							{
								// Try to get the agent, if we can...
								CalledAgent = vce.GetAssocAgent(Parser.RecordTime);
							}
							// Try to get the employee from here.
							CalledEmployee = DeviceMgr.GetEmployee(vce.EmployeePKey);
						}
					}
					else
					{
						// Get the employee
						Agent a = (Agent)CalledAgent;
						CalledExtn = a.GetAssocExtn(Parser.RecordTime);
						CalledEmployee = DeviceMgr.GetEmployee(a.EmployeePKey);
						// Try getting the employee from the extension if we can...
						VoiceExtn ve = CalledExtn as VoiceExtn;
						if (CalledEmployee == null && ve != null)
						{
							CalledEmployee = DeviceMgr.GetEmployee(ve.EmployeePKey);
						}
					}
				}
			}
		}

		protected void GetThirdDevices()
		{
			if (Parser.IsThirdPartyValid)
			{
				if (Parser.IsThirdPartyTrunk)
				{
					ThirdParty = ThirdTrunk = DeviceMgr.GetCreateTrunk(Media.ID, Parser.NormalizedThirdPartyTrunk);
				}
				else if (!Parser.IsThirdPartyQueue)
				{
					// Get the person...
					ThirdParty = ThirdAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.ThirdParty);
					if (ThirdAgent == null)
					{
						ThirdParty = ThirdExtn = DeviceMgr.GetExtn(Media.ID, Parser.ThirdParty);
						if (ThirdExtn != null)
						{
							VoiceExtn vce = (VoiceExtn)ThirdExtn;
							if (IsAnsweredACDCall)
							{
								// Try to get the agent, if we can...
								ThirdAgent = vce.GetAssocAgent(Parser.RecordTime);
							}
							// Try to get the employee from here.
							ThirdEmployee = DeviceMgr.GetEmployee(vce.EmployeePKey);
						}
					}
					else
					{
						// Get the employee
						Agent a = (Agent)ThirdAgent;
						ThirdExtn = a.GetAssocExtn(Parser.RecordTime);
						ThirdEmployee = DeviceMgr.GetEmployee(a.EmployeePKey);
						// Try getting the employee from the extension if we can...
						VoiceExtn ve = ThirdExtn as VoiceExtn;
						if (ThirdEmployee == null && ve != null)
						{
							ThirdEmployee = DeviceMgr.GetEmployee(ve.EmployeePKey);
						}
					}
				}
				// Last effort, try to get the device as a queue...
				if (ThirdAgent == null && ThirdExtn == null && ThirdTrunk == null)
				{
					ThirdParty = ThirdQueue = DeviceMgr.GetQueue(Media.ID, Parser.ThirdParty);
				}
			}
		}

		protected void GetAccCode()
		{
			if (Parser.IsAccCodeValid)
			{
				this.AccountCode = this.DeviceMgr.GetAccCode(Parser.NormalizedAccCode, Media.FKSite);

				// The raw code is tried only when the normalized lookup fails and the raw code
				// starts with "0".
				if (this.AccountCode == null)
				{ // Try not Normalizing..I don't know if this is even needed, but doesn't hurt.
					if (Parser.AccCode.StartsWith("0")) // Issue 4752, SMDR, 8 digit account code only first char is not position 12
					{ // Only if we're not normalized during the first time.
						this.AccountCode = this.DeviceMgr.GetAccCode(Parser.AccCode, Media.FKSite);
					}
				}
			}
		}

		protected void GetANI()
		{
			this.ANIDigits = this.ANIFormatter.GetDigitDevice();
		}

		protected void GetPhoneNumber()
		{
			if (Parser.IsInboundCall && Parser.IsANIValid)
			{
				PhoneNumber = this.DeviceMgr.GetPhoneNumber(Parser.ANIDigits);
			}
			else
			{
				// For outbound calls the number comes from the pulsed digits dialed, not from the
				// raw digits.
				if (this.IsOutboundCall && Parser.IsDigitsDialedValid)
				{
					PhoneNumber = this.DeviceMgr.GetPhoneNumber(this.OutboundPulsedDigitsDialed);
				}
			}
		}

		protected void GetDNIS()
		{
			if (Parser.IsDNISDigitsValid)
			{
				DNISDigits = this.DeviceMgr.GetDNIS(Media.ID, Parser.DNISDigits);
			}
		}

		/// <summary>
		/// Get the attendant console <see cref="Device"/> for the parsed record
		/// <seealso cref="SMDRRecord.AttendantConsole">AttendantConsole</seealso>
		/// </summary>
		private void GetAttendantConsole()
		{
			// If the parser has determined that the attendant flag is set, then 
			// get the console
			if (Parser.IsAttendantFlagSet)
			{
				AttendantConsole = Media.GetAttendantConsole();
			}
		}

		/// <summary>
		/// Order matters here. Calling devices must be set before the digits-dialed lookup, which
		/// uses the calling trunk, and IsAnsweredACDCall affects the agent lookups in the steps
		/// after it.
		/// </summary>
		protected override void GetDevices()
		{
			GetCallingDevices();
			GetDigitDialedDevices();
			GetCalledDevices();
			GetThirdDevices();
			GetAccCode();
			GetANI();
			GetDNIS();
			GetPhoneNumber();
			GetAttendantConsole();
		}

		protected void AnalyzeRecord()
		{
			if (Parser.IsCallingPartyTrunk &&
				Parser.IsInboundCall &&
				Parser.IsAnsweredCall &&
				!Parser.IsCalledPartyValid &&
				!IsAnsweredACDCall &&
				this.DigitsDialedQueue != null)
			{
				// Compares the dialed digits against "P" followed by the queue ID, so the queue is
				// cleared when the digits dialed are only the queue reporting token.
				if (String.Format("P{0}", DigitsDialedQueue.ID) == Parser.DigitsDialed)
				{
					this.DigitsDialedQueue = null;
				}
			}

			SX200SMDRRecord lastSMDr = null;
			if (CallingTrunk != null && CallSequencer != null)
			{
				// The previous record is keyed on the calling party, so linking is tried only when
				// the caller is a known trunk and a sequencer exists. A link judged invalid by its
				// start time is dropped.
				lastSMDr = RecordMatcher.PreviousRecord(this, CallingParty.MakeKey()) as SX200SMDRRecord;
				if (RecordHelper.IsInvalidSMDRLinkingByRecordStartTime(lastSMDr, this))
				{
					lastSMDr = null;
				}
			}

			if (lastSMDr != null)
			{
				// The wut part is Issue 11637
				if (lastSMDr.Parser.IsThirdPartyValid &&
					lastSMDr.IsUnsupervisedTransferedCall &&
					!lastSMDr.Parser.IsThirdPartyTrunk &&
					// issue 6360 says that we should not credit the external ansi cti-transfer (by user’s direct input) to Wut.
					IsACDCall)
				{
					string thirdPartyKey;
					// A three-digit third party is padded to four digits before the "P" prefix is
					// added, so "123" becomes "P0123" and "4567" becomes "P4567". This lets it
					// match the queue reporting token.
					if (3 == lastSMDr.Parser.ThirdParty.Length)
					{
						thirdPartyKey = string.Format("P0{0}", lastSMDr.Parser.ThirdParty);
					}
					else
					{
						thirdPartyKey = string.Format("P{0}", lastSMDr.Parser.ThirdParty);
					}

					if (Parser.DoesDigitsDialedContainQueueReporting && Parser.DigitsDialedParsed.Length > 0)
					{
						string queueReporting = Parser.DigitsDialedParsed[0];
						if (String.Compare(queueReporting, thirdPartyKey, true) == 0)
						{
							if (lastSMDr.IsACDCall)
							{
								// CallingPegCount should be false to avoid being counted twice because already counted in previous record
								CallingPegCount = false; // Count this as 0 code.
							}
							// ANI and DNIS are copied forward only into empty fields, so this
							// record never overwrites its own values.
							if (Parser.IsANIValid == false && lastSMDr.Parser.IsANIValid)
							{
								Parser.ANIDigits = lastSMDr.Parser.ANIDigits;
							}
							if (Parser.IsDNISDigitsValid == false && lastSMDr.Parser.IsDNISDigitsValid)
							{
								Parser.DNISDigits = lastSMDr.Parser.DNISDigits;
							}
						}
					}
				}
				else if (IsAnsweredACDCall && Parser.IsAccCodeValid)
				{
					// In the other direction, an answered ACD call with an account code fills the
					// previous record's empty ANI and DNIS fields.
					if (Parser.IsANIValid && !lastSMDr.Parser.IsANIValid)
					{
						lastSMDr.Parser.ANIDigits = Parser.ANIDigits;
					}
					if (Parser.IsDNISDigitsValid && !lastSMDr.Parser.IsDNISDigitsValid)
					{
						lastSMDr.Parser.DNISDigits = Parser.DNISDigits;
					}
				}
			}
			// For an inbound call with an account code, every peg on this record is cleared.
			if (Parser.IsInboundCall && Parser.IsAccCodeValid)
			{
				// ACC consumes the call
				// See defect 4714 : get back to original sumo behavior in the case of consult of ACD
				// currently a consult then ACC will credit the first call with ACC data (useless for supervisor)
				// --> an acc must count a NAN and avoid to count TT twice by making inner queue not to peg
				CallingPegCount = false;
				QueuePegCount = false; // 0 code on the queue 0 on seps
				CalledPegCount = false; // Called Queue 0 seps
				ThirdPegCount = false;
				ANIPegCount = false;
				DNISPegCount = false;
			}

			if (lastSMDr != null && lastSMDr.Parser.IsAccCodeValid == false && this.Parser.IsAccCodeValid)
			{
				// The account code is credited with both call durations, for example 40 s and 25 s
				// give 65 s. This applies only when the previous record had no account code.
				AccCodeCreditTime = lastSMDr.Parser.CallDurationTotalSecs + this.Parser.CallDurationTotalSecs;
			}

			SetContinuingCallRecord();

			// Set last, after the continuing-call handling has run.
			PreviousRecord = lastSMDr;
		}
		#endregion
	}
}
