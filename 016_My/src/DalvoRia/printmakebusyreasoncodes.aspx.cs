/*
 * Shows a printable list of make-busy reason records bound to the Group repeater. On the first
 * request the page sets localized button and title text and binds every record from the data
 * class. Clicking the print button hides it and sets a flag that Render reads to append a script
 * calling window.print. The flag starts false on each request, so the script is only emitted on
 * the postback raised by that click.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace DalvoRia
{
	public class PrintMakeBusyReasonCodes : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
	{
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl titlePage;
		protected System.Web.UI.WebControls.Button btnPrint;
		
		protected System.Web.UI.WebControls.Repeater Group;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlContainerControl lblCopyRight;
		
		protected System.Web.Profile.DefaultProfile Profile {
			get {
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		
		protected ASP.global_asax ApplicationInstance {
			get {
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		bool bPrintMode = false;

		private void Page_Init(object sender, System.EventArgs e)
		{
			// Attaches the print button's click handler here, before postback events are raised.
			this.InitializeComponent();
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			// Postbacks skip rebinding and localized text setup.
			if (!this.IsPostBack)
			{
				SetupPage();
			}

		}
		
		void SetupPage()
		{

			btnPrint.Text = Resources.ZENVAFENWebstrings._109;

			LoadData();
			titlePage.InnerHtml = Resources.ZENVAFENWebstrings._1223;
		}

		private void LoadData()
		{
			jaltaRen.Configuration.Data.MakeBusyReason deviceObj = new jaltaRen.Configuration.Data.MakeBusyReason(SiteConfig.getConnectionString());
			
			Group.DataSource = deviceObj.getAll();
			Group.DataBind();

			deviceObj = null;


		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// set bPrintMode to TRUE - it will conditionally render our print JavaScript code
			btnPrint.Visible = false;
			bPrintMode = true;

		}

		protected override void Render(
			 HtmlTextWriter writer)
		{
			base.Render(writer);
			// btnPrint_Click runs before Render, so the flag is already set; the script follows
			// all page markup.
			if (bPrintMode)
			{
				writer.WriteLine("<SCRIPT language=javascript>");
				writer.WriteLine(" window.print();");
				writer.WriteLine("</"
							+ ("Script>"));
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
		}

		public PrintMakeBusyReasonCodes()
		{
			this.Init += new System.EventHandler(this.Page_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
