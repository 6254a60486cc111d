/*
 * Hosts a DateTimePicker as an item in a ToolStrip or StatusStrip. Its properties pass through to
 * the hosted picker. The picker's ValueChanged, DropDown and CloseUp events are re-raised by this
 * item's events of the same names. ToolStripControlHost calls the subscribe override when a
 * control is attached and the unsubscribe override when it is detached, which wires and unwires
 * the forwarding handlers.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace jaltaRen.CCS.Client.CustomControls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripCalendar : ToolStripControlHost
    {
        #region Constructor

        public ToolStripCalendar()
            : base(new DateTimePicker())
        {
            // Short format shows only the date, which fits the 90-pixel width.
            DateTimePickerControl.Format = DateTimePickerFormat.Short;
            DateTimePickerControl.Width = 90;
        }

        #endregion

        #region Properties

        public override string Text
        {
            get
            {
                return base.Text;
            }

            // A value that DateTime.TryParse cannot read under the current culture, such as "not a
            // date", is dropped without error and the text stays as it was.
            set
            {
                DateTime date;
                if (DateTime.TryParse(value, out date))
                {
                    base.Text = value;
                }
            }
        }

        public DateTimePicker DateTimePickerControl
        {
            // Null if the hosted control is not a DateTimePicker.
            get { return this.Control as DateTimePicker; }
        }

        public DateTime Value
        {
            get { return DateTimePickerControl.Value; }

            set { DateTimePickerControl.Value = value; }
        }

        public DateTimePickerFormat Format
        {
            get { return DateTimePickerControl.Format; }

            set { DateTimePickerControl.Format = value; }
        }

        public string CustomFormat
        {
            get { return DateTimePickerControl.CustomFormat; }

            set { DateTimePickerControl.CustomFormat = value; }
        }

        #endregion

        #region Events

        public event EventHandler ValueChanged;
        public event EventHandler DropDown;
        public event EventHandler CloseUp;

        #endregion

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            // The cast assumes the hosted control is the DateTimePicker created in the
            // constructor.
            DateTimePicker dateTimePicker = (DateTimePicker)c;

            dateTimePicker.ValueChanged += dateTimePicker_ValueChanged;
            dateTimePicker.DropDown += dateTimePicker_DropDown;
            dateTimePicker.CloseUp += dateTimePicker_CloseUp;
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            DateTimePicker dateTimePicker = (DateTimePicker)c;

            dateTimePicker.ValueChanged -= dateTimePicker_ValueChanged;
            dateTimePicker.DropDown -= dateTimePicker_DropDown;
            dateTimePicker.CloseUp -= dateTimePicker_CloseUp;
        }

        /// <summary>
        /// Forwards the picker's own sender, so subscribers receive the DateTimePicker rather than
        /// this ToolStripCalendar.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        private void dateTimePicker_DropDown(object sender, EventArgs e)
        {
            if (DropDown != null)
            {
                DropDown(sender, e);
            }
        }

        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            if (CloseUp != null)
            {
                CloseUp(sender, e);
            }
        }

    }
}
