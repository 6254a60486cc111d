/*
 * Filters a call's supplemental details down to those meant for display, copying entries in the
 * dictionary's enumeration order into a new list. A fixed set of keys is dropped outright,
 * TicketId is kept only for node types that are not voice servers, chat or email, and every other
 * key passes through. A null dictionary is logged as a warning and yields an empty list.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;

namespace Ignite.Extensibility.Utilities
{
	public class SupplementalDetailsFilter
	{
		public const string c_OUTBOUNDCALLTYPE = "OutboundCallType";
		public const string c_SUPERVISORID = "SupervisorID";
		
		/// <summary>
		/// Returns a new list on each call; the input dictionary is only read.
		/// </summary>
		public static List<KeyValuePair<string, MatchedPair<string>>> GetCallVariables(IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes nodeType)
		{
			List<KeyValuePair<string, MatchedPair<string>>> result = new List<KeyValuePair<string, MatchedPair<string>>>();

			if (supplementalDetails == null)
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "SupplementalDetailsFilter->GetCallVariables: SupplementalDetails is NULL");
			else
			{
				foreach (KeyValuePair<string, MatchedPair<string>> data in supplementalDetails)
				{
					// Matching is exact and case-sensitive, so a key such as "queue" falls through
					// to the default and is kept.
					switch (data.Key)
					{
						// do not show in SidebarCallAttribute
						case "ToAddress":
						case "ToName":
						case "SendingExtension":
						case "SendingAgent":
						case "ReceivingExtension":
						case "ReceivingAgent":
						case "GlobalCallId":
						case "PrimaryGlobalCallId":
						case "SecondaryGlobalCallId":
						case "ScreenPopOnRinging":
						case "RequestHelpInfo":
						case "IsConference":
						case "CallParticipants":
						case "FromName":
						case "FromAddress":
						case "PFDNISNAME":
						case "TimeEnteredQueue":
						case "TimeOfferedToAgent":
						case "PFDNIS":
						case "PFVERIFIEDCOLLECTEDDIGITS":
						case "LastAgentGroupAnsBy":
						case "PFCALLERNAME":
						case "TimeLastAcctCodeSet":
						case "Queue":
						case "Email":
						case "PhoneNumber":
						case "MobilePhoneNumber":
						case "AllowRemoveHoldHangup":
						case "PFANI":
						case "AllCallIDs":
						case "HoldInitiator":
						// Uses the class constant, so changing c_SUPERVISORID's value changes
						// which key is hidden.
						case c_SUPERVISORID:
						case "RequestHelpFromName":
						case "CreateNewCase":
							break;

						// hide ticketID for voice, chat and email nodes
						case "TicketId":
							// Example: for a Chat node the parenthesised condition is true, so
							// TicketId is skipped; for a node type outside these three it is
							// added.
							if ((nodeType.IsVoiceServer() || nodeType.Equals(NodeTypes.Chat) || nodeType.Equals(NodeTypes.Email)) == false)
							{
								result.Add(data);
							}
							break;

						default:
							result.Add(data);
							break;
					}
				}
			}

			return result;
		}
	}
}
