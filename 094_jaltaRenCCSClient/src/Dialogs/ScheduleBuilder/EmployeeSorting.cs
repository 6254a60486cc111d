/*
 * Converts employee sort choices between localized display labels and sort expressions of the form
 * "Column ASC" or "Column DESC", and stores those expressions as one string and reads them back.
 * The list constructor and GetDisplayableItems are inverse mappings over the same ten
 * label/expression pairs. Both keep input order and silently drop anything they do not recognize.
 * ToString and Parse round-trip FormattedList through a single ", "-separated string. Parse adds
 * to the existing list instead of replacing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    [Serializable()]
    public class EmployeeSorting
    {
        /// <summary>
        /// These ten values are both the entries kept in FormattedList and the only tokens Parse
        /// accepts; each is a column name, one space, then a direction.
        /// </summary>
        public const string AVAILABILITY_ASC = "Availability ASC";
        public const string AVAILABILITY_DESC = "Availability DESC";
        public const string HIRED_DATE_ASC = "HiredDate ASC";
        public const string HIRED_DATE_DESC = "HiredDate DESC";
        public const string HOURLY_SALARY_ASC = "HourlySalary ASC";
        public const string HOURLY_SALARY_DESC = "HourlySalary DESC";
        public const string IS_FULL_TIME_ASC = "IsFullTime ASC";
        public const string IS_FULL_TIME_DESC = "IsFullTime DESC";
        public const string PRIORITY_NUMBER_ASC = "PriorityNumber ASC";
        public const string PRIORITY_NUMBER_DESC = "PriorityNumber DESC";

        public EmployeeSorting()
        {
            this.FormattedList = new List<string>();
        }

        /// <summary>
        /// Items are cast to string by the foreach, so a non-string item throws
        /// InvalidCastException. Labels are matched exactly against the resource strings, and a
        /// label that matches none of them adds nothing. For example, two items where only the
        /// second is known give a one-entry list.
        /// </summary>
        public EmployeeSorting(IList formattedItems)
        {
            this.FormattedList = new List<string>();

            foreach (string item in formattedItems)
            {
                if (item == DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest)
                {
                    this.FormattedList.Add(AVAILABILITY_DESC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest)
                {
                    this.FormattedList.Add(AVAILABILITY_ASC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst)
                {
                    this.FormattedList.Add(IS_FULL_TIME_DESC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst)
                {
                    this.FormattedList.Add(IS_FULL_TIME_ASC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest)
                {
                    this.FormattedList.Add(PRIORITY_NUMBER_DESC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest)
                {
                    this.FormattedList.Add(PRIORITY_NUMBER_ASC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest)
                {
                    this.FormattedList.Add(HOURLY_SALARY_DESC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest)
                {
                    this.FormattedList.Add(HOURLY_SALARY_ASC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest)
                {
                    // Highest seniority means the earliest hire date, which comes first under an
                    // ascending sort, so the mapping is inverted compared with the other "Highest"
                    // choices.
                    this.FormattedList.Add(HIRED_DATE_ASC);
                }
                else if (item == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest)
                {
                    this.FormattedList.Add(HIRED_DATE_DESC);
                }
            }

        }

        /// <summary>
        /// Ordered list of sort expressions shared by every method here. Its setter is public, so
        /// callers can replace the whole list.
        /// </summary>
        public List<string> FormattedList { get; set; }

        /// <summary>
        /// Expressions outside the ten constants have no label and are skipped, so the result can
        /// be shorter than FormattedList.
        /// </summary>
        public List<string> GetDisplayableItems()
        {
            List<string> displayableItems = new List<string>();

            foreach (string item in this.FormattedList)
            {
                if (item == AVAILABILITY_DESC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest);
                }
                else if (item == AVAILABILITY_ASC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest);
                }
                else if (item == IS_FULL_TIME_DESC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst);
                }
                else if (item == IS_FULL_TIME_ASC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst);
                }
                else if (item == PRIORITY_NUMBER_DESC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest);
                }
                else if (item == PRIORITY_NUMBER_ASC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest);
                }
                else if (item == HOURLY_SALARY_DESC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest);
                }
                else if (item == HOURLY_SALARY_ASC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest);
                }
                else if (item ==  HIRED_DATE_ASC)
                {
                    // Mirrors the inverted seniority mapping in the constructor: HiredDate ASC is
                    // shown as highest seniority.
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest);
                }
                else if (item == HIRED_DATE_DESC)
                {
                    displayableItems.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest);
                }
            }

            return displayableItems;
        }

        /// <summary>
        /// Every entry is followed by ", ", and the last two characters are then cut off. For
        /// example, ["Availability DESC", "HiredDate ASC"] becomes "Availability DESC, HiredDate
        /// ASC". An empty list gives string.Empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in this.FormattedList)
            {
                sb.Append(s).Append(", ");
            }

            string sortString = string.Empty;

            if (sb.Length > 0)
            {
                sortString = sb.ToString(0, sb.Length - 2);
            }
            return sortString;
        }

        /// <summary>
        /// Entries are appended to FormattedList, so parsing into a non-empty instance adds
        /// duplicates; start from a new instance to get an exact copy. A null sortString throws
        /// NullReferenceException. Each token must equal a constant exactly, including case and
        /// spacing. For example, "IsFullTime DESC, Foo" adds only "IsFullTime DESC".
        /// </summary>
        public void Parse(string sortString)
        {
            foreach (string s in sortString.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
            {
                switch (s)
                {
                    case AVAILABILITY_ASC:
                    case AVAILABILITY_DESC:
                    case IS_FULL_TIME_ASC:
                    case IS_FULL_TIME_DESC:
                    case PRIORITY_NUMBER_ASC:
                    case PRIORITY_NUMBER_DESC:
                    case HOURLY_SALARY_ASC:
                    case HOURLY_SALARY_DESC:
                    case HIRED_DATE_ASC:
                    case HIRED_DATE_DESC:
                        this.FormattedList.Add(s);
                        break;
                }
            }
        }
    }
}
