/*
 * Each AdvancedSetting describes one named value under a fixed HKLM key, read and written through
 * the 32-bit registry view. Value reads the stored value live, or DefaultValue when the name is
 * absent. It returns a string for REG_SZ and an int for any other RegistryType. Exists tests for
 * the value and can delete it. GetValueAsString formats Value for display, turning the listed
 * integer flags into True or False.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
namespace SummarizeForm
{
	public class AdvancedSetting
	{
		public const string ConfigValueSectionGroupName = "jaltaRen.BAL.DataAnalysis.Properties.Settings";
		string mDescription = "";

		const string RootKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
		public string Name { get; set; }
		public string RegistryType { get; set; }
		public string DefaultValue { get; set; }

		public object Value
		{
			get
			{
				using (RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, RootKey))
				{
					// The type check ignores case, so "reg_sz" also reads as a string; a
					// non-REG_SZ DefaultValue must parse as an int, or reading a missing value
					// throws.
					if (RegistryType.ToUpper() == "REG_SZ")
						return key.GetValue(Name, DefaultValue).ToString();
					else
						return int.Parse(key.GetValue(Name, DefaultValue).ToString());
				}
			}
			set
			{
				// Empty input is ignored, and a value equal to DefaultValue (ignoring case) is not
				// written. Setting back to the default therefore leaves any earlier stored value
				// in place.
				if (string.IsNullOrEmpty(value.ToString())) return;
				if (value.ToString().ToUpper() != DefaultValue.ToUpper() && value.ToString().ToUpper() != DefaultValue.ToUpper())
				{
					using (RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, RootKey))
					{
						if (RegistryType.ToUpper() == "REG_SZ")
							key.SetValue(Name, value.ToString());
						else
							key.SetValue(Name, int.Parse(value.ToString()));
					}
				}
			}
		}

		public bool Exists
		{
			get
			{
				using (RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, RootKey))
					return key.GetValue(Name) != null;
			}
			set
			{
				// Only false has an effect: it removes the value if present. Setting true writes
				// nothing.
				if (!value)
				{
					using (RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, RootKey))
					{
						if (key.GetValue(Name) != null)
						{
							key.DeleteValue(Name);
						}
					}
				}
			}
		}

		/// <summary>
		/// Names whose integer values are displayed as booleans by GetValueAsString.
		/// </summary>
		static string[] BoolsAsIntsList = new string[] {
 "CalculateLastACDIdleFromLastACD",
"CallSequencerEnabled",
"CreditAccountCodeByAgentWhenCallTransferedWithAccountCode",
"CreditOutboundAccountCodesAgainstAgents",
"CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue",
"CreditTransferredACDCallsAsACDForAllTransferredSegments",
"DisableShortAbandonedCreditingWhenGreaterThanInterflow",
"DisableUpdatingCATraceDuringMaintenance",
"DisableUpdatingCATraceDuringRealTime",
"EnableSepcialIPTrunkHandlingForTransferedCalls",
"EnforceQueueControl",
"HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered",
"HandleInternalAbandonInLC",
"HandleIVRCallBackAsIncomingACD",
"IgnoreIdleRecordIfWorkTimeEventInEffect",
"IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime",
"IgnoreShortInternalAbandoned",
"IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk",
"IsTransConfExtendedCalculations",
"LineUpQueueByPeriodWithQueueByAgentForTransConfCalls",
"MergeCallControlQueuesAcrossVoiceMediaServers",
"PBXStripsLeadingDigitsInSMDRRecords",
"ProcessConferenceRecordsInLifeCycle",
"SubtractJunkEmailStatsFromCompletedStats",
"SubtractJunkSMSStatsFromCompletedStats",
"LinkRecordsWithCallSequencer",
"ModifyTransferDurationsWithACD",
"TrunkTransferSuppressOutboundCallsByAgent",
		};

		public string Description
		{
			get
			{
				// The registry type is prefixed when read, e.g. "REG_DWORD - text", while the
				// setter stores only the raw text.
				return RegistryType + " - " + mDescription;
			}
			set
			{
				mDescription = value;
			}
		}

		public string GetValueAsString()
		{
			string value = Value.ToString();
			if (BoolsAsIntsList.Contains(Name))
			{
				// Only "0" maps to False; any other value, such as "2" or "-1", maps to True.
				value = value.Equals("0") ? "False" : "True";
			}
			return value;

		}
	}
}
