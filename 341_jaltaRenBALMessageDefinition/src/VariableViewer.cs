/*
 * Turns raw variable values into display text through IVariableViewer implementations. Two viewers
 * map integer state codes to localized strings from the assembly's Strings resources, two format
 * TimeSpan and DateTime values, and one looks values up in a DataTable obtained from a
 * MsgDefinition. DefaultVariableFormatters picks, per eVARIABLE_NAME, either a numeric format
 * string or an XML viewer tag. The tag names one of these viewer types by assembly-qualified name
 * and carries any attributes that viewer's Configure reads. The time and date viewers keep static
 * settings shared by every instance. LookupVarViewer returns empty text until Configure supplies
 * all three attributes, and from then on it depends on SetMsgDefinition having been called.
 */
using System;
using System.Text;


namespace jaltaRen.BAL.MessageDefinition
{
	/// <summary>
	/// Summary description for ACDStateVarViewer.
	/// </summary>
	public class ACDStateVariableViewer : IVariableViewer
	{
		/// <summary>
		/// Resource reader for the embedded Strings table; GetString resolves each key against the
		/// current UI culture.
		/// </summary>
		private System.Resources.ResourceManager m_rm;
		public ACDStateVariableViewer()
		{
			// The base name must match the namespace-qualified name of the embedded resource,
			// otherwise GetString raises MissingManifestResourceException instead of returning
			// text.
			m_rm			= new System.Resources.ResourceManager("jaltaRen.BAL.MessageDefinition.Strings",GetType().Assembly);
		}

		#region IVarViewerPlugin Members

		public void	Configure(System.Xml.XmlElement viewerNode)
		{
			//n/a
		}

		/// <summary>
		/// Codes 1 to 12 map straight onto resource keys ACD_STATE_1 to ACD_STATE_12. Null,
		/// out-of-range values and values Convert.ToInt32 rejects all fall back to ACD_STATE_0.
		/// Example: 7 reads ACD_STATE_7, while 13 or "abc" read ACD_STATE_0.
		/// </summary>
		public string GetDisplayValue(object varValue)
		{
			string strDisplayText = string.Empty;

			if( varValue != null )
			{
				try
				{
					// Convert.ToInt32 accepts boxed numbers and numeric strings and rounds
					// doubles, so 2.6 becomes 3 and reads ACD_STATE_3.
					int varVal = Convert.ToInt32(varValue);
					if( varVal >= 1 && varVal <= 12 )
					{
						strDisplayText = m_rm.GetString("ACD_STATE_"+varVal);
					}
					else
					{
						strDisplayText = m_rm.GetString("ACD_STATE_0");
					}
				}
				catch(FormatException)
				{
					// A non-numeric string such as "abc" lands here.
					strDisplayText = m_rm.GetString("ACD_STATE_0");
				}
				catch(InvalidCastException)
				{
					// Values that are not IConvertible, such as a Guid, land here.
					strDisplayText = m_rm.GetString("ACD_STATE_0");
				}
			}
			else
			{
				// Null gets the same fallback text as an unknown code rather than an empty string.
				strDisplayText = m_rm.GetString("ACD_STATE_0");
			}

			return strDisplayText;
		}
		#endregion
	}

	
	/// <summary>
	/// Summary description for AvailableStateVariableViewer.
	/// </summary>
	public class AvailableStateVariableViewer : IVariableViewer
	{
		private System.Resources.ResourceManager m_rm;
		public AvailableStateVariableViewer()
		{
			m_rm					= new System.Resources.ResourceManager("jaltaRen.BAL.MessageDefinition.Strings",GetType().Assembly);
		}

		#region IVarViewerPlugin Members

		public void	Configure(System.Xml.XmlElement viewerNode)
		{
			//n/a
		}

