/*
 * Normalizes the parsed ANI of an SMDR record by stripping a leading switch ID, then decides from
 * that ID whether the call came from an internal number. GetDigitDevice is the entry point.
 * FormatAndStoreLastSysID rewrites record.Parser.ANIDigits and records the stripped ID in
 * lastSysID. CallIsFromInternalNumber then reads both, so the formatting step must run first. Only
 * calls judged external get an ANIDigits device, looked up in the StatisticMgr.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
	class ANIFormatter
	{
		/// <summary>
		/// Holds the switch ID removed from the ANI; it is reset to empty at the start of each
		/// formatting pass.
		/// </summary>
		private string lastSysID;
		private readonly ISMDRRecord record;

		public StatisticMgr DeviceMgr { get; private set; }
		private static readonly char[] LeadingZero = { '0' };

        internal ANIFormatter(ISMDRRecord smdrRecord, StatisticMgr deviceMgr)
		{
			lastSysID = string.Empty;
			record = smdrRecord;
			this.DeviceMgr = deviceMgr;
		}

		/// <summary>
		/// Creates an external device if necessary and checks for extension numbers. 
		/// </summary>
		public ANIDigits GetDigitDevice()
		{
			if (!record.Parser.IsANIValid)
				return null;

			// This must run before CallIsFromInternalNumber, because the internal check depends on
			// lastSysID and on the rewritten ANIDigits.
			FormatAndStoreLastSysID();

			// if this call is not from an extension report it
			return (CallIsFromInternalNumber() ? null : GetExternalANI());
		}

		private void FormatAndStoreLastSysID()
		{
			lastSysID = string.Empty;
			ISMDRParser smdrParser = record.Parser;
			// Reset on every pass; only the non-trunk branch of StripSystemIDFromANIUsingCallID
			// sets it back to true.
			this.record.IsSystemIDStripedInANI = false;
			if (!smdrParser.IsANIValid)
			{
				return;
			}
			string aniDigits = smdrParser.ANIDigits;

			// With trunk reporting, the associated call ID is tried only when the call ID is valid
			// and failed to strip; an invalid call ID means neither is tried.
			if (smdrParser.IsANIContainsTrunkReporting)
			{
                if (smdrParser.IsCallIDValid && !this.StripSystemIDFromANIUsingCallID(smdrParser.CallIDNode, ref aniDigits))
                {
                    if (smdrParser.IsAssocCallIDValid)
                    {
                        this.StripSystemIDFromANIUsingCallID(smdrParser.AssocCallIDNode, ref aniDigits);
                    }
                }
			}
			else
			{
				if (smdrParser.IsInboundCall)
				{
					bool isProcessed = false;
					if (smdrParser.DigitsDialedParsed.Length > 0)
					{
						string trimmedDigitDialed = this.TrimLeadingZeroes(smdrParser.DigitsDialedParsed[0]);
						VoiceMediaServer vms = this.record.Media as VoiceMediaServer;
						if ((vms != null) && (vms.Extns.ContainsKey(trimmedDigitDialed)))
						{
							// Support of calls for 4+ digit extension pattern with leading workgroup number parsed in ANI. 
							// Strip leading switch ID using last appearence of extension number.
							int idx = aniDigits.LastIndexOf(trimmedDigitDialed);

							// The extension must sit at the very end of the ANI. For example, ANI
							// "24567" with dialed "04567" trims to "4567" at index 1, so lastSysID
							// becomes "002" and the ANI becomes "4567".
							if (idx >= 0 && idx + trimmedDigitDialed.Length == aniDigits.Length)
							{
								lastSysID = aniDigits.Substring(0, idx);
								lastSysID = lastSysID.PadLeft(3, '0');
								aniDigits = aniDigits.Substring(idx);
								isProcessed = true;
							}
						}
					}
					// This falls back to call-ID stripping only for intra-switch inbound calls
					// whose ANI was not matched to an extension.
					if (!isProcessed && this.record.IsIntraSwitchInboundCall)
					{
						this.StripSystemIDFromANIUsingCallID(smdrParser.CallIDNode, ref aniDigits);
					}
				}
				else
				{
					// Meridian\CS1K removes switch ID leading when calls are forwarded/trasnferred to the internal number.
					// Strip the switch ID to match ANI with the internal number.
					VoiceMediaServer vms = this.record.Media as VoiceMediaServer;
					if (vms != null)
					{
						string callIdToCompare = this.TrimLeadingZeroes(smdrParser.CallIDNode);
						// A strip happens only when the ANI is too short to be a local number plus
						// the ID. For example, with ID "12" and a minimum length of 7, a 6-digit
						// ANI "124567" qualifies.
						if (aniDigits.StartsWith(callIdToCompare) && aniDigits.Length < vms.PhoneRegionalSettings.LocalNumberMinLength + callIdToCompare.Length)
						{
							this.StripSystemIDFromANIUsingCallID(smdrParser.CallIDNode, ref aniDigits);
						}
					}
				}
			}
			// The value is written back even when nothing was stripped, so later reads of
			// Parser.ANIDigits see the final form.
			smdrParser.ANIDigits = aniDigits;
		}

        /// <summary>
        /// aniDigits must be non-empty. A leading 'T' is kept. For example, ID "005" and ANI
        /// "T51234" give "T1234", with lastSysID set to the untrimmed "005". Exactly 10 digits are
        /// never stripped.
        /// </summary>
        private bool StripSystemIDFromANIUsingCallID(string callIDNode, ref string aniDigits) 
		{
            bool hasTrunkReporting = (aniDigits[0] == 'T');
            string digitsToCheck = (hasTrunkReporting) ? aniDigits.Substring(1) : aniDigits;
            string trimmedCallIDNode = TrimLeadingZeroes(callIDNode);

            if((digitsToCheck.IndexOf(trimmedCallIDNode) == 0) && (digitsToCheck.Length != 10))
            {
                lastSysID = callIDNode;
                digitsToCheck = digitsToCheck.Substring(trimmedCallIDNode.Length);
                if(hasTrunkReporting)
                    aniDigits = "T" + digitsToCheck;
                else
                {
                    aniDigits = digitsToCheck;
                    this.record.IsSystemIDStripedInANI = true;
                }

                return true;
            }

            return false;
        }


		private string TrimLeadingZeroes(string callID)
		{
			return callID.TrimStart(LeadingZero);
		}

		/// <summary>
		/// If no media is registered under lastSysID, the call counts as external.
		/// </summary>
		private bool CallIsFromInternalNumber()
		{
			if (!this.DeviceMgr.MediaBySysId.ContainsKey(lastSysID))
			{
				return false;
			}
			var media = DeviceMgr.MediaBySysId[lastSysID] as VoiceMediaServer;
			return this.IsInternalNumber(media);
		}

		/// <summary>
		/// The caller is internal when the rewritten ANI is a known agent or extension, or is
		/// shorter than the local minimum number length.
		/// </summary>
		private bool IsInternalNumber(VoiceMediaServer media)
		{
			if (media == null)
			{	// for non-voice media server
				return false;
			}
			if (media.Agents.ContainsKey(this.record.Parser.ANIDigits))
			{
				return true;
			}
			if (media.Extns.ContainsKey(this.record.Parser.ANIDigits))
			{
				return true;
			}
			return this.record.Parser.ANIDigits.Length < media.PhoneRegionalSettings.LocalNumberMinLength;
		}

		/// <summary>
		/// A retry without leading zeros lets "0123…" match a device stored as "123…".
		/// </summary>
		private ANIDigits GetExternalANI()
		{
			ANIDigits anI = this.DeviceMgr.GetANI(this.record.Parser.ANIDigits);
			if (anI == null)
			{
				string trimmed = this.record.Parser.ANIDigits.TrimStart(LeadingZero);
				anI = this.DeviceMgr.GetANI(trimmed);
			}
			return anI;
		}
	}
}
