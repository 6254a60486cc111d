using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Common;

namespace YourSiteExplorer.Controls
{
    using YourSiteExplorer.Properties;
    /// <summary>
    /// The event used for when the user changes the value in the CurrencyEdit
    /// </summary>
    public class CurrencyEditTextChangedEventArgs : EventArgs
    {
        private decimal m_decimalValue;
        /// <summary>
        /// The value of the CurrencyEdit control in decimal form
        /// </summary>
        public decimal DecimalValue
        {
            get { return m_decimalValue; }
            set { m_decimalValue = value; }
        }
        private string m_text;
        /// <summary>
        /// The value of the CurrencyEdit control in string form
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="valueAsDecimal">The value of the CurrencyEdit control in decimal form</param>
        /// <param name="text">The value of the CurrencyEdit control in string form</param>
        public CurrencyEditTextChangedEventArgs(decimal valueAsDecimal, string text)
        {
            m_decimalValue = valueAsDecimal;
            m_text = text;
        }

    }
    /// <summary>
    /// A ToolStripItem that surfaces the CurrencyEdit.  Adds value for the label
    /// and default behavior.
    /// </summary>
    [Localizable(true)]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class CurrencyEditToolStripItem : ToolStripControlHost
    {
        // private data members and accessors
        CurrencyEdit m_currenceyEdit = new CurrencyEdit();
        Label m_label = new Label();
        private FlowLayoutPanel controlPanel;
        private CurrencyEditToolStripLabelPosition m_labelPosition = CurrencyEditToolStripLabelPosition.Below;

        #region Properties
        #region NonCurencyEdit Related Properties
        /// <summary>
        /// Determines if the label and CurrencyEdit control are enabled.  False and the two will
        /// look "grayed" out.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool LabelEnabled
        {
            // The getter reads only the edit's Enabled state, on the assumption that the setter
            // keeps the label and the edit in step.
            get { return m_currenceyEdit.Enabled; }
            set {
                m_label.Enabled = value;
                m_currenceyEdit.Enabled = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The value of the Label.Text property
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [Localizable(true)]
        public string LabelText
        {
            get { return m_label.Text; }
            set { 
                m_label.Text = value;
                this.Invalidate();
            }
        }
        #endregion

        #region CurrencyEdit Related Properties
        /// <summary>
        /// The value of he CurrencyEdit.Text property contained in this control.  Most markets will
        /// not need this value because the DecimalValue is usually what the user will need to modify.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("$0.00")]
        [Localizable(false)]
        public string CurrencyEditText
        {
            get { return m_currenceyEdit.Text; }
            set { m_currenceyEdit.Text = value; }
        }

        /// <summary>
        /// The value of the CurrencyEdit.DecimalValue.  This is the most used property of
        /// the CurrencyEdit.
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(typeof(decimal),"0")]
        public decimal CurrencyEditDecimalValue
        {
            get { return m_currenceyEdit.DecimalValue; }
            set { m_currenceyEdit.DecimalValue = value; }
        }

        /// <summary>
        /// Determines whether the DecimalValue from the built-in-calculator is transferred
        /// to the CurrencyEdit control as DecimalValue
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool CurrencyEditTransferFromCalculator
        {
            get { return m_currenceyEdit.TransferFromCalculator; }
            set { m_currenceyEdit.TransferFromCalculator = value; }
        }

        /// <summary>
        /// Determines whether the DecimalValue from the CurrencyEdit control is transferred
        /// to the CurrencyEdit control in the built-in calculator
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool CurrencyEditTransferToCalculator
        {
            get { return m_currenceyEdit.TransferToCalculator; }
            set { m_currenceyEdit.TransferToCalculator = value; }
        }

        /// <summary>
        /// Determines whether the CurrencyEdit control shows the built-in-calculator when
        /// the user requests it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowCalculator
        {
            get { return m_currenceyEdit.ShowCalculator; }
            set { 
                m_currenceyEdit.ShowCalculator = value;
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Determines the position of the label relative to the CurrencyEdit control
        /// </summary>
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(typeof(CurrencyEditToolStripLabelPosition),"Below")]
        public CurrencyEditToolStripLabelPosition LabelPosition
        {
            get 
            {
                return m_labelPosition;
            }
            set 
            {
                m_labelPosition = value;

                setFlowLayout();
                this.Invalidate();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CurrencyEditToolStripItem() : 
            base(new FlowLayoutPanel())
        {
            m_currenceyEdit.ShowCalculator = true;

            // The text and the decimal value are both set so they agree with the designer defaults
            // of "$0.00" and 0.
            m_currenceyEdit.Text = "$0.00";
            m_currenceyEdit.DecimalValue = 0;

            // The base constructor owns the hosted panel, so it is read back from Control rather
            // than from a separate instance.
            controlPanel = (FlowLayoutPanel)this.Control;
           
            this.controlPanel.BackColor = Color.Transparent;


            this.m_label.AutoSize = true;


            ToolTip toolT = new ToolTip(new Container());
            toolT.SetToolTip(this.m_label, Resources.CostThresholdToolTip);
            
            // This must run after the label is set up, because it adds the label and the edit to
            // the panel that is hosted.
            setFlowLayout();
            // Invalidate is called on every panel resize so the host item repaints when the panel
            // changes size.
            controlPanel.Resize += new EventHandler(controlPanel_Resize);
            

        }
        #endregion

        #region Private Methods
        private void setFlowLayout()
        {
            // The panel is emptied and the padding is reset so the two controls can be added again
            // in the order the new position needs. Without the reset, padding from a Left or Right
            // layout would stay on the panel after a switch to Above or Below.
            controlPanel.Controls.Clear();
            controlPanel.Padding = Padding.Empty;
            switch (m_labelPosition)  
            {
                case CurrencyEditToolStripLabelPosition.Above:
                    controlPanel.FlowDirection = FlowDirection.TopDown;
                    controlPanel.Controls.Add(m_label);
                    controlPanel.Controls.Add(m_currenceyEdit);
                    break;
                case CurrencyEditToolStripLabelPosition.Below:
                    controlPanel.FlowDirection = FlowDirection.TopDown;
                    controlPanel.Controls.Add(m_currenceyEdit);
                    controlPanel.Controls.Add(m_label);
                    break;
                case CurrencyEditToolStripLabelPosition.Left:
                    // Only the side-by-side layouts get padding. The stacked layouts keep
                    // Padding.Empty.
                    controlPanel.Padding = new Padding(4);
                    controlPanel.FlowDirection = FlowDirection.LeftToRight;
                    controlPanel.Controls.Add(m_label);
                    controlPanel.Controls.Add(m_currenceyEdit);
                    break;
                case CurrencyEditToolStripLabelPosition.Right:
                    controlPanel.Padding = new Padding(4);
                    controlPanel.FlowDirection = FlowDirection.LeftToRight;
                    controlPanel.Controls.Add(m_currenceyEdit);
                    controlPanel.Controls.Add(m_label);
                    break;
            }

            

        }
        #endregion

        #region Event Handler Members and Accessors
        // event handlers
        void controlPanel_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);

            // The edit is subscribed here and not in the constructor, so the handlers follow the
            // host's subscribe and unsubscribe cycle.
            m_currenceyEdit.TextChanged += new EventHandler(m_currenceyEdit_TextChanged);
            m_currenceyEdit.DecimalValueChanged += new EventHandler(m_currenceyEdit_DecimalValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);

            // A new delegate removes the handler because delegate equality compares the target and
            // the method, not the instance.
            m_currenceyEdit.TextChanged -= new EventHandler(m_currenceyEdit_TextChanged);
            m_currenceyEdit.DecimalValueChanged -= new EventHandler(m_currenceyEdit_DecimalValueChanged);
        }


        [Browsable(true)]
        public event EventHandler<CurrencyEditTextChangedEventArgs> CurrencyEditTextChanged;

        [Browsable(true)]
        public event EventHandler<CurrencyEditTextChangedEventArgs> CurrencyEditDecimalValueChanged;

        /// <summary>
        /// The given sender is passed through, so subscribers receive the inner CurrencyEdit and
        /// not this item.
        /// </summary>
        public void OnCurrencyEditTextChanged(object sender, CurrencyEditTextChangedEventArgs e)
        {
            EventsHelper.Fire<CurrencyEditTextChangedEventArgs>(CurrencyEditTextChanged, sender, e);
        }
        public void OnCurrencyEditDecimalValueChanged(object sender, CurrencyEditTextChangedEventArgs e)
        {
            EventsHelper.Fire<CurrencyEditTextChangedEventArgs>(CurrencyEditDecimalValueChanged, sender, e);
        }

        private void m_currenceyEdit_DecimalValueChanged(object sender, EventArgs e)
        {
            // The decimal change is forwarded without the clamping done in the text handler, so
            // this event can carry an out-of-range value before the text handler corrects it.
            OnCurrencyEditDecimalValueChanged(sender, new CurrencyEditTextChangedEventArgs(m_currenceyEdit.DecimalValue, m_currenceyEdit.Text));
        }
        private void m_currenceyEdit_TextChanged(object sender, EventArgs e)
        {
            // A negative value is forced back to zero instead of being raised as a change. Setting
            // DecimalValue raises TextChanged again, so the corrected value comes through this
            // handler a second time and is raised then.
            if (this.m_currenceyEdit.DecimalValue < System.Decimal.Zero)
            {

                m_currenceyEdit.DecimalValue = System.Decimal.Zero;
                return;
            }

            // The upper bound is the largest value a SQL money column can hold, so any value that
            // is accepted can be stored. As with the lower bound, the clamped value is raised when
            // it re-enters this handler.
            if(this.m_currenceyEdit.DecimalValue > SqlMoney.MaxValue.ToDecimal())
            {
                m_currenceyEdit.DecimalValue = SqlMoney.MaxValue.ToDecimal();
                return;
            }
            // Listeners only ever see values in the range from zero to SqlMoney.MaxValue; values
            // outside it never reach them.
            OnCurrencyEditTextChanged(sender, new CurrencyEditTextChangedEventArgs(m_currenceyEdit.DecimalValue, m_currenceyEdit.Text));
        }
        #endregion
    }
}
