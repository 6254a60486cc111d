/*
 * Lists employees for printing: the outer repeater is bound to the rows from getAll(), and when
 * the checkbox is ticked each row also gets a nested repeater of the agents that getEmployeeAgents
 * returns for that row's hidden key. The first load sets captions and binds the list, and changing
 * the checkbox rebinds it. Clicking print hides the button and sets a flag that makes Render
 * append a script calling window.print() after the page markup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using jaltaRen.Configuration;
using jaltaRen.Configuration.Data;
using Resources;


namespace DalvoRia
{
	public class PrintEmployee : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
	{
		private CheckBox _chkIncludeMembers;
		private Button _btnPrint;
		private Repeater _Group;
		private HtmlForm _Form1;

		/// <summary>
		/// Each control setter below moves the event handler from the old control to the new one,
		/// so an assigned control keeps exactly one subscription and a replaced one stops raising
		/// events into this page.
		/// </summary>
		protected virtual CheckBox chkIncludeMembers
		{
			get { return _chkIncludeMembers; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_chkIncludeMembers != null)
				{
					_chkIncludeMembers.CheckedChanged -= new System.EventHandler(this.chkIncludeMembers_CheckedChanged);
				}
				_chkIncludeMembers = value;
				if (_chkIncludeMembers != null)
				{
					_chkIncludeMembers.CheckedChanged += new System.EventHandler(this.chkIncludeMembers_CheckedChanged);
				}
			}
		}

		protected virtual Button btnPrint
		{
			get { return _btnPrint; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_btnPrint != null)
				{
					_btnPrint.Click -= new System.EventHandler(this.btnPrint_Click);
				}
				_btnPrint = value;
				if (_btnPrint != null)
				{
					_btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
				}
			}
		}

		protected virtual Repeater Group
		{
			get { return _Group; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_Group != null)
				{
					_Group.ItemDataBound -= new System.Web.UI.WebControls.RepeaterItemEventHandler(this.Group_ItemDataBound);
				}
				_Group = value;
				if (_Group != null)
				{
					_Group.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.Group_ItemDataBound);
				}
			}
		}

		protected virtual HtmlForm Form1
		{
			get { return _Form1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _Form1 = value; }
		}

		protected System.Web.UI.HtmlControls.HtmlContainerControl lblCopyRight;

		/// <summary>
		/// The constructor sets this to false, so it is only true during a postback on which
		/// btnPrint_Click ran before Render.
		/// </summary>
		private bool bPrintMode;
		/// <summary>
		/// Both fields are overwritten for every bound row when members are included, so after
		/// binding they hold only the last row's lookup.
		/// </summary>
		private DataTable tbl;
		Employee _emp;

		public PrintEmployee()
		{
			this.Init += new System.EventHandler(this.Page_Init);
			this.Load += new System.EventHandler(this.Page_Load);
			bPrintMode = false;
		}

		#region " Web Form Designer Generated Code "

		//This call is required by the Web Form Designer.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
		}

		#endregion

		#region properties

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		#endregion

		#region events

		private void Page_Init(object sender, System.EventArgs e)
		{
			//CODEGEN: This method call is required by the Web Form Designer
			//Do not modify it using the code editor.
			InitializeComponent();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			this.Page.Title = ZENVAFENWebstrings._101;
			// Postbacks skip this step, so the checkbox handler is what rebinds the list when the
			// member option changes.
			if (!this.IsPostBack)
			{
				SetupPage();
			}
		}

		private void chkIncludeMembers_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rebinding re-runs Group_ItemDataBound for every row, which is where the new checkbox
			// state takes effect.
			LoadData();
		}

		#endregion

		#region methods
		private void SetupPage()
		{
			btnPrint.Text = ZENVAFENWebstrings._109;
			chkIncludeMembers.Text = ZENVAFENWebstrings._1624;
			LoadData();
		}

		private void LoadData()
		{						
			Employee emp = new Employee(SiteConfig.getConnectionString());
			// DataBind raises Group_ItemDataBound once per row, so the nested member lookups
			// happen inside this call.
			Group.DataSource = emp.getAll();
			Group.DataBind();
			emp = null;
		}
		
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// The button is hidden in the same response that triggers printing, so it does not
			// appear on the printed page.
			btnPrint.Visible = false;			
			bPrintMode = true;		
		}
		
		/// <summary>
		/// Render this control to the output parameter specified.
		/// </summary>
		/// <param name="writer"> The HTML writer to write out to </param>
		protected override void Render(HtmlTextWriter writer)
		{		
			// The script is written after the page's own markup, so it comes after the content
			// that the print dialog will print.
			base.Render(writer);			
			if (bPrintMode)
			{					
				writer.WriteLine("<SCRIPT language=javascript>");
				writer.WriteLine(" window.print();");
				writer.WriteLine("</Script>");				
			}
		}
		#endregion

		/// <summary>
		/// Alternating rows keep their nested repeater and key under different IDs (Member2/Pkey2)
		/// from plain rows (Member/Pkey), so the lookup depends on the row type.
		/// </summary>
		private void  Group_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{			
			//if you clicked the include group members
			if (chkIncludeMembers.Checked)
			{
				//create the repeater and pkey control
				Repeater rptr;
				HtmlInputHidden pkey;
				
				//if its alternating					
				if (e.Item.ItemType == ListItemType.AlternatingItem)
				{
					//find the member2 control in the repeater
					rptr = (Repeater)e.Item.FindControl("Member2");						
					//find the pkey2 control
					pkey = (HtmlInputHidden)e.Item.FindControl("Pkey2");
				}
				else
				{					
					//find the member1 control in the repeater
					rptr = (Repeater)e.Item.FindControl("Member"); 						
					//find the pkey1 control
					pkey = (HtmlInputHidden)e.Item.FindControl("Pkey");
				}

				//if this repeater is initialized
				if (rptr != null)
				{
					_emp = new Employee(SiteConfig.getConnectionString());

					//populates with relavent employees
					tbl = _emp.getEmployeeAgents(new Guid(pkey.Value.ToString()),Guid.Empty);												
					
					// A row with zero agents hides its nested repeater instead of binding an empty
					// one.
					if ( tbl.Rows.Count > 0 )
					{
						rptr.DataSource = tbl;
						rptr.DataBind();							
					}
					else
					{
						rptr.Visible = false;
					}
				}
			}			
		}


	}
}
