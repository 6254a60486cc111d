/*
 * NumericUpDown that can also hold "no value". Setting IsNull blanks the text, and while the
 * control is null the Value property returns decimal.MinValue instead of its number. Pressing up
 * or down, setting Value, or any non-empty text clears the null state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace jaltaRen.CustomControls.CellModel
{
    public class NullableNumericUpDown : NumericUpDown
	{
        private bool m_bIsNull;

        public NullableNumericUpDown()
        {
            m_bIsNull = false;
        }

        [DefaultValue(false)]
        public bool IsNull
        {
            get { return m_bIsNull; }
            set 
            {
                if (m_bIsNull != value)
                {
                    // Only a real change of state touches the text, which is blanked when the
                    // control becomes null and rewritten from the number when it stops being null.
                    m_bIsNull = value;

                    // Update the internal value
                    if (m_bIsNull)
                        Text = String.Empty;
                    else
                        Text = Value.ToString();
                }
            }
        }

        public override void DownButton()
        {
            m_bIsNull = false;
            base.DownButton();
        }

        public override void UpButton()
        {
            m_bIsNull = false;
            base.UpButton();
        }

        public new decimal Value
        {
            get
            {
                decimal retVal;

                // decimal.MinValue is the sentinel callers must test for to detect the null state.
                if (m_bIsNull)
                    retVal = decimal.MinValue;
                else
                    retVal = base.Value;

                return retVal;    
            }
            
            set
            {
                if (m_bIsNull)
                    m_bIsNull = false;
                
                // The base raises ValueChanged and refreshes the text only when the number
                // changes. So if a null control is set back to the number it already holds, this
                // raises the event and rewrites the blank text itself.
                if (base.Value == value)
                {
                    this.OnValueChanged(System.EventArgs.Empty);

                    // Update the internal value
                    UpdateEditText();
                }
                else
                    base.Value = value;                
            }
        }

        protected override void ValidateEditText()
        {
            if (this.Text != String.Empty)
                m_bIsNull = false;

            // Empty text while null skips base validation, so the blank text is left as it is.
            if (this.Text != String.Empty || !m_bIsNull)
                base.ValidateEditText();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this.Text != String.Empty)
                m_bIsNull = false;

            // Validation runs on every text change, so typed text is parsed into the value
            // straight away.
            base.ValidateEditText();
            base.OnTextChanged(e);            
        }
    }
}
