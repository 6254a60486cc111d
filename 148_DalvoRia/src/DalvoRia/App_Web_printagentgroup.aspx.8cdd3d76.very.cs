/*
 * Renders a printable list of agent groups, optionally with the members of each group under it.
 * The first request binds the Group repeater from the data object's getAll. Binding raises
 * Group_ItemDataBound for each row, and when chkWithMembers is checked that handler fetches the
 * group's members into a nested repeater. Changing the checkbox on postback rebinds the groups so
 * the member lists follow the new state. The print button hides both controls and sets a flag that
 * Render reads to add a window.print() script after the page markup.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using jaltaRen.Configuration;


namespace DalvoRia
{
    public partial class PrintAgentGroup : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Set only by btnPrint_Click during a postback and read by Render later in the same
        /// request; it is not kept between requests, so each request starts with false.
        /// </summary>
        bool bPrintMode = false;
        /// <summary>
        /// Overwritten for each group row in Group_ItemDataBound, so after binding it holds only
        /// the last row's member table.
        /// </summary>
        DataTable tbl;
        jaltaRen.Configuration.Data.AgentGroup ag;

        public PrintAgentGroup()
        {
            // Wired in the constructor, so Init and Load run on every request, postbacks included.
            this.Init += new System.EventHandler(this.Page_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
        }

                #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }
        #endregion
        
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the first request binds here; on postbacks only chkWithMembers_CheckedChanged
            // calls LoadData again.
            if (!this.IsPostBack)
            {
                SetupPage();
            }
        }

        private void SetupPage()
        {
            btnPrint.Text = Resources.ZENVAFENWebstrings._109;
            chkWithMembers.Text = Resources.ZENVAFENWebstrings._1211;
            
            LoadData();
            
            titlePage.InnerHtml = Resources.ZENVAFENWebstrings._1198;
        }

        private void LoadData()
        {
            // The data object is built from the site connection string and the key of the security
            // role stored in the session.
            jaltaRen.Configuration.Data.AgentGroup ag = new jaltaRen.Configuration.Data.AgentGroup(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);
            Group.DataSource = ag.getAll();
            // DataBind raises Group_ItemDataBound for each row, which is where the member lists
            // are filled.
            Group.DataBind();

            ag = null;    
	    }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            btnPrint.Visible = false;
            chkWithMembers.Visible = false;
            bPrintMode = true;
        }

        override protected void Render(HtmlTextWriter writer)
        {
            // The page is written first, so the print script comes after all content and prints
            // the finished page.
            base.Render(writer);

            if (bPrintMode)
            {
                writer.WriteLine("<SCRIPT language=javascript>");
                writer.WriteLine(" window.print();");
                writer.WriteLine("</Script>");
            }
        }

        private void chkWithMembers_CheckedChanged(object sender, System.EventArgs e)
        {
            // Rebinding runs Group_ItemDataBound again with the new Checked value, which adds or
            // leaves out the member lists.
            LoadData();
            
        }

        private void Group_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // When unchecked, the nested repeaters keep no bound data.
            if (chkWithMembers.Checked)
            {
                Repeater rprtrMember;
                HtmlInputHidden pkey;

                // Alternating rows use the Member2 and Pkey2 controls and other rows use Member
                // and Pkey; for example the second data row (index 1) is alternating and reads
                // Member2.
                if (e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    rprtrMember = (Repeater)e.Item.FindControl("Member2");
                    pkey = (HtmlInputHidden)e.Item.FindControl("Pkey2");
                }
                else
                {
                    rprtrMember = (Repeater)e.Item.FindControl("Member");
                    pkey = (HtmlInputHidden)e.Item.FindControl("Pkey");
                }

                // If the row's template has no member repeater, the row is skipped.
                if (rprtrMember != null)
                {
                    ag = new jaltaRen.Configuration.Data.AgentGroup(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);
                    // pkey.Value must be a valid Guid string, or the Guid constructor throws a
                    // FormatException.
                    tbl = ag.getMembers(new Guid(pkey.Value), Guid.Empty);
                    if (tbl.Rows.Count > 0)
                    {
                        rprtrMember.DataSource = tbl;
                        rprtrMember.DataBind();
                    }
                    else
                    {
                        // An empty member table hides the nested repeater.
                        rprtrMember.Visible = false;
                    }
                    
                }

            }
        }

        public void DataBoundMembers_1(object sender, RepeaterItemEventArgs e)
        {
            // Only Header and plain Item rows are matched, and the failover cell is shown only
            // when IsLicensedForResiliancy is true.
            if (e.Item.ItemType == ListItemType.Header)
                e.Item.FindControl("tdHeaderFailover_1").Visible = IsLicensedForResiliancy;
            else if (e.Item.ItemType == ListItemType.Item)
                e.Item.FindControl("tdDataFailover_1").Visible = IsLicensedForResiliancy;
        }

        public void DataBoundMembers_2(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
                e.Item.FindControl("tdHeaderFailover_2").Visible = IsLicensedForResiliancy;
            else if (e.Item.ItemType == ListItemType.Item)
                e.Item.FindControl("tdDataFailover_2").Visible = IsLicensedForResiliancy;
        }
    }
}
