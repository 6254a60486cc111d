/*
 * Turns the user's choices into a search query string: one of four date modes picked by radio
 * button, plus optional media-type checkboxes. Each radio's CheckedChanged handler calls
 * EnableSelectRadio, which disables every date picker and range label and then re-enables only
 * those for the checked mode. The Run button builds nothing itself; it only raises
 * OnSelectDateRunButtonPressed. GetQueryString and the picker getters read the controls' current
 * state whenever they are called.
 */
using System;
using System.Windows.Forms;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace Symerix.GridComponent
{
    public partial class FormSelectDate : Form
    {
        /// <summary>
        /// Raised from btnRun_Click with the button's sender and args; nothing happens when there
        /// are no subscribers.
        /// </summary>
        public event CommonHandlerWithEventArgs OnSelectDateRunButtonPressed;
        public delegate void CommonHandlerWithEventArgs(Object myObject, EventArgs myArgs);

        /// <summary>
        /// None is returned only when no radio is checked; the designer starts with Day checked.
        /// </summary>
        public enum SelectRadio
        {
            None        = 0,
            Day         = 1,
            Month       = 2,
            OlderThan   = 3,
            DateRange   = 4
        }

        public FormSelectDate()
        {
            InitializeComponent();
            // The month picker shows only month and year, so its value is set to day 1 of the
            // current month; GetQueryString relies on this for the month's start bound.
            this.dateSelectMonth.Value = new DateTime( DateTime.Now.Year, DateTime.Now.Month, 1);
        }

        /// <summary>
        /// Uses only the date part of each picker via ToShortDateString, so the date text follows
        /// the current culture and times are ignored; with mode None the result holds only media
        /// terms, or is empty.
        /// </summary>
        public String GetQueryString()
        {
            String queryString = "";
            SelectRadio option = GetSelectOption();
            switch( option )
            {
                case SelectRadio.Day:
                {
                    var day = GetDateSelectDay();
                    // Day mode is a single equality term on the picked date.
                    queryString = $"{PropertyName.DateCreated.ToLowerCaseString()}:{day.Value.ToShortDateString()}";
                    break;
                }
                case SelectRadio.Month:
                {
                    var startOfMonth    = GetDateSelectMonth();
                    // The end bound is day 1 of the next month and is used with "<", so the whole
                    // month matches without working out its last day; from day 1 of one month it
                    // gives day 1 of the next.
                    var endOfMonth      = startOfMonth.Value.AddMonths( 1 );
                    queryString = $"{PropertyName.DateCreated.ToLowerCaseString()}:>={startOfMonth.Value.ToShortDateString()} {PropertyName.DateCreated.ToLowerCaseString()}:<{endOfMonth.ToShortDateString()}";
                    break;
                }
                case SelectRadio.OlderThan:
                {
                    var date = GetDateSelectOlder();
                    // Strict "<", so records on the picked day itself are excluded.
                    queryString = $"{PropertyName.DateCreated.ToLowerCaseString()}:<{date.Value.ToShortDateString()}";
                    break;
                }
                case SelectRadio.DateRange:
                {
                    var dateFrom    = GetDateSelectRangeFrom();
                    var dateTo      = GetDateSelectRangeTo();
                    // Both bounds are inclusive, and nothing checks that the from date is not
                    // after the to date.
                    queryString = $"{PropertyName.DateCreated.ToLowerCaseString()}:>={dateFrom.Value.ToShortDateString()} {PropertyName.DateCreated.ToLowerCaseString()}:<={dateTo.Value.ToShortDateString()}";
                    break;
                }
            }
            // The first checked box writes "media:x" and each later one appends " OR x", so Chat
            // plus SMS gives " media:chat OR sms"; each condition checks the earlier boxes to
            // decide which form to use.
            if(   chkChat.Checked
               || chkEmail.Checked
               || chkSms.Checked
               || chkOpenMedia.Checked )
            {
                if( chkChat.Checked )
                {
                   queryString += $" media:chat";
                }
                if( chkEmail.Checked )
                {
                   queryString += $"{(chkChat.Checked ? " OR email" : " media:email")}";
                }
                if( chkSms.Checked )
                {
                    queryString += $"{(chkChat.Checked || chkEmail.Checked ? " OR sms" : " media:sms")}";
                }
                if( chkOpenMedia.Checked )
                {
                    queryString += $"{(chkChat.Checked || chkEmail.Checked || chkSms.Checked ? " OR openmedia" : " media:openmedia")}";
                }
            }

            Logger.Log( this, Level.Normal, "GetQueryString() - returned [{0}]", queryString );

            return queryString;
        }

        /// <summary>
        /// Checks the radios in a fixed order (Day, Month, OlderThan, DateRange) and returns the
        /// first checked one.
        /// </summary>
        public SelectRadio GetSelectOption()
        {
            if( this.selectDayRadio.Checked )
            {
                return( SelectRadio.Day );
            }
            else if( this.selectMonthRadio.Checked )
            {
                return( SelectRadio.Month );
            }
            else if( this.selectOlderthanRadio.Checked )
            {
                return( SelectRadio.OlderThan );
            }
            else if( this.selectRangeRadio.Checked )
            {
                return( SelectRadio.DateRange );
            }
            return SelectRadio.None;
        }

        /// <summary>
        /// These getters return the live controls, so callers read or change the pickers directly.
        /// </summary>
        public DateTimePicker GetDateSelectDay()
        {
            return( this.dateSelectDay );
        }
        
        public DateTimePicker GetDateSelectMonth()
        {
            return( this.dateSelectMonth );
        }
        
        public DateTimePicker GetDateSelectOlder()
        {
            return( this.dateSelectOlder );
        }
        
        public DateTimePicker GetDateSelectRangeFrom()
        {
            return( this.dateRangeFrom );
        }

        public DateTimePicker GetDateSelectRangeTo()
        {
            return( this.dateRangeTo );
        }

        /// <summary>
        /// Runs through Invoke so the controls are changed on the UI thread; with mode None, every
        /// picker and label stays disabled.
        /// </summary>
        public void EnableSelectRadio()
        {
            this.Invoke( new MethodInvoker( delegate
            {
                this.dateSelectDay.Enabled      = false;
                this.dateSelectMonth.Enabled    = false;
                this.dateSelectOlder.Enabled    = false;
                this.dateRangeFrom.Enabled      = false;
                this.dateRangeTo.Enabled        = false;
                this.lblGreater.Enabled         = false;
                this.lblLess.Enabled            = false;

                switch( this.GetSelectOption() )
                {
                    case SelectRadio.Day:
                    {
                        this.dateSelectDay.Enabled = true;
                        break;
                    }
                    case SelectRadio.Month:
                    {
                        this.dateSelectMonth.Enabled = true;
                        break;
                    }
                    case SelectRadio.DateRange:
                    {
                        this.dateRangeFrom.Enabled = true;
                        this.dateRangeTo.Enabled = true;
                        this.lblGreater.Enabled = true;
                        this.lblLess.Enabled = true;
                        break;
                    }
                    case SelectRadio.OlderThan:
                    {
                        this.dateSelectOlder.Enabled = true;
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }));
        }

        private void btnRun_Click( object sender, EventArgs e )
        {
            if( OnSelectDateRunButtonPressed != null )
            {
                OnSelectDateRunButtonPressed( sender, e );
            }
        }

        /// <summary>
        /// Switching radios fires CheckedChanged on both the cleared and the newly checked button,
        /// so EnableSelectRadio runs twice; both runs read the same final state.
        /// </summary>
        private void selectDayRadio_CheckedChanged( object sender, EventArgs e )
        {
            this.EnableSelectRadio();
        }

        private void selectMonthRadio_CheckedChanged( object sender, EventArgs e )
        {
            this.EnableSelectRadio();
        }

        private void selectOlderthanRadio_CheckedChanged( object sender, EventArgs e )
        {
            this.EnableSelectRadio();
        }

        private void selectRangeRadio_CheckedChanged( object sender, EventArgs e )
        {
            this.EnableSelectRadio();
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
