/*
 * Turns a string map of device-selection options into a parameter object. ParseParameters reads
 * each flag by key, treating a missing key as false, and copies the "Devices" entry as given,
 * leaving DeviceList empty when that key is absent.
 */
using System;
using System.Collections.Specialized;

namespace jaltaRen.WinForms.Monitors.MonitorStates.DeviceSelection
{
	public class DeviceSelectionParameter
	{
		private bool m_singleDeviceSelect;
		private bool m_applymyfilter;
		private bool m_enableGroups;
		private bool m_enableDevices;
		private bool m_voiceOnly;
		private string m_deviceList = string.Empty;
		private bool mShowSelectCardDesign;
		private bool mDisplayAgentAvailabilityByAgentGroup;

		public bool SingleDeviceSelect
		{
			get
			{
				return m_singleDeviceSelect;
			}
			private set
			{
				m_singleDeviceSelect = value;
			}
		}

		public bool ApplyMyFilter
		{
			get
			{
				return m_applymyfilter;
			}
			private set
			{
				m_applymyfilter = value;
			}
		}

		public bool EnableGroups
		{
			get
			{
				return m_enableGroups;
			}
			private set
			{
				m_enableGroups = value;
			}
		}

		public bool EnableDevices
		{
			get
			{
				return m_enableDevices;
			}
			private set
			{
				m_enableDevices = value;
			}
		}

		public string DeviceList
		{
			get { return string.Copy(m_deviceList); }
			private set { m_deviceList = value; }
		}

		public bool VoiceOnly
		{
			get { return m_voiceOnly; }
			set { m_voiceOnly = value; }
		}

		public bool ShowSelectCardDesign
		{
			get { return mShowSelectCardDesign; }
			set { mShowSelectCardDesign = value; }
		}

		public bool DisplayAgentAvailabilityByAgentGroup
		{
			get { return mDisplayAgentAvailabilityByAgentGroup; }
			set { mDisplayAgentAvailabilityByAgentGroup = value; }
		}

		/// <summary>
		/// StringDictionary stores keys in lower case, so lookups such as "ShowGroups" and
		/// "applymyfilter" match regardless of the case used by the caller.
		/// </summary>
		public static DeviceSelectionParameter ParseParameters(StringDictionary aParameterMap)
		{
			var parameter = new DeviceSelectionParameter();
			// All parsing shares one try block. If a value is not "true" or "false" (bool.Parse
			// ignores case and surrounding whitespace), the exception is swallowed. Flags set
			// before it keep their values, and those after it stay false. For example,
			// ShowGroups="yes" throws at the first call, so every property keeps its default.
			try
			{
				parameter.EnableGroups = ParseBoolFor("ShowGroups", aParameterMap);
				parameter.EnableDevices = ParseBoolFor("ShowGroupMembers", aParameterMap);
				if (aParameterMap.ContainsKey("Devices"))
				{
					parameter.DeviceList = aParameterMap["Devices"];
				}
				parameter.ApplyMyFilter = ParseBoolFor("applymyfilter", aParameterMap);
				parameter.SingleDeviceSelect = ParseBoolFor("SingleSelect", aParameterMap);
				parameter.VoiceOnly = ParseBoolFor("VoiceOnlyDevices", aParameterMap);
				parameter.ShowSelectCardDesign = ParseBoolFor("ShowSelectCardDesign", aParameterMap);
				parameter.DisplayAgentAvailabilityByAgentGroup = ParseBoolFor("DisplayAgentAvailabilityByAgentGroup", aParameterMap);
			}
			catch (Exception)
			{ }
			return parameter;
		}
		/// <summary>
		/// Because of short-circuiting, bool.Parse runs only when the key is present; an absent key
		/// gives false without parsing.
		/// </summary>
		private static bool ParseBoolFor(string aParamName, StringDictionary aParameterMap)
		{
			return (aParameterMap.ContainsKey(aParamName)) && (bool.Parse(aParameterMap[aParamName]));
		}
	}
}
