/*
 * Base for rules built on a list of chosen dates. It holds the dates, runs the selection dialog,
 * reports completeness, formats the dates as text and clones itself. Subclasses supply the
 * description, expression text and match test. Clone calls CreateObject so each subclass returns
 * its own type carrying a copy of the dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.CallControl.Events;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    [Serializable()]
    public abstract class SelectedDatesCondition : IPreAnnounceCondition
    {
        protected List<DateTime> m_selectedDates;

        #region abstract methods and properties
        public abstract string Description { get; }
        public abstract string GetExpressionText(string referenceToken);
        public abstract bool Evaluate(CallReceivedEvent call, DateTime receivedTime);
        /// <summary>
        /// Must return a new, empty instance of the concrete type, which Clone then fills.
        /// </summary>
        protected abstract SelectedDatesCondition CreateObject();
        #endregion

        #region Constructors
        protected SelectedDatesCondition()
        {
            m_selectedDates = new List<DateTime>();
        }
        #endregion
        
        #region Protected members
        protected string getDatesList()
        {
            // Folds the dates into one string using the "m" month-day pattern, inserting ", " once
            // text exists; e.g. two dates give "March 3, March 9" in an English culture.
            return m_selectedDates.Aggregate(string.Empty, (current, item) => current + string.Format("{0}{1:m}", current.Length > 0 ? ", " : string.Empty, item));
        }
        #endregion

        #region public members
        public bool IsComplete
        {
            get
            {
                return m_selectedDates.Count > 0;
            }
        }

        public bool ShowEditor()
        {
            frmDateSelection dataSelector = new frmDateSelection();
            bool result = false;
            // The dialog's own list is pre-filled with the current dates, so cancelling leaves
            // this condition unchanged; on OK that list replaces the field.
            dataSelector.SelectedDates.InsertRange(0, m_selectedDates);
            if (dataSelector.ShowDialog() == DialogResult.OK)
            {
                m_selectedDates = dataSelector.SelectedDates;
                result = true;
            }

            dataSelector.Dispose();
            return result;
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            SelectedDatesCondition condition = CreateObject();
            condition.m_selectedDates.AddRange(m_selectedDates);
            return condition;
        }
        #endregion

    }
}
