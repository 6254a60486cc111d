/*
 * Shows a list of queues in a repeater and can nest each queue's members inside its row. On the
 * first request, SetupPage sets the control captions from resource strings and binds the outer
 * list. Changing the checkbox rebinds that list, so Group_ItemDataBound runs again and reads the
 * new Checked value. Clicking print hides the button and checkbox and sets a flag. Render reads
 * that flag after the normal page output and appends a script that calls window.print(). Every
 * data load builds a Queue from the configured connection string and the security role key stored
 * in the session.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using jaltaRen.Configuration.Data;

namespace DalvoRia
{

    /// <summary>
    /// Session state is needed because each data load reads the role key from the session.
    /// </summary>
    public class PrintQueue : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
    {
        public PrintQueue()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.Init += new System.EventHandler(this.Page_Init);
            // A new page instance is created per request, so bPrintMode is false unless
            // btnPrint_Click runs during this postback.
            bPrintMode = false;
        }


        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                System.Web.Profile.DefaultProfile userState = (System.Web.Profile.DefaultProfile)Context.Profile;

                return userState;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                ASP.global_asax appState = (ASP.global_asax)Context.ApplicationInstance;

                return appState;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        protected HtmlContainerControl lblCopyRight;

        private HtmlGenericControl _titlePage;

        protected virtual HtmlGenericControl titlePage
        {
            get { return _titlePage; }
            set { _titlePage = value; }
        }

        private CheckBox _chkWithMembers;

        protected virtual CheckBox chkWithMembers
        {
            get { return _chkWithMembers; }
            set
            {
                // The old control's handler is removed before the new one is attached, so
                // reassigning the control never leaves a stale or duplicate subscription.
                if (_chkWithMembers != null)
                    _chkWithMembers.CheckedChanged -= new System.EventHandler(this.chkWithMembers_CheckedChanged);
                _chkWithMembers = value;
                if (_chkWithMembers != null)
                    _chkWithMembers.CheckedChanged += new System.EventHandler(this.chkWithMembers_CheckedChanged);
            }
        }

        private Button _btnPrint;

        protected virtual Button btnPrint
        {
            get { return _btnPrint; }
            set
            {
                if (_btnPrint != null)
                    _btnPrint.Click -= new System.EventHandler(this.btnPrint_Click);
                _btnPrint = value;
                if (_btnPrint != null)
                    _btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            }
        }

        private Repeater _Group;

        protected virtual Repeater Group
        {
            get { return _Group; }
            set
            {
                if (_Group != null)
                    _Group.ItemDataBound -= new RepeaterItemEventHandler(this.Group_ItemDataBound);
                _Group = value;
                if (_Group != null)
                    _Group.ItemDataBound += new RepeaterItemEventHandler(this.Group_ItemDataBound);
            }
        }

        private HtmlForm _Form1;

        protected virtual HtmlForm Form1
        {
            get { return _Form1; }
            set { _Form1 = value; }
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
        }
        private bool bPrintMode;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks skip this step, so the outer list is rebound only by the checkbox handler.
            if (!IsPostBack)
                SetupPage();
        }

        private void SetupPage()
        {

            btnPrint.Text = Resources.ZENVAFENWebstrings._109;
            chkWithMembers.Text = Resources.ZENVAFENWebstrings._1197;


            LoadData();

            titlePage.InnerHtml = Resources.ZENVAFENWebstrings._1196;



        }

        private void btnPrint_Click(System.Object sender, System.EventArgs e)
        {
            // Hiding the buttons keeps them out of the page the browser prints.
            this.btnPrint.Visible = false;
            this.chkWithMembers.Visible = false;
            bPrintMode = true;

        }

        protected override void Render(HtmlTextWriter writer)
        {

            // The script is written after the full page markup, so the print dialog opens only
            // once the content it prints has been emitted.
            base.Render(writer);

            if (bPrintMode)
            {
                HtmlTextWriter w = writer;
                w.WriteLine("<SCRIPT language=javascript>");
                w.WriteLine(" window.print();");
                w.WriteLine("</Script>");
            }

        }
        private void chkWithMembers_CheckedChanged(object sender, System.EventArgs e)
        {
            // Rebinding makes every item's ItemDataBound run with the current Checked value; when
            // unchecked, the nested member repeaters stay unbound.
            LoadData();
        }

        /// <summary>
        /// tbl and q are overwritten for each bound item, so after binding they hold only the last
        /// item's values.
        /// </summary>
        System.Data.DataTable tbl;
        jaltaRen.Configuration.Data.Queue q;
        private void Group_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if (chkWithMembers.Checked)
            {
                System.Web.UI.HtmlControls.HtmlInputHidden memberPkey;
                System.Web.UI.WebControls.Repeater member;
                // Alternating items use their own template, whose controls are named Member2 and
                // Pkey2. All other item types, header and footer included, look for Member and
                // Pkey, and an item without those controls gets null and is skipped below.
                if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
                {
                    member = (System.Web.UI.WebControls.Repeater)e.Item.FindControl("Member2");
                    memberPkey = (System.Web.UI.HtmlControls.HtmlInputHidden)e.Item.FindControl("Pkey2");
                }
                else
                {
                    member = (System.Web.UI.WebControls.Repeater)e.Item.FindControl("Member");
                    memberPkey = (System.Web.UI.HtmlControls.HtmlInputHidden)e.Item.FindControl("Pkey");
                }

                if (member != null)
                {
                    q = new jaltaRen.Configuration.Data.Queue(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);
                    // The hidden field holds the queue's key as GUID text; new Guid throws if that
                    // text is not a valid GUID.
                    tbl = q.getMembers(new System.Guid(memberPkey.Value.ToString()));

                    // An empty member table hides the nested repeater instead of binding it, so no
                    // empty block is drawn under the queue.
                    if (tbl.Rows.Count > 0)
                    {
                        member.DataSource = tbl;
                        member.DataBind();
                    }
                    else
                    {
                        member.Visible = false;
                    }
                }
            }



        }



        private void LoadData()
        {
            jaltaRen.Configuration.Data.Queue item = new jaltaRen.Configuration.Data.Queue(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);
            // The rows returned by getAll fill the outer repeater, and each row raises
            // Group_ItemDataBound during DataBind.
            this.Group.DataSource = item.getAll();
            this.Group.DataBind();

            item = null;
        }
    }
}
