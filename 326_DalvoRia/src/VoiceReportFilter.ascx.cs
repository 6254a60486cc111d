/*
 * Code-behind for a report filter user control that collects reason-code, sorting, row-limit,
 * forecasting, classification, cause and call-type choices and hands them to the hosting page
 * through properties. On the first request Page_Load sets resource texts and defaults, binds the
 * lookup lists and fills the sorting lists. Later requests rely on view state for the control
 * contents. Setting ReportDefinition shows the sections the report supports, stores its "Sorting"
 * parameter in view state and rebinds the sorting lists. Sort choices use one integer per field
 * and direction: an even value means ascending and the next odd value means the same field
 * descending.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Rendering;
using jaltaRen.Reporting.Translation;

namespace DalvoRia
{
    public partial class usercontrols_VoiceReportFilter : System.Web.UI.UserControl
    {
        /// <summary>
        /// View state keys for DeviceType, SortingOptions and DefaultSortingOption. These values
        /// outlive a single request, unlike the plain fields of this class.
        /// </summary>
        readonly string VIEWSTATE_DEVICETYPE = "DEVICETYPE";
        readonly string VIEWSTATE_SORTINGOPTIONS = "SORTINGOPTIONS";
        readonly string VIEWSTATE_DEFAULTSORTINGOPTIONS = "DEFAULTSORTINGOPTIONS";

        /// <summary>
        /// Set only by the two sorting change handlers. It lets BindSorting leave a user's choice
        /// alone. It is not kept in view state, so it starts false on every request. It is only
        /// true for code that runs after the change events in the same postback.
        /// </summary>
        public bool ValueHasBeenSelected = false;

        /// <summary>
        /// Handlers are attached in code rather than by page auto-wiring. The sorting change
        /// handlers are attached in Init, once the child drop-downs exist.
        /// </summary>
        public usercontrols_VoiceReportFilter()
        {
            this.Load += new EventHandler(Page_Load);
            // The child controls are created before Init fires, so cboSorting and cboSortDirection
            // can be referenced here, though not earlier in the constructor.
            this.Init += delegate(object sender, EventArgs e)
            {
                cboSorting.SelectedIndexChanged += new EventHandler(cboSorting_SelectedIndexChanged);
                cboSortDirection.SelectedIndexChanged += new EventHandler(cboSortDirection_SelectedIndexChanged);
            };
        }

        /// <summary>
        /// Typed access to the profile of the current request, cast from Context.Profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Typed access to the running application instance, cast from Context.ApplicationInstance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Write-only. Assigning a report shows the matching sections, saves its sorting parameter
        /// and rebinds the sorting drop-downs in one step.
        /// </summary>
        public RDLReport ReportDefinition
        {
            set { ShowHideWidgets(value); }
        }

        /// <summary>
        /// Holds the raw integer sort codes from the report, both even and odd. Null until a report
        /// with a "Sorting" parameter is assigned, and null again after a report without one.
        /// </summary>
        public List<int> SortingOptions
        {
            get { return (List<int>)ViewState[VIEWSTATE_SORTINGOPTIONS]; }
            set { ViewState[VIEWSTATE_SORTINGOPTIONS] = value; }
        }

        /// <summary>
        /// When nothing is stored, Convert.ToInt32(null) gives 0. SaveSortingOptions treats 0 as
        /// "not yet set".
        /// </summary>
        public int DefaultSortingOption
        {
            get { return Convert.ToInt32(ViewState[VIEWSTATE_DEFAULTSORTINGOPTIONS]); }
            set { ViewState[VIEWSTATE_DEFAULTSORTINGOPTIONS] = value; }
        }

        /// <summary>
        /// Stored as the enum value and read back through Convert.ToInt32. An unset key therefore
        /// gives the enum member with value 0.
        /// </summary>
        public DeviceTypes DeviceType
        {
            get { return (DeviceTypes)Convert.ToInt32(ViewState[VIEWSTATE_DEVICETYPE]); }
            set { ViewState[VIEWSTATE_DEVICETYPE] = value; }
        }

        /// <summary>
        /// CheckBox to filter Make Busy Codes
        /// </summary>
        public System.Web.UI.WebControls.CheckBox MakeBusyCodes
        {
            get {
                return chkMakeBusy; 
            }
        }

        /// <summary>
        /// CheckBox to filter DND Reason Codes
        /// </summary>
        public System.Web.UI.WebControls.CheckBox DNDCodes
        {
            get { return chkDND; }
        }

        /// <summary>
        /// Returns the integer value selected for sort options.
        /// Example:  If developer uses cboSorting and cboSortDirection
        /// in order to sort the report based on AverageTalkTime and
        /// in the Descending order, then this returns 1, 
        /// which corresponds with SortBy.AverageTalkTimeDescending.
        /// </summary>
        public int SortByValue
        {
            get
            {
                // Combines the selected field code with the direction. See GetSortByValue for the
                // arithmetic.
                return GetSortByValue();
            }
        }

        /// <summary>
        /// Returns a text value placed in the selected items of the controls
        /// cboSorting and cboSortDirection.  For example, if AverageTalkTime
        /// Descending is activated as part of the drop-down lists, this 
        /// property returns the value: "Average Talk Time Descending".
        /// </summary>
        public string SortBy
        {
            get
            {
                return GetSortBy();
            }
        }

        /// <summary>
        /// Returns the SortDirection or descending value in the SortBy selection
        /// </summary>
        public int SortDirection
        {
            get
            {
                // Index 0 is ascending and 1 is descending, following the order in which
                // SetupFormLanguage adds the two items.
                return cboSortDirection.SelectedIndex;
            }
        }

        /// <summary>
        /// Returns the value typed by the IP in the text
        /// txtTopN.
        /// </summary>
        public int TopN
        {
            get
            {
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. The box
                // starts at "10000" on the first request.
                return Convert.ToInt32(txtTopN.Text);
            }
        }

        /// <summary>
        /// Returns the values defining the type of Forecasting options
        /// selected by the IP from the Voice Reports Filter interface
        /// </summary>
        public Parameters ForecastingOptions
        {
            get
            {
                // Builds a new Parameters collection from the current form values on every read.
                return this.GetForecastProperties();
            }
        }

        /// <summary>
        /// CheckBox used for Classification Codes
        /// </summary>
        public bool ClassificationCodes
        {
            get
            {
                return chkClassCodes.Checked;
            }
        }

        /// <summary>
        /// CheckBox for Account codes
        /// </summary>
        public bool AccountCodesCodes
        {
            get
            {
                return chkAcctCodes.Checked;
            }
        }

        /// <summary>
        /// Class Codes CheckBox
        /// </summary>
        public System.Web.UI.WebControls.CheckBox ClassificationCodesCheckBox
        {
            get
            {
                return chkClassCodes;
            }
        }

        /// <summary>
        /// Account Codes checkbox
        /// </summary>
        public System.Web.UI.WebControls.CheckBox AccountCodesCheckBox
        {
            get
            {
                return chkAcctCodes;
            }
        }

        /// <summary>
        ///  Access to Reach Fwd Back checkbox
        /// </summary>
        public System.Web.UI.WebControls.CheckBox ReachFwdBack
        {
            get
            {
                return chkReachFwdBack;
            }
        }

        /// <summary>
        /// CheckBox to suppress the formatting of the voice reports
        /// </summary>
        public System.Web.UI.WebControls.CheckBox SuppressFormatting
        {
            get
            {
                return this.chkSuppressFormatting;
            }
        }
        public ListBox CallTypes
        {
            get
            {
                return listCallTypes;
            }
        }

        public ListBox Causes
        {
            get
            {
                return listCauses;
            }
        }



        /// <summary>
        /// Initial setup of buttons, checkboxes and labels in the interface 
        /// </summary>
        private void SetupFormLanguage()
        {
            // Runs only on the first request. On postback the controls keep their texts and the
            // user's entries through view state, so these defaults do not overwrite them.
            spnDescription.InnerHtml = Resources.ZENVAFENWebstrings.FilterDescription;

            spnReasonCodes.InnerHtml = Resources.ZENVAFENWebstrings.ReasonCodes;
            chkMakeBusy.Text = Resources.ZENVAFENWebstrings.MKBReasonCodes;
            chkDND.Text = Resources.ZENVAFENWebstrings.DNDReasonCodes;

            spnSortBy.InnerHtml = Resources.ZENVAFENWebstrings.SortBy;

            spnTopN.InnerHtml = Resources.ZENVAFENWebstrings.TopN;
            // The direction items must stay in this order, because SortDirection, GetSortByValue
            // and BindSorting all treat index 1 as descending.
            txtTopN.Text = "10000";
            cboSortDirection.Items.Add(Resources.ZENVAFENWebstrings.Sort_Ascending); //Ascending = 0
            cboSortDirection.Items.Add(Resources.ZENVAFENWebstrings.Sort_Descending); //Descending = 1

            //For Forecast in Voice Reports
            chkMakeBusy.Checked = true;
            // Both reason-code checkboxes start checked, as do the classification and account code
            // boxes below.
            chkDND.Checked = true;
            spanServiceObjective.InnerHtml = Resources.ZENVAFENWebstrings._1001;
            serviceLevelPercent.InnerHtml = Resources.ZENVAFENWebstrings.ServiceLevelPercent;
            serviceLevelTime.InnerHtml = Resources.ZENVAFENWebstrings.ServiceLevelTime;
            wrapupTime.InnerHtml = Resources.ZENVAFENWebstrings.WrapUpTime;
            agentEfficiency.InnerHtml = Resources.ZENVAFENWebstrings.AgentEfficiency;
            lblAvgTalk.InnerHtml = Resources.ZENVAFENWebstrings.ModifyAvgTalk;
            txtAvgTalkPercent.Text = "0";
            txtIncrDecrAvgTalkValue.Text = "00:00";
            txtAvgTalkValue.Text = "00:00";
            lblDoWAvgTalk.InnerHtml = Resources.ZENVAFENWebstrings.ApplyToDays;
            lblCallsOffered.InnerHtml = Resources.ZENVAFENWebstrings.ModifyCallsOffered;
            txtCallsOfferedPercent.Text = "0";
            txtCallsOfferedValue.Text = "0";
            txtIncrDecrAvgTalkValue.Text = "00:00";
            txtCallsOfferedChangeTalkTime.Text = "0";
            lblApplyCODays.InnerHtml = Resources.ZENVAFENWebstrings.ApplyToDays;
            lblApplyHours.InnerHtml = Resources.ZENVAFENWebstrings.ApplyToHours;
            lblStartHour.InnerHtml = Resources.ZENVAFENWebstrings._284;
            lblEndHour.InnerHtml = Resources.ZENVAFENWebstrings._285;
            lblModifyWeekTotal.InnerHtml = Resources.ZENVAFENWebstrings.ModifyWeeklyTotal;
            txtModifyWeeklyPercent.Text = "0";
            txtModifyWeekly.Text = "0";
            spanIncrDecrAvgTalk.InnerHtml = Resources.ZENVAFENWebstrings.ModifyAvgTalkByTime;
            spanIncrDecrAvgTalkPercent.InnerHtml = Resources.ZENVAFENWebstrings.ModifyAvgTalkByPercent;
            spanAvgTalkChange.InnerHtml = Resources.ZENVAFENWebstrings.ChangeAvgTalk;
            spanIncrDecrCallsOffered.InnerHtml = Resources.ZENVAFENWebstrings.ModifyCallsOfferedByValue;
            spanIncrDecrCallsOfferedPercent.InnerHtml = Resources.ZENVAFENWebstrings.ModifyCallsOfferedByPercent;
            spanCallsOfferedChange.InnerHtml = Resources.ZENVAFENWebstrings.ChangeCallsOffered;
            spanModifyWeeklyCount.InnerHtml = Resources.ZENVAFENWebstrings.ModifyWeeklyCount;
            spanModifyWeeklyChangeTo.InnerHtml = Resources.ZENVAFENWebstrings.ModifyWeeklyChangeTo;
            // Cleared before the two time-format items are added so the list holds exactly those
            // two, with the first one preselected.
            rblTimeFormat.Items.Clear();
            rblTimeFormat.Items.Add(Resources.ZENVAFENWebstrings.TimeFormatMinutesSeconds);
            rblTimeFormat.Items.Add(Resources.ZENVAFENWebstrings.TimeFormatSeconds);
            rblTimeFormat.SelectedIndex = 0;
            spanTimeFormat.InnerHtml = Resources.ZENVAFENWebstrings.TimeFormat;
            lblClassCodes.InnerHtml = Resources.ZENVAFENWebstrings.ClassificationFilter;
            chkClassCodes.Text = Resources.ZENVAFENWebstrings.ClassCodes;
            chkAcctCodes.Text = Resources.ZENVAFENWebstrings.AccountCodes;
            chkAcctCodes.Checked = true;
            chkClassCodes.Checked = true;
            chkReachFwdBack.Text = Resources.ZENVAFENWebstrings.ReachFwdBack;
            chkSuppressFormatting.Text = Resources.ZENVAFENWebstrings.SuppressFormatting;

            // Both day lists get the same lookup data. GetDays later turns each list into a
            // comma-separated flag string for the forecast parameters.
            BindWeekDays(daysToModify);
            BindWeekDays(chkDaysAvgTalk);
            
            // The interval lists must be bound before the next two lines select a value, because
            // SelectedValue can only pick a value that is present among the bound rows.
            BindStartAndEndIntervals();
            cboStartHour.SelectedValue = Convert.ToString(0);
            cboEndHour.SelectedValue = Convert.ToString(95);

            // Default service objective: 80 percent within "02:00". GetForecastProperties turns
            // the time into 120 seconds.
            txtServicePercent.Text = "80";
            txtServiceTime.Text = "02:00";
            spnCallType.InnerHtml = Resources.ZENVAFENWebstrings.CallType;
            spnCause.InnerHtml = Resources.ZENVAFENWebstrings.CauseFilter;

            // All four masked-edit validators get the same empty, invalid and tooltip messages.
            this.MaskedEditValidator1.EmptyValueMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
            this.MaskedEditValidator1.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect2;
            this.MaskedEditValidator1.TooltipMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;


            // For Validation of Voice Reports Forecasting
            this.MaskedEditValidator2.EmptyValueMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
            this.MaskedEditValidator2.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect2;
            this.MaskedEditValidator2.TooltipMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;

            this.MaskedEditValidator3.EmptyValueMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
            this.MaskedEditValidator3.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect2;
            this.MaskedEditValidator3.TooltipMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;

            this.MaskedEditValidator4.EmptyValueMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
            this.MaskedEditValidator4.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect2;
            this.MaskedEditValidator4.TooltipMessage = Resources.ZENVAFENWebstrings.EnterDurationValue;
            
        }

        /// <summary>
        /// Binding the days of the week into the Filter control of Voice Reports
        /// </summary>
        /// <param name="list">List of the days to bind</param>
        private void BindWeekDays(CheckBoxList list)
        {
            // Only DataTextField is set, so each item's value is the same as its WeekDayName text.
            list.DataSource = LookupHelper.getAllWeekDaysAbrvName();
            list.DataTextField = "WeekDayName";
            list.DataBind();

            // Runs after DataBind so that it works on the items that were just created.
            Utility.CheckAllCheckBoxesForList(list);
        }

        /// <summary>
        /// Loads SortingOptions into the sorting drop-down lists
        /// </summary>
        private void BindSorting()
        {
            // With no stored options, the sorting lists are left as they are and no default is
            // applied.
            if (SortingOptions != null)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("pkey", Type.GetType("System.Int32"));
                dt.Columns.Add("text", Type.GetType("System.String"));

                foreach (int value in SortingOptions)
                {
                    // Only even, non-negative codes become rows, one per field. The odd codes are
                    // expressed by the direction list. For example, options [0,1,2,3] bind two
                    // rows, 0 and 2.
                    if (value >= 0 && value % 2 == 0)
                    {
                        DataRow dr = dt.NewRow();
                        dr["pkey"] = value;
                        dr["text"] = Translate.SortByDisplayValue(value);
                        dt.Rows.Add(dr);
                    }
                }

                // The row value ("pkey") is the even code that GetSortByValue reads back.
                cboSorting.DataSource = dt;
                cboSorting.DataTextField = "text";
                cboSorting.DataValueField = "pkey";
                cboSorting.DataBind();

                // The default is applied only when the user has not changed either sorting list in
                // this request, so rebinding after a change keeps the chosen direction.
                if (!ValueHasBeenSelected)
                {
                    // An odd default means descending, so the even code below it is selected. For
                    // example, 3 selects the row with value "2" plus Descending. This branch
                    // expects that even code to be among the bound rows.
                    if (DefaultSortingOption % 2 == 1)
                    {
                        cboSorting.SelectedValue = Convert.ToString(DefaultSortingOption - 1);
                        cboSortDirection.SelectedIndex = 1;
                    }
                    else
                    {
                        // An even default is selected only if the report listed it. Otherwise the
                        // first row with ascending order is used.
                        if (SortingOptions.Contains(DefaultSortingOption))
                        {
                            cboSorting.SelectedValue = Convert.ToString(DefaultSortingOption);
                            cboSortDirection.SelectedIndex = 0;
                        }
                        else
                        {
                            cboSorting.SelectedIndex = 0;
                            cboSortDirection.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an integer value of the selected value.
        /// For example, if it selected AverageTalkTime and Descending values
        /// this returns 1.
        /// </summary>
        /// <returns>integer value relative to sorting selections</returns>
        private int GetSortByValue()
        {
            int result = 0;

            // With no field selected the result stays 0.
            if (cboSorting.SelectedIndex >= 0)
            {
                result = Convert.ToInt32(cboSorting.SelectedValue);

                // Descending adds one to the even field code. For example, row value "4" with
                // Descending gives 5, the opposite of the odd-default handling in BindSorting.
                if (cboSortDirection.SelectedIndex == 1)
                {
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a text value corresponding to the sorting selections made by the IP
        /// </summary>
        /// <returns>a text value (string)</returns>
        private string GetSortBy()
        {
            string result;
            // Produces "field direction" from the two item texts. When no field is selected the
            // result is an empty string.
            if (cboSorting.SelectedIndex >= 0)
            {
                string sort = cboSorting.SelectedItem.Text;
                string dir = cboSortDirection.SelectedItem.Text;
                result = string.Format("{0} {1}", sort, dir);
            }
            else
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Event handler to set up the language, sorting and list boxes
        /// of the Filter controls of Voice Reports.  
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //This occurs when this page is opened for the first time.
            if (!IsPostBack)
            {
                // The order matters: SetupFormLanguage fills the direction items that BindSorting
                // may select. On later requests none of these run, and the bound lists come from
                // view state.
                SetupFormLanguage();
                BindSorting();
                LoadListBoxes();
            }
        }

        /// <summary>
        /// Show and Hide controls based on the supported values of the report
        /// </summary>
        private void ShowHideWidgets(jaltaRen.Reporting.Rendering.RDLReport report)
        {
            // Each supported feature removes the inline display style from its section. Sections
            // the report does not support keep whatever display style they already have.
            if (report.SupportsReasonTypes)
            {
                divReasonCodes.Style.Remove("display");
            }
            if (report.SupportsSorting)
            {
                divSorting.Style.Remove("display");
            }
            if (report.SupportsNumberOfRows)
            {
                divTopN.Style.Remove("display");
            }

            if (report.SupportsForecasting)
            {
                divForecasting.Style.Remove("display");
                divForecasting2.Style.Remove("display");
                divServiceObjectives.Style.Remove("display");
                divDescription.Style.Remove("display");
                divModifyTotal.Style.Remove("display");
            }

            if (report.SupportsClassificationCodes)
            {
                divClassCodes.Style.Remove("display");
            }
            if (report.SupportsReachDates)
            {
                divReachForwardBack.Style.Remove("display");
            }

            if (report.SupportsSupressFormatting)
            {
                divSupressFormatting.Style.Remove("display");
            }

            if (report.SupportsConversationDispositions)
            {
                divCause.Style.Remove("display");
            }

            if (report.SupportsCallType)
            {
                divCallType.Style.Remove("display");
            }

            // Saving must come before binding, because BindSorting reads SortingOptions and
            // DefaultSortingOption from view state.
            SaveSortingOptions(report);
            BindSorting();
        }

        /// <summary>
        /// Save options for sorting
        /// </summary>
        private void SaveSortingOptions(RDLReport report)
        {
            // Only the report parameter named exactly "Sorting" is used.
            ParameterProperties param = report.ParameterProperties.Find(
                c => c.Name == "Sorting");

            if (param != null)
            {
                List<int> sortingOptions = new List<int>();
                // Every valid value must parse as an integer, because int.Parse throws otherwise.
                foreach (string value in param.ValidValues)
                {
                    sortingOptions.Add(int.Parse(value));
                }
                this.SortingOptions = sortingOptions;

                int defaultSort = 0;
                // When DefaultValues is present it must have at least one entry. Only the first
                // entry is used.
                if (param.DefaultValues != null)
                {
                    defaultSort = int.Parse(param.DefaultValues[0]);
                }
                // A stored default other than 0 is never replaced here, so the default from the
                // first assigned report persists across postbacks. A stored 0 is always
                // overwritten.
                if (this.DefaultSortingOption == 0)
                {
                    this.DefaultSortingOption = defaultSort;
                }
            }
            else
            {
                // A report without a sorting parameter clears both values, so BindSorting leaves
                // the sorting lists untouched.
                this.SortingOptions = null;
                this.DefaultSortingOption = 0;
            }
        }

        private int GetTimeInSeconds(string time)
        {
            // Reads "mm:ss" text as seconds, for example "02:00" gives 120 and "01:30" gives 90.
            string[] intervals = time.Split(new char[] { ':' });
            // Anything that does not split into exactly two parts, such as "" or "1:02:03", gives
            // 0. Non-numeric parts make int.Parse throw.
            if (intervals.Length == 2)
            {
                int min = int.Parse(intervals[0]);
                int sec = int.Parse(intervals[1]);
                return min * 60 + sec;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Parameter names and their order are what the report side receives. Value holds the
        /// machine form and Display, where set, the text as entered.
        /// </summary>
        private Parameters GetForecastProperties()
        {
            int svcLevelPercent = 0;
            // A non-numeric percent falls back to 0 instead of throwing.
            int.TryParse(txtServicePercent.Text, out svcLevelPercent);

            Parameters param = new Parameters();
            param.Add(new ReportParameter { Name = "ServiceLevelPercent", Value = Convert.ToString(svcLevelPercent) });
            int seconds;
            seconds = GetTimeInSeconds(txtServiceTime.Text);
            // Time values are sent in seconds, with the original mm:ss text kept as Display.
            param.Add(new ReportParameter { Name = "ServiceLevelTime", Value = Convert.ToString(seconds), Display = txtServiceTime.Text });
            seconds = GetTimeInSeconds(txtWrap.Text);
            param.Add(new ReportParameter { Name = "WrapUpTime", Value = Convert.ToString(seconds), Display = txtWrap.Text });
            // Agent efficiency is passed as raw text without conversion.
            param.Add(new ReportParameter { Name = "AgentEfficiency", Value = txtEfficiency.Text });

            //Modify average talktime blocks
            int modifyTalkTimeDropdownIndex = GetRadioButtonSelectedIndex("rblAvgTalk", 2);
            // The mode is the index of the first checked rblAvgTalk radio button among 0 to 2, or
            // 0 if none is checked.
            param.Add(new ReportParameter { Name = "ModifyAverageTalkTime", Value = Convert.ToString(modifyTalkTimeDropdownIndex) });

            string avgTalkValue = "0";
            if (modifyTalkTimeDropdownIndex == 0)
            {
                avgTalkValue = Convert.ToString(GetTimeInSeconds(txtIncrDecrAvgTalkValue.Text));
                // Mode 0 sends signed seconds. When the select's value is "1" a minus sign is
                // prepended, so "00:30" becomes "-30".
                if (cmb_IncrDecrTalkIncrDecr.Value == "1") { avgTalkValue = "-" + avgTalkValue; }
            }
            else if (modifyTalkTimeDropdownIndex == 1)
            {
                avgTalkValue = txtAvgTalkPercent.Text;
            }
            else if (modifyTalkTimeDropdownIndex == 2)
            {
                avgTalkValue = Convert.ToString(GetTimeInSeconds(txtAvgTalkValue.Text));
            }
            param.Add(new ReportParameter { Name = "ModifyAverageTalkTimeValue", Value = avgTalkValue });

            param.Add(new ReportParameter { Name = "ModifyAverageTalkDays", Value = GetDays(chkDaysAvgTalk) });

            //Modify Calls offered blocks
            int modifyCallsOfferedDropdownIndex = GetRadioButtonSelectedIndex("rblCallsOffered", 2);
            // Uses the same radio lookup as the talk-time block, over rblCallsOffered0 to 2.
            param.Add(new ReportParameter { Name = "ModifyCallsOffered", Value = Convert.ToString(modifyCallsOfferedDropdownIndex) });

            string callsOfferedValue = "0";
            // Each mode sends the text of its own box unchanged. Only the selected mode's box
            // matters.
            if (modifyCallsOfferedDropdownIndex == 0)
            {
                callsOfferedValue = txtCallsOfferedValue.Text;
            }
            else
                if (modifyCallsOfferedDropdownIndex == 1)
                {
                    callsOfferedValue = txtCallsOfferedPercent.Text;
                }
                else
                    if (modifyCallsOfferedDropdownIndex == 2)
                    {
                        callsOfferedValue = txtCallsOfferedChangeTalkTime.Text;
                    }
            param.Add(new ReportParameter { Name = "ModifyCallsOfferedValue", Value = callsOfferedValue });
            param.Add(new ReportParameter { Name = "ModifyCallsOfferedDays", Value = GetDays(daysToModify) });
            // Value is the selected interval value and Display is its visible text.
            param.Add(new ReportParameter { Name = "ModifyCallsOfferedStartInterval", Value = cboStartHour.SelectedValue, Display = cboStartHour.SelectedItem.Text });
            // The _Display variant repeats the visible text as its Value, so the text is also
            // available as a parameter value.
            param.Add(new ReportParameter { Name = "ModifyCallsOfferedStartInterval_Display", Value = cboStartHour.SelectedItem.Text, Display = cboStartHour.SelectedItem.Text });
            param.Add(new ReportParameter { Name = "ModifyCallsOfferedEndInterval", Value = cboEndHour.SelectedValue, Display = cboEndHour.SelectedItem.Text });
            param.Add(new ReportParameter { Name = "ModifyCallsOfferedEndInterval_Display", Value = cboEndHour.SelectedItem.Text, Display = cboEndHour.SelectedItem.Text });
            // One is added to the radio index, so ModifyWeeklyTotals is 1 for rdlModifyWeekly0 and
            // 2 for rdlModifyWeekly1.
            int modifyWeeklyIndex = GetRadioButtonSelectedIndex("rdlModifyWeekly", 1) + 1;
            param.Add(new ReportParameter { Name = "ModifyWeeklyTotals", Value = Convert.ToString(modifyWeeklyIndex) });

            string modifyWeeklyValue = "0";
            // Value 1 sends the percent box and value 2 sends the weekly count box.
            if (modifyWeeklyIndex == 1)
            {
                modifyWeeklyValue = txtModifyWeeklyPercent.Text;
            }
            else if (modifyWeeklyIndex == 2)
            {
                modifyWeeklyValue = txtModifyWeekly.Text;
            }
            param.Add(new ReportParameter { Name = "ModifyWeeklyTotalsValue", Value = modifyWeeklyValue });

            return param;
        }

        /// <summary>
        /// Checks name+0 up to name+max inclusive and returns the first checked index. Each of
        /// those IDs must resolve to an HtmlInputRadioButton, or the cast or the Checked access
        /// fails.
        /// </summary>
        private int GetRadioButtonSelectedIndex(string name, int max)
        {
            int i;
            for (i = 0; i <= max; i++)
            {
                // FindControl searches this user control's naming container, so the IDs are the
                // server IDs such as "rblAvgTalk1".
                if (((System.Web.UI.HtmlControls.HtmlInputRadioButton)FindControl(name + i.ToString())).Checked)
                {
                    return i;
                }
            }
            // Falls back to 0 when no button is checked, which is the same as choosing the first
            // option.
            return 0;
        }

        /// <summary>
        /// Converts "hh:mm" text into a count of 15-minute steps, rounded to the nearest step.
        /// </summary>
        private int ConvertTimeToInterval(string interval)
        {
            int hrs = 0;
            int min = 0;
            // Empty text or text without exactly one colon gives 0 steps.
            if (interval.Length > 0)
            {
                string[] hi = interval.Split(new char[] { ':' });
                if (hi.Length == 2)
                {
                    hrs = Convert.ToInt32(hi[0]);
                    min = Convert.ToInt32(hi[1]);
                }
            }

            // For example, "01:30" is 90 minutes and 90/15 = 6. "00:22" is 22/15 ≈ 1.47, which
            // rounds to 1.
            return (int)Math.Round((((hrs * 60) + min) / 15.00));
        }

        /// <summary>
        /// Builds one flag per item in list order, "1" for selected and "0" for not. For example,
        /// three items with the first and third selected give "1,0,1", and an empty list gives "".
        /// </summary>
        private string GetDays(CheckBoxList list)
        {
            string result = string.Empty;
            foreach (ListItem li in list.Items)
            {
                // The comma goes in before every item except the first, so the string has no
                // leading or trailing comma.
                if (result.Length > 0)
                    result += ",";

                if (li.Selected)
                    result += "1";
                else
                    result += "0";
            }

            return result;
        }

        private void BindStartAndEndIntervals()
        {
            // One interval table from the database feeds both drop-downs, so start and end offer
            // the same choices.
            DataTable tblIntervals = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());
            cboStartHour.DataSource = tblIntervals;
            cboEndHour.DataSource = tblIntervals;
            cboStartHour.DataBind();
            cboEndHour.DataBind();
        }

        protected void cboSortDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Change events fire on postback after Load, which is why this flag only affects
            // BindSorting calls made later in the same request.
            this.ValueHasBeenSelected = true;
        }

        protected void cboSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ValueHasBeenSelected = true;
        }

        private void LoadListBoxes()
        {
            // Cause options are keyed by integer, and that key becomes each item's value.
            Dictionary<int, string> causeOptions = Translate.GetCDRCauseOptions();

            listCauses.DataSource = causeOptions;
            listCauses.DataValueField = "Key";
            listCauses.DataTextField = "Value";

            listCauses.DataBind();

            // Rows equals the number of options so every cause shows without scrolling.
            listCauses.Rows = causeOptions.Count;

            // Every cause starts selected, so by default nothing is filtered out.
            foreach (ListItem li in listCauses.Items)
            {
                li.Selected = true;
            }


            Dictionary<int, string> callTypeOptions = new Dictionary<int, string>();

            // Each member of SMDRCallTypes becomes one list item, in the order Enum.GetValues
            // returns them.
            Array callTypes = Enum.GetValues(typeof(SMDRCallTypes));
            foreach (object ct in callTypes)
            {
                // The key is the member's integer value. Dictionary.Add throws ArgumentException
                // if two members share the same value.
                callTypeOptions.Add(Convert.ToInt32(Conversion.Int(ct)), Translate.GetCallType(Convert.ToInt32(ct)));
            }

            listCallTypes.DataSource = callTypeOptions;
            listCallTypes.DataValueField = "Key";
            listCallTypes.DataTextField = "Value";
            listCallTypes.DataBind();

            // As with causes, all call types are visible and preselected.
            listCallTypes.Rows = callTypeOptions.Count;

            foreach (ListItem li in listCallTypes.Items)
            {
                li.Selected = true;
            }
        }

    }
}
