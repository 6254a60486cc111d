/*
 * Builds a report on a bulk time-off run from three collections: the events created for each
 * employee, the conflicting events for each employee, and the employees over their accrual. The
 * constructor keeps these collections and passes each one to a private section class, and every
 * section writes its XML into the shared m_reportDocument. Each section's GetSectionContent
 * returns a "None" paragraph when its collection is empty and an unordered list otherwise. The ids
 * are resolved through SchedulingData.Instance lookups when the content is built, so the
 * scheduling data must hold those employees and events at that point.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;


namespace jaltaRen.CCS.Client.Dialogs
{
    class MassTimeoffReport : HTMLReportBase
    {

        /// <summary>
        /// Maps employee id to that employee's created event ids, keyed by date; a SortedList
        /// allows only one event per DateTime for each employee.
        /// </summary>
        Dictionary<Guid, SortedList<DateTime, Guid>> m_eventsCreatedByEmployee;
        /// <summary>
        /// Maps employee id to the ids of the events that conflict for that employee.
        /// </summary>
        Dictionary<Guid, List<Guid>> m_conflictsByEmployee;
        List<Guid> m_employeesExceedingAccrual;

        /// <summary>
        /// The collections are stored by reference, not copied, so changes made after construction
        /// show up when a section builds its content.
        /// </summary>
        public MassTimeoffReport(Dictionary<Guid, SortedList<DateTime, Guid>> eventsCreatedByEmployee, Dictionary<Guid, List<Guid>> conflictsByEmployee, List<Guid> employeesExceedingAccrual)
        {
            m_eventsCreatedByEmployee = eventsCreatedByEmployee;
            m_conflictsByEmployee = conflictsByEmployee;
            m_employeesExceedingAccrual = employeesExceedingAccrual;

            // Sections are appended to the base class's m_reportSections in this order: summary,
            // created events, conflicts, accrual. They all share m_reportDocument so their
            // elements belong to one XmlDocument.
            m_reportSections.Add(new MainSection(m_reportDocument));
            m_reportSections.Add(new EventsCreatedSection(m_reportDocument, eventsCreatedByEmployee));
            m_reportSections.Add(new ConflictsSection(m_reportDocument, conflictsByEmployee));
            m_reportSections.Add(new AccrualSection(m_reportDocument, employeesExceedingAccrual));
        }

        public override string ReportTitle
        {
            get { return Strings.MassTimeOffReportTitle; }
        }

        public override string ReportFileName
        {
            // A fixed name that does not depend on the localized title.
            get { return "BulkTimeOffReport"; }
        }

        #region Private Report Sections
        /// <summary>
        /// Summary paragraph with the SummaryText CSS class, built from MainText, which is the only
        /// content it renders.
        /// </summary>
        private class MainSection : ReportSection
        {

            string m_mainText;

            public MainSection(XmlDocument xmlDocument)
                : base(xmlDocument)
            {
            }

            protected override XmlElement GetSectionContent()
            {
                // Reads m_mainText when the content is built, not when the section is constructed,
                // so MainText must be set before that.
                XmlElement retval = CreateNewParagraph(m_mainText);
                retval.SetAttribute("class", "SummaryText");
                return retval;
            }

            public override bool HasData
            {
                get { return true; }
            }

            public string MainText
            {
                get { return m_mainText; }
                set { m_mainText = value; }
            }

        }

        private class EventsCreatedSection : ReportSectionWithHeader
        {
            string m_mainText;

            Dictionary<Guid, SortedList<DateTime, Guid>> m_eventsCreatedByEmployee;

            public EventsCreatedSection(XmlDocument xmlDocument, Dictionary<Guid, SortedList<DateTime, Guid>> eventsCreatedByEmployee)
                : base(xmlDocument)
            {
                m_eventsCreatedByEmployee = eventsCreatedByEmployee;
            }

            public override string SectionTitle
            {
                get { return Strings.MassTimeoffReportHeader_EventsCreated; }
            }

            public override string SectionAnchor
            {
                get { return string.Empty; }
            }

            public override bool HasData
            {
                get { return true; }
            }

            /// <summary>
            /// Starts with a "None" paragraph and replaces it with a list only when at least one
            /// employee has entries.
            /// </summary>
            protected override XmlElement GetSectionContent()
            {
                XmlElement retval = CreateNewParagraph("None");

                if (m_eventsCreatedByEmployee.Count > 0)
                {

                    retval = CreateNewUnorderedList();

                    // Dictionary key order is not defined, so employees may appear in any order;
                    // each employee's events come out by ascending date because of the SortedList.
                    foreach (Guid id in m_eventsCreatedByEmployee.Keys)
                    {

                        SortedList<DateTime, Guid> eventsForEmployee = m_eventsCreatedByEmployee[id];

                        // For example, entries keyed at the 9th and the 5th are listed with the
                        // 5th first.
                        foreach (DateTime eventDate in eventsForEmployee.Keys)
                        {

                            Guid eventId = eventsForEmployee[eventDate];
                            // The event is looked up again by id, so the line shows the stored
                            // event's current name, type name and times rather than anything kept
                            // in this dictionary.
                            PrimaryTimeEvent pte = SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(eventId);
                            // Only Timeoff events show their own type name; every other event type
                            // falls to the else branch.
                            if (pte.EventType == EventType.Timeoff)
                            {
                                retval.AppendChild(
                                    CreateNewListItem(
                                    string.Format("{0}, {1}, {2} {3} {4}",
                                    pte.EmployeeName,
                                    pte.EventTypeName,
                                    pte.StartDateTime,
                                    Strings.WordTo,
                                    pte.EndDateTime)));
                            }
                            else
                            {
                                //For Shifts, we display them as Unavailable since that in the creation logic
                                retval.AppendChild(
                                       CreateNewListItem(
                                       string.Format("{0}, {1}, {2} {3} {4}",
                                       pte.EmployeeName,
                                       Strings.EventTypeUnavailable,
                                       pte.StartDateTime,
                                       Strings.WordTo,
                                       pte.EndDateTime)));
                            }
                        }


                    }
                }
                return retval;
            }

            public string MainText
            {
                get { return m_mainText; }
                set { m_mainText = value; }
            }

        }

        private class ConflictsSection : ReportSectionWithHeader
        {
            string m_mainText;

            Dictionary<Guid, List<Guid>> m_conflictsByEmployee;

            public ConflictsSection(XmlDocument xmlDocument, Dictionary<Guid, List<Guid>> conflictsByEmployee)
                : base(xmlDocument)
            {
                m_conflictsByEmployee = conflictsByEmployee;
            }

            public override string SectionTitle
            {
                get { return Strings.MassTimeoffReportHeader_ConflictingEvents; }
            }

            public override string SectionAnchor
            {
                get { return string.Empty; }
            }

            public override bool HasData
            {
                get { return true; }
            }

            /// <summary>
            /// Produces a two-level list: one item per employee, with the conflicting events nested
            /// under it.
            /// </summary>
            protected override XmlElement GetSectionContent()
            {
                XmlElement retval = CreateNewParagraph("None");

                if (m_conflictsByEmployee.Count > 0)
                {

                    retval = CreateNewUnorderedList();

                    XmlElement employeeItem;
                    
                    CreateNewUnorderedList();

                    foreach (Guid empId in m_conflictsByEmployee.Keys)
                    {
                        // The employee's display name comes from the configuration employee table,
                        // looked up by the dictionary key.
                        string empName = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(empId).FullName;
                        // AppendChild returns the node it appended, so employeeItem is the new
                        // list item, and the nested lists attach to it.
                        employeeItem = retval.AppendChild(CreateNewListItem(empName)) as XmlElement;
                        List<Guid> eventIDs = m_conflictsByEmployee[empId];
                        foreach (Guid eventID in eventIDs)
                        {
                            // A new nested unordered list is created for each conflicting event,
                            // so an employee with three conflicts gets three one-item sublists.
                            XmlElement conflictEventUList = employeeItem.AppendChild(CreateNewUnorderedList()) as XmlElement;
                            PrimaryTimeEvent pte = SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(eventID);
                            // Each line reads "<localized type>, <type name>, <start> <to> <end>",
                            // for example a shift shows the EventTypeShift string first and then
                            // its own EventTypeName.
                            conflictEventUList.AppendChild(
                                    CreateNewListItem(
                                    string.Format("{0}, {1}, {2} {3} {4}",
                                    getEventTypeString(pte.EventType),
                                    pte.EventTypeName,
                                    pte.StartDateTime,
                                    Strings.WordTo,
                                    pte.EndDateTime)));
                        }
                    }
                }
                    
                return retval;
            }

            public string MainText
            {
                get { return m_mainText; }
                set { m_mainText = value; }
            }

            /// <summary>
            /// Turns an EventType into its localized label: Shift, Timeoff and Unavailable each
            /// have their own string, and any other value returns an empty string, which leaves the
            /// first field of the conflict line blank.
            /// </summary>
            private string getEventTypeString(EventType eventType)
            {
                if (eventType == EventType.Shift)
                    return Strings.EventTypeShift;
                else if (eventType == EventType.Timeoff)
                    return Strings.EventTypeTimeoff;
                else if (eventType == EventType.Unavailable)
                    return Strings.EventTypeUnavailable;

                return string.Empty;
            }

        }

        /// <summary>
        /// Lists the employees whose time off exceeds their accrual, one name per item.
        /// </summary>
        private class AccrualSection : ReportSectionWithHeader
        {
            string m_mainText;

            List<Guid> m_employeesExceedingAccrual;

            public AccrualSection(XmlDocument xmlDocument, List<Guid> employeesExceedingAccrual)
                : base(xmlDocument)
            {
                m_employeesExceedingAccrual = employeesExceedingAccrual;
            }

            public override string SectionTitle
            {
                get { return Strings.MassTimeoffReportHeader_EmployeeAcrual; }
            }

            public override string SectionAnchor
            {
                get { return string.Empty; }
            }

            public override bool HasData
            {
                get { return true; }
            }

            protected override XmlElement GetSectionContent()
            {
                // Stays a "None" paragraph when the list is empty; otherwise it is replaced by the
                // name list.
                XmlElement content = CreateNewParagraph("None");

                if (m_employeesExceedingAccrual.Count > 0)
                {

                    content = CreateNewUnorderedList();

                    // The list is walked in its given order, and duplicate ids would give
                    // duplicate lines, because nothing here removes them.
                    foreach (Guid id in m_employeesExceedingAccrual)
                    {
                        string empName = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(id).FullName;
                        // Only the employee's full name is written, with no figures about the
                        // accrual.
                        content.AppendChild(CreateNewListItem(string.Format("{0}", empName)));
                    }
                    return content;
                }
                return content;
            }

            public string MainText
            {
                get { return m_mainText; }
                set { m_mainText = value; }
            }
        }
        #endregion
    }
}
