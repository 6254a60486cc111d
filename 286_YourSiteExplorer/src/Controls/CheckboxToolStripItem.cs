/*
 * Hosts a checkbox and a label side by side in a transparent, padded, left-to-right flow panel so
 * they can sit on a ToolStrip. Ticking the checkbox enables the label and raises Checked with the
 * checkbox's CheckState wrapped in CheckBoxCheckedChangedEventArgs. The forwarding handler is
 * attached when the host subscribes to control events and detached when it unsubscribes.
 */
using System;
using jaltaRen.Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// ToolStrip item that holds a checkbox and a label.
    /// </summary>
    [System.Windows.Forms.Design.ToolStripItemDesignerAvailability(System.Windows.Forms.Design.ToolStripItemDesignerAvailability.All)]
    public class CheckboxToolStripItem : ToolStripControlHost
    {
        #region Protected Members
        /// <summary>
        /// Typed view of this.Control, set in the constructor; it holds the checkbox and then the
        /// label, so the checkbox is drawn on the left.
        /// </summary>
        private FlowLayoutPanel controlPanel = null;

        /// <summary>
        /// Creates a new CheckboxToolStripItem
        /// </summary>
        public CheckboxToolStripItem()
            : base(new FlowLayoutPanel())
        {
            // The cast cannot fail, because the base constructor was given a FlowLayoutPanel and
            // ToolStripControlHost exposes it as Control.
            controlPanel = (FlowLayoutPanel)this.Control;
            controlPanel.BackColor = System.Drawing.Color.Transparent;
            controlPanel.FlowDirection = FlowDirection.LeftToRight;
            controlPanel.Padding = new Padding(4);
            m_checkbox.AutoSize = true;
            m_label.AutoSize = true;
            m_label.AutoSize = true;
            // The label starts disabled to match the unchecked checkbox set next; after that,
            // CheckedChanged keeps the two in step.
            m_label.Enabled = false;
            m_checkbox.Checked = false;
            controlPanel.Controls.Add(m_checkbox);
            controlPanel.Controls.Add(m_label);
        }

        /// <summary>
        /// Gets/Sets the the flag for the control accepting labels.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public Boolean LabelEnabled
        {
            // This reads and writes the same Checked flag as CheckBoxChecked, so the two
            // properties are interchangeable.
            get { return m_checkbox.Checked; }
            set { m_checkbox.Checked = value; }
        }

        /// <summary>
        /// Sets/Gets the caption for this item.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public String LabelText
        {
            get { return m_label.Text; }
            set { m_label.Text = value; this.Invalidate(); }
        }

        /// <summary>
        /// Gets/Sets the the flag for the checkbox Checked property.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public Boolean CheckBoxChecked
        {
            get { return m_checkbox.Checked; }
            set { m_checkbox.Checked = value; }
        }

        /// <summary>
        /// Called when the control is subscribed to events.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);

            // Attaching here ties the handler to the host's event subscription; removing it on
            // unsubscribe works because delegates to the same method and target compare equal.
            m_checkbox.CheckedChanged += new EventHandler(this.CheckedChanged);
        }

        /// <summary>
        /// Called when the control is unsubscribed from events.
        /// </summary>
        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);

            m_checkbox.CheckedChanged -= new EventHandler(this.CheckedChanged);
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Field initializers run before the constructor body, so both controls already exist when
        /// the constructor configures them.
        /// </summary>
        private CheckBox m_checkbox = new CheckBox();
        private Label m_label = new Label();
        #endregion

        #region Public Members

        /// <summary>
        /// Public event raised when the checkbox value is changed.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<CheckBoxCheckedChangedEventArgs> Checked;
        public void OnCheckedChanged(object sender, CheckBoxCheckedChangedEventArgs e)
        {
            EventsHelper.Fire(Checked, sender, e);
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            m_label.Enabled = this.LabelEnabled;
            // The sender passed on is the inner CheckBox, not this ToolStrip item.
            OnCheckedChanged(sender, new CheckBoxCheckedChangedEventArgs(this.m_checkbox.CheckState));
        }
        #endregion
    }

    /// <summary>
    /// Carries the checkbox's CheckState at the moment it changed; State is writable, so a handler
    /// can replace the value in the args.
    /// </summary>
    public class CheckBoxCheckedChangedEventArgs : EventArgs
    {

        #region Class Variable(s)
        private System.Windows.Forms.CheckState m_checkedState;

        #endregion

        #region Property(s)

        public System.Windows.Forms.CheckState State
        {
            get { return m_checkedState; }
            set { m_checkedState = value; }
        }


        #endregion

        #region Constructor

        public CheckBoxCheckedChangedEventArgs(System.Windows.Forms.CheckState state)
        {
            m_checkedState = state;
        }

        #endregion
    }
}
