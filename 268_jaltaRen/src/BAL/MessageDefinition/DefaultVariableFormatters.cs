/*
 * Turns raw variable values into display strings and chooses a default format or viewer for each
 * variable. Each viewer class implements IVariableViewer: Configure reads optional attributes from
 * a viewer XML element, then GetDisplayValue maps one value to text. The two state viewers map
 * integer codes to resource strings, the time viewers format TimeSpan and DateTime values using
 * static settings shared by every instance, and the lookup viewer finds a row in a table supplied
 * by a MsgDefinition. DefaultVariableFormatters hands back either a numeric format string or a
 * viewer XML tag that names one of these classes.
 */
namespace jaltaRen.BAL.MessageDefinition
{
	#region ACDStateVariableViewer

	/// Simple viewer for the ACD state variables, translates from a numeric value to a user-friendly 
	/// display string.
	public class ACDStateVariableViewer : IVariableViewer
	{
		public ACDStateVariableViewer ()
		{
			// Every display string below is a key in this resource set, which is loaded from this
			// class's own assembly; a missing key makes GetString return null, and that null is
			// passed straight through as the display value.
			m_rm = new System.Resources.ResourceManager ("jaltaRen.WinForm_Applications.ClientShell.MessageDefinition.Strings", GetType ().Assembly);
		}

		/// <summary>
		/// This viewer takes no attributes, so any viewer element is accepted and ignored.
		/// </summary>
		public void Configure (System.Xml.XmlElement viewerNode)
		{
		}

		public string GetDisplayValue (object varValue)
		{

			string strValue;

			if (varValue != null)
			{
				try
				{
					// Convert.ToInt32 accepts numeric types and numeric strings; text such as
					// "abc" or "3.5" throws FormatException, and a non-convertible object throws
					// InvalidCastException, and both are handled below. A value outside the Int32
					// range throws OverflowException, which this method does not catch.
					int iEventState = System.Convert.ToInt32 (varValue);

					// Codes 1 to 12 and code 17 each have their own key, so 5 becomes
					// "ACD_STATE_5". Codes 0, 13 to 16, anything above 17 and any negative code
					// all fall back to the generic "ACD_STATE_0" text.
					if (iEventState >= 1 && iEventState <= 12)
					{
						strValue = m_rm.GetString ("ACD_STATE_" + iEventState);
					}
					else if (iEventState == 17)
					{
						strValue = m_rm.GetString ("ACD_STATE_" + iEventState.ToString ());
					}
					else
					{
						strValue = m_rm.GetString ("ACD_STATE_0");
					}
				}
				catch (System.FormatException e)
				{
					// Debug.Assert(false, ...) stops with a message only in debug builds; in
					// release builds only the fallback text below is used.
					System.Diagnostics.Debug.Assert (false, "ACDStateVariableViewer.GetDisplayValue: Invalid data format: " + e.Message.ToString ());
					strValue = m_rm.GetString ("ACD_STATE_0");
				}
				catch (System.InvalidCastException e)
				{
					System.Diagnostics.Debug.Assert (false, "ACDStateVariableViewer.GetDisplayValue: Can not be converted to a number: " + e.Message.ToString ());
					strValue = m_rm.GetString ("ACD_STATE_0");
				}
			}
			else
			{
				// A null value gets the same generic text as an unknown code, so the caller always
				// gets a lookup result rather than an empty string.
				strValue = m_rm.GetString ("ACD_STATE_0");
			}

			return strValue;
		}

		private readonly System.Resources.ResourceManager	m_rm;
	}

	#endregion ACDStateVariableViewer

	#region AvailableStateVariableViewer

	/// Simple viewer for the Available state variable
	public class AvailableStateVariableViewer : IVariableViewer
	{
		public AvailableStateVariableViewer ()
		{
			m_rm = new System.Resources.ResourceManager ("jaltaRen.WinForm_Applications.ClientShell.MessageDefinition.Strings", GetType ().Assembly);
		}

		public void Configure (System.Xml.XmlElement viewerNode)
		{
		}

