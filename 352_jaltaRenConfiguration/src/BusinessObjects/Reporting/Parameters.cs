/*
 * Holds a list of report parameters, moves it between XML files, XML text and a
 * semicolon-separated name=value string, and renders the filter entries as readable text. Save and
 * ToString serialize the list with XmlSerializer. LoadFile reads XML from disk. LoadContent reads
 * XML text, or, when the text does not start with an XML declaration, hands it to
 * ConvertStringToXml, which pulls each field out through GetExecStringParameterValue and adds it
 * through the five-argument Add. GetAppliedFilter walks the list in order and builds a summary,
 * translating labels and coded values. The load methods return new lists and leave the instance
 * they are called on unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Lookup.Translation;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// XmlSerializer writes and reads this list under the type name parameterList, and Save,
    /// LoadFile, LoadContent and ToString all go through it, so renaming the type changes the XML
    /// they expect.
    /// </summary>
    [Serializable()]
    [XmlType("parameterList")]
    public class Parameters : List<ReportParameter>
    {
        #region Enumerations

        /// <summary>
        /// Code here uses only the member names, through ToString, as parameter names that are
        /// stored and matched, so renaming a member changes which saved parameters it recognises.
        /// </summary>
        public enum ParameterType
        {
            Weekdays,
            ReportPeriod,
            Intervals,
            CallDirection,
            CallType,
            AccountCode,
            Trunk,
            Dnis,
            Extension,
            PhoneNumber,
            CallDuration,
            CallCost,
            SortBy,
            TopN,
            Device,
            Duration,
            Cost,
            DeviceType,
            Queue,
            Agent,
            HoldDuration,
            QueueDuration,
            EventType,
            FKScheduleID,
            EmployeeID,
            FKSupervisorID,
            CoverageName,
            Notes,
            BreakJobs,
            EventShiftType,
            EventTypeID,
            ReasonType,
            ClassificationCodes,
            StatusName,
            ShiftName,
            CallCount,
            AMIntervals,
            PMIntervals,
            MultiSelectDevices,
            WFSTimeOff,
            WFSUnavailable,
            WFSJobTypes,
            UseAccountCodeCategories,
            ReportMode,
            /// <summary>
            /// The explicit values continue the implicit count: ReportMode is the 44th member and
            /// gets 43, so ORDER at 44 and the five members after it do not reuse an earlier value.
            /// </summary>
            ORDER = 44,
            FILTERED_BY_TRAFFIC = 45,
            DEVICES = 46,
            DEVICE_TYPE = 47,
            DATE_OPTIONS = 48,
            TIME_INTERVAL = 49,
        }

        /// <summary>
        /// The member names double as the keys searched for in exec-string text by
        /// ConvertStringToXml and as the names stored for most of the parameters it builds.
        /// </summary>
        private enum ReportParameterTypes
        {
            /// <summary>
            /// Numbering starts at 1, but only the names are used in this class.
            /// </summary>
            FKDevice_AccountCode = 1,
            FKDevice_Agent,
            FKDevice_AgentGroup,
            FKDevice_ANI,
            FKDevice_DNIS,
            FKDevice_DNISGroup,
            FKDevice_Employee,
            FKDevice_EmployeeGroup,
            FKDevice_VoiceExt,
            FKDevice_VoiceExtGroup,
            FKDevice_Queue,
            FKDevice_QueueGroup,
            FKDevice_Team,
            FKDevice_Trunk,
            FKDevice_TrunkGroup,
            FKDevice_MakeBusyRC,
            FKDevice_VoiceMailExt,
            FKDevice_VoiceMailExtGroup,
            FKLowTimeInterval,
            FKHighTimeInterval,
            EndDate,
            StartDate,
            IncludeDays,
            FKReportPeriodInterval,
            Overmidnight,
            DeviceTypes,
            ReportMode
        }

        #endregion Enumerations

        #region Constants

        /// <summary>
        /// DataIsXml compares this prefix case-insensitively against the start of the data, so text
        /// with leading whitespace before the declaration is treated as an exec string.
        /// </summary>
        private const string C_XML_TAG = "<?xml version=";

        #endregion Constants

        #region Constructors

        public Parameters()
            : base()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns false and writes a timestamped trace line for a null path, an empty path, or an
        /// existing file when overwrite is false; Save turns false into an exception.
        /// </summary>
        private bool ValidateFile(string file, bool overwrite)
        {
            if (file == null)
            {
                Trace.WriteLine(string.Format("{0} {1}", DateTime.Now.ToString("HH:mm:ss"), "WARNING: The file is null."));
                return false;
            }

            if (file.Length <= 0)
            {
                Trace.WriteLine(string.Format("{0} {1}", DateTime.Now.ToString("HH:mm:ss"), "WARNING: The file is empty."));
                return false;
            }

            // An existing file with overwrite true passes, and Save then truncates it through
            // FileMode.Create.
            if ((File.Exists(file)) && (!overwrite))
            {
                Trace.WriteLine(string.Format(@"{0} WARNING: The file {1} exists and the overwrite flag is set to FALSE.  Can not overwrite file.",
                                              DateTime.Now.ToString("HH:mm:ss"),
                                              file)
                                              );
                return false;
            }
            return true;
        }

        private bool DataIsXml(string data)
        {
            // Null and empty data return false, so they take the exec-string path in LoadContent.
            if ((data != null) && (data.Length > 0) && (data.ToUpper().StartsWith(C_XML_TAG.ToUpper())))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds a new list from exec-string text, adding each field with IsFilter false, so none
        /// of these entries appear in GetAppliedFilter's output.
        /// </summary>
        private Parameters ConvertStringToXml(string data)
        {
            Parameters myReportParameters = new Parameters();

            if (data.Length >= 0)
            {
                // The two date keys are searched with an at-sign prefix, while the later keys use
                // the bare enum name.
                myReportParameters.Add(Parameters.ReportParameterTypes.StartDate.ToString(), GetExecStringParameterValue("@StartDate", data), string.Empty, string.Empty, false);
                myReportParameters.Add(Parameters.ReportParameterTypes.EndDate.ToString(), GetExecStringParameterValue("@EndDate", data), string.Empty, string.Empty, false);
                // A key absent from the text yields an empty string, and the five-argument Add
                // then drops the entry with a warning trace instead of storing an empty value.
                myReportParameters.Add(Parameters.ReportParameterTypes.IncludeDays.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.IncludeDays.ToString(), data), string.Empty, string.Empty, false);

                string lowtime = GetExecStringParameterValue(Parameters.ReportParameterTypes.FKLowTimeInterval.ToString(), data);
                string hightime = GetExecStringParameterValue(Parameters.ReportParameterTypes.FKHighTimeInterval.ToString(), data);

                // The low and high interval values are merged into one Intervals entry with
                // operator Between; because Add checks only the first value, an empty low value
                // drops the pair even when the high value is present.
                myReportParameters.Add(Parameters.ParameterType.Intervals.ToString(), lowtime, hightime, "Between", false);
                myReportParameters.Add(Parameters.ReportParameterTypes.ReportMode.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.ReportMode.ToString(), data), string.Empty, string.Empty, false);

                // The value is read from the FKReportPeriodInterval key but stored under the
                // ReportPeriod name.
                myReportParameters.Add(Parameters.ParameterType.ReportPeriod.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKReportPeriodInterval.ToString(), data), string.Empty, string.Empty, false);

                // Each device key is added only when its extracted text differs from the fixed
                // literal; an absent key gives an empty string, which differs, so it reaches Add
                // and is rejected there for being empty.
                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_AccountCode.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_AccountCode.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_AccountCode.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Agent.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_Agent.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Agent.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_AgentGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_AgentGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_AgentGroup.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_ANI.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_ANI.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_ANI.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_DNIS.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_DNIS.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_DNIS.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_DNISGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_DNISGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_DNISGroup.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Employee.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_Employee.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Employee.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_EmployeeGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_EmployeeGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_EmployeeGroup.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceExt.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_VoiceExt.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceExt.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceExtGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_VoiceExtGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceExtGroup.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Queue.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_Queue.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Queue.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_QueueGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_QueueGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_QueueGroup.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Team.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_Team.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Team.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Trunk.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_Trunk.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_Trunk.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_TrunkGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_TrunkGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_TrunkGroup.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_MakeBusyRC.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_MakeBusyRC.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_MakeBusyRC.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceMailExt.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_VoiceMailExt.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceMailExt.ToString(), data), string.Empty, string.Empty, false);

                if (GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceMailExtGroup.ToString(), data) != "00000000-0000-0000-0000-000000000000")
                    myReportParameters.Add(Parameters.ReportParameterTypes.FKDevice_VoiceMailExtGroup.ToString(), GetExecStringParameterValue(Parameters.ReportParameterTypes.FKDevice_VoiceMailExtGroup.ToString(), data), string.Empty, string.Empty, false);
            }
            
            return myReportParameters;
        }

        /// <summary>
        /// Builds the call-direction display text by checking the value for the characters 1 and 2,
        /// so "1,2" or "12" both yield the key 1 text, a comma, then the key 2 text.
        /// </summary>
        private string TranslateCallDirection(ReportParameter param, Lookup.Languages language)
        {
            string szData = string.Empty;
            TranslatorBase trans = new jaltaRen.Lookup.Translation.CallDirection(language);

            if (param.Value.Contains("1"))
                szData = trans.getSingleStringValueForKey(1);
            if (param.Value.Contains("2"))
            {
                // The separator is added only when key 1 text was already written, so a value
                // holding only 2 has no leading comma.
                if (szData.Length > 0)
                    szData += ", ";
                szData += trans.getSingleStringValueForKey(2);
            }
            trans = null;
            // The result always ends with "; ", even when neither character is present and the
            // text is empty.
            return string.Format("{0}; ", szData);
        }

        /// <summary>
        /// Unlike the five-argument overload, this one also sets Display, does not reject empty
        /// name or value, and skips duplicates without tracing.
        /// </summary>
        public void Add(string name, string value, string value2, string operatorValue, bool isFilter, string displayValue)
        {
            ReportParameter param = new ReportParameter { Name = name, Value = value, Value2 = value2, Operator = operatorValue, IsFilter = isFilter, Display = displayValue };

            // List.Contains judges duplicates by ReportParameter's Equals; the inner Add takes a
            // ReportParameter, so it calls List.Add rather than this method.
            if (!this.Contains(param))
                this.Add(param);
        }
        
        public void Add(string name, string value, string value2, string operatorValue, bool isFilter)
        {
            // A null name or value fails on Length, so callers must pass non-null strings; value2
            // and the operator may be empty.
            if ((name.Length <= 0) || (value.Length <= 0))
            {
                Trace.WriteLine(string.Format("{0} WARNING: Can not add to list.  Either the name or value is empty name=[{1}] value=[{2}]", DateTime.Now.ToString("HH:mm:ss"), name, value));
                return;
            }

            ReportParameter param = new ReportParameter();
            param.Name = name;
            param.Value = value;
            param.Value2 = value2;
            param.Operator = operatorValue;
            param.IsFilter = isFilter;

            // A duplicate by ReportParameter's Equals is not added again, and only an info trace
            // records the skip.
            if (!this.Contains(param))
                this.Add(param);
            else
                Trace.WriteLine(string.Format("{0} {1}", DateTime.Now.ToString("HH:mm:ss"), "INFO: Can not add to list.  A parameter of this type already exists."));
        }

        /// <summary>
        /// Throws when the path is null, empty or exists without overwrite, and rethrows
        /// serialization errors after tracing them.
        /// </summary>
        public virtual void Save(string fileName, bool overwrite)
        {
            // Validation runs before the file is opened, so an invalid path never truncates an
            // existing file.
            if (!ValidateFile(fileName, overwrite))
                throw new ApplicationException(string.Format("{0} {1} [{2}]", 
                                                DateTime.Now.ToString("HH:mm:ss"), 
                                                @"WARNING: The input paramater for fileName is invalid.  Parameter value =",
                                                fileName)
                                                  );
            FileStream fs = null;

            try
            {
                // FileMode.Create creates the file or truncates an existing one before
                // serialization begins.
                fs = File.Open(fileName, System.IO.FileMode.Create);

                // The serializer is built for the runtime type, so a derived class is written with
                // its own shape; LoadFile always reads as Parameters.
                XmlSerializer s = new XmlSerializer(this.GetType());
                s.Serialize(fs, this);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0} EXCEPTION: An exception was encountered serializing the data [{1}]", DateTime.Now.ToString("HH:mm:ss"), ex.ToString()));
                throw;
            }
            finally
            {
                // The finally block closes the stream whether serialization succeeded or threw,
                // and the exception is still passed on to the caller after that.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Returns a new list read from the file rather than filling this instance; an empty path
        /// returns null with a warning.
        /// </summary>
        public Parameters LoadFile(string fileName)
        {
            if (fileName.Length <= 0)
            {
                Trace.WriteLine(string.Format("{0} WARNING: The file is empty or null. There is no file to load from.", DateTime.Now.ToString("HH:mm:ss")));
                return null;
            }
            
            Parameters params_object = null;
            FileStream fs = null;

            try
            {
                // A missing file, unreadable content or XML that does not match this type throws;
                // the error is traced with its full text and rethrown.
                XmlSerializer s = new XmlSerializer(typeof(Parameters));
                fs = File.OpenRead(fileName);

                params_object = s.Deserialize(fs) as Parameters;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0} EXCEPTION: An exception was encountered deserializing the data [{1}]", DateTime.Now.ToString("HH:mm:ss"), ex.ToString()));
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
            return params_object;
        }

        /// <summary>
        /// Chooses XML deserialization or exec-string parsing by the declaration prefix, and
        /// returns a new list either way.
        /// </summary>
        public Parameters LoadContent(string data)
        {
            Parameters params_object = null;

            if (DataIsXml(data))
            {
                try
                {
                    XmlTextReader reader = new XmlTextReader(new StringReader(data));
                    // Prohibiting DTDs makes any XML with a document type declaration throw, and
                    // that exception is swallowed below, so such input returns null.
                    reader.DtdProcessing = DtdProcessing.Prohibit;

                    XmlSerializer s = new XmlSerializer(typeof(Parameters));
                    params_object = s.Deserialize(reader) as Parameters;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Input without the XML prefix, including empty text, goes to the exec-string
                // parser and yields a list, possibly empty.
                params_object = ConvertStringToXml(data);
            }
            return params_object;
        }

        /// <summary>
        /// Matches names ignoring case and returns the first match in list order, or null when none
        /// matches.
        /// </summary>
        public ReportParameter Find(string name)
        {
            ReportParameter param = null;

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    param = this[i];
                    // Pushing the index past Count ends the loop after the first match, so later
                    // entries with the same name are never returned.
                    i = this.Count + 1;
                }
            }
            return param;
        }

        /// <summary>
        /// Returns the XML form, not a description, decoded as UTF-8.
        /// </summary>
        public override string ToString()
        {
            String szData;
            XmlSerializer x = new XmlSerializer(typeof(Parameters));
            MemoryStream ms = new MemoryStream();
            x.Serialize(ms, this);
            // Rewinding the stream is required because serialization leaves the position at the
            // end, and ReadToEnd would otherwise return nothing.
            ms.Position = 0;
            szData = new StreamReader(ms, System.Text.Encoding.UTF8).ReadToEnd();
            return szData;
        }

        /// <summary>
        /// Builds a text summary from the list in order: entries with IsFilter set are rendered by
        /// name-specific rules, and a non-filter SortBy entry is appended as a sort description.
        /// </summary>
        public string GetAppliedFilter(Lookup.Languages language)
        {
            StringBuilder sbFilter = new StringBuilder();
            String szFilter = String.Empty;
            Lookup.Translation.ComparisonOperators compOper = new Lookup.Translation.ComparisonOperators(language);
            StringTranslator translator = new StringTranslator(language);

            foreach (ReportParameter param in this)
            {
                // Names in the filter branches are compared ignoring case through ToLower, while
                // the SortBy check below needs an exact-case match.
                if (param.IsFilter)
                {
                    if (param.Name.ToLower().Equals(ParameterType.CallDirection.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        // TranslateCallDirection supplies its own trailing "; ", so this branch
                        // appends none.
                        sbFilter.Append(TranslateCallDirection(param, language));
                    }
                    else if(param.Name.ToLower().Equals(ParameterType.CallCount.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        sbFilter.Append(param.Value);
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.TopN.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        sbFilter.Append(param.Value);
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.EventShiftType.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        // The value is split on commas, and each part is looked up as part plus
                        // "_EventShiftType", so "2,5" looks up 2_EventShiftType and
                        // 5_EventShiftType, joined with ", ".
                        string[] szArr = param.Value.Split(',');
                        for(int i = 0; i < szArr.Length; i++)
                        {
                            sbFilter.Append(translator.getStringForResource(szArr[i] + "_" + ParameterType.EventShiftType.ToString()));
                            if (i != szArr.Length - 1)
                                sbFilter.Append(", ");
                        }
                        sbFilter.Append("; ");
                    }

                    else if (param.Name.ToLower().Equals(ParameterType.EventType.ToString().ToLower()))
                    {
                        // Each comma-separated code is looked up with an Event prefix, so "3,7"
                        // becomes the translations of Event3 and Event7, joined with a bare comma;
                        // no label is written for this entry.
                        string[] szEventType = param.Value.Split(',');
                        string szValue = string.Empty;
                        foreach (string myType in szEventType)
                        {
                            if (szValue.Length > 0)
                                szValue += ",";
                            szValue += translator.getStringForResource("Event" + myType);
                        }
                        sbFilter.Append(szValue);
                        sbFilter.Append(";");
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.EventTypeID.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        sbFilter.Append(param.Value2);  //  name identifier returned in string in value2
                        sbFilter.Append("; ");
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.EmployeeID.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        sbFilter.Append(param.Value2);  //  name identifier returned in string in value2
                        sbFilter.Append("; ");
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.FKSupervisorID.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        sbFilter.Append(param.Value2);  //  name identifier returned in string in value2
                        sbFilter.Append("; ");
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.CoverageName.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        // Coverage names are joined with commas and end with a separator.
                        string[] szCovName = param.Value.Split(',');
                        for (int i = 0; i < szCovName.Length; i++)
                        {
                            sbFilter.Append(translator.getStringForResource(szCovName[i]));
                            if (i != szCovName.Length - 1)
                                sbFilter.Append(", ");
                        }
                        sbFilter.Append("; ");
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.ClassificationCodes.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        // The value is tested by character, so "0,1" writes both texts, with a
                        // comma between them.
                        if (param.Value.Contains("0"))
                        {
                            sbFilter.Append(translator.getStringForResource("IncludeAccountCodes"));
                            sbFilter.Append(", ");
                        }
                        if (param.Value.Contains("1"))
                        {
                            sbFilter.Append(translator.getStringForResource("IncludeClassificationCodes"));
                        }
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.ReasonType.ToString().ToLower()))
                    {
                        // An empty reason value writes nothing at all for this entry, not even its
                        // label.
                        if (param.Value.Length > 0)
                        {
                            sbFilter.Append(translator.getStringForResource(param.Name));
                            sbFilter.Append(": ");
                            // A 1 in the value adds the MkBReasonCodes text and a 2 adds the
                            // DNDReasonCodes text; "1,2" gives both.
                            if (param.Value.Contains("1"))
                            {
                                sbFilter.Append(translator.getStringForResource("MkBReasonCodes"));
                                sbFilter.Append(", ");
                            }
                            if (param.Value.Contains("2"))
                            {
                                sbFilter.Append(translator.getStringForResource("DNDReasonCodes"));
                            }

                        }
                    }
                    else if (param.Name.ToLower().Equals(ParameterType.StatusName.ToString().ToLower()))
                    {
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        string[] szEventType = param.Value.Split(',');
                        string szValue = string.Empty;
                        foreach (string myType in szEventType)
                        {
                            if (szValue.Length > 0)
                                szValue += ",";
                            szValue += translator.getStringForResource(myType);
                        }
                        sbFilter.Append(szValue);
                        sbFilter.Append(";");
                    }
                    else if (!string.IsNullOrEmpty(param.Operator))
                    {
                        // The label falls back to the raw parameter name when the translator
                        // returns null for it.
                        sbFilter.Append(translator.getStringForResource(param.Name) != null
                                        ? translator.getStringForResource(param.Name)
                                        : param.Name);
                        sbFilter.Append(": ");

                        // The operator text must match a ComparisonOperators member name exactly,
                        // since Enum.Parse here is case-sensitive; any other text throws out of
                        // this method.
                        Lookup.ComparisonOperators oper = (Lookup.ComparisonOperators)Enum.Parse(typeof(Lookup.ComparisonOperators), param.Operator);

                        // Between writes both bounds, so Value "5" and Value2 "10" give the
                        // Between text followed by "5 and 10".
                        if(oper == Lookup.ComparisonOperators.Between)
                        {
                            sbFilter.Append(compOper.getSingleStringValueForKey((int)oper));
                            sbFilter.Append(" ");
                            sbFilter.Append(param.Value);
                            sbFilter.Append(" and ");
                            sbFilter.Append(param.Value2);
                        }
                        else
                        {
                            sbFilter.Append(compOper.getSingleStringValueForKey((int)oper));
                            sbFilter.Append(" ");
                            sbFilter.Append(param.Value);
                        }
                        sbFilter.Append("; ");
                    }
                    else
                    {
                        // Entries with no operator and no special rule are written as the
                        // translated label, a colon and the raw value.
                        sbFilter.Append(translator.getStringForResource(param.Name));
                        sbFilter.Append(": ");
                        sbFilter.Append(param.Value);
                        sbFilter.Append("; ");
                    }
                }
                else if (param.Name == ParameterType.SortBy.ToString())
                {
                    // Adds a separator before the sort entry; when the sort entry comes first the
                    // builder is empty, so the output starts with "; " and the step below removes
                    // it.
                    if (!sbFilter.ToString().EndsWith(";"))
                        sbFilter.Append("; ");

                    sbFilter.Append(translator.getStringForResource(param.Name));
                    sbFilter.Append(": ");
                    // The sort column is passed through the translator, while Value2 is appended
                    // untranslated.
                    sbFilter.Append(translator.getStringForResource(param.Value));
                    sbFilter.Append(" ");
                    sbFilter.Append(param.Value2);
                    sbFilter.Append("; ");
                }
            }

            // After trimming, a single leading semicolon is removed, and the result is trimmed
            // again so no leading space remains.
            szFilter = sbFilter.ToString();

            // remove the leading ; if exist
            if (szFilter.Trim().StartsWith(";"))
                szFilter = szFilter.Trim().Remove(0, 1);

            return szFilter.Trim();
        }

        /// <summary>
        /// Returns the text from the first occurrence of paramName not followed by a letter, digit
        /// or underscore up to the next semicolon, or to
        /// the end, with the name, every equals sign and every single quote removed, then trimmed.
        /// For "x=1; IncludeDays = '1,2,3'; y=2" and IncludeDays the result is "1,2,3". Returns an
        /// empty string when the name is absent.
        /// </summary>
        private string GetExecStringParameterValue(string paramName, string sqlExecute)
        {
            string parameterValue = string.Empty;

            // An absent name skips all parsing and returns the empty string, which
            // ConvertStringToXml relies on to drop missing keys.
            if (sqlExecute.Contains(paramName))
            {
                int start = sqlExecute.IndexOf(paramName);
                // Skips matches that are only the start of a longer name, so searching
                // FKDevice_Agent in "FKDevice_AgentGroup=x; FKDevice_Agent=y" passes the first
                // hit, since G follows it, and lands on the second.
                while (start >= 0 && start + paramName.Length < sqlExecute.Length && (char.IsLetterOrDigit(sqlExecute[start + paramName.Length]) || sqlExecute[start + paramName.Length] == '_'))
                    start = sqlExecute.IndexOf(paramName, start + 1);
                // When every occurrence is a longer name, IndexOf returns -1 and the empty string
                // is returned.
                if (start < 0)
                    return parameterValue;
                // The value runs to the next semicolon after the name, or to the end of the text
                // when none follows, so the last field needs no trailing semicolon.
                int end = sqlExecute.IndexOf(";", start);
                if (end < 0)
                    end = sqlExecute.Length;

                parameterValue = sqlExecute.Substring(start, (end - start));
                // Replace removes every copy of the name, equals sign and quote inside the slice,
                // not just the leading ones, so a value that itself contains one of them loses it.
                parameterValue = parameterValue.Replace(paramName, "");
                parameterValue = parameterValue.Replace("=", "");
                parameterValue = parameterValue.Replace("'", "");
                parameterValue = parameterValue.Trim();
            }
            return parameterValue;
        }

        #endregion Methods

    }
}
