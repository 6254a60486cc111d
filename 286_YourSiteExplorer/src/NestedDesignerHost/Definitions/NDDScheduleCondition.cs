/*
 * Configures the nested designer for a ConditionSchedule, whose members are date ranges,
 * day-of-week sets, holidays, business schedules or time ranges, joined by And/Or operators and
 * grouped through start/end GUID pairs. Its overrides supply the root designer, themes, overlays
 * keyed by SCOverlayID, and the editors for each member or grouping row. On a member row,
 * f_Value_OverlayRule picks the popup by member type, f_Value_BindingRule names the bound
 * properties, and f_Value_Get and f_Value_Set move text in and out of the member. The date, time
 * and ID text formats must agree across these functions, because one function's output is
 * another's input. Two extra verbs export members and groupings to CSV, one line per member, and
 * import such a file by appending the members with new IDs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using jaltaRen.CustomControls;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using YourSiteExplorer.Controls.NestedDesignerHost;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost.NDControls;
using YourSiteExplorer.NestedDesignerHost.NDOverlays;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using Resources = YourSiteExplorer.Properties.Resources;
    // used in a call schedule
    public class NDDScheduleCondition :
        NDDExpressionBase<List<ConditionScheduleMember>, ConditionScheduleMember, CombinationOperator, GuidGrouping>
    {
        #region Overlay ID
        /// <summary>
        /// Keys that tie each overlay built in GenerateOverlays to the controls that open it.
        /// f_Value_OverlayRule returns one of the five value keys from the member's type, and a
        /// type without a case there falls back to the date overlay.
        /// </summary>
        public enum SCOverlayID
        {
            Menu,
            JoinType,
            // define
            ConditionType, 
            // for member
            ConidtionValue_Date,
            ConidtionValue_DOW,
            ConidtionValue_Time,
            ConidtionValue_Holiday,
            ConditionValue_Schedule
        }

        #endregion

        /// <summary>
        /// Fixed en-US culture used both when writing time values to CSV and when parsing them
        /// back, so AM/PM text and date order in an exported file do not depend on the machine's
        /// regional settings. Date ranges in the CSV are built from integers and do not use this
        /// field.
        /// </summary>
        private CultureInfo culture = new CultureInfo("en-US");

        #region Generates a nested designer for a guided grouping schedule condition - to be hosted inside a host designer
        /// <summary>
        /// Builds the root designer. Get_DesignedObject, Set_DesignedObject, Get_CollectionRoot and
        /// both import/export verbs cast the host's RootDesigner back to ScheduleConditionDesigner,
        /// so they rely on the root having come from here.
        /// </summary>
        public override NestedDesigner Generate_RootDesigner(INestedDesignerHost target)
        {
            // 2. initialize the designer with some settings
            ScheduleConditionDesigner des = new ScheduleConditionDesigner(target);
            return des;
        }

        /// <summary>
        /// Maps each role of the grouped collection designer to a theme: the root, a branch for
        /// groupings sized from the designer's preferred width, and a leaf for single members sized
        /// from its preferred size. Each read of the property builds a new dictionary and new theme
        /// objects.
        /// </summary>
        protected override Dictionary<System.Enum, NestedDesignerTheme<NestedDesigner>> StyleLookup
        {
            get
            {
                // 3. styling outside the designer
                return new Dictionary<System.Enum, NestedDesignerTheme<NestedDesigner>>
                    {
                        { GroupedObjectCollectionDesigner<List<ConditionScheduleMember> , ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.CollectionRoot, new NDTRootTheme() },
                        { GroupedObjectCollectionDesigner<List<ConditionScheduleMember> , ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.Grouping, new NDTBranchTheme(Designer => Designer.PreferredSize.Width) },
                        { GroupedObjectCollectionDesigner<List<ConditionScheduleMember> , ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.Object, new NDTLeafTheme((Designer, Layout) => Designer.PreferredSize) }
                    };
            }
        }

        #endregion

        #region Generates Overlays

        /// <summary>
        /// Creates one overlay per SCOverlayID for the given host: a menu, two enum drop-downs and
        /// five value editors. Each value editor is wired with four functions from this class:
        /// build the popup from the stored string, read the popup back into a string, turn the
        /// model value into a string, and turn that string into a display label. The keys used here
        /// are the ones passed by controls in Generate_NestedDesignerControls and returned by
        /// f_Value_OverlayRule.
        /// </summary>
        protected override Dictionary<System.Enum, INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target)
        {
            Dictionary<System.Enum, INestedDesignerHostOverlay> localDictionary = new Dictionary<System.Enum, INestedDesignerHostOverlay>();

            #region Designer Overlays
            NDOMenu menu = new NDOMenu(target);
            localDictionary.Add(SCOverlayID.Menu, menu);
            #endregion

            #region Generic Enum Overlays
            // And/Or selector for grouping rows. The identity mapping X => X means the items shown
            // and the values stored are the same enum value.
            NDOEnumSelector<CombinationOperator, CombinationOperator> combinationselect = new NDOEnumSelector<CombinationOperator, CombinationOperator>(target, X => X, string.Empty)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
                MinimumSize = new Size(45, 21)
            };
            localDictionary.Add(SCOverlayID.JoinType, combinationselect);

            // Selector for a member's ScheduleConditionType. On member rows it is bound to the
            // ScheduleMemberType property.
            var conditiontyeselect = new NDOEnumSelector<ScheduleConditionType, ScheduleConditionType>(target, X => X, string.Empty)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
                MinimumSize = new Size(100, 21)
            };
            localDictionary.Add(SCOverlayID.ConditionType, conditiontyeselect);
            #endregion

            #region Overlays for the various condition types
            // Shared minimum size for all five value cells. Each popup then sets its own minimum
            // size, which is wider and taller than this.
            Size size = new Size(210, 21);
            //------------ Date Range
            NDOCellUserControl<string, DateRangePicker> dateoverlay =
                new NDOCellUserControl<string, DateRangePicker>(
                    target,
                    f_GetDropDown_DateRange,
                    f_GetValue_DateRange,
                    f_UnBox_DateRange,
                    f_DisplayMap_DateRange)
                {
                    Style = VisualStyle.Office2007,
                    MinimumSize = size,
                    PopupControl = new DateRangePicker { MinimumSize = new Size(246, 205) }
                };
            localDictionary.Add(SCOverlayID.ConidtionValue_Date, dateoverlay);

            //------------ Day of Week chooser
            NDOCellUserControl<string, DayWeekPicker> DOWoverlay =
                new NDOCellUserControl<string, DayWeekPicker>(
                    target,
                    f_GetDropDown_DOW,
                    f_GetValue_DOW,
                    f_UnBox_DOW,
                    f_DisplayMap_DOW)
                {
                    Style = VisualStyle.Office2007,
                    MinimumSize = size,
                    PopupControl = new DayWeekPicker { MinimumSize = new Size(240, 111) }
                };
            localDictionary.Add(SCOverlayID.ConidtionValue_DOW, DOWoverlay);

            //------------ Holiday chooser
            NDOCellUserControl<string, HolidayPicker> holidayoverlay =
                new NDOCellUserControl<string, HolidayPicker>(
                    target,
                    f_GetDropDown_Holiday,
                    f_GetValue_Holiday,
                    f_UnBox_Holiday,
                    f_DisplayMap_Holiday)
                {
                    Style = VisualStyle.Office2007,
                    MinimumSize = size,
                    PopupControl = new HolidayPicker { MinimumSize = new Size(381, 329) }
                };
            localDictionary.Add(SCOverlayID.ConidtionValue_Holiday, holidayoverlay);

            //------------ Time Range chooser
            NDOCellUserControl<string, StartEndTime> timeoverlay =
                new NDOCellUserControl<string, StartEndTime>(
                    target,
                    f_GetDropDown_Time,
                    f_GetValue_Time,
                    f_UnBox_Time,
                    f_DisplayMap_Time)
                {
                    Style = VisualStyle.Office2007,
                    MinimumSize = size,
                    PopupControl = new StartEndTime { MinimumSize = new Size(258, 70) }
                };
            localDictionary.Add(SCOverlayID.ConidtionValue_Time, timeoverlay);

            //------------ Business Schedule chooser
            NDOCellUserControl<string, BusinessSchedulePicker> bizoverlay =
                new NDOCellUserControl<string, BusinessSchedulePicker>(
                    target,
                    f_GetDropDown_BusinessSchedule,
                    f_GetValue_BusinessSchedule,
                    f_UnBox_BusinessSchedule,
                    f_DisplayMap_BusinessSchedule)
                {
                    Style = VisualStyle.Office2007,
                    MinimumSize = size,
                    PopupControl = new BusinessSchedulePicker { MinimumSize = new Size(381, 329) }
                };
            localDictionary.Add(SCOverlayID.ConditionValue_Schedule, bizoverlay);
            #endregion


            return localDictionary;
        }
        #endregion

        #region Generates  Nested Designer Controls
        /// <summary>
        /// Returns the editors for one designer row together with their grid positions. A member
        /// (Object) row gets the menu, the type drop-down and the value editor in columns 0 to 2 of
        /// row 0. A grouping row gets the menu and the And/Or drop-down. Any other designer type,
        /// such as the collection root, gets an empty dictionary. Designer types are compared by
        /// their ToString text.
        /// </summary>
        public override Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner hostDesigner)
        {
            var toRet = new Dictionary<INestedDesignerControl, GridBagConstraints>();

            if (hostDesigner.DesignerType.ToString() == GroupedObjectCollectionDesigner<List<ConditionScheduleMember>, ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.Object.ToString())
            {
                var menu = new NDControlBase<object>(SCOverlayID.Menu, hostDesigner);
                var conditequalsdropdown = new NDCDataSourceEditor<ScheduleConditionType, ConditionScheduleMember>(
                    SCOverlayID.ConditionType,
                    hostDesigner,
                    typeof(ConditionScheduleMember).GetProperty("ScheduleMemberType"),
                    null);


                // The value editor takes its overlay, bound properties and text conversion from
                // f_Value_OverlayRule, f_Value_BindingRule, f_Value_Get and f_Value_Set. Each rule
                // reads the member's type when it is called, so one editor serves all five value
                // kinds.
                var timedropdown = new NDCDataSourceMultiEditor<string, ConditionScheduleMember>(
                    f_Value_OverlayRule,
                    hostDesigner,
                    f_Value_BindingRule,
                    null,
                    f_Value_Get,
                    f_Value_Set);

                #region Layout
                toRet.Add(menu, new GridBagConstraints { GridPosX = 0, GridPosY = 0, WeightX = 0d, Anchor = AnchorTypes.Center, Fill = FillType.Vertical, Insets = new Insets(66, 0, 0, 0) });
                toRet.Add(conditequalsdropdown, new GridBagConstraints { GridPosX = 1, GridPosY = 0, WeightX = 0d, Anchor = AnchorTypes.Center, Fill = FillType.Vertical });
                // Only this column has a nonzero WeightX, so extra row width goes to the value
                // editor.
                toRet.Add(timedropdown, new GridBagConstraints { GridPosX = 2, GridPosY = 0, WeightX = 1d, Anchor = AnchorTypes.Left, Fill = FillType.Vertical, Insets = new Insets(0, 0, 16, 0) });
                #endregion
            }
            else if (hostDesigner.DesignerType.ToString() == GroupedObjectCollectionDesigner<List<ConditionScheduleMember>, ConditionScheduleMember, GuidGrouping, CombinationOperator>.Types.Grouping.ToString())
            {
                var menu = new NDControlBase<object>(SCOverlayID.Menu, hostDesigner);
                // Binds the join drop-down to the grouping designer's GroupingData property.
                // Passing typeof(CombinationOperator) to GetProperty selects the GroupingData
                // whose type is CombinationOperator.
                var joindropdown = new NDCPropertyEditor<CombinationOperator, ConditionScheduleMemberListDesigner>(
                    SCOverlayID.JoinType,
                    (ConditionScheduleMemberListDesigner)(object)hostDesigner,
                    typeof(ConditionScheduleMemberListDesigner).GetProperty("GroupingData", typeof(CombinationOperator)),
                    null);

                #region Layout
                toRet.Add(menu, new GridBagConstraints { GridPosX = 0, GridPosY = 0, WeightX = 0d, Anchor = AnchorTypes.Center, Fill = FillType.Vertical });
                toRet.Add(joindropdown, new GridBagConstraints { GridPosX = 1, GridPosY = 0, WeightX = 0d, Anchor = AnchorTypes.Left, Fill = FillType.Vertical });
                #endregion
            }
            return toRet;
        }

        #endregion

        #region Get & Set Designed Object
        /// <summary>
        /// Returns the root designer's DataSource as the object being edited. If the host's root is
        /// not a ScheduleConditionDesigner, the cast throws.
        /// </summary>
        public override object Get_DesignedObject(INestedDesignerHost target)
        {
            ScheduleConditionDesigner rootDes = (ScheduleConditionDesigner)target.RootDesigner;
            return rootDes.DataSource;
        }
        /// <summary>
        /// Hands a ConditionSchedule to the root designer. A non-null object of any other type
        /// throws InvalidCastException at the cast.
        /// </summary>
        public override void Set_DesignedObject(object toDesign, INestedDesignerHost target)
        {
            ScheduleConditionDesigner rootDes = (ScheduleConditionDesigner)target.RootDesigner;
            rootDes.DataSource = (ConditionSchedule)toDesign;
        }
        #endregion

        #region  Right Click Verb Extension
        /// <summary>
        /// Extends the base verb list with Import and Export. Both are registered under the host
        /// verb GUID with command numbers 4 and 5, and both act on the host carried by the verb.
        /// </summary>
        protected override List<NestedDesignerVerb> Generate_DesignerVerbs(INestedDesignerHost target)
        {
            List<NestedDesignerVerb> verblist = base.Generate_DesignerVerbs(target);

            NestedDesignerVerb importVerb = new NestedDesignerVerb(target, Resources.ND_Import, Resources.import1,
                Import_To_Root, new System.ComponentModel.Design.CommandID(NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 4));

            NestedDesignerVerb exportVerb = new NestedDesignerVerb(target, Resources.ND_Export, Resources.export1,
                Export_From_Root,  new System.ComponentModel.Design.CommandID(NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 5));

            verblist.Add(importVerb);
            verblist.Add(exportVerb);

            return verblist;
        }
        #endregion 
         
        #region Designer Verb Extension
        /// <summary>
        /// Supplies the grouped collection designer held by the root designer as the collection
        /// root for the base class's member operations.
        /// </summary>
        protected override GroupedObjectCollectionDesigner<List<ConditionScheduleMember>, ConditionScheduleMember, GuidGrouping, CombinationOperator> Get_CollectionRoot(INestedDesignerHost host)
        {
            ScheduleConditionDesigner iad = (ScheduleConditionDesigner)host.RootDesigner;
            return iad.GroupingDesigner;
        }

        /// <summary>
        /// Both handlers read the host from the sending verb, so they must be raised by a
        /// NestedDesignerVerb. They differ only in the operator passed to GroupExpressions.
        /// </summary>
        protected override void  Group_AND(object sender, System.EventArgs e)
        {
 	        INestedDesignerHost host = ((NestedDesignerVerb)sender).Host;
            GroupExpressions(host, CombinationOperator.And);
        }
        protected override void  Group_OR(object sender, System.EventArgs e)
        {
            INestedDesignerHost host = ((NestedDesignerVerb)sender).Host;
            GroupExpressions(host, CombinationOperator.Or);
        }
        #endregion
        #region Import and Export CSV Functionality
        #region Constants
        /// <summary>
        /// index in the CSV line that contains the ConditionScheduleMember GUID
        /// </summary>
        private static int SCHEDULE_CONDITION_GUID_INDEX = 0;
        /// <summary>
        /// index in the CSV line that contains the ConditionScheduleMember type
        /// </summary>
        private static int SCHEDULE_CONDITION_TYPE_INDEX = 2;
        /// <summary>
        /// index in the CSV line that contains the ConditionScheduleMember value
        /// </summary>
        private static int SCHEDULE_CONDITION_VALUE_INDEX = 3;
        /// <summary>
        /// index in the CSv line that contains the ConditionScheduleMember join type
        /// </summary>
        private static int SCHEDULE_CONDITION_JOINTYPE_INDEX = 4;
        /// <summary>
        /// the first index of the groupings within a line.  each grouping is '<startingCondition>,<endingCondition>'
        /// </summary>
        private static int SCHEDULE_CONDITION_GROUPINGSTART_INDEX = 5;
        #endregion
        #region Private Methods
        /// <summary>
        /// Turns one CSV line into a member. Fields are split on every comma: 0 is the member ID, 2
        /// the type name, 3 the value and 4 the join operator. Field 1, the name written on export,
        /// is not read; the name is rebuilt from the value. Type and operator names are parsed
        /// case-insensitively. An unknown type name, too few fields or a malformed GUID makes this
        /// method throw. Example: "&lt;id&gt;,Days,DOW,Monday-Friday,And" gives a DOW member with
        /// Monday and Friday, named "Monday,Friday" and joined with And.
        /// </summary>
        private ConditionScheduleMember CreateScheduleConditionMembersFromEntry(string line)
        {
            string[] tokens = line.Split(new char[] { ',' });
            ScheduleConditionType type = (ScheduleConditionType)Enum.Parse(typeof(ScheduleConditionType), tokens[SCHEDULE_CONDITION_TYPE_INDEX], true);
            string newName = string.Empty;
            object newValue = null;
            if (type == ScheduleConditionType.Date)
            {
                DateRange dateRange = new DateRange();
                // A date value is "M/d/yyyy" or "M/d/yyyy-M/d/yyyy", as written by
                // Export_From_Root. For example, "3/1/2024-3/31/2024" splits into "3/1/2024" and
                // "3/31/2024", and each of those splits into month, day and year.
                string[] parsedDateRange = tokens[SCHEDULE_CONDITION_VALUE_INDEX].Split('-');
                if (parsedDateRange.Length > 1)
                {
                    string[] parsedStart = parsedDateRange.First().Split('/');
                    string[] parsedEnd = parsedDateRange.Last().Split('/');

                    if (parsedStart.Length > 2 && parsedEnd.Length > 2)
                    {
                        int startMonth, startDay, startYear;
                        // TryParse leaves 0 for a part that is not a number, and the DateTime
                        // constructor below then throws for a month, day or year of 0.
                        int.TryParse(parsedStart[0], out startMonth);
                        int.TryParse(parsedStart[1], out startDay);
                        int.TryParse(parsedStart[2], out startYear);

                        int endMonth, endDay, endYear;
                        int.TryParse(parsedEnd[0], out endMonth);
                        int.TryParse(parsedEnd[1], out endDay);
                        int.TryParse(parsedEnd[2], out endYear);

                        dateRange.StartDate = new DateTime(startYear, startMonth, startDay);
                        // An end of 12/31/9999 becomes DateTime.MaxValue rather than midnight of
                        // that day, the same open end that the single-date branch sets.
                        if (endYear == DateTime.MaxValue.Year && endMonth == DateTime.MaxValue.Month && endDay == DateTime.MaxValue.Day)
                        {
                            dateRange.EndDate = DateTime.MaxValue;
                        }
                        else
                        {
                            dateRange.EndDate = new DateTime(endYear, endMonth, endDay);
                        }
                    }
                }
                else // only one date provided
                {
                    // A lone date such as "7/4/2024" starts on that day and runs to
                    // DateTime.MaxValue.
                    string[] parsedDate = parsedDateRange.First().Split('/');
                    if (parsedDate.Length > 2)
                    {
                        int month, day, year;
                        int.TryParse(parsedDate[0], out month);
                        int.TryParse(parsedDate[1], out day);
                        int.TryParse(parsedDate[2], out year);

                        dateRange.StartDate = new DateTime(year, month, day);
                        dateRange.EndDate = DateTime.MaxValue;
                    }
                }
                newValue = dateRange;
                newName = newValue.ToString();
            }
            else if (type == ScheduleConditionType.DOW)
            {
                // Days are separated by '-' in the file, for example "Monday-Wednesday". Empty
                // pieces are dropped, and each name is parsed case-insensitively as a
                // System.DayOfWeek, so an unknown day name throws.
                string[] parsedDaysOfWeek = tokens[SCHEDULE_CONDITION_VALUE_INDEX].Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                List<DayOfWeek> daysofWeek = new List<DayOfWeek>();
                for (int i = 0; i < parsedDaysOfWeek.Length; i++)
                {
                    daysofWeek.Add((DayOfWeek)Enum.Parse(typeof(DayOfWeek), parsedDaysOfWeek[i], true));
                }
                newValue = daysofWeek;
                // this assembles the display name
                foreach (DayOfWeek dow in daysofWeek)
                {
                    // The display name joins the days with commas, for example "Monday,Wednesday",
                    // unlike the dashes used in the file.
                    if (newName.Length != 0)
                    {
                        newName = newName + "," + dow.ToString();
                    }
                    else
                    {
                        newName += dow.ToString();
                    }
                }
            }
            else if (type == ScheduleConditionType.Holiday)
            {
                // The value is the holiday's GUID, and the member's name comes from
                // Holiday.GetByID for that GUID.
                newValue = Guid.Parse(tokens[SCHEDULE_CONDITION_VALUE_INDEX]);
                newName = Holiday.GetByID((Guid)newValue).Name;
            }
            else if (type == ScheduleConditionType.Schedule)
            {
                newValue = Guid.Parse(tokens[SCHEDULE_CONDITION_VALUE_INDEX]);
                // Works like the holiday case, with the name taken from BusinessSchedule.GetByID.
                newName = BusinessSchedule.GetByID((Guid)newValue).Name;
            }
            else if (type == ScheduleConditionType.Time)
            {
                var timeRange = new TimeRange();
                // A time value is two en-US date-time strings joined by '-', for example "1/1/2024
                // 9:00:00 AM-1/1/2024 5:00:00 PM". That format contains no other dash, so the
                // split yields exactly the start and the end.
                timeRange.StartTime = DateTime.Parse(tokens[SCHEDULE_CONDITION_VALUE_INDEX].Split('-')[0], culture);
                timeRange.EndTime = DateTime.Parse(tokens[SCHEDULE_CONDITION_VALUE_INDEX].Split('-')[1], culture);
                newValue = timeRange;

                // The name keeps only the times of day, for example "09:00:00-17:00:00".
                newName = timeRange.StartTime.TimeOfDay.ToString() + "-" + timeRange.EndTime.TimeOfDay.ToString();
            }

            // The ID from the file is set here so that groupings read from any line can be matched
            // to this member. During import, RefreshGuids later replaces it with a new GUID.
            ConditionScheduleMember newMember = new ConditionScheduleMember(type, newName, newValue);
            newMember.ID = Guid.Parse(tokens[SCHEDULE_CONDITION_GUID_INDEX]);
            newMember.DecisionType = (CombinationOperator)Enum.Parse(typeof(CombinationOperator), tokens[SCHEDULE_CONDITION_JOINTYPE_INDEX], true);

            return newMember;
        }
        /// <summary>
        /// Reads the grouping pairs that follow the five member fields: tokens 5 and 6 are the
        /// first start and end member GUIDs, 7 and 8 the next, and so on. A line with exactly five
        /// fields yields an empty list. With an odd number of trailing tokens, the second read goes
        /// past the end of the array and throws.
        /// </summary>
        private List<GuidGrouping> GetGroupingsFromLine(string line)
        {
            List<GuidGrouping> groupings = new List<GuidGrouping>();
            string[] tokens = line.Split(new char[] { ',' });

            if (tokens.Length > SCHEDULE_CONDITION_GROUPINGSTART_INDEX)
            {
                int currentIndex = SCHEDULE_CONDITION_GROUPINGSTART_INDEX;
                while (currentIndex < tokens.Length)
                {
                    Guid start = new Guid(tokens[currentIndex++]);
                    Guid end = new Guid(tokens[currentIndex++]);

                    groupings.Add(new GuidGrouping(start, end));
                }
            }

            return groupings;
        }
        /// <summary>
        /// Gives every member a new GUID and rewrites grouping start and end references from the
        /// old GUID to the new one. The imported set keeps its structure but does not reuse the IDs
        /// from the file, so importing one file twice adds two sets with distinct IDs. Groupings
        /// are compared against the saved oldGuid, so the member's ID can be changed after the
        /// loop.
        /// </summary>
        private void RefreshGuids(ConditionSchedule toRefresh)
        {
            foreach (ConditionScheduleMember csm in toRefresh.Members)
            {
                Guid oldGuid = new Guid(csm.ID.ToString());
                Guid newGuid = Guid.NewGuid();

                foreach (GuidGrouping gc in toRefresh.Groupings.GuidConditionGroupings)
                {
                    // A grouping whose start and end are the same member gets both rewritten.
                    if (gc.EndingCondition.Equals(oldGuid))
                    {
                        gc.EndingCondition = newGuid;
                    }
                    if (gc.StartingCondition.Equals(oldGuid))
                    {
                        gc.StartingCondition = newGuid;
                    }
                }

                csm.ID = newGuid;
            }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Writes every member of the root's ConditionSchedule to the chosen CSV file, one line per
        /// member. Each line holds the ID, the name with commas turned into '_' so it stays one
        /// field, the type, the value and the join operator, followed by the start/end GUID pairs
        /// of each grouping that starts at that member. A grouping is therefore written on its
        /// starting member's line. The file is overwritten, not appended to, and cancelling the
        /// dialog writes nothing.
        /// </summary>
        protected void Export_From_Root(object sender, EventArgs e)
        {
            #region Sets Up
            INestedDesignerHost host = ((NestedDesignerVerb)sender).Host;
            SaveFileDialog exportDialog = new SaveFileDialog();
            exportDialog.InitialDirectory = Client.InstallDir;
            exportDialog.Filter = "CSV Files (*.csv)|*.csv";
            #endregion

            if (exportDialog.ShowDialog() == DialogResult.OK)
            {
                #region Dialog Confirmation
                ConditionSchedule exportCondition = ((ScheduleConditionDesigner)host.RootDesigner).DataSource;
                string filepath = exportDialog.FileName;
                string outputString = string.Empty;
                #endregion
                foreach (ConditionScheduleMember csm in exportCondition.Members)
                {
                    #region Parse Values
                    string csmValue = string.Empty;
                    if (csm.ScheduleMemberType == ScheduleConditionType.Date)
                    {
                        // Dates are written as month/day/year from integers, for example
                        // "3/1/2024-3/31/2024". An open end of DateTime.MaxValue comes out as
                        // "12/31/9999", which the importer turns back into MaxValue.
                        string startDate = csm.StartDate.Month.ToString() + "/" + csm.StartDate.Day.ToString() + "/" + csm.StartDate.Year.ToString();
                        string endDate = csm.EndDate.Month.ToString() + "/" + csm.EndDate.Day.ToString() + "/" + csm.EndDate.Year.ToString();
                        csmValue = startDate + "-" + endDate;
                        
                    }
                    else if (csm.ScheduleMemberType == ScheduleConditionType.DOW)
                    {
                        // Days are joined with '-', because a comma here would split the value
                        // into extra fields on import. For example, Monday and Friday give
                        // "Monday-Friday".
                        foreach (DayOfWeek dow in csm.DaysOfWeek)
                        {
                            if (csmValue.Length != 0)
                            {
                                csmValue = csmValue + "-" + dow.ToString();
                            }
                            else
                            {
                                csmValue += dow.ToString();
                            }
                        }
                    }
                    else if (csm.ScheduleMemberType == ScheduleConditionType.Holiday)
                    {
                        // Holiday and schedule values are written as GUIDs, not names. On import,
                        // the names are looked up again from these GUIDs.
                        csmValue = csm.HolidayID.ToString();
                    }
                    else if (csm.ScheduleMemberType == ScheduleConditionType.Schedule)
                    {
                        csmValue = csm.BusinessScheduleID.ToString();
                    }
                    else if (csm.ScheduleMemberType == ScheduleConditionType.Time)
                    {
                        // Start and end are written as full en-US date-times that contain no dash,
                        // so the importer can split the value at its single '-'.
                        var frm = "M/d/yyyy h:mm:ss tt";

                        csmValue = csm.StartTime.ToString(frm, culture) + "-" + csm.EndTime.ToString(frm, culture);
                    }
                    #endregion
                    // adds the member to the lib
                    outputString += string.Format("{0},{1},{2},{3},{4}", csm.ID.ToString(), csm.Name.Replace(',','_'), csm.ScheduleMemberType.ToString(), csmValue, csm.DecisionType.ToString());

                    // check for any groupings and add them
                    List<GuidGrouping> localGroupings = exportCondition.Groupings.GetGroupingsStartingWith(csm.ID);
                    // Each grouping adds two more fields after the join operator, the start GUID
                    // and then the end GUID, matching the pairs that GetGroupingsFromLine reads
                    // from index 5 on.
                    foreach (GuidGrouping lgridx in localGroupings)
                    {
                        outputString = string.Format("{0},{1},{2}", outputString, lgridx.StartingCondition, lgridx.EndingCondition);
                    }

                    // Each member line ends with Environment.NewLine, which ReadLine accepts as a
                    // line end on import.
                    outputString = outputString + (Environment.NewLine);
                }
                #region Conclude
                // The whole content is built in memory first and written in one call. Passing
                // false replaces any existing file.
                using (StreamWriter output = new StreamWriter(filepath, false))
                {
                    output.Write(outputString);
                    output.Close();
                }
                #endregion
            }
        }
        /// <summary>
        /// Reads every line of the chosen file into a member plus its groupings, in file order.
        /// After all lines are read, it wraps them in a new ConditionSchedule, gives the members
        /// fresh GUIDs, and appends everything after the last existing member of the root
        /// collection. Cancelling the dialog changes nothing.
        /// </summary>
        protected void Import_To_Root(object sender, EventArgs e)
        {
            #region Setup
            INestedDesignerHost host = ((NestedDesignerVerb)sender).Host;
            // True means a line failed to produce a member. The import then
            // applies nothing at all.
            bool hasErrors = false;
            OpenFileDialog importDialog = new OpenFileDialog();
            List<ConditionScheduleMember> importedMembers = new List<ConditionScheduleMember>();
            List<GuidGrouping> importedGroupings = new List<GuidGrouping>();
            importDialog.InitialDirectory = Client.InstallDir;
            importDialog.Filter = "CSV Files (*.csv)|*.csv";
            importDialog.RestoreDirectory = true;
            #endregion
            if (importDialog.ShowDialog() == DialogResult.OK)
            {
                #region Parse Line Data
                // FileNames is iterated, so members and groupings from every selected file are
                // gathered into the same two lists.
                foreach (string filepath in importDialog.FileNames)
                {
                    using (StreamReader reader = new StreamReader(filepath))
                    {
                        string line = string.Empty;
                        while ((line = reader.ReadLine()) != null)
                        {
                            ConditionScheduleMember csm = CreateScheduleConditionMembersFromEntry(line);
                            if (csm != null)
                            {
                                importedMembers.Add(csm);
                                // it's not important if there are or aren't any .. just add them if there are
                                importedGroupings.AddRange(GetGroupingsFromLine(line));
                            }
                            else
                            {
                                hasErrors = true;
                                break;
                            }
                        }//end while loop
                        reader.Close();
                    } //end using loop
                } // end foreach loop
                #endregion
                #region Conclusion
                if (!hasErrors)
                {
                    ConditionSchedule conditions = new ConditionSchedule();
                    // A fresh container is set before the groupings are added, so it holds only
                    // the groupings read from the file.
                    conditions.Groupings = new GuidGroupingContainer();
                    conditions.Members = importedMembers;

                    foreach (GuidGrouping gr in importedGroupings)
                    {
                        conditions.Groupings.AddGrouping(gr);
                    }
                    // IDs are refreshed after the groupings are added, so RefreshGuids rewrites
                    // their start and end references together with the member IDs. The insert
                    // position passed next is the collection's current Count: after the last
                    // existing member, or 0 for an empty collection.
                    RefreshGuids(conditions);
                    ((ScheduleConditionDesigner)host.RootDesigner).GroupingDesigner.Action_Import_At(
                        ((ScheduleConditionDesigner)host.RootDesigner).GroupingDesigner.DataSource.Count,
                        conditions.Members.ToList(),
                        conditions.Groupings.GuidConditionGroupings.ToList(),
                        true);
                }
                #endregion
            }
        }
        #endregion
        #endregion

        #region Structural Overlay Value Functions
        /// <summary>
        /// Display-text tables for the enums, each built once per type. f_EntityDisplay,
        /// f_JoinDisplay, Get_MemberValueText and GetDisplayValue look labels up in them by enum
        /// value.
        /// </summary>
        private static IDictionary<CombinationOperator, string> Trans_CombinationOperator = NDUtility.BuildEnumTranslationSet<CombinationOperator>();
        private static IDictionary<ScheduleConditionType, string> Trans_ScheduleConditionType = NDUtility.BuildEnumTranslationSet<ScheduleConditionType>();
        private static IDictionary<DayOfWeek, string> Trans_DayOfWeek = NDUtility.BuildEnumTranslationSet<DayOfWeek>();

        #region Function Declarations
        /// <summary>
        /// given value, produce a DateRangePicker with the original value already applied
        /// </summary>
        private static Func<string, DateRangePicker> f_GetDropDown_DateRange = (Value) =>
        {
            // Builds the date popup from the stored "start-end" text. The picker selects the start
            // date, and "every year" is ticked when the end's year equals DateTime.MaxValue.Year
            // (9999). The end date's month and day are not used here.
            var Dropdown = new DateRangePicker(false);
            Value = Value.Trim();
            // The stored value is "start-end" with both halves holding the same number of dashes,
            // so the middle dash splits it. For example, "1/2/2024 12:00:00 AM-1/2/9999 12:00:00 AM" is 41
            // characters, pos is 20, and the dash sits at index 20.
            var pos = FindRangeSeparator(Value);
            DateTime startDate = DateTime.Parse(Value.Substring(0, pos));
            DateTime endDate = DateTime.Parse(Value.Substring(pos + 1));
            Dropdown.SelectDate(startDate.ToString());
            Dropdown.IsEveryYear = endDate.Year == DateTime.MaxValue.Year;
            return Dropdown;
        };
        /// <summary>
        /// get selected value in dateranepicker, set as value, and convert to string for display
        /// </summary>
        private Func<DateRangePicker, string> f_GetValue_DateRange = (This) =>
        {
            // Takes the first bolded date as the chosen day. The end is the same day in year 9999
            // for a yearly date, otherwise the same day, and both are at midnight. Example: 3
            // March 2024 with IsEveryYear, in an en-US culture, gives "3/3/2024 12:00:00
            // AM-3/3/9999 12:00:00 AM". This is the current-culture form that
            // f_GetDropDown_DateRange and f_Value_Set parse back.
            var date = This.BoldedDates.First();
            var range = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.DateRange
             {
                 StartDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0),
                 EndDate = This.IsEveryYear ? new DateTime(DateTime.MaxValue.Year, date.Month, date.Day, 0, 0, 0) : new DateTime(date.Year, date.Month, date.Day, 0, 0, 0)
             };
            return range.StartDate + "-" + range.EndDate;
        };
        /// <summary>
        /// convert to string form
        /// </summary>
        private Func<object, string> f_UnBox_DateRange = (Boxed) => Boxed != null ? Boxed.ToString() : YourSiteExplorer.Properties.Resources.Error_Title;
        /// <summary>
        /// display string for daterange; if everyyear, hides the year
        /// </summary>
        private Func<string, string> f_DisplayMap_DateRange = (Value) =>
        {
            // An empty value shows the ND_NULL_Value resource text. With a start of 3/3/2024 and
            // an end of 3/3/9999, the label is "3 March" from the "d MMMM" pattern. With an end of
            // 3/3/2024, it is the long date form of 3 March 2024.
            if (Value != string.Empty)
            {
                Value = Value.Trim();
                // Uses the same middle-dash split as the drop-down builder. An end year
                // equal to DateTime.MaxValue.Year marks a yearly recurring date.
                var pos = FindRangeSeparator(Value);
                DateTime startDate = DateTime.Parse(Value.Substring(0, pos));
                DateTime endDate = DateTime.Parse(Value.Substring(pos + 1));
                var range = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.DateRange 
                    { 
                        StartDate = startDate, 
                        EndDate = endDate 
                    };
                if (range.EndDate.Year == DateTime.MaxValue.Year)
                {
                    return startDate.ToString("d MMMM");
                }
                else
                {
                    return startDate.ToLongDateString();
                }
            }
            else
            {
                return YourSiteExplorer.Properties.Resources.ND_NULL_Value;
            }

        };


        /// <summary>
        /// given value, produce a DayOfWeekpicker with the original value applied
        /// </summary>
        private static Func<string, DayWeekPicker> f_GetDropDown_DOW = (Value) =>
        {
            // The picker parses the stored day text itself through SetValuesFromString. The field
            // is static because f_Value_Set, an instance field initializer, calls it, and an
            // initializer cannot reference instance fields.
            var Dropdown = new DayWeekPicker();
            Dropdown.SetValuesFromString(Value);
            return Dropdown;
        };
        /// <summary>
        /// provide a strings of checked values
        /// </summary>
        private Func<DayWeekPicker, string> f_GetValue_DOW = (This) => This.GetCheckedValuesAsString();
        /// <summary>
        /// convert to string form
        /// </summary>
        private Func<object, string> f_UnBox_DOW = (Boxed) => Boxed.ToString();
        /// <summary>
        /// display string
        /// </summary>
        private Func<string, string> f_DisplayMap_DOW = (Value) => Value != string.Empty ? Value : YourSiteExplorer.Properties.Resources.ND_NULL_Value;


        /// <summary>
        /// given value, produce a HolidayPicker with the original value applied
        /// </summary>
        private static Func<string, HolidayPicker> f_GetDropDown_Holiday = (Value) =>
        {
            // Guid.Parse throws for text that is not a GUID. The picker allows a single selection
            // and preselects the holiday only when LookUpManager.Holidays has its ID, so
            // Guid.Empty or an unknown ID opens with nothing selected.
            Guid id = Guid.Parse(Value);
            HolidayPicker Dropdown = new jaltaRen.CustomControls.HolidayPicker();
            Dropdown.AllowMultiSelect(false);
            if (LookUpManager.Holidays.Contains(id))
            {
                Dropdown.SetSelectedRecord(id);
            }
            return Dropdown;
        };
        /// <summary>
        /// provide the id of the selected holiday
        /// </summary>
        private Func<HolidayPicker, string> f_GetValue_Holiday = (This) => This.GetSelectedHolidays().Count > 0 && LookUpManager.Holidays.Contains(This.GetSelectedHolidays().First().ID) ?
            This.GetSelectedHolidays().First().ID.ToString() : Guid.Empty.ToString();
        /// <summary>
        /// convert to string form
        /// </summary>
        private Func<object, string> f_UnBox_Holiday = (Boxed) =>
        {
            // Normalizes the model value to GUID text. Anything that does not parse becomes
            // Guid.Empty text, so the display and drop-down functions can still call Guid.Parse on
            // it.
            Guid id;
            return Guid.TryParse(Boxed.ToString(), out id) == true ? id.ToString() : Guid.Empty.ToString();
        };
        /// <summary>
        /// display string
        /// </summary>
        private static Func<string, string> f_DisplayMap_Holiday = (Value) =>
        {
            // Guid.Empty, or an ID missing from LookUpManager.Holidays, shows a "<...>"
            // placeholder built from SelectHolidayTitle. Otherwise the holiday's name is shown.
            Guid id = Guid.Parse(Value);
            if (id == Guid.Empty || !LookUpManager.Holidays.Contains(id))
            {
                return "<" + YourSiteExplorer.Properties.Resources.SelectHolidayTitle + ">";
            }
            return LookUpManager.Holidays[id].Name;
        };


        /// <summary>
        /// given value, produce a BusinessSchedulePicker with the original value applied
        /// </summary>
        private static Func<string, BusinessSchedulePicker> f_GetDropDown_BusinessSchedule = (Value) =>
        {
            // Has the same shape as the holiday popup, but the business schedule is preselected by
            // its name from LookUpManager.Schedules rather than by its ID.
            Guid id = Guid.Parse(Value);
            BusinessSchedulePicker Dropdown = new jaltaRen.CustomControls.BusinessSchedulePicker();
            Dropdown.AllowMultiSelect(false);
            if (LookUpManager.Schedules.Contains(id))
            {
                Dropdown.SetSelectedRecord(LookUpManager.Schedules[id].Name);
            }
            return Dropdown;
        };
        /// <summary>
        /// provide the id of the selected business schedule
        /// </summary>
        private Func<BusinessSchedulePicker, string> f_GetValue_BusinessSchedule = (This) => This.GetSelectedBusinessSchedules().Count > 0 && LookUpManager.Schedules.Contains(This.GetSelectedBusinessSchedules().First().ID) ?
            This.GetSelectedBusinessSchedules().First().ID.ToString() : Guid.Empty.ToString();
        /// <summary>
        /// convert to string form
        /// </summary>
        private Func<object, string> f_UnBox_BusinessSchedule = (Boxed) =>
        {
            // As with holidays, text that is not a GUID becomes Guid.Empty text.
            Guid id;
            return Guid.TryParse(Boxed.ToString(), out id) == true ? id.ToString() : Guid.Empty.ToString();
        };
        /// <summary>
        /// display string
        /// </summary>
        private static Func<string, string> f_DisplayMap_BusinessSchedule = (Value) =>
        {
            // Guid.Empty, or an ID missing from LookUpManager.Schedules, shows a "<...>"
            // placeholder built from SelectScheduleTitle. Otherwise the schedule's name is shown.
            Guid id = Guid.Parse(Value);
            if (id == Guid.Empty || !LookUpManager.Schedules.Contains(id))
            {
                return "<" + YourSiteExplorer.Properties.Resources.SelectScheduleTitle + ">";
            }
            return LookUpManager.Schedules[id].Name;
        };

        /// <summary>
        /// provides a dropdown for the Time from the value
        /// </summary>
        private static Func<string, StartEndTime> f_GetDropDown_Time = (Value) =>
        {
            // The picker reads start and end from the stored text through SetStartAndEndTimes. The
            // field is static for the same reason as f_GetDropDown_DOW: f_Value_Set calls it to
            // parse time text.
            var Dropdown = new StartEndTime();
            Dropdown.SetStartAndEndTimes(Value);
            return Dropdown;
        };
        /// <summary>
        /// provides converter for the string form also
        /// </summary>
        private Func<StartEndTime, string> f_GetValue_Time = (This) =>
        {
            // The stored text is whatever TimeRange.ToString produces for the picker's start and
            // end. f_Value_Set parses such text back through f_GetDropDown_Time.
            var range = new  Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.TimeRange(This.StartTime, This.EndTime);
            return range.ToString();
        };
        /// <summary>
        /// converts to string, all just string
        /// </summary>
        private Func<object, string> f_UnBox_Time = (Boxed) => Boxed.ToString();
        /// <summary>
        /// display format
        /// </summary>
        private Func<string, string> f_DisplayMap_Time = (Value) => Value != string.Empty ? Value : YourSiteExplorer.Properties.Resources.ND_NULL_Value;

        #endregion

        #region structured overlay switch rule
        /// <summary>
        /// provides the selector on the type of value overlay
        /// </summary>
        private Func<NDCDataSourceMultiEditor<string, ConditionScheduleMember>, Enum> f_Value_OverlayRule = (Target) =>
        {
            // A null editor maps to the date overlay, and so does any type without a case. If the
            // host's DataSource is not a ConditionScheduleMember, the 'as' cast gives null and
            // reading ScheduleMemberType throws.
            if (Target == null) return NDDScheduleCondition.SCOverlayID.ConidtionValue_Date;
            switch ((Target.HostNestedDesigner.DataSource as ConditionScheduleMember).ScheduleMemberType)    
            {
                case ScheduleConditionType.Date:   return NDDScheduleCondition.SCOverlayID.ConidtionValue_Date;
                case ScheduleConditionType.DOW:   return NDDScheduleCondition.SCOverlayID.ConidtionValue_DOW;
                case ScheduleConditionType.Holiday:     return NDDScheduleCondition.SCOverlayID.ConidtionValue_Holiday;
                case ScheduleConditionType.Time:   return NDDScheduleCondition.SCOverlayID.ConidtionValue_Time;
                case ScheduleConditionType.Schedule: return NDDScheduleCondition.SCOverlayID.ConditionValue_Schedule;
                default:                                return NDDScheduleCondition.SCOverlayID.ConidtionValue_Date; //attach to dates, the default
            }
        };
        /// <summary>
        /// provides the rule for accessing the model value
        /// </summary>
        private Func<NDCDataSourceMultiEditor<string, ConditionScheduleMember>, List<System.Reflection.PropertyInfo>> f_Value_BindingRule = (Target) =>
        {
            // Lists the member properties the editor is bound to for the current type: two for
            // Date and Time ranges, one for each of the other types, and an empty list for an
            // unknown type. A null editor gets null rather than an empty list.
            if (Target == null) return null;
            ScheduleConditionType ct = (Target.HostNestedDesigner.DataSource as ConditionScheduleMember).ScheduleMemberType;
            switch (ct)
            {
                case ScheduleConditionType.Date: 
                    {
                        var memberProps = new List<System.Reflection.PropertyInfo>();
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("StartDate"));
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("EndDate"));

                        return memberProps;
                    }
                case ScheduleConditionType.DOW:
                    {
                        var memberProps = new List<System.Reflection.PropertyInfo>();
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("DaysOfWeek"));
                        return memberProps;
                    }
                case ScheduleConditionType.Holiday:
                    {
                        var memberProps = new List<System.Reflection.PropertyInfo>();
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("HolidayID"));
                        return memberProps;
                    }
                case ScheduleConditionType.Schedule:
                    {
                        var memberProps = new List<System.Reflection.PropertyInfo>();
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("BusinessScheduleID"));
                        return memberProps;
                    }
                case ScheduleConditionType.Time:
                    {
                        var memberProps = new List<System.Reflection.PropertyInfo>();
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("StartTime"));
                        memberProps.Add(typeof(ConditionScheduleMember).GetProperty("EndTime"));

                        return memberProps;
                    }
                default: return new List<System.Reflection.PropertyInfo>();
            }

        };
        /// <summary>
        /// provides a way to get a value depending on the model value
        /// </summary>
        private Func<NDCDataSourceMultiEditor<string, ConditionScheduleMember>, string> f_Value_Get = (This) => Get_MemberValueText(This.HostNestedDesigner.DataSource as ConditionScheduleMember);

        /// <summary>
        /// provides a way to set the model value depending on the value provided
        /// </summary>
        private Action<NDCDataSourceMultiEditor<string, ConditionScheduleMember>, string> f_Value_Set = (This, Value) =>
        {
            // Writes the edited text back into the member according to its current type. Date text
            // is split at its middle dash and parsed with the current culture. DOW and Time text
            // go through the same popup builders used for display, so both parse it the same way.
            // Holiday and schedule text that is not a GUID stores Guid.Empty. A type with no case
            // leaves the member unchanged.
            switch ((This.HostNestedDesigner.DataSource as ConditionScheduleMember).ScheduleMemberType)
            {
                case ScheduleConditionType.Date:
                    {
                        Value =  Value.Trim();
                        // Both halves hold the same number of dashes, so the separator is the
                        // middle dash.
                        var pos = FindRangeSeparator(Value);
                        DateTime storeStart = DateTime.Parse(Value.Substring(0, pos));
                        DateTime storeEnd = DateTime.Parse(Value.Substring(pos + 1));

                        (This.HostNestedDesigner.DataSource as ConditionScheduleMember).StartDate = storeStart;
                        (This.HostNestedDesigner.DataSource as ConditionScheduleMember).EndDate = storeEnd;
                        break;
                    }
                case ScheduleConditionType.DOW:
                    {
                        (This.HostNestedDesigner.DataSource as ConditionScheduleMember).DaysOfWeek = f_GetDropDown_DOW.Invoke(Value).GetSelectedDays();
                        break;
                    }
                case ScheduleConditionType.Holiday:
                    {
                        Guid storeID;
                        if (Guid.TryParse(Value, out storeID))
                        {
                            (This.HostNestedDesigner.DataSource as ConditionScheduleMember).HolidayID = storeID;
                        }
                        else
                        {
                            (This.HostNestedDesigner.DataSource as ConditionScheduleMember).HolidayID = Guid.Empty;
                        }
                        break;
                    }
                case ScheduleConditionType.Schedule:
                    {
                        Guid storeID;
                        if (Guid.TryParse(Value, out storeID))
                        {
                            (This.HostNestedDesigner.DataSource as ConditionScheduleMember).BusinessScheduleID = storeID;
                        }
                        else
                        {
                            (This.HostNestedDesigner.DataSource as ConditionScheduleMember).BusinessScheduleID = Guid.Empty;
                        }
                        break;
                    }
                case ScheduleConditionType.Time:
                    {
                        // The time text is parsed by building a StartEndTime popup from it, and
                        // the result passes through a TimeRange before its start and end are
                        // stored on the member.
                        StartEndTime newTime = f_GetDropDown_Time.Invoke(Value);
                        var range = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.TimeRange(newTime.StartTime, newTime.EndTime);

                        (This.HostNestedDesigner.DataSource as ConditionScheduleMember).StartTime = range.StartTime;
                        (This.HostNestedDesigner.DataSource as ConditionScheduleMember).EndTime = range.EndTime;

                        break;
                    }
            }
        };
        #endregion


        #region Entity Functions

        /// <summary>
        /// provides a selector for the Guid attribute of the Member
        /// </summary>
        public static Func<ConditionScheduleMember, Guid> f_GetID = (N) => N.ID;

        /// <summary>
        /// provides a conversion for the Model into a list
        /// </summary>
        public static Func<ConditionSchedule, List<ConditionScheduleMember>> f_CollectionAccess = (collection) => collection.Members.ToList();
        /// <summary>
        /// produces the grouping for the model
        /// </summary>
        public static Func<ConditionSchedule, GuidGroupingContainer> f_GroupAccess = (collection) => collection.Groupings;

        /// <summary>
        /// provides a display of a ciondition schedule entity
        /// </summary>
        public static Func<ConditionScheduleMember, string> f_EntityDisplay = (entity) => Trans_ScheduleConditionType[entity.ScheduleMemberType] + " = " + GetDisplayValue(entity);
        /// <summary>
        /// provides a display of the join of a condition schedule entity
        /// </summary>
        public static Func<ConditionScheduleMember, string> f_JoinDisplay = (entity) => Trans_CombinationOperator[entity.DecisionType];


        /// <summary>
        /// provides an experssion for a member
        /// </summary>
        public static Func<ConditionScheduleMember, string> f_MemberToExperession = (csm) =>
        {
            // Builds a plain-text expression from the raw enum name and raw values, without the
            // translation tables. A DOW member with Monday and Friday gives "DOW Monday,Friday". A
            // Date member gives "Date " followed by the short start and end dates joined by " - ".
            // Holiday and Schedule members give their GUIDs rather than names. An unknown type
            // gives the type name and a trailing space.
            string value = string.Empty;

            value += (csm.ScheduleMemberType.ToString() + " ");

            switch (csm.ScheduleMemberType)
            {
                case ScheduleConditionType.Date:
                    value = value + csm.StartDate.ToShortDateString() + " - " + csm.EndDate.ToShortDateString();
                    break;
                case ScheduleConditionType.DOW:
                    string dowValue = string.Empty;
                    for (int i = 0; i < csm.DaysOfWeek.Count; i++)
                    {
                        dowValue = dowValue + csm.DaysOfWeek[i].ToString() + (i < (csm.DaysOfWeek.Count - 1) ? "," : string.Empty);
                    }
                    value += dowValue;
                    break;
                case ScheduleConditionType.Holiday:
                    value += csm.HolidayID.ToString();
                    break;
                case ScheduleConditionType.Schedule:
                    value += csm.BusinessScheduleID.ToString();
                    break;
                case ScheduleConditionType.Time:
                    value = value + csm.StartTime.ToShortTimeString() + " - " + csm.EndTime.ToShortTimeString();
                    break;
                default:
                    value += string.Empty;
                    break;
            }
            return value;
        };

        /// <summary>
        /// provides a conversion of the entity to string to display
        /// </summary>
        public static Func<ConditionScheduleMember, string> f_MemberJoinExperession = (entity) => entity.DecisionType.ToString();
        #endregion
        #region Common Functions
        /// <summary>
        /// Returns the index of the middle '-' in range text whose two halves contain the same
        /// number of dashes. Example: "2024-01-02-2024-12-31" has dashes at 4, 7, 10, 15 and 18;
        /// Count / 2 is 2, so index 10 is returned, splitting the text into "2024-01-02" and
        /// "2024-12-31". Text with no dash leaves the list empty, and the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static int FindRangeSeparator(string value)
        {
            var dashes = Enumerable.Range(0, value.Length).Where(i => value[i] == '-').ToList();
            return dashes[dashes.Count / 2];
        }
        /// <summary>
        /// Produces the text the value editor works with, which differs from GetDisplayValue. Date
        /// gives the full current-culture start and end joined by '-', the form that f_Value_Set
        /// and the date popup parse. Holiday and Schedule give the ID text, or Guid.Empty text when
        /// the lookup lacks the ID. Time uses a TimeRange built from the times of day. Unknown
        /// types give an empty string.
        /// </summary>
        private static string Get_MemberValueText(ConditionScheduleMember member)
        {
            if (member.ScheduleMemberType == ScheduleConditionType.Date)
            {
                return member.StartDate.ToString() + "-" + member.EndDate.ToString();
            }

            else if (member.ScheduleMemberType == ScheduleConditionType.DOW)
            {
                string newCond = string.Empty;
                for (int i = 0; i < member.DaysOfWeek.Count; i++)
                {
                    // Days are translated through Trans_DayOfWeek and joined with ','. For
                    // example, Monday and Friday give the two translated names with one comma
                    // between them and no trailing comma.
                    newCond = newCond + Trans_DayOfWeek[member.DaysOfWeek[i]] + (i == member.DaysOfWeek.Count - 1 ? string.Empty : ",");
                }
                return newCond;
            }
            else if (member.ScheduleMemberType == ScheduleConditionType.Holiday)
            {
                if (LookUpManager.Holidays.Contains(member.HolidayID))
                {
                    return LookUpManager.Holidays[member.HolidayID].ID.ToString();
                }
                else
                {
                    return Guid.Empty.ToString();
                }
            }
             else if (member.ScheduleMemberType == ScheduleConditionType.Schedule)
            {
                if (LookUpManager.Schedules.Contains(member.BusinessScheduleID))
                {
                    return LookUpManager.Schedules[member.BusinessScheduleID].ID.ToString();
                }
                else
                {
                    return Guid.Empty.ToString();
                }
            }
            else if (member.ScheduleMemberType == ScheduleConditionType.Time)
            {
                // Only the time-of-day parts are passed, so the dates stored in StartTime and
                // EndTime do not reach the editor text.
                var range = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.TimeRange(member.StartTime.TimeOfDay, member.EndTime.TimeOfDay);
                return range.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// set the display string for the member
        /// </summary>
        private static string GetDisplayValue(ConditionScheduleMember csm)
        {
            // Builds the readable label that f_EntityDisplay places after "Type = ". Dates and
            // times are short forms joined by " - ", day names are translated and joined by ',',
            // and holidays and schedules show their names. An unknown holiday or schedule ID, or
            // an unknown type, gives an empty string.
            switch (csm.ScheduleMemberType)
            {
                case ScheduleConditionType.Date:
                    return csm.StartDate.ToShortDateString() + " - " + csm.EndDate.ToShortDateString();
                case ScheduleConditionType.DOW:
                    string dowValue = string.Empty;
                    for (int i = 0; i < csm.DaysOfWeek.Count(); i++)
                    {
                        dowValue = dowValue + Trans_DayOfWeek[csm.DaysOfWeek[i]] + (i < (csm.DaysOfWeek.Count() - 1) ? "," : string.Empty);
                    }
                    return dowValue;
                case ScheduleConditionType.Holiday:
                    if (LookUpManager.Holidays.Contains(csm.HolidayID))
                    {
                        return LookUpManager.Holidays[csm.HolidayID].Name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                case ScheduleConditionType.Schedule:
                    if (LookUpManager.Schedules.Contains(csm.BusinessScheduleID))
                    {
                        return LookUpManager.Schedules[csm.BusinessScheduleID].Name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                case ScheduleConditionType.Time:
                    return csm.StartTime.ToShortTimeString() + " - " + csm.EndTime.ToShortTimeString();
                default:
                    return string.Empty;
            }
        }
        #endregion
        #endregion
    }
}
