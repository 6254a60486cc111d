/*
 * Provides a date and time input whose constructor takes a Formats value and shows some of three
 * children: a month calendar, a time-span box and an AM/PM combo. A child is shown only if that
 * format is a key in its constraint table. Value joins the calendar's day with the box's hours and
 * minutes. Whenever the combo is on the control, Value converts between 24-hour time and the
 * 12-hour box plus the AM/PM choice. GetFormatedValue builds text from the same children for a
 * chosen pattern. All three children are created in every mode, and hidden ones keep their initial
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;

using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common;

using Csla;
using Csla.Data;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using YourSiteExplorer.Properties;



namespace YourSiteExplorer.NestedDesignerHost
{
    public class DateTimeEditor : UserControl
    {
        #region Members
        /// <summary>
        /// Decides which children the constructor shows. Date shows only the calendar; TimeAMPM
        /// shows the time box and combo; DateTimeAMPM shows all three; DateTimeMilitary shows the
        /// calendar and time box.
        /// </summary>
        public enum Formats
        {
            Date,
            TimeAMPM,
            DateTimeAMPM,
            DateTimeMilitary
        }

        /// <summary>
        /// Patterns for GetFormatedValue. DD/MM or MM/DD sets the order, YY gives the year's last
        /// two digits and YYYY the full year. An AMPM suffix appends the time with the combo's
        /// text, 24 appends the time without it, and plain AMPM gives the time alone.
        /// </summary>
        public enum FormatStrings
        {
            AMPM,
           DDMM,
           DDMMYY,
           DDMMYYYY,
           MMDD,
           MMDDYY,
           MMDDYYYY,
           DDMMAMPM,
           DDMMYYAMPM,
           DDMMYYYYAMPM,
           MMDDAMPM,
           MMDDYYAMPM,
           MMDDYYYYAMPM,
            DDMM24, 
            DDMMYY24,
            DDMMYYYY24,
            MMDD24,
            MMDDYY24,
            MMDDYYYY24
        }

        GridBagLayout c_Layout;
        TimeSpanEditControl c_Time;
        MonthCalendarAdv c_Date;
        ComboBox c_AMPM;

        /// <summary>
        /// Nothing is stored here. Reading rebuilds a DateTime from the children each time, and
        /// writing spreads the value back over them.
        /// </summary>
        public DateTime Value { 
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public String GetFormatedValue(FormatStrings formatString)
        {
          return GetFormated(formatString);
        }

        /// <summary>
        /// In both date-and-time modes the calendar spans two columns of row 0, so it sits over the
        /// time box and the combo in row 1.
        /// </summary>
        Dictionary<Formats, GridBagConstraints> d_Date_gbc = new Dictionary<Formats, GridBagConstraints>
        {{Formats.Date, new GridBagConstraints(0, 0, 1, 1, 1.0, 1.0, AnchorTypes.Center, FillType.Both, new Insets(0, 0, 0, 0), 0, 0, false)},
         {Formats.DateTimeAMPM, new GridBagConstraints(0, 0, 2, 1, 1.0, 1.0, AnchorTypes.Center, FillType.Both, new Insets(0, 0, 0, 0), 0, 0, false)},
         {Formats.DateTimeMilitary, new GridBagConstraints(0, 0, 2, 1, 1.0, 1.0, AnchorTypes.Center, FillType.Both, new Insets(0, 0, 0, 0), 0, 0, false)},
        };

        /// <summary>
        /// TimeAMPM gives the box vertical weight 1 and top anchoring because row 0 is empty in
        /// that mode. The date modes give it weight 0, so the calendar takes the spare height.
        /// </summary>
        Dictionary<Formats, GridBagConstraints> d_Time_gbc = new Dictionary<Formats, GridBagConstraints>
        {{Formats.TimeAMPM, new GridBagConstraints(0, 1, 1, 1, 1.0, 1.0, AnchorTypes.Top, FillType.Horizontal, new Insets(0, 0, 0, 0), 0, 0, false)},
         {Formats.DateTimeAMPM, new GridBagConstraints(0, 1, 1, 1, 1.0, 0.0, AnchorTypes.Center, FillType.Horizontal, new Insets(0, 0, 0, 0), 0, 0, false)},
         {Formats.DateTimeMilitary, new GridBagConstraints(0, 1, 1, 1, 1.0, 0.0, AnchorTypes.Center, FillType.Horizontal, new Insets(0, 0, 0, 0), 0, 0, false)}
        };

        /// <summary>
        /// DateTimeMilitary has no entry, so no combo is added. SetValue and GetValue test
        /// Controls.Contains(c_AMPM) to choose 12-hour or 24-hour handling.
        /// </summary>
        Dictionary<Formats, GridBagConstraints> d_AMPM_gbc = new Dictionary<Formats, GridBagConstraints>
        {{Formats.TimeAMPM, new GridBagConstraints(1, 1, 1, 1, 0.0, 1.0, AnchorTypes.Top, FillType.Horizontal, new Insets(0, 0, 0, 0), 0, 0, false)},
         {Formats.DateTimeAMPM, new GridBagConstraints(1, 1, 1, 1, 0.0, 0.0, AnchorTypes.Center, FillType.Horizontal, new Insets(0, 0, 0, 0), 0, 0, false)}
        };
        #endregion

        #region Constructor
        public DateTimeEditor(Formats format)
        {
            c_Layout = new GridBagLayout(this) { AutoLayout = true };

            c_Date = new MonthCalendarAdv()
            {
                ThemedEnabledGrid = true,
                Style = VisualStyle.Office2007Outlook,
                Value = DateTime.Now,
                AutoSize = false,
                Culture = System.Threading.Thread.CurrentThread.CurrentUICulture
            };

            c_Date.NoneButton.Text = Properties.Resources.None;
            c_Date.TodayButton.Text = Properties.Resources.Today;


            // This 12:00 ceiling remains only in Date mode, where the box is hidden; the format
            // checks below replace it for the other modes.
            c_Time = new TimeSpanEditControl() { DisplaySeconds = false, Value = DateTime.Now.TimeOfDay, MaximumValue = TimeSpan.Parse("12:00"), AutoSize = false };

            // The list order makes index 0 AM and index 1 PM, and SetValue and GetValue test
            // SelectedIndex against those positions.
            c_AMPM = new ComboBox()
            {
                DataSource = new string[] { "AM", "PM" },
                DropDownStyle = ComboBoxStyle.DropDownList,
                AutoSize = false
            };

            this.MinimumSize = new System.Drawing.Size(200, 200);

            if (d_Date_gbc.ContainsKey(format))
            {
                Controls.Add(c_Date);
                c_Layout.SetConstraints(c_Date, d_Date_gbc[format]);
            }

            if (d_Time_gbc.ContainsKey(format))
            {
                Controls.Add(c_Time);
                c_Layout.SetConstraints(c_Time, d_Time_gbc[format]);
            }

            if (d_AMPM_gbc.ContainsKey(format))
            {
                Controls.Add(c_AMPM);
                c_Layout.SetConstraints(c_AMPM, d_AMPM_gbc[format]);
            }

            // Military mode accepts any time of day from 00:00 to 23:59.
            if (format == Formats.DateTimeMilitary)
            {
                c_Time.MaximumValue = TimeSpan.Parse("23:59");
                c_Time.MinimumValue = TimeSpan.Parse("00:00");
            }

            // The 12-hour modes accept 01:00 through 12:59, so midnight and noon both read 12 in
            // the box and the combo tells them apart.
            if (format == Formats.DateTimeAMPM || format == Formats.TimeAMPM)
            {
                c_Time.MaximumValue = TimeSpan.Parse("12:59");
                c_Time.MinimumValue = TimeSpan.Parse("01:00");
            }

            // Places the added children by their constraints once all of them have been set.
            c_Layout.LayoutContainer();
        }

        #endregion

        #region Methods
        private void SetValue(DateTime val)
        {
            // Date is at least whatever is said so, set it and be done
            c_Date.Value = val;

            // AMPM is if it should be based on the time.
            c_AMPM.SelectedItem = val.TimeOfDay >= TimeSpan.Parse("12:00") ? "PM" : "AM";

            // Trace: 15:30 selects PM and shows 03:30; 12:30 selects PM and stays 12:30; 00:15
            // selects AM and shows 12:15; 09:00 selects AM and stays 09:00. Without the combo, the
            // box gets the full time of day.
            if (Controls.Contains(c_AMPM))
            {
                if(c_AMPM.SelectedIndex == 1 && val.TimeOfDay > TimeSpan.Parse("12:59"))
                    // PM and military than toss out the 12 hours
                    c_Time.Value = val.TimeOfDay.Subtract(TimeSpan.FromHours(12));
                else if (c_AMPM.SelectedIndex == 0 && val.TimeOfDay.Hours == 0)
                    // AM and 0 hours then add the 12 hours back
                    c_Time.Value = val.TimeOfDay.Add(TimeSpan.FromHours(12));
                else
                    c_Time.Value = val.TimeOfDay;
            }
            else
                c_Time.Value = val.TimeOfDay;
        }

        /// <summary>
        /// Builds the result from the calendar day and the time box, and in AM/PM modes applies the
        /// AM/PM choice, so 03:30 PM comes back as 15:30 and 12:15 AM as 00:15.
        /// </summary>
        private DateTime GetValue()
        {
            // Only the hours need converting; minutes and seconds pass through. In military mode
            // the box hours are used as they are, and 12 PM stays 12.
            int hours = c_Time.Value.Hours;
            if (Controls.Contains(c_AMPM))
            {
                if (c_AMPM.SelectedIndex == 1 && hours != 12)
                    hours += 12;
                else if (c_AMPM.SelectedIndex == 0 && hours == 12)
                    hours = 0;
            }

            // Only year, month and day come from the calendar, so any time part it holds is
            // dropped.
            return new DateTime(c_Date.Value.Year, c_Date.Value.Month, c_Date.Value.Day,
                hours, c_Time.Value.Minutes, c_Time.Value.Seconds);
        }

        /// <summary>
        /// Every case reads the children directly, whatever format the control was built with. Day
        /// and month are not padded: day 5 of month 3 gives "5/3". Hours and minutes are padded to
        /// two digits, and Substring(2) drops the first two characters of the four-digit year,
        /// leaving its last two.
        /// </summary>
        private string GetFormated(FormatStrings formatstring)
        {
            switch(formatstring)
            {
                case FormatStrings.AMPM:
                    // Uses the box hours as they stand, so in the AM/PM modes this is 12-hour
                    // time, such as "03:30 PM".
                    return c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                case FormatStrings.DDMM:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString();
                case FormatStrings.DDMMYY:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + "/" + c_Date.Value.Year.ToString().Substring(2);
                case FormatStrings.DDMMYYYY:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + "/" + c_Date.Value.Year.ToString();
                case FormatStrings.MMDD:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() ;
                case FormatStrings.MMDDYY:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + "/" + c_Date.Value.Year.ToString().Substring(2);
                case FormatStrings.MMDDYYYY:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + "/" + c_Date.Value.Year.ToString();
                case FormatStrings.DDMMAMPM:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                case FormatStrings.DDMMYYAMPM:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + "/" + c_Date.Value.Year.ToString().Substring(2) + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                case FormatStrings.DDMMYYYYAMPM:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + "/" + c_Date.Value.Year.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                case FormatStrings.MMDDAMPM:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                case FormatStrings.MMDDYYAMPM:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + "/" + c_Date.Value.Year.ToString().Substring(2) + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                case FormatStrings.MMDDYYYYAMPM:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + "/" + c_Date.Value.Year.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00") + " " + c_AMPM.SelectedItem.ToString();
                // The 24 variants print the box hours without any AM/PM offset, so they give
                // 24-hour time only when the box holds it, as in military mode.
                case FormatStrings.DDMM24:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00");
                case FormatStrings.DDMMYY24:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + "/" + c_Date.Value.Year.ToString().Substring(2) + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00");
                case FormatStrings.DDMMYYYY24:
                    return c_Date.Value.Day.ToString() + "/" + c_Date.Value.Month.ToString() + "/" + c_Date.Value.Year.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00");
                case FormatStrings.MMDD24:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00");
                case FormatStrings.MMDDYY24:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + "/" + c_Date.Value.Year.ToString().Substring(2) + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00");
                case FormatStrings.MMDDYYYY24:
                    return c_Date.Value.Month.ToString() + "/" + c_Date.Value.Day.ToString() + "/" + c_Date.Value.Year.ToString() + " " + c_Time.Value.Hours.ToString("00") + ":" + c_Time.Value.Minutes.ToString("00");
                // Reached only for values outside the declared members, since every member has its
                // own case. The long date string follows the current culture.
                default:
                    return c_Date.Value.ToLongDateString();
            }
        }
        #endregion
    }
}