		public string GetDisplayValue (object varValue)
		{
			string strValue;

			if (varValue != null)
			{
				try
				{
					// Conversion and error handling work the same way as in
					// ACDStateVariableViewer. Most agent states reuse the ACD_STATE keys, so an
					// agent state shows the same wording as the ACD code it is mapped to.
					int iAvailableState = System.Convert.ToInt32 (varValue);

					// The states in the Contact Center come in as numbers, and we translate
					// them to string identifiers for ease of reporting
					switch (iAvailableState)
					{
						case (int) eAGENT_STATE.eUnavailable:
							strValue = m_rm.GetString ("ACD_STATE_1");
							break;
		
						case (int) eAGENT_STATE.eACDAvailable:
							strValue = m_rm.GetString ("ACD_STATE_3");
							break;
		
						case (int) eAGENT_STATE.eOutboundAvailable:
							strValue = m_rm.GetString ("ACD_STATE_5");
							break;
		
						case (int) eAGENT_STATE.eNotAvailable:
							// This is the one state that has its own resource key outside the
							// ACD_STATE series.
							strValue = m_rm.GetString ("AvailableStateNotAvailable");
							break;

						case (int) eAGENT_STATE.eInternalAvailable:
							strValue = m_rm.GetString ("ACD_STATE_2");
							break;
		
						default:
							strValue = m_rm.GetString ("ACD_STATE_0");
							break;
					}
				}
				catch (System.FormatException e)
				{
					System.Diagnostics.Debug.Assert (false, "AvailableStateVariableViewer: Invalid data format: " + e.Message.ToString ());
					strValue = m_rm.GetString ("ACD_STATE_0");
				}
				catch (System.InvalidCastException e)
				{
					System.Diagnostics.Debug.Assert (false, "AvailableStateVariableViewer: Can not be converted to a number: " + e.Message.ToString ());
					strValue = m_rm.GetString ("ACD_STATE_0");
				}
			}
			else
			{
				strValue = m_rm.GetString ("ACD_STATE_0");
			}

			return strValue;
		}

		private readonly System.Resources.ResourceManager	m_rm;
	}

	#endregion AvailableStateVariableViewer

	#region TimeInStateVarViewer

	/// Takes a time span, and converts it to a 'nice' user friendly string in 
	/// hours, minutes, seconds (i.e. "h:mm:ss)
	public class TimeInStateVarViewer : IVariableViewer
	{
		/// <summary>
		/// The setting is static, so it changes the output of every TimeInStateVarViewer instance
		/// from the next GetDisplayValue call onward.
		/// </summary>
		public static void ShowDays(bool enable)
		{
			s_ShowDays = enable;
		}

		public static void ShowLeadingZeros(bool enable)
		{
			s_ShowLeadingZeros = enable;
		}

		public void Configure (System.Xml.XmlElement viewerNode)
		{
		}

		/// <summary>
		/// Only TimeSpan values are formatted. Any other non-null value is shown through its own
		/// ToString, and null gives an empty string.
		/// </summary>
		public string GetDisplayValue (object varValue)
		{
			string	strTimeInState	= string.Empty;

			if (varValue is System.TimeSpan)
			{
				strTimeInState = formatTimeSpan((System.TimeSpan)varValue, s_ShowDays, s_ShowLeadingZeros);
			}
			else if (varValue != null)
			{
				strTimeInState = varValue.ToString ();
			}

			return strTimeInState;
		}

