/*
 * Tracks the SIP call-leg ids that make up one global call: an original leg, a second leg and a
 * third-party leg, plus further legs keyed by employee primary key. AddCallId and
 * ReplaceOriginalCallId fill the three slots or shift ids between them. The Includes methods test
 * membership, first against the slots and then against the values of CallLegsByEmployeePkey. Every
 * comparison is an exact, case-sensitive string match.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public class SIPGlobalCallId
    {
        public string OriginalCallId { get; set; }
        public string SecondLegId { get; set; }
        public string ThirdPartyLegId { get; set; }
        public string calledleg { get; set; }
        public string callingleg { get; set; }

        /// <summary>
        /// The values are call-leg ids, and IncludesCallId searches them only when none of the
        /// three slots matches.
        /// </summary>
        public Dictionary<string, string> CallLegsByEmployeePkey = new Dictionary<string, string>();

        public bool ContainsInvalidCallId { get; internal set; }
        public string InvalidCallId { get; internal set; }

        /// <summary>
        /// Fills the slots in order and ignores an id already held in the original or second slot.
        /// Each further distinct id overwrites the third slot, so adding A, A, B, C, D leaves A, B
        /// and D.
        /// </summary>
        public void AddCallId(string callId)
        {
            if (string.IsNullOrEmpty(OriginalCallId))
            {
                OriginalCallId = callId;
            }
            else if (!OriginalCallId.Equals(callId))
            {
                if (string.IsNullOrEmpty(SecondLegId))
                {
                    SecondLegId = callId;
                }
                else if (!SecondLegId.Equals(callId))
                {
                    ThirdPartyLegId = callId;
                }
            }
        }

        public void ReplaceOriginalCallId(string newId)
        {
            // Replace the original call id with a new one and set the SecondLegId to the old original if not empty
            string originalId = string.Empty;

            if (!string.IsNullOrEmpty(OriginalCallId))
            {
                originalId = OriginalCallId;
                OriginalCallId = newId;

                // The old original moves to the second slot when that slot is empty; otherwise it
                // moves to the third slot and replaces whatever was there. With A and B held,
                // replacing with N leaves N, B and A.
                if (!string.IsNullOrEmpty(SecondLegId))
                {
                    ThirdPartyLegId = originalId;
                }
                else
                {
                    SecondLegId = originalId;
                }
            }
            else
            {
                OriginalCallId = newId;
            }
        }

        public bool IncludesCallId(string callId)
        {
            bool includesId = false;
            if (!string.IsNullOrEmpty(callId))
            {
                if (callId.Equals(OriginalCallId) || callId.Equals(SecondLegId) || callId.Equals(ThirdPartyLegId))
                {
                    includesId = true;
                }
            }
            // Employee legs are searched only after all three slots miss, and a hit found there is
            // logged at trace level.
            if (!includesId && CallLegsByEmployeePkey.ContainsValue(callId)) 
            {
                includesId = true;
                Logger.Log(Level.Trace, "SIPGCID - Could not be found using Call Legs callId[{0}] - OriginalCallId [{1}] SecondLegId [{2}]  however exists in the CallLegsByEmployeePkey", callId, OriginalCallId, SecondLegId);
            }
                return includesId;
        }

        /// <summary>
        /// Returns true only when every non-empty slot of gcid is included here, and it stops at
        /// the first miss. A gcid whose slots are all empty gives false.
        /// </summary>
        public bool IncludesFullGlobalCallId(SIPGlobalCallId gcid)
        {
            bool includesId = false;
            if (!string.IsNullOrEmpty(gcid.OriginalCallId))
            {
                includesId = IncludesCallId(gcid.OriginalCallId);
                Logger.Log(Level.Trace, "SIPGCID - Original call id {0}. Exists[{1}]", gcid.OriginalCallId, includesId.ToString());
                if (!includesId)
                    return includesId;
            }
            if (!string.IsNullOrEmpty(gcid.SecondLegId))
            {
                includesId = IncludesCallId(gcid.SecondLegId);
                Logger.Log(Level.Trace, "SIPGCID - Second leg id {0}. Exists[{1}]", gcid.SecondLegId, includesId.ToString());
                if (!includesId)
                    return includesId;
            }
            if (!string.IsNullOrEmpty(gcid.ThirdPartyLegId))
            {
                includesId = IncludesCallId(gcid.ThirdPartyLegId);
                Logger.Log(Level.Trace, "SIPGCID - Third leg id {0}. Exists[{1}]", gcid.ThirdPartyLegId, includesId.ToString());
            }
            return includesId;
        }

        /// <summary>
        /// Stops at the first id that is not included, and an empty list gives false because
        /// includesId starts as false.
        /// </summary>
        public bool IncludesAllCallIds(IEnumerable<string> idList)
        {
            // Returns true only if all callIds in the list are part of the Conversation
            bool includesId = false;
            foreach (string id in idList)
            {
                if (IncludesCallId(id))
                {
                    includesId = true;
                }
                else
                {
                    includesId = false;
                    break;
                }
            }
            return includesId;
        }
    }
}
