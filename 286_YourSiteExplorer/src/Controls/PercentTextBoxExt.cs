/*
 * Extends Syncfusion's PercentTextBox so that one chosen value can be shown as a custom string.
 * When UseAlternateNullValue is on and DoubleValue equals AlternateNullValue, formatting returns
 * AlternateNullString in place of the usual percent text. IncrementPercentValue is only stored
 * here; NumericUpDownPercentControl reads it to decide whether its steps change PercentValue or
 * DoubleValue.
 */
using System;
using System.ComponentModel;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    public class PercentTextBoxExt : PercentTextBox
    {
        // m_alternateNullValue
        private double m_alternateNullValue = double.NegativeInfinity;

        // m_useAlternateNullValue
        private bool m_useAlternateNullValue;

        // m_alternateNullString
        private string m_alternateNullString = string.Empty;

        // m_incrementPercentValue
        private bool m_incrementPercentValue;

        [Browsable(true), DefaultValue(false)]
        public bool IncrementPercentValue
        {
            get
            {
                return m_incrementPercentValue;
            }
            set
            {
                m_incrementPercentValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the string displayed when the value equals AlternateNullValue.
        /// </summary>
        [Browsable(true), DefaultValue(""), Localizable(true)]
        public string AlternateNullString
        {
            get
            {
                return m_alternateNullString;
            }
            set
            {
                m_alternateNullString = value;
            }
        }

        /// <summary>
        /// Specifies whether AlternateNullString is displayed when the value equals AlternateNullValue.
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        public bool UseAlternateNullValue
        {
            get
            {
                return m_useAlternateNullValue;
            }
            set
            {
                m_useAlternateNullValue = value;
            }
        }

        [Browsable(true), DefaultValue(Double.NegativeInfinity)]
        public double AlternateNullValue
        {
            get
            {
                return m_alternateNullValue;
            }
            set
            {
                m_alternateNullValue = value;
            }
        }

        public PercentTextBoxExt() : base() { }

        protected override string ApplyFormatting(string rawValue)
        {
            if (m_useAlternateNullValue)
            {
                // Double.Equals compares exactly, so with AlternateNullValue -1 only a DoubleValue
                // of exactly -1 matches; rawValue is then ignored and AlternateNullString is
                // returned as it stands.
                if (DoubleValue.Equals(m_alternateNullValue))
                {
                    return m_alternateNullString;
                }
            }
            // In every other case, including when the alternate display is off, the base
            // formatting handles rawValue.
            return base.ApplyFormatting(rawValue);
        }
    }
}
