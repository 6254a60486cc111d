/*
 * User control that collects options for a division group summary: an average talk duration, an
 * outbound call count, and four time-interval choices for morning and afternoon windows. On the
 * first request it fills the labels from resource strings, sets default text, and binds all four
 * drop-downs from one query of the time-interval lookup table, each with a preset selection.
 * Callers then read the typed properties, which parse the text boxes or convert the selected keys
 * to integers on each access.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using jaltaRen.DataAccess;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using Resources;

namespace DalvoRia
{
    public class DivisionGroupSummaryOptions : System.Web.UI.UserControl
    {
        #region Properties
        protected HtmlGenericControl avgTalk;
        protected TextBox txtAvgDuration;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender3;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator3;
        protected ValidationSummary validationSummary;
        protected HtmlGenericControl outCallCount;
        protected TextBox txtOutCallCount;
        protected HtmlGenericControl amStartHour;
        protected DropDownList cboAMStartHour;
        protected HtmlGenericControl amEndHour;
        protected DropDownList cboAMEndHour;
        protected HtmlGenericControl pmStartHour;
        protected DropDownList cboPMStartHour;
        protected HtmlGenericControl pmEndHour;
        protected DropDownList cboPMEndHour;

        /// <summary>
        /// Wires Page_Load to the Load event in code.
        /// </summary>
        public DivisionGroupSummaryOptions()
        {
            this.Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// Converts the HH:MM:SS text to total seconds through ToSeconds, so the default "02:00:00"
        /// gives 7200.
        /// </summary>
        public int AverageTalk
        {
            get
            {
                return ToSeconds(this.txtAvgDuration.Text);
            }
        }

        /// <summary>
        /// Parses the call-count text through ToCount, giving 0 for an empty box; the first-load
        /// default is 50.
        /// </summary>
        public int CallCount
        {
            get
            {
                return ToCount(this.txtOutCallCount.Text);
            }
        }

        /// <summary>
        /// Returns the Pkey of the selected interval row, not a clock hour; the setter selects the
        /// list item whose value is that key. The three properties below work the same way.
        /// </summary>
        public int AMStart
        {
            get
            {
                return System.Convert.ToInt32(this.cboAMStartHour.SelectedValue);
            }
            set
            {
                this.cboAMStartHour.SelectedValue = value.ToString();
            }
        }

        public int AMEnd
        {
            get
            {
                return System.Convert.ToInt32(this.cboAMEndHour.SelectedValue);
            }
            set
            {
                this.cboAMEndHour.SelectedValue = value.ToString();
            }
        }

        public int PMStart
        {
            get
            {
                return System.Convert.ToInt32(this.cboPMStartHour.SelectedValue);
            }
            set
            {
                this.cboPMStartHour.SelectedValue = value.ToString();
            }
        }

        public int PMEnd
        {
            get
            {
                return System.Convert.ToInt32(this.cboPMEndHour.SelectedValue);
            }
            set
            {
                this.cboPMEndHour.SelectedValue = value.ToString();
            }
        }
        #endregion

        #region Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, because on postback view state keeps the user's
            // edits and the bound items, and rebinding would reset the selections to their
            // defaults.
            if (!this.IsPostBack)
            {
                // switch the html tag text strings
                this.avgTalk.InnerHtml = ZENVAFENWebstrings.AverageTalkTime;
                this.txtAvgDuration.Text = "02:00:00";   //[HH:MM:SS];  

                this.outCallCount.InnerHtml = ZENVAFENWebstrings.OutCallCount;
                this.txtOutCallCount.Text = Convert.ToString(50);

                this.amStartHour.InnerHtml = ZENVAFENWebstrings.AMStartHour;
                this.amEndHour.InnerHtml = ZENVAFENWebstrings.AMEndHour;
                this.pmStartHour.InnerHtml = ZENVAFENWebstrings.PMStartHour;
                this.pmEndHour.InnerHtml = ZENVAFENWebstrings.PMEndHour;

                this.BindIntervalCombos();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs one query and shares the resulting table across all four lists. Each list shows
        /// StartTime, uses Pkey as its value, and then has a default key selected.
        /// </summary>
        private void BindIntervalCombos()
        {
            System.Data.DataTable intervals = new System.Data.DataTable();

            // The connection is closed when the using block ends, and the filled DataTable stays
            // usable after that because it holds its rows in memory.
            using (System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select Pkey, StartTime from tblLookup_TimeInterval", cn))
                {
                    cmd.CommandType = CommandType.Text;

                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                    da.Fill(intervals);
                }
            }

            this.cboAMStartHour.DataSource = intervals;
            this.cboAMStartHour.DataValueField = "Pkey";
            this.cboAMStartHour.DataTextField = "StartTime";
            this.cboAMStartHour.DataBind();
            // The selection is set after DataBind, because before that the list has no item with
            // this key.
            this.cboAMStartHour.SelectedValue = Convert.ToString(36);  //--> 9:00 AM

            this.cboAMEndHour.DataSource = intervals;
            this.cboAMEndHour.DataValueField = "Pkey";
            this.cboAMEndHour.DataTextField = "StartTime";
            this.cboAMEndHour.DataBind();
            this.cboAMEndHour.SelectedValue = Convert.ToString(44);   //--> 11:00 AM

            this.cboPMStartHour.DataSource = intervals;
            this.cboPMStartHour.DataValueField = "Pkey";
            this.cboPMStartHour.DataTextField = "StartTime";
            this.cboPMStartHour.DataBind();
            this.cboPMStartHour.SelectedValue = Convert.ToString(52);   //--> 1:00 PM

            this.cboPMEndHour.DataSource = intervals;
            this.cboPMEndHour.DataValueField = "Pkey";
            this.cboPMEndHour.DataTextField = "StartTime";
            this.cboPMEndHour.DataBind();
            this.cboPMEndHour.SelectedValue = Convert.ToString(60);   //--> 3:00 PM
        }

        /// <summary>
        /// Splits the text on colons and expects hours, minutes and seconds in that order; for
        /// example, "01:30:15" gives 3600 + 1800 + 15 = 5415. Input with fewer than three parts
        /// throws IndexOutOfRangeException, and non-numeric parts throw FormatException.
        /// </summary>
        private int ToSeconds(string duration)
        {
            if (duration.Length > 0)
            {
                int hours = 0;
                int minutes = 0;
                int seconds = 0;
                string[] duriation = duration.Split(':');
                hours = Int32.Parse(duriation[0]);
                minutes = Int32.Parse(duriation[1]);
                seconds = Int32.Parse(duriation[2]);

                // The checked context makes the sum throw OverflowException when it exceeds
                // Int32.MaxValue, instead of wrapping to a negative value.
                return checked((hours * 3600) + (minutes * 60) + seconds);
            }
            else
                return 0;
        }

        /// <summary>
        /// An empty string gives 0, and any other text goes to Int32.Parse, which throws on
        /// non-numeric input.
        /// </summary>
        private int ToCount(string callcount)
        {
            if (callcount.Length > 0)
                return Int32.Parse(callcount);
            else
                return 0;
        }
        #endregion
    }
}
