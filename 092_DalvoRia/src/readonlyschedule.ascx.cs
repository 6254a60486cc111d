/*
 * Shows a stored weekly schedule as read-only start and end times, one pair per day. Setting
 * ScheduleID stores the id in ViewState and at once refills the labels. FillInScheduleData clears
 * the start and end cells, loads the schedule and a table of time intervals, and fills the day
 * headings from resource strings. For each enabled day it reads the start and end text from the
 * interval table; for each disabled day it writes a placeholder in the start cell only.
 */
using jaltaRen.Configuration.Business;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DalvoRia
{
    public class ReadOnlySchedule : System.Web.UI.UserControl
    {

        /// <summary>
        /// Server-side handles to HTML elements in the control's markup; the rendered text of each
        /// is set through InnerHtml.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMonday;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblTuesday;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblWednesday;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblThurs;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFri;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSat;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSun;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblStartTime;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMonStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblTuesStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblWedStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblThursStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFriStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSatStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSunStart;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblEndTime;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMonEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblTuesEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblWedEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblThursEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFriEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSatEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSunEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMonValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblTuesValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblWedValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblThursValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFriValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSatValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSunValue;

        /// <summary>
        /// ViewState key under which the schedule id is kept; the ScheduleID setter writes the same
        /// key as the literal "ID".
        /// </summary>
        private const string S_ScheduleID = "ID";

        /// <summary>
        /// Handlers are attached here so that initialization and load run through the page
        /// lifecycle.
        /// </summary>
        public ReadOnlySchedule()
        {
            this.Init += new System.EventHandler(Page_Init);
            this.Load += new System.EventHandler(Page_Load);
        }

        /// <summary>
        /// Casts the request's profile to the default profile type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        /// <summary>
        /// Casts the running application object to the site's global application type.
        /// </summary>
        protected new global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        private void InitializeComponent()
        {
        }
        private void Page_Init(object sender, System.EventArgs e)
        {
            InitializeComponent();
        }
        /// <summary>
        /// The id lives in ViewState, so it survives postbacks without being set again.
        /// </summary>
        public Guid ScheduleID
        {
            get
            {
                object storedID = this.ViewState[S_ScheduleID];
                // With no stored value, the getter returns Guid.Empty rather than parsing.
                if (storedID == null)
                {
                    return Guid.Empty;
                }
                return Utility.GetGuidFromString(storedID.ToString());
            }
            set
            {
                // The value must be stored before the refill below, because FillInScheduleData
                // reads the id back from ViewState and not from this argument.
                this.ViewState["ID"] = value.ToString();
                FillInScheduleData();
            }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Requires ViewState["ID"] to be set, as the ScheduleID setter ensures, since the id is
        /// read through ToString with no null check.
        /// </summary>
        private void FillInScheduleData()
        {
            // Blanks every start and end cell first, so values from an earlier schedule or a
            // disabled day never carry over.
            lblMonStart.InnerHtml = null;
            lblMonEnd.InnerHtml = null;
            lblTuesStart.InnerHtml = null;
            lblTuesEnd.InnerHtml = null;
            lblWedStart.InnerHtml = null;
            lblWedEnd.InnerHtml = null;
            lblThursStart.InnerHtml = null;
            lblThursEnd.InnerHtml = null;
            lblFriStart.InnerHtml = null;
            lblFriEnd.InnerHtml = null;
            lblSatStart.InnerHtml = null;
            lblSatEnd.InnerHtml = null;
            lblSunStart.InnerHtml = null;
            lblSunEnd.InnerHtml = null;

            Guid scheduleID = Utility.GetGuidFromString(this.ViewState["ID"].ToString());
            // For an empty id, nothing is loaded and the time cells stay blank; the headings are
            // not written by this method in that case.
            if (!scheduleID.Equals(Guid.Empty))
            {
                // Both this lookup and the interval table below use the same site connection
                // string.
                Schedule Toadd = new jaltaRen.Configuration.Business.Schedule(scheduleID, SiteConfig.getConnectionString());
 
                String NoStart = Resources.ZENVAFENWebstrings._1027;

                // The schedule's day times are row positions in this table, not times themselves.
                System.Data.DataTable myData = jaltaRen.Lookup.Utility.getAllTimeIntervals(SiteConfig.getConnectionString());

                // Headings are set on each refill, but only once a schedule id has been found.
                lblStartTime.InnerHtml = Resources.ZENVAFENWebstrings._226;
                lblEndTime.InnerHtml = Resources.ZENVAFENWebstrings._227;
                lblMonday.InnerHtml = Resources.ZENVAFENWebstrings._228;
                lblTuesday.InnerHtml = Resources.ZENVAFENWebstrings._229;
                lblWednesday.InnerHtml = Resources.ZENVAFENWebstrings._230;
                lblThurs.InnerHtml = Resources.ZENVAFENWebstrings._231;
                lblFri.InnerHtml = Resources.ZENVAFENWebstrings._232;
                lblSat.InnerHtml = Resources.ZENVAFENWebstrings._233;
                lblSun.InnerHtml = Resources.ZENVAFENWebstrings._234;
				
                // Enabled days get text from the interval table. For example, if MondayStartTime
                // is 3, the start cell shows the StartTime column of the row at zero-based
                // position 3. A value outside the table's row range throws.
                if (Toadd.IsMonEnabled)
                {
                    lblMonStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.MondayStartTime]["StartTime"]);
                    // The end time reads the EndTime column, which may come from a different row
                    // than the start.
                    lblMonEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.MondayEndTime]["EndTime"]);
                }
                else
                {
                    // A disabled day shows the placeholder in its start cell, and its end cell
                    // keeps the blank set at the top.
                    lblMonStart.InnerHtml = NoStart;
                    
                }

                // Tuesday through Sunday repeat Monday's pattern, each with its own flag and its
                // own pair of indexes.
                if (Toadd.IsTueEnabled)
                {
                    lblTuesStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.TuesdayStartTime]["StartTime"]);
                    lblTuesEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.TuesdayEndTime]["EndTime"]);
                }
                else
                {
                    lblTuesStart.InnerHtml = NoStart;
                        
                }

                if (Toadd.IsWedEnabled)
                {
                    lblWedStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.WednesdayStartTime]["StartTime"]);
                    lblWedEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.WednesdayEndTime]["EndTime"]);
                }
                else
                {
                    lblWedStart.InnerHtml = NoStart;

                }

                // Thursday uses the same row lookup, with start and end taken from separate
                // columns.
                if (Toadd.IsThuEnabled)
                {
                    lblThursStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.ThursdayStartTime]["StartTime"]);
                    lblThursEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.ThursdayEndTime]["EndTime"]);
                }
                else
                {
                    lblThursStart.InnerHtml = NoStart;

                }

                if (Toadd.IsFriEnabled)
                {
                    lblFriStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.FridayStartTime]["StartTime"]);
                    lblFriEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.FridayEndTime]["EndTime"]);
                }
                else
                {
                    lblFriStart.InnerHtml = NoStart;

                }

                // Saturday also falls back to the placeholder in the start cell when disabled.
                if (Toadd.IsSatEnabled)
                {
                    lblSatStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.SaturdayStartTime]["StartTime"]);
                    lblSatEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.SaturdayEndTime]["EndTime"]);
                }
                else
                {
                    lblSatStart.InnerHtml = NoStart;

                }

                if (Toadd.IsSunEnabled)
                {
                    lblSunStart.InnerHtml = Conversions.ToString(myData.Rows[Toadd.SundayStartTime]["StartTime"]);
                    lblSunEnd.InnerHtml = Conversions.ToString(myData.Rows[Toadd.SundayEndTime]["EndTime"]);
                }
                else
                {
                    // Sunday's end cell stays blank when the day is disabled, as for the other
                    // days.
                    lblSunStart.InnerHtml = NoStart;

                }

                // Drops the loaded schedule once all labels are filled; nothing after this uses
                // it.
                Toadd = null;
            }
        }
    }
}