		private static string formatTimeSpan(System.TimeSpan ts, bool showDays, bool showLeadingZeros)
		{
			// A negative span is not formatted, because its Days, Hours and other components would
			// come out negative. Past this check, ts.Days is never below zero.
			if (ts < System.TimeSpan.FromSeconds(0.0))
			{
				//negative time span, can't compute days
				return @"??:??";
			}

			string format;

			if (showDays)
			{//compute days
				//we'll do control the formatting to replicate
				//'d\:hh\:mm\:ss\.00' without '00' part unless more than 24 hours
				format = "{0:0\\.;;''}{1:00:}{2:00:}{3:00}";
				// In the format above, section one of {0} prints the days followed by a literal
				// dot, and the third section '' prints nothing for zero days. For example, 2d 3h
				// 4m 5s gives "2.03:04:05" and 0d 3h 4m 5s gives "03:04:05". When leading zeros
				// are turned off and there are no days, the hours field also gets an empty zero
				// section, so 0h 4m 5s gives "04:05".
				if (!showLeadingZeros && ts.Days <= 0)
				{
					format = "{1:00:;;''}{2:00:}{3:00}";
				}
				return string.Format(format, ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
			}
			else
			{
				//control formatting to replicate
				// 'hh\:mm\:ss\.00' or `hh\:mm\:ss` unless less than an hour
				// hh can be >24
				format = "{0:00:;;''}{1:00:}{2:00}";
				if (showLeadingZeros)
				{
					format = "{0:00:}{1:00:}{2:00}";
				}
				// The hours field is the floor of TotalHours, so whole days are folded into the
				// hours, and 1d 3h 4m 5s gives "27:04:05". Without leading zeros, a span under an
				// hour drops its hours field: 4m 5s gives "04:05", and with leading zeros it gives
				// "00:04:05". Milliseconds are dropped because only ts.Seconds is printed.
				return string.Format(format, System.Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
			}
		}

		/// <summary>
		/// Both flags default to off and are shared by all instances; they change only through
		/// ShowDays and ShowLeadingZeros.
		/// </summary>
		private static bool			s_ShowDays			= false;
		private static bool			s_ShowLeadingZeros	= false;
	}

	#endregion TimeInStateVarViewer

	#region DateTimeVarViewer

	/// Will translate a DateTime into a readable string format
	public class DateTimeVarViewer : IVariableViewer
	{
		public DateTimeVarViewer ()
		{
			m_strFormat		= string.Empty;
		}

		/// <summary>
		/// The new default applies to every instance that has no "format" attribute of its own,
		/// starting with the next GetDisplayValue call.
		/// </summary>
		public static void SetDefaultFormat(string strFormat)
		{
			s_strDefaultFormat = strFormat;
		}

		public void Configure (System.Xml.XmlElement viewerNode)
		{
			// An empty "format" attribute leaves m_strFormat empty, so the static default is still
			// used.
			if (viewerNode.HasAttribute ("format"))
			{
				m_strFormat = viewerNode.GetAttribute ("format");
			}
		}

		public string GetDisplayValue (object varValue)
		{
			string	strTime	= string.Empty;

			if (varValue is System.DateTime)
			{
				System.DateTime time = (System.DateTime) varValue;

				// DateTime.MinValue is treated as "no time recorded" and shown as "??:??" rather
				// than being formatted.
				if (time == System.DateTime.MinValue)
				{
					strTime = @"??:??";
				}
				else
				{
					// The formatting uses the current thread culture, so the same instant can
					// print differently on different machines.
					strTime = m_strFormat != string.Empty? time.ToString (m_strFormat) : time.ToString (s_strDefaultFormat);
				}
			}
			else if (varValue != null)
			{
				strTime = varValue.ToString ();
			}

			return strTime;
		}

		/// Specified by user via the configUI, I will format the DateTime using this
		private string			m_strFormat;
		/// <summary>
		/// "t" is the .NET short-time pattern, which gives hours and minutes only.
		/// </summary>
		private static string	s_strDefaultFormat = @"t";
	}

	#endregion DateTimeVarViewer

	#region LookupVarViewer

	/// Will 'lookup' an associated value in a database
	public class LookupVarViewer : IVariableViewer
	{
		public LookupVarViewer()
		{
			// While any of the three strings is empty, GetDisplayValue skips the lookup and
			// returns an empty string.
			m_msgDef				= null;
			m_strDataSourceName		= string.Empty;
			m_strLookupValue		= string.Empty;
			m_strDisplayValue		= string.Empty;
		}

		/// Access the MsgDefinition of the recording you are viewing 
		/// (so we can get access to the lookups)
		public void SetMsgDefinition(MsgDefinition msgDef)
		{
			// This must be called before GetDisplayValue whenever Configure has set all three
			// attributes, because the lookup then reads the table through m_msgDef.
			m_msgDef = msgDef;
		}

		/// Configure the parameters used to look to the real display value
		public void Configure (System.Xml.XmlElement viewerNode)
		{
			if (viewerNode.HasAttribute ("source"))
				m_strDataSourceName = viewerNode.GetAttribute ("source");

			if (viewerNode.HasAttribute ("lookupValue"))
				m_strLookupValue = viewerNode.GetAttribute ("lookupValue");

			if (viewerNode.HasAttribute ("displayValue"))
				m_strDisplayValue = viewerNode.GetAttribute ("displayValue");
		}

		/// The variable value you passed in is compared in the 'LookupValue' column in
		/// the 'Source' database, and when found, I return the associated 'DisplayValue' 
		/// column value.. i.e.
		/// m_strDataSourceName = 'tblConfig_MakeBusyReasonCode'
		/// m_strLookupValue = 'Reporting'
		/// m_strDisplayValue = 'Name'
		/// Hence, I'm going to go to TBLCONFIG_MAKEBUSYREASONCODE, looking in 'Reporting' column for the 
		/// value that was passed in (eg '1'), and then display the value in that row, in column [Name]
		/// And as the name for reporting code '1' is 'Lunch', what I return as the display value will be 'Lunch'
		public string GetDisplayValue (object varValue)
		{
			string	strLookupValue				= string.Empty;
			System.Data.DataView dataView	= null;

			// All three attributes must be non-empty to attempt a lookup. If any is missing, or if
			// the source table cannot be found, the result is an empty string.
			if (m_strDataSourceName != string.Empty && m_strLookupValue != string.Empty && m_strDisplayValue != string.Empty)
			{
				System.Data.DataTable dataTable	= m_msgDef.GetLookupSource(m_strDataSourceName);

				if (null != dataTable)
				{
					// The view keeps all current rows (the row filter is empty) and is sorted on
					// the lookup column, because DataView.Find searches only the sort key. The
					// view is built again on every call, so changes to the table show up in the
					// next call.
					dataView = new System.Data.DataView(dataTable, string.Empty, m_strLookupValue, System.Data.DataViewRowState.CurrentRows);
				}	
			}

			if (dataView != null)
			{
				// Find returns -1 when no row matches. The key is compared using the lookup
				// column's data type, so varValue must be compatible with that type.
				int index = dataView.Find(varValue);
				if (0 <= index)
				{
					// A DBNull in the display column becomes an empty string through ToString.
					strLookupValue = dataView[index][m_strDisplayValue].ToString();
				}
				// The view is disposed here only when this line is reached; an exception thrown by
				// Find skips the Dispose call.
				dataView.Dispose();
			}
			return strLookupValue;
		}

		private MsgDefinition	m_msgDef;
		private string			m_strDataSourceName;
		private string			m_strLookupValue;
		private string			m_strDisplayValue;
	}

	#endregion LookupVarViewer

	/// <summary>
	/// Maps each known variable to its default presentation; the viewer classes above do the actual
	/// formatting.
	/// </summary>
	public class DefaultVariableFormatters
	{
		/// <summary>
		/// Both outputs start empty and each case sets at most one of them. Listed cases that only
		/// break, and any variable not listed, return both empty. Each viewer tag names its class
		/// by its full type name plus the assembly name "ContactCenterClient", so renaming a viewer
		/// class means changing these strings too.
		/// </summary>
		public static void getDefaultFormattingForVar (eVARIABLE_NAME varName, out string strFormat, out string strCustomViewerTag)
		{
			strFormat			= string.Empty;
			strCustomViewerTag	= string.Empty;

			switch (varName)
			{
				// ACD state
				case eVARIABLE_NAME.agtDataEventState:
					// The agent's event state is shown through the numeric-code-to-text mapping in
					// ACDStateVariableViewer.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.ACDStateVariableViewer, ContactCenterClient'" +
						"/>";
					break;

				// Availability state
				case eVARIABLE_NAME.agtDataAvailableState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.AvailableStateVariableViewer, ContactCenterClient'" +
						"/>";
					break;

				// Last transaction start time
				case eVARIABLE_NAME.agtDataEventStartTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, ContactCenterClient'" +
						"/>";
					break;

				// Time in current state (based on start time of last transaction)
				case eVARIABLE_NAME.agtDataTimeinState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;

				// MakeBusyReason
				case eVARIABLE_NAME.agtDataMKBCode:
					// The source, lookupValue and displayValue attributes are the ones
					// LookupVarViewer.Configure reads. All three must be present, or that viewer
					// returns an empty string.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.LookupVarViewer, ContactCenterClient'" +
						" source='tblConfig_MakeBusyReasonCode'"+
						" lookupValue='Reporting'" +
						" displayValue='Name'"+
						"/>";
					break;

				// These agent variables get neither a format nor a viewer.
				case eVARIABLE_NAME.agtDataName:
				case eVARIABLE_NAME.agtDataReporting:
				case eVARIABLE_NAME.agtDataMediaServer:
				case eVARIABLE_NAME.agtDataExtension:
					break;

	#region Agent Shift Totals variables
				case eVARIABLE_NAME.agtSHIFTDataACDCount:
				case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
				case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
				case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
				case eVARIABLE_NAME.agtSHIFTDataMKBCount:
				case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
				case eVARIABLE_NAME.agtSHIFTDataDNDCount:
				case eVARIABLE_NAME.agtSHIFTDataAgentUnavailablePercent:
					// "0;?;0" is a three-section custom numeric format. Positive values are
					// rounded to whole numbers, negative values print only "?" (no minus sign is
					// added), and zero prints "0". For example, 12.6 gives "13" and -3 gives "?".
					strFormat = @"0;?;0";
					break;

				case eVARIABLE_NAME.agtSHIFTDataACDTime:
				case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
				case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
				case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
				case eVARIABLE_NAME.agtSHIFTDataMKBTime:
				case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
				case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
				case eVARIABLE_NAME.agtSHIFTDataDNDTime:
					// Shift durations use the time-span viewer, so they print as h:mm:ss with
					// hours above 24 when needed, unless ShowDays has been turned on globally.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;

				case eVARIABLE_NAME.agtSHIFTDataLoginTime:
				case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
					// Login and logout times use the shared default time format, because this tag
					// carries no "format" attribute.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, ContactCenterClient'/>";
					break;
                case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
                    // "c" is a .NET standard format specifier: it gives currency text for numeric
                    // values and the constant layout for TimeSpan values.
                    strFormat = "c";
                    break;
				case eVARIABLE_NAME.agtSHIFTDataName:
				case eVARIABLE_NAME.agtSHIFTDataReporting:
				case eVARIABLE_NAME.agtSHIFTDataMediaServer:
				case eVARIABLE_NAME.agtSHIFTDataExtension:
					break;
                    #endregion

                #region Employee variables
                // Current availability state
                case eVARIABLE_NAME.empDataAvailableState:
					// The employee variables use the same viewers as the matching agent variables.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.AvailableStateVariableViewer, ContactCenterClient'" +
						"/>";
					break;

				// ACD state
				case eVARIABLE_NAME.empDataEventState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.ACDStateVariableViewer, ContactCenterClient'" +
						"/>";
					break;

				// Last event start time
				case eVARIABLE_NAME.empDataEventStartTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, ContactCenterClient'" +
						"/>";
					break;

				// Time in current state (based on start time of last transaction)
				case eVARIABLE_NAME.empDataTimeinState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;

				// MakeBusyReason
				case eVARIABLE_NAME.empDataMKBCode:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.LookupVarViewer, ContactCenterClient'" +
						" source='tblConfig_MakeBusyReasonCode'"+
						" lookupValue='Reporting'" +
						" displayValue='Name'"+
						"/>";
					break;

				case eVARIABLE_NAME.empDataName:
				case eVARIABLE_NAME.empDataReporting:
				case eVARIABLE_NAME.empDataMediaType:
					break;

				// The extension variables use the same state, time and lookup viewers as the agent
				// and employee variables.
				case eVARIABLE_NAME.extDataAvailableState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.AvailableStateVariableViewer, ContactCenterClient'" +
						"/>";
					break;

				// ACD state
				case eVARIABLE_NAME.extDataEventState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.ACDStateVariableViewer, ContactCenterClient'" +
						"/>";
					break;

				// Last event start time
				case eVARIABLE_NAME.extDataEventStartTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, ContactCenterClient'" +
						"/>";
					break;

				// MakeBusyReason
				case eVARIABLE_NAME.extDataMKBCode:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.LookupVarViewer, ContactCenterClient'" +
						" source='tblConfig_MakeBusyReasonCode'"+
						" lookupValue='Reporting'" +
						" displayValue='Name'"+
						"/>";
					break;

				// Time in current state (based on start time of last transaction)
				case eVARIABLE_NAME.extDataTimeinState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;

				case eVARIABLE_NAME.extDataAgentName:
				case eVARIABLE_NAME.extDataAgentID:
				case eVARIABLE_NAME.extDataExtension:
					break;
				#endregion
                #region Queue variables
                case eVARIABLE_NAME.qDataName:
                case eVARIABLE_NAME.qDataReporting:
                case eVARIABLE_NAME.qDataState:
                case eVARIABLE_NAME.qDataMediaServer:
                case eVARIABLE_NAME.qDataDialOutOfQueue:
                    break;
				// Queue counts and percentages share the integer format, so a percentage of 87.4
				// prints as "87".
				case eVARIABLE_NAME.qDataAgentsAvailable:
				case eVARIABLE_NAME.qDataACDCount:
				case eVARIABLE_NAME.qDataCallsWaiting:
				case eVARIABLE_NAME.qDataIdleCount:
				case eVARIABLE_NAME.qDataNonACDCount:
				case eVARIABLE_NAME.qDataOutboundCount:
				case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
				case eVARIABLE_NAME.qDataUnavailableCount:
				case eVARIABLE_NAME.qDataAbandonedCalls:
				case eVARIABLE_NAME.qDataAnsweredCalls:
				case eVARIABLE_NAME.qDataAnswerBy1perc:
				case eVARIABLE_NAME.qDataAnswerBy2perc:
				case eVARIABLE_NAME.qDataAnswerBy3perc:
				case eVARIABLE_NAME.qDataAnswerBy4perc:
				case eVARIABLE_NAME.qDataAnsweredPercentage:
				case eVARIABLE_NAME.qDataCurrentUnavailable:
				case eVARIABLE_NAME.qDataInterflowedCalls:
				case eVARIABLE_NAME.qDataRequeuedCalls:
				case eVARIABLE_NAME.qDataServiceLevel:
				case eVARIABLE_NAME.qDataTotalUnavailable:
				case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
				case eVARIABLE_NAME.qDataLastHourOffered:
				case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
				case eVARIABLE_NAME.qDataLastHourTSF:
				case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
				case eVARIABLE_NAME.qDataLastHourAbandoned:
				case eVARIABLE_NAME.qDataLastHourInterflowed:
				case eVARIABLE_NAME.qDataLastHourUnavailable:
				case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
				case eVARIABLE_NAME.qDataLast15MinsOffered:
				case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
				case eVARIABLE_NAME.qDataLast15MinsTSF:
				case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
				case eVARIABLE_NAME.qDataLast15MinsAbandoned:
				case eVARIABLE_NAME.qDataLast15MinsInterflowed:
				case eVARIABLE_NAME.qDataLast15MinsUnavailable:
				case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
				case eVARIABLE_NAME.qDataCallsOffered:
					strFormat = @"0;?;0";
					break;


				// Queue waiting and talk times go through TimeInStateVarViewer, which formats only
				// TimeSpan values and falls back to ToString for anything else.
				case eVARIABLE_NAME.qDataLongestWaiting:
				case eVARIABLE_NAME.qDataRemoteLongestWaiting:
				case eVARIABLE_NAME.qDataAverageTalkTime:
				case eVARIABLE_NAME.qDataAverageTimeToAbandon:
				case eVARIABLE_NAME.qDataAverageTimeToAnswer:
				case eVARIABLE_NAME.qDataTotalTalkTime:
				case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
				case eVARIABLE_NAME.qDataLastHourTalkTime:
				case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
				case eVARIABLE_NAME.qDataLast15MinsTalkTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;
                #endregion

                #region Queue Group variables
                case eVARIABLE_NAME.qgrpDataName:
                case eVARIABLE_NAME.qgrpDataReporting:
                    break;
				// The queue group counts use the same integer format as the single-queue counts
				// above.
				case eVARIABLE_NAME.qgrpDataAgentsAvailable:
				case eVARIABLE_NAME.qgrpDataACDCount:
				case eVARIABLE_NAME.qgrpDataCallsWaiting:
				case eVARIABLE_NAME.qgrpDataIdleCount:
				case eVARIABLE_NAME.qgrpDataNonACDCount:
				case eVARIABLE_NAME.qgrpDataOutboundCount:
				case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
				case eVARIABLE_NAME.qgrpDataUnavailableCount:
				case eVARIABLE_NAME.qgrpDataAbandonedCalls:
				case eVARIABLE_NAME.qgrpDataAnsweredCalls:
				case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
				case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
				case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
				case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
				case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
				case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
				case eVARIABLE_NAME.qgrpDataInterflowedCalls:
				case eVARIABLE_NAME.qgrpDataRequeuedCalls:
				case eVARIABLE_NAME.qgrpDataServiceLevel:
				case eVARIABLE_NAME.qgrpDataTotalUnavailable:
				case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
				case eVARIABLE_NAME.qgrpDataLastHourOffered:
				case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
				case eVARIABLE_NAME.qgrpDataLastHourTSF:
				case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
				case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
				case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
				case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
				case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
				case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
				case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
				case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
				case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
				case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
				case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
				case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
				case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
				case eVARIABLE_NAME.qgrpDataCallsOffered:
					strFormat = @"0;?;0";
					break;


				// The queue group times mirror the single-queue times and use the same time-span
				// viewer.
				case eVARIABLE_NAME.qgrpDataLongestWaiting:
				case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
				case eVARIABLE_NAME.qgrpDataAverageTalkTime:
				case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
				case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
				case eVARIABLE_NAME.qgrpDataTotalTalkTime:
				case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
				case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
				case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
				case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;
					#endregion

				#region Queue Performance variables
				// The queue performance counts use the same integer format, where negative values
				// print as "?".
				case eVARIABLE_NAME.qPerDataAbandonCount:
				case eVARIABLE_NAME.qPerDataAnswerBy1perc:
				case eVARIABLE_NAME.qPerDataAnswerBy2perc:
				case eVARIABLE_NAME.qPerDataAnswerBy3perc:
				case eVARIABLE_NAME.qPerDataAnswerBy4perc:
				case eVARIABLE_NAME.qPerDataHandledCount:
				case eVARIABLE_NAME.qPerDataHandledPercentage:
				case eVARIABLE_NAME.qPerDataInterflowCount:
				case eVARIABLE_NAME.qPerDataOfferedCount:
				case eVARIABLE_NAME.qPerDataRequeueCount:
				case eVARIABLE_NAME.qPerDataServiceLevel:
				case eVARIABLE_NAME.qPerDataShortAbandon:
					strFormat = @"0;?;0";
					break;
				// The queue performance averages and totals are shown as time spans.
				case eVARIABLE_NAME.qPerDataAverageTalkTime:
				case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
				case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
				case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
				case eVARIABLE_NAME.qPerDataTotalTalkTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, ContactCenterClient'" +
						"/>";
					break;
                case eVARIABLE_NAME.qPerDataName:
                case eVARIABLE_NAME.qPerDataReporting:
                    break;
					#endregion
			}
		}
	}
}
