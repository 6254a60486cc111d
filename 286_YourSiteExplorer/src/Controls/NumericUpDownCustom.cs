/*
 * Numeric up-down that shows its number with a fixed prefix or suffix, or shows a replacement
 * string when the value is zero. The Text setter remembers the raw text and writes the decorated
 * form to the base control, and the getter strips the decoration again. Each text change re-runs
 * ParseEditText.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    public partial class NumericUpDownCustom : NumericUpDownExt
    {
        [Browsable(true), DefaultValue("")]
        public string FormattingString
        {
            get { return m_formattingString; }
            set { m_formattingString = value; }
        }
                
        [Browsable(true), DefaultValue(FormattingStringAlign.Left)]
        public FormattingStringAlign FormattingStringAlignment
        {
            get { return m_formattingStringAlignment; }
            set { m_formattingStringAlignment = value; }
        }

        [Description("The string to show when the value is equal to zero and UseStringForZeroValue is True")]
        [Browsable(true), DefaultValue("None"), Localizable(true) ]
        [RefreshProperties( RefreshProperties.Repaint)] 
        public string StringForZeroValue
        {
            get { return m_stringForZeroValue; }
            set { m_stringForZeroValue = value; }
        }

        [Browsable(true), DefaultValue(false)]
        [RefreshProperties(RefreshProperties.Repaint)] 
        public bool UseStringForZeroValue
        {
            get { return m_useStringForZeroValue; }
            set{ m_useStringForZeroValue = value; }
        }

        [Browsable(true), DefaultValue(false)]
        [RefreshProperties( RefreshProperties.Repaint)] 
        public bool AllowLeadingZeros
        {
            get { return m_allowLeadingZeros; }
            set { m_allowLeadingZeros = value; }
        }

        private string m_formattingString = String.Empty;
        private string m_stringForZeroValue = "None";
        private FormattingStringAlign m_formattingStringAlignment;
        private bool m_useStringForZeroValue;
        private string m_currentText;
        private bool m_allowLeadingZeros;

        public NumericUpDownCustom()
        {
            InitializeComponent();
            // Keeps the parse in step with every text change, including changes made by the Text
            // setter.
            TextChanged += (sender, args) =>
                ParseEditText();
        }

        public override string Text
        {
            get
            {
                // Without a formatting string, the text passes through unchanged.
                if (m_formattingString == String.Empty)
                {
                    return base.Text;
                }
                else 
                {
                    // Tests the raw text kept by the setter, not the displayed string, so a shown
                    // zero string is still recognized; Convert.ToDecimal throws on text that is
                    // not a number.
                    if (m_useStringForZeroValue && Convert.ToDecimal(m_currentText) == 0)
                    {
                        return m_stringForZeroValue;
                    }

                    if (m_formattingStringAlignment == FormattingStringAlign.Right)
                    {
                        // Trimming removes any of the formatting characters, not the exact string:
                        // with " kg" on the right, "5 kg" becomes "5", but any trailing k, g or
                        // space would also be removed.
                        return base.Text.TrimEnd(m_formattingString.ToCharArray());
                    }
                    else
                    {
                        return base.Text.TrimStart(m_formattingString.ToCharArray());
                    }
                }
            }
            set 
            {
                // Stores the undecorated value for the getter's zero test.
                m_currentText = value;
                
                if (m_useStringForZeroValue && Convert.ToDecimal(m_currentText) == 0)
                {
                    base.Text = m_stringForZeroValue;
                }
                else
                {
                    // Left puts the formatting string before the value and Right puts it after:
                    // "$" and "100" give "$100" or "100$".
                    base.Text = (m_formattingString == string.Empty) ? value : 
                        (m_formattingStringAlignment == FormattingStringAlign.Left) ? 
                        String.Format("{0}{1}",m_formattingString,value) : String.Format("{1}{0}",m_formattingString,value);
                }
            }
        }

    }
}