		/// <summary>
		/// Uses its own code set, 1 to 5, and renders it with the ACD_STATE resource keys plus one
		/// key of its own. Codes 1, 2, 3 and 5 show ACD_STATE_1, ACD_STATE_3, ACD_STATE_5 and
		/// ACD_STATE_2. Code 4 shows AvailableStateNotAvailable. Any other value, null, or an
		/// unconvertible value shows ACD_STATE_0.
		/// </summary>
		public string GetDisplayValue(object varValue)
		{
			string strDisplayText = string.Empty;

			if( varValue != null )
			{
				try
				{
					int varVal = Convert.ToInt32(varValue);
					// The key number does not follow the value here: for example 2 shows
					// ACD_STATE_3, so changing a case means checking both numberings.
					switch( varVal )
					{
						case 1:
							strDisplayText = m_rm.GetString("ACD_STATE_1");
							break;
						case 2:
							strDisplayText = m_rm.GetString("ACD_STATE_3");
							break;
						case 3:
							strDisplayText = m_rm.GetString("ACD_STATE_5");
							break;
						case 4: //N/A
							strDisplayText = m_rm.GetString("AvailableStateNotAvailable");
							break;
						case 5: //DND
							strDisplayText = m_rm.GetString("ACD_STATE_2");
							break;
						default:
							strDisplayText = m_rm.GetString("ACD_STATE_0");
							break;
					}
				}
				catch(FormatException)
				{
					// Format and cast failures get the same fallback as unknown codes, matching
					// ACDStateVariableViewer.
					strDisplayText = m_rm.GetString("ACD_STATE_0");
				}
				catch(InvalidCastException)
				{
					strDisplayText = m_rm.GetString("ACD_STATE_0");
				}
			}
			else
			{
				strDisplayText = m_rm.GetString("ACD_STATE_0");
			}

			return strDisplayText;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for TimeInStateVarViewer.
	/// </summary>
	public class TimeInStateVarViewer : IVariableViewer
	{
		/// <summary>
		/// Static, so the setting is shared by every TimeInStateVarViewer in the process and takes
		/// effect on the next GetDisplayValue call of any instance.
		/// </summary>
		private static bool s_ShowDays = false;
		/// <summary>
		/// Also static; it only decides whether a zero hour field is printed, and in the days
		/// layout it matters only when there are no whole days.
		/// </summary>
		private static bool s_ShowLeadingZeros = false;

		/// <summary>
		/// When enabled, whole days are split off in front of the hours; when disabled, hours keep
		/// counting past 23.
		/// </summary>
		public static void ShowDays(bool enable)
		{
			s_ShowDays = enable;
		}
		public static void ShowLeadingZeros(bool enable)
		{
			s_ShowLeadingZeros = enable;
		}
		public TimeInStateVarViewer()
		{
		}

		#region IVarViewerPlugin Members

		public void Configure(System.Xml.XmlElement viewerNode)
		{
			//n/a
		}

		/// <summary>
		/// TimeSpan values get the clock-style formatting below; any other non-null value falls
		/// back to its ToString, and null yields an empty string.
		/// </summary>
		public string GetDisplayValue(object varValue)
		{
			string strDisplayText = string.Empty;

			if( varValue is TimeSpan )
			{
				strDisplayText = formatTimeSpan((TimeSpan)varValue, s_ShowDays, s_ShowLeadingZeros);
			}
			else if( varValue != null )
			{
				strDisplayText = varValue.ToString();
			}

			return strDisplayText;
		}
		#endregion

		/// <summary>
		/// Builds a composite format string and fills it with the span's parts. In each item the
		/// text after the first colon is a custom numeric format, and the colon inside it is
		/// literal, so {1:00:} prints 5 as "05:". A third section of '' prints zero as nothing,
		/// which is how leading fields disappear.
		/// </summary>
		private string formatTimeSpan(TimeSpan ts, bool showDays, bool showLeadingZeros)
		{
			string Result = string.Empty;
			// Negative spans print the fixed placeholder instead, so every number formatted below
			// is non-negative.
			if(ts < TimeSpan.FromSeconds(0))
				return "??:??";

			if(showDays)
			{
				// Example with days shown: 1 day 2 h 3 min 4 s gives "1.02:03:04". With 0 days the
				// first item prints nothing, giving "00:03:04" when leading zeros are on.
				Result = "{0:0\\.;;''}{1:00:}{2:00:}{3:00}"; //days.HH:mm:ss - zero-length days if no days
				// Example: 0 days, 0 h 3 min 4 s with leading zeros off gives "03:04", while 5 h 3
				// min 4 s still gives "05:03:04".
				if(!showLeadingZeros && ts.Days <= 0)  //no leading zero for hours
					Result = "{1:00:;;''}{2:00:}{3:00}";  //HH:mm:ss - zero-length hours

				return string.Format(Result, ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
			}

			// Without days, hours come from TotalHours, so 26 h 3 min 4 s prints "26:03:04"; a
			// zero hour count prints nothing here, giving "03:04" for 3 min 4 s.
			Result = "{0:00:;;''}{1:00:}{2:00}"; //HH:mm:ss - zero length hours
			// With leading zeros on, the hour field stays even at zero: 3 min 4 s becomes
			// "00:03:04".
			if(showLeadingZeros)
				Result = "{0:00:}{1:00:}{2:00}"; //HH:mm:ss

			// System.Math.Floor is needed because TotalHours is fractional; 1.75 h would otherwise round
			// to 02 under the "00" format.
			return string.Format(Result, System.Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
		}
	}

	/// <summary>
	/// Summary description for DateTimeVarViewer.
	/// </summary>
	public class DateTimeVarViewer : IVariableViewer
	{
		/// <summary>
		/// Process-wide fallback for every instance whose own format is still empty;
		/// SetDefaultFormat changes it for all of them at once.
		/// </summary>
		private static string s_strDefaultFormat = "t"; //short time pattern

		/// <summary>
		/// Per-instance format taken from the viewer node; empty means the shared default applies.
		/// </summary>
		private string m_strFormat;

		public DateTimeVarViewer()
		{
			m_strFormat = string.Empty;
		}

		public static void SetDefaultFormat( string strFormat )
		{
			s_strDefaultFormat = strFormat;
		}
		#region IVarViewerPlugin Members

		/// <summary>
		/// Only a present format attribute overrides; a missing attribute leaves the previous
		/// value, which is empty on a fresh instance.
		/// </summary>
		public void Configure(System.Xml.XmlElement viewerNode)
		{
			//Look for our config values
			if( viewerNode.HasAttribute("format") )
			{
				m_strFormat = viewerNode.GetAttribute("format");
			}
		}

		/// <summary>
		/// DateTime.MinValue prints "??:??", the same placeholder formatTimeSpan uses for negative
		/// spans. Otherwise the instance format wins over the shared default. Non-DateTime values
		/// use ToString, and null gives an empty string.
		/// </summary>
		public string GetDisplayValue(object varValue)
		{
			string strDisplayText = string.Empty;

			if( varValue is DateTime )
			{
				DateTime dtVal = (DateTime)varValue;

				if( dtVal == DateTime.MinValue )
				{
					strDisplayText = "??:??";
				}
				else if( m_strFormat != string.Empty )
				{
					strDisplayText = dtVal.ToString(m_strFormat);
				}
				else
				{
					strDisplayText = dtVal.ToString(s_strDefaultFormat);
				}
			}
			else if( varValue != null )
			{
				strDisplayText = varValue.ToString();
			}

			return strDisplayText;
		}
		#endregion
	}
	public class LookupVarViewer : IVariableViewer
	{
		/// <summary>
		/// Supplied through SetMsgDefinition; GetDisplayValue asks it for the lookup table by name
		/// on every call.
		/// </summary>
		MsgDefinition	m_msgDef;
		/// <summary>
		/// These three come from the viewer node: the name of the lookup table, the column the view
		/// is sorted and searched on, and the column whose text is returned.
		/// </summary>
		string			m_strDataSourceName;
		string			m_strLookupValue;
		string			m_strDisplayValue;

		public LookupVarViewer()
		{
			m_msgDef				= null; //must be set before use
			m_strDataSourceName		= string.Empty;
			m_strLookupValue		= string.Empty;
			m_strDisplayValue		= string.Empty;
		}

		/// <summary>
		/// Must be called before GetDisplayValue once Configure has supplied all three attributes,
		/// because that path calls GetLookupSource on this object.
		/// </summary>
		public void SetMsgDefinition( MsgDefinition msgDef )
		{
			m_msgDef = msgDef;
		}

		#region IVarViewerPlugin Members

		/// <summary>
		/// Each attribute is read only if present, so a missing one stays empty and GetDisplayValue
		/// then returns empty text without touching the table.
		/// </summary>
		public void Configure(System.Xml.XmlElement viewerNode)
		{
			if( viewerNode.HasAttribute("source") )
			{
				m_strDataSourceName = viewerNode.GetAttribute("source");
			}
			if( viewerNode.HasAttribute("lookupValue") )
			{
				m_strLookupValue = viewerNode.GetAttribute("lookupValue");
			}
			if( viewerNode.HasAttribute("displayValue") )
			{
				m_strDisplayValue = viewerNode.GetAttribute("displayValue");
			}
		}

		/// <summary>
		/// Builds a DataView over the current rows of the named table, sorted by the lookup column,
		/// and uses Find to locate the row whose lookup column equals varValue. That row's display
		/// column is returned as text. An unconfigured viewer, a missing table or no match all give
		/// an empty string. Example with the MKBCode tag below: a value equal to a row's Reporting
		/// column returns that row's Name.
		/// </summary>
		public string GetDisplayValue(object varValue)
		{
			string		strDisplayValue = string.Empty;

			System.Data.DataView dv = null;
		
			if( m_strDataSourceName != string.Empty &&
				m_strLookupValue 	!= string.Empty &&
				m_strDisplayValue	!= string.Empty )
			{
				System.Data.DataTable source = m_msgDef.GetLookupSource(m_strDataSourceName);
				if( source != null )
				{
					// Find searches only on the sort key, so the view must be sorted by the lookup
					// column; the empty filter keeps all current rows.
					dv = new System.Data.DataView(source,string.Empty,m_strLookupValue,System.Data.DataViewRowState.CurrentRows);
				}
			}


			if( dv != null )
			{
				// Find returns -1 when no row matches, which leaves the result empty.
				int nIndex = dv.Find(varValue);
				if( nIndex >= 0 )
				{
					strDisplayValue = dv[nIndex][m_strDisplayValue].ToString();
				}
				// The view is rebuilt and disposed on every call, so changes to the table show up
				// on the next lookup.
				dv.Dispose();
				dv = null;
			}

			return strDisplayValue;
		}
		#endregion
	}

	public class DefaultVariableFormatters
	{
		/// <summary>
		/// Returns the default presentation for a variable through two out parameters, and each
		/// case sets at most one of them. The count and percentage groups get a numeric format
		/// string; state, time, date and code variables get an XML viewer tag. Both stay empty for
		/// the final explicit group and for any unlisted value.
		/// </summary>
		public static void getDefaultFormattingForVar(eVARIABLE_NAME varName, out string strFormat, out string strCustomViewerTag)
		{
			strFormat = string.Empty;
			strCustomViewerTag = string.Empty;
			switch( varName )
			{
				/////////////////////
				// AGENT DETAIL DATA
				/////////////////////
				case eVARIABLE_NAME.agtDataEventState:
					// Each tag is a single viewer element whose type attribute is an
					// assembly-qualified type name: the namespace-qualified class, then the
					// assembly name.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.ACDStateVariableViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.agtDataAvailableState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.AvailableStateVariableViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.agtDataEventStartTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.agtDataTimeinState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.agtDataMKBCode:
					// The extra attributes are the ones LookupVarViewer.Configure reads: the table
					// name, the column searched for the value and the column shown.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.LookupVarViewer, jaltaRen.BAL.MessageDefinition' source='tblConfig_MakeBusyReasonCode' lookupValue='Reporting' displayValue='Name'/>";
					break;

				////////////////////
				// AGENT SHIFT DATA
				////////////////////
				case eVARIABLE_NAME.agtSHIFTDataACDCount:
				case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
				case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
				case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
				case eVARIABLE_NAME.agtSHIFTDataMKBCount:
				case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
				case eVARIABLE_NAME.agtSHIFTDataDNDCount:
					// Three-section custom numeric format: positive values as whole numbers,
					// negative as "?", zero as "0"; for example 12.6 shows "13" and -1 shows "?".
					strFormat = "0;?;0"; //just in case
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
					// All these durations share TimeInStateVarViewer, so its static ShowDays and
					// ShowLeadingZeros settings change every one of them together.
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				// These tags carry no format attribute, so the viewer falls back to the shared
				// default set through SetDefaultFormat.
				case eVARIABLE_NAME.agtSHIFTDataLoginTime:
				case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
					// Same sections with one optional decimal: 2.4 shows "2.4", 3 shows "3", and
					// negatives show "?".
					strFormat = "0.#;?;0";
					break;

				/////////////////////
				// EMPLOYEE DETAIL DATA
				/////////////////////
				case eVARIABLE_NAME.empDataAvailableState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.AvailableStateVariableViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.empDataEventState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.ACDStateVariableViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.empDataEventStartTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.empDataTimeinState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.empDataMKBCode:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.LookupVarViewer, jaltaRen.BAL.MessageDefinition' source='tblConfig_MakeBusyReasonCode' lookupValue='Reporting' displayValue='Name'/>";
					break;

				////////////////
				// EXT DETAIL DATA
				////////////////
				case eVARIABLE_NAME.extDataAvailableState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.AvailableStateVariableViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.extDataEventState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.ACDStateVariableViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.extDataEventStartTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.DateTimeVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				case eVARIABLE_NAME.extDataMKBCode:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.LookupVarViewer, jaltaRen.BAL.MessageDefinition' source='tblConfig_MakeBusyReasonCode' lookupValue='Reporting' displayValue='Name'/>";
					break;
				case eVARIABLE_NAME.extDataTimeinState:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;               
              
				////////////////
				// QUEUE DETAIL DATA
				////////////////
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
					strFormat = "0;?;0"; //just in case
					break;   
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
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
              
				////////////////
				// QUEUE GROUP DETAIL DATA
				////////////////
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
					strFormat = "0;?;0"; //just in case
					break;   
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
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;

				////////////////
				// QUEUE PERIOD DETAIL DATA
				////////////////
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
					strFormat = "0;?;0"; //just in case
					break;   
				case eVARIABLE_NAME.qPerDataAverageTalkTime:             
				case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:          
				case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
				case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
				case eVARIABLE_NAME.qPerDataTotalTalkTime:
					strCustomViewerTag = "<viewer type='jaltaRen.BAL.MessageDefinition.TimeInStateVarViewer, jaltaRen.BAL.MessageDefinition'/>";
					break;
				// Listed explicitly with no settings, so both outputs stay empty, exactly as in
				// the default branch.
				case eVARIABLE_NAME.agtDataName:
				case eVARIABLE_NAME.agtDataReporting:
				case eVARIABLE_NAME.agtDataMediaServer:
				case eVARIABLE_NAME.agtDataExtension:
				case eVARIABLE_NAME.agtSHIFTDataName:
				case eVARIABLE_NAME.agtSHIFTDataReporting:
				case eVARIABLE_NAME.agtSHIFTDataMediaServer:
				case eVARIABLE_NAME.agtSHIFTDataExtension:
				case eVARIABLE_NAME.empDataName:
				case eVARIABLE_NAME.empDataReporting:
				case eVARIABLE_NAME.empDataMediaType:
				case eVARIABLE_NAME.extDataAgentName:
				case eVARIABLE_NAME.extDataAgentID:
				case eVARIABLE_NAME.extDataExtension:
				case eVARIABLE_NAME.qDataName:
				case eVARIABLE_NAME.qDataReporting:
				case eVARIABLE_NAME.qDataState:
				case eVARIABLE_NAME.qDataMediaServer:
				case eVARIABLE_NAME.qgrpDataName:
				case eVARIABLE_NAME.qgrpDataReporting:
				case eVARIABLE_NAME.qPerDataName:
				case eVARIABLE_NAME.qPerDataReporting:
					break; //no special coding
				default:
					break;
			}
		}
	}
}
