    /*
     * Wraps a date text box with calendar pop-ups and a watermark, exposing the entered date as a
     * DateTime. SelectedDate converts between that DateTime and the box's text using the current
     * user's language culture, and keeps calendarButtonExtender's selection in step with the text.
     * Page_Load fills in today's date on first load unless FromGivenStartDateToCurrentDate is set.
     * On postback it rewrites whatever the user typed in the standard short-date form.
     */
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Validators attached to this control read SelectedDate rather than the raw text, so empty or
    /// unparsable input reaches them as today's date.
    /// </summary>
    [System.Web.UI.ValidationPropertyAttribute("SelectedDate")]
    
    
    /// <summary>
    ///DualModeDateSelector 的類別。
    ///</summary>
    public class DualModeDateSelector : System.Web.UI.UserControl {
        
        /// <summary>
        /// dateText 控制項。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox dateText;
        
        /// <summary>
        /// Image1 控制項。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton Image1;
        
        /// <summary>
        /// calendarButtonExtender 控制項。
        /// </summary>
        protected global::AjaxControlToolkit.CalendarExtender calendarButtonExtender;
        
        /// <summary>
        /// CalendarExtender1 控制項。
        /// </summary>
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        
        /// <summary>
        /// TextBoxWatermarkExtender1 控制項。
        /// </summary>
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        
        /// <summary>
        /// When true, the first load leaves the text box untouched instead of filling in today's
        /// date.
        /// </summary>
        public bool FromGivenStartDateToCurrentDate;
        
        /// <summary>
        /// Profile 屬性。
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance 屬性。
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public TextBox DateTextBox {
            get {
                return dateText;
            }
        }
        
        public global::AjaxControlToolkit.CalendarExtender CalendarEx {
            get {
                return calendarButtonExtender;
            }
        }
        
        public DateTime SelectedDate {
            get {
                // Both empty text and text that fails to parse fall back to today's date, so the
                // getter never fails. For example, typing "abc" yields today.
                if (!string.IsNullOrEmpty(dateText.Text)) {
                    DateTime parsed;
                    CultureInfo culture = new CultureInfo(DalvoRia.UtilityCS.GetUserLanguageCode(), false);
                    if (DateTime.TryParse(dateText.Text, culture, DateTimeStyles.None, out parsed)) {
                        // The time part is dropped, so only the calendar day is returned.
                        return parsed.Date;
                    }
                    return DateTime.Now.Date;
                }
                return DateTime.Now.Date;
            }
            set {
                CultureInfo culture = new CultureInfo(DalvoRia.UtilityCS.GetUserLanguageCode(), false);
                // Uses the same culture and the short-date pattern as the getter, so text written
                // here parses back to the same day.
                dateText.Text = value.ToString("d", culture);
                calendarButtonExtender.SelectedDate = value;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            if (!this.Page.IsPostBack) {
                if (!FromGivenStartDateToCurrentDate) {
                    SelectedDate = DateTime.Now.Date;
                }
            } else {
                // Reading and then writing back reformats the typed text and syncs the extender.
                // Text that fails to parse is replaced by today's date.
                SelectedDate = SelectedDate;
            }
        }
    }
