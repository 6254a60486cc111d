/*
 * Shows a calendar in a pop-up page and passes the chosen date to the browser as a JavaScript
 * variable named dt. On the first request the selection comes from the date query value, and the
 * selection handler and pre-render both write that date in short date form under one script key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace DalvoRia {
    public class ManageCalendarPopUp : BaseSecurityAccessWebSite, IRequiresSessionState {
        protected HtmlGenericControl title;
        protected Calendar cal;
        protected HtmlInputButton btnOK;
        protected HtmlForm Form1;
        private DateTime _CurrentDate;

        public ManageCalendarPopUp() {
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        #region Page Events

        private void Page_Init(object sender, System.EventArgs e) {
            if (cal != null) {
                // Subscribed during Init so the handler is attached before postback events are
                // raised after Load.
                cal.SelectionChanged += new EventHandler(cal_SelectionChanged);
            }
        }

        private void Page_Load(object sender, System.EventArgs e) {
            if (!IsPostBack) {
                if (Request.QueryString["date"] != null) {
                    try {
                        // A value that cannot be converted, such as "abc", selects today instead;
                        // with no date value the calendar keeps its default selection.
                        cal.SelectedDate = System.Convert.ToDateTime(Request.QueryString["date"]);
                    } catch (Exception) {
                        cal.SelectedDate = cal.TodaysDate;

                    }
                }
                title.InnerHtml = Resources.ZENVAFENWebstrings._1357;
                btnOK.Value = Resources.ZENVAFENWebstrings._577;
            }
        }

        protected override void OnPreRender(EventArgs e) {
            // A block already registered under this type and key is not added again, so after a
            // selection change the handler's block is the one kept.
            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "val", "<SCRIPT language='javascript'>" + "var dt ='" + cal.SelectedDate.ToShortDateString() + "';" + "</SCRIPT>");
        }

        #endregion

        #region Events

        private void cal_SelectionChanged(object sender, System.EventArgs e) {
            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "val", "<SCRIPT language='javascript'>" + "var dt ='" + cal.SelectedDate.ToShortDateString() + "';" + "</SCRIPT>");
        }

        #endregion

    }
}
