/*
 * A user control for choosing an IP address, either from a drop-down list or by typing one into a
 * text box. The list holds the addresses resolved for this machine's host name, the host name
 * itself and loopback. Reading IPAddress prefers the typed text over the list selection. Setting
 * it selects a matching list entry or appends a new one, and it fills the list first if it is
 * still empty.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Resources;

namespace DalvoRia
{
	public class IPAddressEntry : System.Web.UI.UserControl
	{
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblIPAddress;
        protected System.Web.UI.WebControls.DropDownList cboIPAddress;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblOr;
        protected System.Web.UI.WebControls.TextBox ManualIPAddress;

		public IPAddressEntry()
		{
			this.Init += new System.EventHandler(Page_Init);
			this.Load += new System.EventHandler(Page_Load);
		}

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		private void InitializeComponent()
		{
		}

		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();
		}

		public string ManualIPAddressClientID
		{
			get
			{
				return this.ManualIPAddress.ClientID;
			}
		}

		public string IPAddressClientID
		{
			get
			{
				return this.cboIPAddress.ClientID;
			}
		}

		public string IPAddress
		{
			get
			{
			    // Any non-empty typed text wins; with an empty text box the selected list item's
			    // text is returned.
			    return System.Convert.ToString((ManualIPAddress.Text.Length==0) ? cboIPAddress.SelectedItem.Text : ManualIPAddress.Text);
			}
			set
			{
				// The setter may run before Page_Load has filled the list, so it loads the list
				// here on demand.
				if (cboIPAddress.Items.Count==0) 
					LoadIPAddress();

				if (cboIPAddress.Items.FindByText(value)!=null)
				{
					// The current item is deselected first so the drop-down never has two items
					// selected at once.
					cboIPAddress.SelectedItem.Selected = false;
					cboIPAddress.Items.FindByText(value).Selected = true;
				}
				else 
				{
					System.Web.UI.WebControls.ListItem listitem = new System.Web.UI.WebControls.ListItem();
					// Only Value is set; ListItem.Text falls back to Value, so the getter still
					// reads the address.
					listitem.Value = value;
					cboIPAddress.ClearSelection();
					cboIPAddress.Items.Add(listitem);
					listitem.Selected = true;
				}
			}
		}

		private void LoadIPAddress()
		{
			int loopTo = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList.Length - 1;
			for (int i = 0; i <= loopTo; i++)
				cboIPAddress.Items.Add(System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[i].ToString());

			cboIPAddress.Items.Add(System.Net.Dns.GetHostName());

			// Loopback is appended only when resolution did not already produce it, which avoids a
			// duplicate entry.
			if (cboIPAddress.Items.FindByValue("127.0.0.1")==null) 
				cboIPAddress.Items.Add("127.0.0.1");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postback the list items are restored from view state, so the list and labels are
			// filled only on the first request.
			if (!Page.IsPostBack)
			{
				if (cboIPAddress.Items.Count==0)
					LoadIPAddress();

				lblIPAddress.InnerHtml = ZENVAFENWebstrings._296;
				lblOr.InnerHtml = ZENVAFENWebstrings._1709;
			}
		}
	}
}
