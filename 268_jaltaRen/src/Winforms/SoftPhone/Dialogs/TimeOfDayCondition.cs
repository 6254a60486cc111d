using System;
using jaltaRen.CallControl.Events;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    /// <summary>
    /// Represents a time of day condition.
    /// </summary>
    [Serializable()]
    public class TimeOfDayCondition : IPreAnnounceCondition, ICloneable
    {
        private TimeSpan m_fromTime;
        private TimeSpan m_toTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeOfDayCondition"/> class.
        /// </summary>
        public TimeOfDayCondition()
        {
            IsComplete = false;
            m_fromTime = TimeSpan.MinValue;
            m_toTime = TimeSpan.MinValue;
        }
        /// <summary>
        /// Gets the description of the condition.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return RulesResources.TimeOfDayConditionDescription;
            }
        }
        /// <summary>
        /// Gets the expression text (which will be added to the Expression part of the rule).
        /// </summary>
        /// <value>The expression text.</value>
        public string GetExpressionText(string referenceToken)
        {
            if (IsComplete == true)
            {
                // Adding each TimeSpan to DateTime.MinValue makes a DateTime, so the resource
                // format can apply time patterns. For example, 09:30 becomes 09:30 on 0001-01-01.
                return string.Format(RulesResources.TimeOfDayExpressionComplete
                    , referenceToken
                    , DateTime.MinValue + m_fromTime
                    , DateTime.MinValue + m_toTime);
            }
            else
            {
                return string.Format(RulesResources.TimeOfDayExpressionIncomplete, referenceToken);
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is complete. When true, the condition can be compiled and executed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is complete; otherwise, <c>false</c>.
        /// </value>
        public bool IsComplete { get; private set; }
        /// <summary>
        /// Shows the editor dialog box for entering the parameters for this condition.
        /// </summary>
        public bool ShowEditor()
        {
            bool retVal = false;
            frmTimeOfDay o = new frmTimeOfDay();
            // Only a completed condition preloads the editor. Otherwise the form keeps its own
            // defaults instead of MinValue.
            if (this.IsComplete == true)
            {
                o.FromTime = m_fromTime;
                o.ToTime = m_toTime;
            }
            // On Cancel, the bounds and IsComplete stay unchanged and the method returns false.
            if (o.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_fromTime = o.FromTime;
                m_toTime = o.ToTime;
                this.IsComplete = true;
                retVal = true;
            }
            o.Dispose();
            return retVal;
        }
        /// <summary>
        /// Evaluates the condition by using the supplied data.
        /// </summary>
        /// <param name="call">The call.</param>
        public bool Evaluate(CallReceivedEvent call, DateTime receivedTime)
        {
            // Compares only the time of day, and both ends are inclusive. A range that crosses
            // midnight (from later than to) never matches. Before the editor is accepted, both
            // bounds are MinValue, so the second test fails and the result is false.
            return receivedTime.TimeOfDay >= m_fromTime && receivedTime.TimeOfDay <= m_toTime;
        }
        /// <summary>
        /// Clones this instance.
        /// </summary>
        public object Clone()
        {
            // The private IsComplete setter and the fields can be assigned here because Clone runs
            // inside the class.
            TimeOfDayCondition retVal = new TimeOfDayCondition();
            retVal.IsComplete = this.IsComplete;
            retVal.m_fromTime = this.m_fromTime;
            retVal.m_toTime = this.m_toTime;
            return retVal;
        }
    }
}
