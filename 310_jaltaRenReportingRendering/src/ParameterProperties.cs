/*
 * Holds one report parameter's definition (name, dataset fields, multi-value flag, default and
 * valid values) together with a runtime ReportParameter value, and turns that value into the
 * strings handed to the report definition and to SQL. SetCurrentValue or SetAutomationValue fills
 * the private runtime value; SetCurrentValue first looks the name up in the report's parameters
 * and otherwise derives a value from the name. GetRDLValue and GetSqlValue then read that shared
 * value, choosing a format from substrings of Name, and fall back to the first default or valid
 * value when nothing was set. A setter must run first, otherwise only the fallbacks apply.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Reporting.Translation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;

namespace jaltaRen.Reporting.Rendering
{
    public class ParameterProperties
    {
        public string Name { get; set; }
        public string DataSetName { get; set; }
        public string ValueField { get; set; }
        public string LabelField { get; set; }
        public bool IsMultiValue { get;  set; }
        /// <summary>
        /// Code below reads DefaultValues[0] without a count check in several places, so a non-null
        /// collection is expected to hold at least one entry.
        /// </summary>
        public StringCollection DefaultValues { get; set; }
        public StringCollection ValidValues { get; set; }

        /// <summary>
        /// Runtime value shared by both getters; null until a setter runs, or when SetCurrentValue
        /// neither finds nor derives one, which sends the getters to their fallbacks.
        /// </summary>
        private ReportParameter mRunTimeValue;

        /// <summary>
        /// Replaces the runtime value directly, bypassing the report lookup and the name-based
        /// derivation in SetCurrentValue.
        /// </summary>
        public void SetAutomationValue(ReportParameter TestValue)
        {
            mRunTimeValue = TestValue;
        }

        public void SetCurrentValue(jaltaRen.Configuration.BusinessObjects.Reporting.Report report)
        {
            // A report parameter with the same name always wins; the chain below only runs when
            // none is found, and its order matters because several tests use Contains rather than
            // equality.
            mRunTimeValue = report.ReportParameters.Find(Name);
            if (mRunTimeValue == null)
            {
                // Device key parameters default to an empty GUID; FKDevice_Display is excluded so
                // the next branch can give it the device name on flexible reports.
                if (Name.StartsWith("FKDevice_") && !Name.Equals("FKDevice_Display"))
                {
                    mRunTimeValue = new ReportParameter { Name = this.Name, Value = Guid.Empty.ToString() };
                }
                else if (Name.Equals("FKDevice_Display") && report.IsFlexibleReport())
                {
                    // Line-break markup in the device name becomes CR/LF for the rendered text.
                    mRunTimeValue = new ReportParameter { Name = this.Name, Value = report.DeviceName.Replace("<br/>", "\r\n") };
                }
                else if (Name.Contains("Site"))
                {
                    // Any name containing Site takes the first enterprise's name, which requires
                    // at least one enterprise since Name is read from the FirstOrDefault result;
                    // this test runs before the date and language names.
                    mRunTimeValue = new ReportParameter { Name = this.Name, Value = EnterpriseCollection.GetAll().FirstOrDefault<jaltaRen.Configuration.BusinessObjects.Enterprise>().Name };
                }
                else if (Name == "StartDate")
                {
                   // The custom format writes the time as literal zeros, so the value is always
                   // midnight of the date; the slash and colon separators follow the current
                   // culture.
                   mRunTimeValue = new ReportParameter { Name = "StartDate", Value = report.StartDate.ToString("yyyy/MM/dd 00:00:00") };
                }
                else if (Name == "EndDate")
                {
                    mRunTimeValue = new ReportParameter { Name = "EndDate", Value = report.EndDate.ToString("yyyy/MM/dd 00:00:00") };
                }
                else if (Name == "CreateDate")
                {
                    // Current local time in the current culture's default format.
                    mRunTimeValue = new ReportParameter {Name="CreateDate", Value = DateTime.Now.ToString() };
                }
                else if (Name == "Language")
                {
                    // Falls back to en-US when the report language has no entry in the translation
                    // table.
                    string tmpLanguage = "en-US";
                    if (Translate.SupportedLanguages.ContainsKey(report.Language.ToString()))
                    {
                        tmpLanguage = Translate.SupportedLanguages[report.Language.ToString()];
                    }

                    mRunTimeValue = new ReportParameter { Name="Language", Value = tmpLanguage };
                }

                else if (Name == "UserName")
                {
                    mRunTimeValue = new ReportParameter { Name="UserName", Value = report.UserName };
                }
                else if (Name == "ZENVAFENUser")
                {
                    mRunTimeValue = new ReportParameter { Name ="ZENVAFENUser", Value = report.UserName };
                }
                else if (Name == "DateRange_Display")
                {
                    string setDateRangeDisplay = getDateRangeDisplay(report);
                    mRunTimeValue = new ReportParameter { Name ="DateRange_Display", Value = setDateRangeDisplay };
                }
                else if (report.IsFlexibleReport())
                {
                    // On flexible reports every name not matched above gets its first default or
                    // an empty string, so the display and lookup branches below never run for
                    // them.
                    mRunTimeValue = MakeFlexParameter();
                }

                else if (Name.Contains("_Display") && !Name.Contains("Operator") && !IsLifeCycleDurationOperator(Name))
                {
                    // Reads the display text of the parameter the name refers to, so X_Display
                    // reads parameter X; the new value keeps the found parameter's name, not this
                    // one's. Names containing Operator and the lifecycle operator display names
                    // skip this branch and use the lookup below.
                    ReportParameter foundParam = report.ReportParameters.Find(Name.Replace("_Display", ""));
                    if (foundParam != null)
                    {
                        mRunTimeValue = new ReportParameter { Name = foundParam.Name, Value = foundParam.Display };
                        // A default given as an expression mentioning Label is overwritten in the
                        // shared collection with the display text itself.
                        if (DefaultValues != null && DefaultValues[0].StartsWith("=") && DefaultValues[0].Contains("Label"))
                        {
                            DefaultValues[0] = foundParam.Display;
                        }
                    }
                }
                else
                {
                    // Maps derived names to the collapsed parameter that carries them:
                    // HoldDuration and DurationInQueue are tested before Duration because both
                    // contain it, so UpperHoldDuration maps to HoldDuration while DurationValue2
                    // maps to Duration. Names matching nothing search for an empty name.
                    string lookupName = string.Empty;
                    if (Name.Contains("HoldDuration") && !Name.Equals("HoldDuration"))
                        lookupName = "HoldDuration";
                    else if (Name.Contains("DurationInQueue") && !Name.Equals("DurationInQueue"))
                        lookupName = "DurationInQueue";
                    else if (Name.Contains("Duration") && !Name.Equals("Duration"))
                        lookupName = "Duration";
                    else if (Name.Contains("Cost") && !Name.Equals("Cost"))
                        lookupName = "Cost";
                    else if (Name.Contains("Status"))
                        lookupName = "Status";

                    mRunTimeValue = report.ReportParameters.Find(lookupName);
                }
            }
        }

        /// <summary>
        /// True when the name contains one of three lifecycle operator display names, keeping them
        /// out of the display-text branch so they resolve through the collapsed-parameter lookup
        /// instead.
        /// </summary>
        private bool IsLifeCycleDurationOperator(string paramName)
        {
            List<String> durationoptionnameslist = new List<string> { "DurationOperatorOp_Display", "DurationInQueueOp_Display", "HoldDurationOp_Display" };
            IEnumerable<string> durattionoptionname = durationoptionnameslist.Where(x => paramName.Contains(x));
            return durattionoptionname.Any(); //returns true if the paramName contains the DurationOperator name else returns false
        }

        /// <summary>
        /// With a runtime value, the HTML-decoded Value is the starting result and later branches
        /// override it by name; without one, name-based constants, the first default value, then
        /// the first valid value are tried, the latter two with a critical log entry.
        /// </summary>
        public string GetRDLValue()
        {
            string returnValue = string.Empty;
            try
            {
                if (mRunTimeValue != null)
                {
                    returnValue = WebUtility.HtmlDecode(mRunTimeValue.Value);
                    // Value2/Upper is tested before Value/Lower because names like DurationValue2
                    // contain both; an empty upper bound becomes 1000000. Value/Lower names keep
                    // the raw, undecoded Value only when it is non-empty, otherwise they fall
                    // through to the Duration branches.
                    if (Name.Contains("Value2") || Name.Contains("Upper"))
                        returnValue = (mRunTimeValue.Value2.Length > 0) ?
                           mRunTimeValue.Value2 : "1000000";
                    else if ((Name.Contains("Value") || Name.Contains("Lower")) && mRunTimeValue.Value.Length > 0)
                    {
                        returnValue = mRunTimeValue.Value;
                    }
                    else if (Name == "DateRange_Display")
                    {
                    }
                    else if (Name.Contains("Duration") && Name.Contains("_Display")
                       || Name.Contains("Cost") && Name.Contains("_Display")
                       || Name.Contains("Hold") && Name.Contains("_Display"))
                    {
                        jaltaRen.Lookup.ComparisonOperators OperatorValue =
                           mRunTimeValue == null ? jaltaRen.Lookup.ComparisonOperators.LessThan :
                           (jaltaRen.Lookup.ComparisonOperators)
                           System.Enum.Parse(typeof(jaltaRen.Lookup.ComparisonOperators),
                           mRunTimeValue.Operator, true);
                        returnValue = ReportHelper.GetOperatorSymbol(OperatorValue);
                    }
                    else if (Name.Contains("Duration") && !Name.Contains("_Display")
                       || Name.Contains("Cost") && !Name.Contains("_Display")
                       || Name.Contains("Hold") && !Name.Contains("_Display"))
                    {
                        jaltaRen.Lookup.ComparisonOperators OperatorValue =
                           mRunTimeValue == null ? jaltaRen.Lookup.ComparisonOperators.LessThan :
                           (jaltaRen.Lookup.ComparisonOperators)
                           System.Enum.Parse(typeof(jaltaRen.Lookup.ComparisonOperators),
                           mRunTimeValue.Operator, true);
                        returnValue = ReportHelper.ConvertOperatorToRDL(OperatorValue);
                    }
                    else if (Name.Contains("IncludeDays"))
                    {
                        // Converts the comma-separated entries through
                        // ConvertOnOffArrayToDaysOfWeek and rejoins the result with commas.
                        StringCollection tmpIncludeDays = new StringCollection();
                        tmpIncludeDays.AddRange(mRunTimeValue.Value.Split(','));
                        returnValue = String.Join(",", ReportHelper.ConvertOnOffArrayToDaysOfWeek(tmpIncludeDays));
                    }
                    else if (Name.Contains("Status"))
                    {
                        // Status keeps the raw, undecoded value.
                        returnValue = mRunTimeValue.Value;
                    }

                }
                else if (Name.Contains("Operator") && Name.Contains("Display"))
                {
                    // Without a runtime value, operator display names show >= and interval
                    // displays span the full day, 00:00 to 24:00; other interval display names
                    // yield an empty string.
                    returnValue = ">=";
                }
                else if (Name.Contains("Interval") && Name.Contains("Display"))
                {
                    if (Name.Contains("Low"))
                    {
                        returnValue = "00:00";
                    }
                    else if (Name.Contains("High"))
                    {
                        returnValue = "24:00";
                    }
                }
                else if (DefaultValues != null && DefaultValues.Count > 0)
                {
                    // An unset parameter is logged as critical even though its default lets
                    // rendering continue.
                    returnValue = DefaultValues[0];
                    new jaltaRen.Framework.Common.ZenvafenSystemMessage("REP0016", string.Format("Parameter {0} have not been set.  Using Default {1} ", Name,returnValue), jaltaRen.Framework.Common.Logging.Level.CRITICAL).Log();

                }
                else if (ValidValues != null && ValidValues.Count > 0)
                {
                    returnValue = ValidValues[0];
                    new jaltaRen.Framework.Common.ZenvafenSystemMessage("REP0016", string.Format("Parameter {0} have not been set.  Using Valid Value {1} ", Name, returnValue), jaltaRen.Framework.Common.Logging.Level.CRITICAL).Log();
                }
                else
                {
                    returnValue = string.Empty;
                    // With nothing to fall back on the result is empty, logged under a separate
                    // code.
                    new jaltaRen.Framework.Common.ZenvafenSystemMessage("REP0017", string.Format("No value specified for Report Parameter {0}. There are no default values in the RDL document that can be used. ", Name), jaltaRen.Framework.Common.Logging.Level.CRITICAL).Log();

                }

            }
            catch
            {
                // Catches every exception, including Enum.Parse failures on an unknown operator,
                // so callers always receive a string.
                returnValue = string.Empty;
            }
            return returnValue;
        }


        /// <summary>
        /// Unlike GetRDLValue this has no catch, so parse failures reach the caller, and without a
        /// runtime value it only tries DefaultValues.
        /// </summary>
        public string GetSqlValue()
        {
            string returnValue = string.Empty;
            if (mRunTimeValue != null)
            {
                // Dates are reduced to yyyyMMdd, dropping the time part; Value must parse as a
                // date in the current culture.
                if (Name == "StartDate" || Name == "EndDate")
                    returnValue =
                        DateTime.Parse(mRunTimeValue.Value).ToString("yyyyMMdd");
                else if (Name == "IncludeDays")
                {
                    // Entries stored as 0/1 flags, e.g. 1,0,1,1,1,1,0, pass through unchanged; if
                    // any entry exceeds 1, e.g. 2,4, the list is converted by ConvertToOnOffArray.
                    // Every entry must be an integer or int.Parse throws.
                    returnValue = String.Join(",", mRunTimeValue.Value.Split(','));
                    if (mRunTimeValue.Value.Split(',').Where(
                        val => int.Parse(val) > 1).Any())
                    {
                        StringCollection tmpIncludeDays =
                           new StringCollection();
                        tmpIncludeDays.AddRange(mRunTimeValue.Value.Split(','));
                        returnValue = String.Join(",",
                              ReportHelper.ConvertToOnOffArray(tmpIncludeDays));
                    }
                }
                else if (Name.Contains("Duration") || Name.Contains("Cost"))
                {
                    // The operator symbol is the result for plain Duration/Cost names; bound names
                    // replace it with Value2 or Value, but the operator is still parsed first, so
                    // an invalid one throws for them too.
                    returnValue = ReportHelper.GetOperatorSymbol(
                       (jaltaRen.Lookup.ComparisonOperators)System.Enum.Parse(typeof(jaltaRen.Lookup.ComparisonOperators),
                       mRunTimeValue.Operator, true));
                    if (Name.Contains("Value2") || Name.Contains("Upper"))
                        returnValue = mRunTimeValue.Value2;
                    else if (Name.Contains("Value") || Name.Contains("Lower"))
                        returnValue = mRunTimeValue.Value;
                }
                else
                    returnValue = mRunTimeValue.Value;
            }
            else if (DefaultValues != null)
            {
                // Reads the first default without a count check; an expression default on an
                // operator display name becomes >=.
                returnValue = DefaultValues[0];
                if (DefaultValues[0].StartsWith("=") && Name.Contains("_Display") && Name.Contains("Operator"))
                    returnValue = ">=";
            }
            return returnValue;
        }
        

        /// <summary>
        /// Resolves one of the expanded duration, cost, hold or queue names from a single collapsed
        /// parameter, matching case-insensitively through ToUpper; any other name returns an empty
        /// string.
        /// </summary>
        private string ParseParameter(string currentParmName, ReportParameter collapsedParm)
        {
            jaltaRen.Lookup.ComparisonOperators durationOperator;
            if (collapsedParm == null)
            {
                // A missing collapsed parameter defaults the operator to LessThan, though the
                // value branches below still read its fields.
                durationOperator = jaltaRen.Lookup.ComparisonOperators.LessThan;
            }
            else
            {
                durationOperator = (jaltaRen.Lookup.ComparisonOperators)System.Enum.Parse(typeof(jaltaRen.Lookup.ComparisonOperators), collapsedParm.Operator, true);
            }

            if (currentParmName.ToUpper().Equals("DURATIONOPERATOR") || currentParmName.ToUpper().Equals("COSTOPERATOR")
                    || currentParmName.ToUpper().Equals("DURATIONINQUEUEOP") || currentParmName.ToUpper().Equals("HOLDDURATIONOP"))
            {
                //RDL reports and database use opposite comparison operators values so they must be the same to work correctly.
                return ReconcileLookupWithRDL(durationOperator).ToString();
            }
            if (currentParmName.ToUpper().Equals("DURATIONOPERATOR_DISPLAY") || currentParmName.ToUpper().Equals("COSTOPERATOR_DISPLAY")
                      || currentParmName.ToUpper().Equals("DURATIONINQUEUEOP_DISPLAY") || currentParmName.ToUpper().Equals("HOLDDURATIONOP_DISPLAY"))
            {
                return ReportHelper.GetOperatorSymbol(durationOperator);
            }
            // Lower bounds return Value only when Value2 is non-empty, otherwise 0; upper bounds
            // return Value2 or 0.
            if (currentParmName.ToUpper().Equals("DURATIONVALUE1") || currentParmName.ToUpper().Equals("COSTVALUE1") || currentParmName.ToUpper().Equals("LOWERHOLDDURATION")
                       || currentParmName.ToUpper().Equals("LOWERDURATIONINQUEUE"))
            {
                return (collapsedParm.Value2.Length > 0 ?
                    collapsedParm.Value : "0");
            }
            if (currentParmName.ToUpper().Equals("DURATIONVALUE2") || currentParmName.ToUpper().Equals("COSTVALUE2") || currentParmName.ToUpper().Equals("UPPERHOLDDURATION")
                        || currentParmName.ToUpper().Equals("UPPERDURATIONINQUEUE"))
            {
                return (collapsedParm.Value2.Length > 0 ?
                    collapsedParm.Value2 : "0");
            }
            return string.Empty;
        }

        /// <summary>
        /// Expresses a lookup comparison operator as the operator ID used by the RDL file,
        /// where less-than and greater-than are reversed.
        /// </summary>
        /// <param name="parmOperator"></param>
        /// <returns></returns>
        private int ReconcileLookupWithRDL(jaltaRen.Lookup.ComparisonOperators parmOperator)
        {
            int returnOperator = 0;
            // Equal maps to Between and NotEqual to Equal; for example GreaterThanOrEqual becomes
            // the LessThanOrEqual ID, and any unlisted operator becomes Equal.
            switch (parmOperator)
            {
                case jaltaRen.Lookup.ComparisonOperators.GreaterThan:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.LessThan;
                    break;
                case jaltaRen.Lookup.ComparisonOperators.LessThan:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.GreaterThan;
                    break;
                case jaltaRen.Lookup.ComparisonOperators.Equal:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.Between;
                    break;
                case jaltaRen.Lookup.ComparisonOperators.NotEqual:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.Equal;
                    break;
                case jaltaRen.Lookup.ComparisonOperators.GreaterThanOrEqual:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.LessThanOrEqual;
                    break;
                case jaltaRen.Lookup.ComparisonOperators.LessThanOrEqual:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.GreaterThanOrEqual;
                    break;
                default:
                    returnOperator = (int)jaltaRen.Lookup.ReportComparisonOperators2.Equal;
                    break;
            }

            return returnOperator;
        }

        /// <summary>
        /// Used for flexible reports: carries this parameter's name with its first default value,
        /// or an empty string when there are none.
        /// </summary>
        private ReportParameter MakeFlexParameter()
        {
            string tempvalue = String.Empty;
            if (DefaultValues != null && DefaultValues.Count > 0)
            {
                tempvalue = DefaultValues[0];
            }

            return new ReportParameter { Name = this.Name, Value = tempvalue };
        }

        private string getDateRangeDisplay( jaltaRen.Configuration.BusinessObjects.Reporting.Report report)
        {
            // Both FKLowTimeInterval and FKHighTimeInterval must be in the report, since their
            // Display is read without a null check. The result is start date, low interval, a
            // dash, end date, high interval, with dates in the current culture's short format.
            ReportParameter StartTimeIntervalDisplay = report.ReportParameters.Find(r => r.Name == "FKLowTimeInterval");
            ReportParameter EndTimeIntervalDisplay = report.ReportParameters.Find(r => r.Name == "FKHighTimeInterval");

            return String.Format("{0} {1} - {2} {3}",
                                    report.StartDate.ToShortDateString(), StartTimeIntervalDisplay.Display,
                                    report.EndDate.ToShortDateString(), EndTimeIntervalDisplay.Display);

        }

    }
}
