/*
 * Collects problems found while a schedule is being built and renders them, together with the
 * run's settings, as an HTML report. The constructor registers one object per section in the
 * inherited m_reportSections list, in the order they appear. The builder then calls the public Add
 * methods as it finds problems, and each Add method forwards to the one section that stores that
 * kind of finding. Each section merges, counts or de-duplicates its own data as it arrives. When
 * the report is produced, each section turns its stored data into an XmlElement in the shared
 * m_reportDocument, and the index section links only the header sections whose HasData is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.ScheduleBuilder
{
    /// <summary>
    /// The public Add methods and SummaryText are the only way callers feed data to the private
    /// section classes nested below.
    /// </summary>
    public class ScheduleBuilderReport : HTMLReportBase
    {
        /// <summary>
        /// Kept in its own field so that SummaryText can read and write the summary section
        /// directly.
        /// </summary>
        private SummarySection m_summarySection;

        /// <summary>
        /// Typed references to the finding sections, so each Add method forwards straight to its
        /// section instead of searching m_reportSections.
        /// </summary>
        private MissingForecastSection m_missingForecast;
        private MissingShiftAssignmentSection m_missingShiftAssignment;
        private UnassignedShiftGeneratedSection m_unassignedShiftSection;
        private NoSelectedShiftTypeCanCoverTimesSection m_noSelectedShiftTypeFitSection;
        private AvailabilityDoesntFitHoursSection m_availabilityDoesntFitSection;

        /// <summary>
        /// The order of the Add calls sets the order of m_reportSections. IndexSection gets the
        /// same list instance, not a copy, so it can be added second and still see the sections
        /// added after it, because it only walks the list when its content is built.
        /// </summary>
        public ScheduleBuilderReport( ScheduleBuilderRequirements schedulingParameters )
        {
            // The assignment inside the Add call makes the field and the list entry the same
            // object, so data added through the field appears in the rendered section.
            m_reportSections.Add( m_summarySection = new SummarySection( m_reportDocument ) );
            m_reportSections.Add( new IndexSection( m_reportDocument, m_reportSections ) );
            m_reportSections.Add( new SchedulingParameterSection( m_reportDocument, schedulingParameters ) );

            m_reportSections.Add( m_missingForecast = new MissingForecastSection( m_reportDocument ) );
            m_reportSections.Add( m_missingShiftAssignment = new MissingShiftAssignmentSection( m_reportDocument ) );
            m_reportSections.Add( m_unassignedShiftSection = new UnassignedShiftGeneratedSection( m_reportDocument ) );
            m_reportSections.Add( m_noSelectedShiftTypeFitSection = new NoSelectedShiftTypeCanCoverTimesSection( m_reportDocument ) );
            m_reportSections.Add( m_availabilityDoesntFitSection = new AvailabilityDoesntFitHoursSection( m_reportDocument ) );
        }

        /// <summary>
        /// A single instant is stored as a zero-length span. Because the merge test is inclusive,
        /// it is absorbed by any existing span that contains or touches it.
        /// </summary>
        public void AddMissingForecast( DateTime missingDateTime )
        {
            m_missingForecast.AddMissingForecastSpan( missingDateTime, missingDateTime );
        }

        /// <summary>
        /// Spans that overlap or touch a stored span are merged with it rather than listed
        /// separately. See MissingForecastSection.AddMissingForecastSpan.
        /// </summary>
        public void AddMissingForecast( DateTime startDateTime, DateTime endDateTime )
        {
            m_missingForecast.AddMissingForecastSpan( startDateTime, endDateTime );
        }

        /// <summary>
        /// Repeated calls for the same employee are ignored by the section, so each employee is
        /// listed once.
        /// </summary>
        public void AddEmployeeWithMissingShiftAssignement( Guid employee )
        {
            m_missingShiftAssignment.AddEmployee( employee );
        }

        /// <summary>
        /// The time of day is stripped so that all shifts on one calendar day count under one key.
        /// For example, calls at 9:00 and at 14:30 on the same day leave a single entry with count
        /// 2.
        /// </summary>
        public void AddUnassignedShiftDate( DateTime date )
        {
            m_unassignedShiftSection.AddDate( date.Date );
        }

        /// <summary>
        /// Uses the same inclusive merging as the missing-forecast spans, so overlapping or
        /// touching spans collapse into one.
        /// </summary>
        public void AddMissingCoverageSpan( DateTime startDateTime, DateTime endDateTime )
        {
            m_noSelectedShiftTypeFitSection.AddMissingCoverageSpan( startDateTime, endDateTime );
        }

        /// <summary>
        /// The time is stripped so that repeated mismatches for one employee on the same day are
        /// listed only once.
        /// </summary>
        public void AddAvailabiltyMismatchSpan( Guid employeeID, DateTime date )
        {
            m_availabilityDoesntFitSection.AddMissingAvailability( employeeID, date.Date );
        }

        /// <summary>
        /// The text of the summary paragraph, stored on the summary section until the report is
        /// rendered.
        /// </summary>
        public string SummaryText
        {
            get { return m_summarySection.SummaryText; }
            set { m_summarySection.SummaryText = value; }
        }

        public override string ReportTitle
        {
            get { return Strings.BuilderReport_Title; }
        }

        public override string ReportFileName
        {
            // A fixed base name, unlike ReportTitle, which comes from the Strings resources.
            get { return "SchedulingReport"; }
        }

        /// <summary>
        /// It derives from ReportSection rather than ReportSectionWithHeader, so IndexSection never
        /// gives it a link.
        /// </summary>
        private class SummarySection : ReportSection
        {
            private string m_summaryText;

            public SummarySection( XmlDocument xmlDocument )
                : base( xmlDocument )
            { }

            protected override XmlElement GetSectionContent()
            {
                // The class attribute gives the summary paragraph its own HTML class name.
                XmlElement retVal = CreateNewParagraph( m_summaryText );
                retVal.SetAttribute( "class", "SummaryText" );
                return retVal;
            }

            /// <summary>
            /// Always true, so the section counts as having data even when SummaryText has never
            /// been set.
            /// </summary>
            public override bool HasData
            {
                get { return true; }
            }

            public string SummaryText
            {
                get { return m_summaryText; }
                set { m_summaryText = value; }
            }
        }

        /// <summary>
        /// Builds a list of links to the other header sections in the report.
        /// </summary>
        private class IndexSection : ReportSectionWithHeader
        {
            /// <summary>
            /// The report's own section list, held by reference, so it includes sections added
            /// after this one.
            /// </summary>
            private List<ReportSection> m_reportSectionList;

            public IndexSection( XmlDocument xmlDocument, List<ReportSection> reportSectionList )
                : base( xmlDocument )
            {
                m_reportSectionList = reportSectionList;
            }

            public override string SectionTitle
            {
                get { return Strings.BuilderReport_Index_Title; }
            }

            public override string SectionAnchor
            {
                get { return "reportIndex"; }
            }

            /// <summary>
            /// Walks every registered section at render time and adds a link only for a section
            /// that has a header, is not this index, and has HasData set. The parameter section
            /// always has data, so it is always linked. A finding section with nothing recorded,
            /// such as missing forecasts with no spans, gets no entry.
            /// </summary>
            protected override XmlElement GetSectionContent()
            {
                XmlElement rootList = CreateNewUnorderedList();
                for (int count = 0; count < m_reportSectionList.Count; count++)
                {
                    ReportSection thisSection = m_reportSectionList[count];
                    if (thisSection is ReportSectionWithHeader && 
                        !(thisSection is IndexSection) &&
                        thisSection.HasData)
                    {
                        ReportSectionWithHeader thisHeaderSection = (thisSection as ReportSectionWithHeader);
                        // The list item starts with empty text so that the link node from
                        // GetSectionLinkNode is its only content.
                        XmlElement thisListItem = CreateNewListItem( string.Empty );
                        thisListItem.AppendChild( thisHeaderSection.GetSectionLinkNode() );
                        rootList.AppendChild( thisListItem );
                    }
                }

                return rootList;
            }

            public override bool HasData
            {
                get { return true; }
            }
        }

        /// <summary>
        /// Writes out every setting in the ScheduleBuilderRequirements passed to the report,
        /// grouped under headings.
        /// </summary>
        private class SchedulingParameterSection : ReportSectionWithHeader
        {
            private ScheduleBuilderRequirements m_schedulingBuilderRequirements;

            public SchedulingParameterSection( XmlDocument xmlDocument, ScheduleBuilderRequirements schedulingBuilderRequirements )
                : base( xmlDocument )
            {
                m_schedulingBuilderRequirements = schedulingBuilderRequirements;
            }

            public override string SectionTitle
            {
                get { return Strings.BuilderReport_Parameters_Title; }
            }

            public override string SectionAnchor
            {
                get { return "scheduleBuilderParameters"; }
            }

            /// <summary>
            /// Each group is a list item in rootList that holds a nested unordered list.
            /// AppendChild returns the node it appended, so each chained cast-and-reassign moves
            /// the variable down into the node just created.
            /// </summary>
            protected override XmlElement GetSectionContent()
            {
                XmlElement rootList = CreateNewUnorderedList();

                // miscList first points to the new "General" list item and then, on the next line,
                // to the unordered list nested inside it.
                XmlElement miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_General ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                // The schedule ID must match a row in tblSchedule, because DisplayName is read
                // directly from the lookup result.
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_Schedule, SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID( m_schedulingBuilderRequirements.ScheduleID ).DisplayName ) ) );
                miscList.AppendChild( CreateNewBreak() );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_StartDate, m_schedulingBuilderRequirements.StartDate.ToShortDateString() ) ) );
                // One day is subtracted before display, so EndDate is treated as exclusive. An
                // EndDate of the 8th at midnight is shown as the 7th, the last day actually
                // scheduled.
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_EndDate, ( m_schedulingBuilderRequirements.EndDate.AddDays( -1.0 ) ).ToShortDateString() ) ) );

                XmlElement excludedList = miscList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_ExcludedDates ) ) as XmlElement;
                excludedList = excludedList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                // An empty excluded-dates collection still gets a single "None" item, so the
                // heading always has a child.
                if( m_schedulingBuilderRequirements.ExcludedDates.Count > 0 )
                {
                    foreach( DateTime excludedDate in m_schedulingBuilderRequirements.ExcludedDates )
                    {
                        excludedList.AppendChild( CreateNewListItem( excludedDate.ToShortDateString() ) );
                    }
                }
                else
                {
                    excludedList.AppendChild( CreateNewListItem( Strings.None ) );
                }

                miscList.AppendChild( CreateNewBreak() );
                XmlElement scheduleList = miscList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_SchedulingHours ) ) as XmlElement;
                scheduleList = scheduleList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                // BusinessHours has one row per day. Column 0 is the start interval index and
                // column 1 is the end interval index. Rows whose two indices are equal are
                // skipped.
                for( int dayCount = 0; dayCount < m_schedulingBuilderRequirements.BusinessHours.GetLength( 0 ); dayCount++ )
                {
                    if( m_schedulingBuilderRequirements.BusinessHours[ dayCount, 0 ] != m_schedulingBuilderRequirements.BusinessHours[ dayCount, 1 ] )
                    {
                        // The interval index times MinutesPerInterval gives minutes after
                        // midnight. Adding them to DateTime.MinValue gives a value that can be
                        // formatted as a time. For example, index 36 with 15-minute intervals is
                        // 540 minutes, shown as 9:00.
                        DateTime startTime = DateTime.MinValue.Add( TimeSpan.FromMinutes( m_schedulingBuilderRequirements.BusinessHours[ dayCount, 0 ] * m_schedulingBuilderRequirements.MinutesPerInterval ) );
                        // The end index is increased by one so that the time shown is the end of
                        // the last interval. For example, index 67 with 15-minute intervals
                        // becomes 68 × 15 = 1020 minutes, shown as 17:00.
                        DateTime endTime = DateTime.MinValue.Add( TimeSpan.FromMinutes( ( m_schedulingBuilderRequirements.BusinessHours[ dayCount, 1 ] + 1 ) * m_schedulingBuilderRequirements.MinutesPerInterval ) );
                        // The row index is cast to DayOfWeek, so row 0 prints as Sunday and row 6
                        // as Saturday.
                        scheduleList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}-{2}", (DayOfWeek) dayCount, startTime.ToShortTimeString(), endTime.ToShortTimeString() ) ) );
                    }
                }

                miscList.AppendChild( CreateNewBreak() );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_EmployeeRequirementType, m_schedulingBuilderRequirements.EmployeeRequirementType.ToString() ) ) );

                // Only Explicit and Forecast add further lines. The same
                // EmployeeRequirementAdjustment value is labelled as an employee count for
                // Explicit and as an adjustment for Forecast. Any other type shows only the type
                // line.
                if( m_schedulingBuilderRequirements.EmployeeRequirementType == EmployeeRequirementType.Explicit )
                {
                    miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_EmployeeCount, m_schedulingBuilderRequirements.EmployeeRequirementAdjustment ) ) );
                    miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_Balance, convertToBalanceText( m_schedulingBuilderRequirements.SchedulingBalance ) ) ) );
                }
                else if( m_schedulingBuilderRequirements.EmployeeRequirementType == EmployeeRequirementType.Forecast )
                {
                    miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_Adjustment, m_schedulingBuilderRequirements.EmployeeRequirementAdjustment ) ) );
                    miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_Balance, convertToBalanceText( m_schedulingBuilderRequirements.SchedulingBalance ) ) ) );
                }

                rootList.AppendChild( CreateNewBreak() );

                miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_ShiftOptions ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleShifts, m_schedulingBuilderRequirements.ScheduleShifts ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleUnassignedShifts, m_schedulingBuilderRequirements.ScheduleUnassignedShifts ) ) );

                // The CountExistingShifts item holds a nested list, so the two optimize options
                // below appear as its sub-items.
                XmlElement existingList = miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_CountExistingShifts, m_schedulingBuilderRequirements.CountExistingShifts ) ) ) as XmlElement;
                existingList = existingList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                existingList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OptimizeLockedShifts, m_schedulingBuilderRequirements.OptimizeLockedShifts ) ) );
                existingList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OptimizeUnlockedShifts, m_schedulingBuilderRequirements.OptimizeUnlockedShifts ) ) );

                miscList.AppendChild( CreateNewBreak() );

                XmlElement selectedShiftList = miscList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_SelectedShifts ) ) as XmlElement;
                selectedShiftList = selectedShiftList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                for( int stCount = 0; stCount < m_schedulingBuilderRequirements.SelectedShiftTypes.Count; stCount++ )
                {
                    selectedShiftList.AppendChild( CreateNewListItem( m_schedulingBuilderRequirements.SelectedShiftTypes[ stCount ].DisplayName ) );
                }

                rootList.AppendChild( CreateNewBreak() );

                miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_BreakOptions ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleBreaksOnNewShifts, m_schedulingBuilderRequirements.ScheduleBreakOnNewShift ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleBreaksOnUnlockedShifts, m_schedulingBuilderRequirements.ScheduleBreakOnExistingUnlockedShift ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleBreaksOnLockedShifts, m_schedulingBuilderRequirements.ScheduleBreakOnExistingLockedShift ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_CoverForBreak, m_schedulingBuilderRequirements.CoverForBreak ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_UseFixedOffset, m_schedulingBuilderRequirements.UseFixedOffset ) ) );
                // The offset value is written only when fixed offsets are enabled. Otherwise just
                // the false flag appears.
                if( m_schedulingBuilderRequirements.UseFixedOffset )
                {
                    miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_FixedOffset, m_schedulingBuilderRequirements.FixedOffset ) ) );
                }

                // One item per selected break type, in list order.
                XmlElement selectedBreakList = miscList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_SelectedBreaks ) ) as XmlElement;
                selectedBreakList = selectedBreakList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                for( int stCount = 0; stCount < m_schedulingBuilderRequirements.SelectedBreakTypes.Count; stCount++ )
                {
                    selectedBreakList.AppendChild( CreateNewListItem( m_schedulingBuilderRequirements.SelectedBreakTypes[ stCount ].DisplayName ) );
                }

                rootList.AppendChild( CreateNewBreak() );

                miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_JobOptions ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleFixedJobsOnNewFixedShifts, m_schedulingBuilderRequirements.ScheduleFixedJobsOnNewFixedShifts ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleFixedJobsOnUnlockedFixedShifts, m_schedulingBuilderRequirements.ScheduleFixedJobsOnExistingUnlockedFixedShifts ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_ScheduleFixedJobsOnLockedFixedShifts, m_schedulingBuilderRequirements.ScheduleFixedJobsOnExistingLockedFixedShifts ) ) );

                // This list holds the selected fixed job types, one item each, in list order.
                XmlElement selectedFixedBreakList = miscList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_SelectedFixedJobs ) ) as XmlElement;
                selectedFixedBreakList = selectedFixedBreakList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                for( int stCount = 0; stCount < m_schedulingBuilderRequirements.SelectedFixedJobTypes.Count; stCount++ )
                {
                    selectedFixedBreakList.AppendChild( CreateNewListItem( m_schedulingBuilderRequirements.SelectedFixedJobTypes[ stCount ].DisplayName ) );
                }

                rootList.AppendChild( CreateNewBreak() );

                miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_SortedSelectedEmployees ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                // Employees are listed in the order SortedEmployeeList already has. No sorting
                // happens here.
                foreach( ConfigurationData.tblEmployeeRow employeeRow in m_schedulingBuilderRequirements.SortedEmployeeList )
                {
                    miscList.AppendChild( CreateNewListItem( employeeRow.FullName ) );
                }

                rootList.AppendChild( CreateNewBreak() );

                miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_Overrides ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideAssignedShifts, m_schedulingBuilderRequirements.OverrideAssignedShifts ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideAvailbility, m_schedulingBuilderRequirements.OverrideAvailability ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideDailyWorkHours, m_schedulingBuilderRequirements.OverrideDailyWorkHours ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideWeeklyWorkHours, m_schedulingBuilderRequirements.OverrideWeeklyWorkHours ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideYearlyWorkHours, m_schedulingBuilderRequirements.OverrideYearlyWorkHours ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideMinimumTimeBetweenShifts, m_schedulingBuilderRequirements.OverrideMinimumTimeBetweenShifts ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideTimeOff, m_schedulingBuilderRequirements.OverrideTimeOff ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideUnavailable, m_schedulingBuilderRequirements.OverrideUnavailable ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OverrideSkill, m_schedulingBuilderRequirements.OverrideSkill ) ) );

                rootList.AppendChild( CreateNewBreak() );

                miscList = rootList.AppendChild( CreateNewListItem( Strings.BuilderReport_Parameters_OptimizationOptions ) ) as XmlElement;
                miscList = miscList.AppendChild( CreateNewUnorderedList() ) as XmlElement;

                // The tabu, penalty and iteration values are written with their default ToString
                // formatting.
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_MaximumNumberTabuIterations, m_schedulingBuilderRequirements.MaximumNumberOfTabuIterationWithoutBenefit ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_MaximumPenalty, m_schedulingBuilderRequirements.MaximumTolerablePenalty ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_NumberOfOptimization, m_schedulingBuilderRequirements.NumberOfOptimizationIterations ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OptimizeBreaks, m_schedulingBuilderRequirements.OptimizeBreaks ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OptimizeShiftSize, m_schedulingBuilderRequirements.OptimizeShiftSize ) ) );
                miscList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", Strings.BuilderReport_Parameters_OptimizeShiftPlacement, m_schedulingBuilderRequirements.OptimizeShiftPlacement ) ) );

                return rootList;
            }

            public override bool HasData
            {
                get { return true; }
            }

            /// <summary>
            /// Maps the balance scale 1 to 7 to text. The value 4 is "Balance", lower values lean
            /// toward underscheduling and higher values toward overscheduling. Any value outside 1
            /// to 7 returns an empty string. The text is literal, not taken from the Strings
            /// resources.
            /// </summary>
            private string convertToBalanceText( int balanceValue )
            {
                string retVal = string.Empty;

                switch( balanceValue )
                {
                    case 1:
                        retVal = "Underschedule";
                        break;
                    case 2:
                        retVal = "Moderatly underschedule";
                        break;
                    case 3:
                        retVal = "Lightly underschedule";
                        break;
                    case 4:
                        retVal = "Balance";
                        break;
                    case 5:
                        retVal = "Lightly overschedule";
                        break;
                    case 6:
                        retVal = "Moderatly overschedule";
                        break;
                    case 7:
                        retVal = "Overschedule";
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Holds the time spans that had no forecast, merged so that no two stored spans overlap or
        /// touch.
        /// </summary>
        private class MissingForecastSection : ReportSectionWithHeader
        {
            /// <summary>
            /// The key is the span start and the value is the span end. SortedList keeps entries in
            /// ascending start order, which both the merge loop and the rendered list rely on.
            /// </summary>
            private SortedList<DateTime, DateTime> m_missingSpans;

            public MissingForecastSection( XmlDocument xmlDocument )
                : base( xmlDocument )
            {
                m_missingSpans = new SortedList<DateTime, DateTime>();
            }

            public override string SectionTitle
            {
                get { return Strings.BuilderReport_Forecast_Title; }
            }

            public override string SectionAnchor
            {
                get { return "missingForecast"; }
            }

            protected override XmlElement GetSectionContent()
            {
                XmlElement spanList = CreateNewUnorderedList();
                for( int count = 0; count < m_missingSpans.Count; count++ )
                {
                    DateTime startTime = m_missingSpans.Keys[ count ];
                    DateTime endTime = m_missingSpans.Values[ count ];

                    // Start and end are formatted with default DateTime formatting, so times of
                    // day are shown as well as dates.
                    spanList.AppendChild( CreateNewListItem( string.Format( "{0} to {1}", startTime, endTime ) ) );
                }

                return spanList;
            }

            public override bool HasData
            {
                get { return ( m_missingSpans.Count > 0 ); }
            }

            /// <summary>
            /// Walks the stored spans in start order and absorbs every span that overlaps or
            /// touches the new one, widening the new span to cover their union. It then stores the
            /// result as one entry. For example, with 1:00–2:00 and 3:00–4:00 stored, adding
            /// 1:30–3:00 first merges to 1:00–3:00, then merges the second span to give a single
            /// 1:00–4:00 entry.
            /// </summary>
            public void AddMissingForecastSpan( DateTime newStartDateTime, DateTime newEndDateTime )
            {
                for( int count = 0; count < m_missingSpans.Count; count++ )
                {
                    DateTime startTime = m_missingSpans.Keys[ count ];
                    DateTime endTime = m_missingSpans.Values[ count ];

                    // Spans are ascending by start, so once a stored span starts after the new
                    // end, none of the later spans can overlap. The check uses the possibly
                    // widened end, so chains of spans are still absorbed.
                    if( newEndDateTime < startTime )
                        break;

                    // The comparisons are inclusive, so spans that only share an endpoint, such as
                    // 2:00–3:00 and 3:00–4:00, are merged.
                    if( endTime >= newStartDateTime && startTime <= newEndDateTime )
                    {
                        // Removing the entry shifts the next span into the current index. The
                        // decrement makes the loop re-read that index instead of skipping it.
                        m_missingSpans.Remove( startTime );
                        count--;
                        newStartDateTime = ( ( newStartDateTime < startTime ) ? newStartDateTime : startTime );
                        newEndDateTime = ( ( newEndDateTime > endTime ) ? newEndDateTime : endTime );
                    }
                }

                // Every overlapping span has already been removed, so this indexer assignment adds
                // a single entry for the merged span.
                m_missingSpans[ newStartDateTime ] = newEndDateTime;
            }
        }

        /// <summary>
        /// Lists the employees reported as missing a shift assignment, each once, in the order
        /// first reported.
        /// </summary>
        private class MissingShiftAssignmentSection : ReportSectionWithHeader
        {
            private List<Guid> m_employeesWithMissingAssignment;

            public MissingShiftAssignmentSection( XmlDocument xmlDocument )
                : base( xmlDocument )
            {
                m_employeesWithMissingAssignment = new List<Guid>();
            }

            public override string SectionTitle
            {
                get { return Strings.BuilderReport_MissingShiftAssignment_Title; }
            }

            public override string SectionAnchor
            {
                get { return "missingemployeeShiftAssignment"; }
            }

            protected override XmlElement GetSectionContent()
            {
                XmlElement forecastList = CreateNewUnorderedList();
                foreach( Guid employee in m_employeesWithMissingAssignment )
                {
                    // Each ID must exist in tblEmployee, because FullName is read directly from
                    // the lookup result.
                    forecastList.AppendChild( CreateNewListItem( SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID( employee ).FullName ) );
                }

                return forecastList;
            }

            public override bool HasData
            {
                get { return ( m_employeesWithMissingAssignment.Count > 0 ); }
            }

            public void AddEmployee( Guid employee )
            {
                // A linear Contains check keeps duplicates out, so reporting the same employee
                // twice has no effect.
                if( !m_employeesWithMissingAssignment.Contains( employee ) )
                {
                    m_employeesWithMissingAssignment.Add( employee );
                }
            }
        }

        /// <summary>
        /// Counts how many unassigned shifts were generated on each calendar day.
        /// </summary>
        private class UnassignedShiftGeneratedSection : ReportSectionWithHeader
        {
            /// <summary>
            /// The key is a date with the time already stripped by the caller. The value is the
            /// number of AddDate calls for that date.
            /// </summary>
            private Dictionary<DateTime, int> m_datesWithUnassignedShifts;

            public UnassignedShiftGeneratedSection( XmlDocument xmlDocument )
                : base( xmlDocument )
            {
                m_datesWithUnassignedShifts = new Dictionary<DateTime, int>();
            }

            public override string SectionTitle
            {
                get { return Strings.BuilderReport_UnassignedShifts_Title; }
            }

            public override string SectionAnchor
            {
                get { return "unassignedShiftsGenerated"; }
            }

            protected override XmlElement GetSectionContent()
            {
                XmlElement unassignedList = CreateNewUnorderedList();
                foreach( KeyValuePair<DateTime, int> keyValue in m_datesWithUnassignedShifts )
                {
                    // Each entry prints as date and count. For example, a day reported three times
                    // shows 3.
                    unassignedList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", keyValue.Key.ToShortDateString(), keyValue.Value ) ) );
                }

                return unassignedList;
            }

            public override bool HasData
            {
                get { return ( m_datesWithUnassignedShifts.Count > 0 ); }
            }

            /// <summary>
            /// The first call for a date stores 1 and each later call adds one.
            /// </summary>
            public void AddDate( DateTime date )
            {
                if( !m_datesWithUnassignedShifts.ContainsKey( date ) )
                {
                    m_datesWithUnassignedShifts[ date ] = 1;
                }
                else
                {
                    m_datesWithUnassignedShifts[ date ]++;
                }
            }
        }

        /// <summary>
        /// Holds the time spans that no selected shift type could cover, merged the same way as the
        /// missing-forecast spans.
        /// </summary>
        private class NoSelectedShiftTypeCanCoverTimesSection : ReportSectionWithHeader
        {
            /// <summary>
            /// The key is the span start and the value is the span end, kept in ascending start
            /// order.
            /// </summary>
            private SortedList<DateTime, DateTime> m_spansWithNoCoverage;

            public NoSelectedShiftTypeCanCoverTimesSection( XmlDocument xmlDocument )
                : base( xmlDocument )
            {
                m_spansWithNoCoverage = new SortedList<DateTime, DateTime>();
            }

            public override string SectionTitle
            {
                get { return Strings.BuilderReport_MissingSpanCoverage_Title; }
            }

            public override string SectionAnchor
            {
                get { return "missingTimeCoverage"; }
            }

            protected override XmlElement GetSectionContent()
            {
                XmlElement spanList = CreateNewUnorderedList();
                foreach( KeyValuePair<DateTime, DateTime> keyValuePair in m_spansWithNoCoverage )
                {
                    // Enumerating the SortedList yields spans in ascending start order, printed
                    // with default DateTime formatting.
                    spanList.AppendChild( CreateNewListItem( string.Format( "{0} to {1}", keyValuePair.Key, keyValuePair.Value ) ) );
                }

                return spanList;
            }

            public override bool HasData
            {
                get { return ( m_spansWithNoCoverage.Count > 0 ); }
            }

            /// <summary>
            /// This is the same inclusive merge as AddMissingForecastSpan. Each call leaves one
            /// entry covering the new span and every stored span that overlaps or touches it, and
            /// the decrement after Remove re-reads the shifted index.
            /// </summary>
            public void AddMissingCoverageSpan( DateTime newStartDateTime, DateTime newEndDateTime )
            {
                for( int count = 0; count < m_spansWithNoCoverage.Count; count++ )
                {
                    DateTime startTime = m_spansWithNoCoverage.Keys[ count ];
                    DateTime endTime = m_spansWithNoCoverage.Values[ count ];

                    if( newEndDateTime < startTime )
                        break;

                    if( endTime >= newStartDateTime && startTime <= newEndDateTime )
                    {
                        m_spansWithNoCoverage.Remove( startTime );
                        count--;
                        newStartDateTime = ( ( newStartDateTime < startTime ) ? newStartDateTime : startTime );
                        newEndDateTime = ( ( newEndDateTime > endTime ) ? newEndDateTime : endTime );
                    }
                }

                m_spansWithNoCoverage[ newStartDateTime ] = newEndDateTime;
            }
        }

        /// <summary>
        /// Records, per employee, the days on which availability did not fit the requested hours.
        /// </summary>
        private class AvailabilityDoesntFitHoursSection : ReportSectionWithHeader
        {
            /// <summary>
            /// Keyed by employee ID, so employees are listed in Guid sort order, not by name. Each
            /// list holds distinct dates in the order they were added.
            /// </summary>
            private SortedList<Guid, List<DateTime>> m_employeeDaysNotFitting;

            public AvailabilityDoesntFitHoursSection( XmlDocument xmlDocument )
                : base( xmlDocument )
            {
                m_employeeDaysNotFitting = new SortedList<Guid, List<DateTime>>();
            }

            public override string SectionTitle
            {
                // The title is a literal string, not one from the Strings resources.
                get { return "The following employee's availability does not fit the requested hours for the days shown"; }
            }

            public override string SectionAnchor
            {
                get { return "availabilityDoesntFit"; }
            }

            protected override XmlElement GetSectionContent()
            {
                XmlElement availabilityList = CreateNewUnorderedList();
                foreach( KeyValuePair<Guid, List<DateTime>> keyValuePair in m_employeeDaysNotFitting )
                {
                    // Each employee ID must exist in tblEmployee, because FullName is read
                    // directly from the lookup.
                    string employeeName = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID( keyValuePair.Key ).FullName;
                    // Reading the first element is valid because AddMissingAvailability always
                    // adds a date right after it creates a list. The builder starts with that date
                    // and adds ", " before each later one, so there is no trailing separator.
                    StringBuilder availabilityDatesText = new StringBuilder( keyValuePair.Value[ 0 ].ToShortDateString() );
                    for( int count = 1; count < keyValuePair.Value.Count; count++ )
                    {
                        availabilityDatesText.Append( ", " ).Append( keyValuePair.Value[ count ].ToShortDateString() );
                    }

                    availabilityList.AppendChild( CreateNewListItem( string.Format( "{0}: {1}", employeeName, availabilityDatesText.ToString() ) ) );
                }

                return availabilityList;
            }

            public override bool HasData
            {
                get { return ( m_employeeDaysNotFitting.Count > 0 ); }
            }

            /// <summary>
            /// Gets the employee's list or creates and stores an empty one, then adds the date if
            /// it is not already present.
            /// </summary>
            public void AddMissingAvailability( Guid employee, DateTime date )
            {
                List<DateTime> daysWithAvailabilityMismatch = null;
                if( m_employeeDaysNotFitting.ContainsKey( employee ) )
                {
                    daysWithAvailabilityMismatch = m_employeeDaysNotFitting[ employee ];
                }
                else
                {
                    daysWithAvailabilityMismatch = new List<DateTime>();
                    m_employeeDaysNotFitting[ employee ] = daysWithAvailabilityMismatch;
                }

                // A date already recorded for the employee is ignored, so each day appears once
                // per employee.
                if( !daysWithAvailabilityMismatch.Contains( date ) )
                {
                    daysWithAvailabilityMismatch.Add( date );
                }
            }
        }
    }
}
