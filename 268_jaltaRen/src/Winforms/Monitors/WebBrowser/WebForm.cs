/*
 * Shows a web page in an embedded browser window whose title is the given subject. The constructor
 * builds the controls, attaches the context-menu, command and certificate handlers, installs three
 * shortcuts and then loads the address. F5 and an added Refresh menu item share one reload command
 * id. F1 and F2 with modifiers copy the current URL to the clipboard or open it through the shell.
 * Certificate errors are only logged, and client-certificate requests proceed without a
 * certificate.
 */
namespace jaltaRen.WinForms.Monitors.WebBrowser
{
	using System;
	using System.Windows.Forms;

	using EO.WebBrowser;

	using jaltaRen.Framework.Common.Logging;


	using CommandIds = EO.WebBrowser.CommandIds;
	using MenuItem = EO.WebBrowser.MenuItem;
	using Shortcut = EO.WebBrowser.Shortcut;

	public class WebForm : Form
	{
		/// <summary>
		/// The Refresh context-menu item also uses this id, so the menu item and F5 run the same
		/// command.
		/// </summary>
		private const int ReloadCommandId = 103;
		private const string ERR_FMT_CERTIFICATE = "Invalid Certificate: {0} for type {1} for URL {2}";
		private const string ERR_FMT_CERTIFICATE_REQEST = "Certificate Request: for host {0} for port {1}";

		private System.ComponentModel.IContainer components;
		private EO.WinForm.WebControl webControl;
		private WebView webView1;

		public WebForm(Uri address, string subject)
		{
			InitializeComponent();
			Text = subject;

			webControl.WebView.BeforeContextMenu += WebView_BeforeContextMenu;
			webControl.WebView.Command += WebView_Command;
			webControl.WebView.CertificateError += WebView_CertificateError;
			webControl.WebView.NeedClientCertificate += WebView_NeedClientCertificate;

			// WebView_Command checks incoming commands against ids registered under these same
			// names.
			webControl.WebView.Shortcuts = new[]
			{
				new Shortcut(ReloadCommandId, KeyCode.F5, false, false, false),    // refresh
				new Shortcut(CommandIds.RegisterUserCommand("GetUrl"), KeyCode.F1, true, true, true),
				new Shortcut(CommandIds.RegisterUserCommand("OpenUrl"), KeyCode.F2, true, true, true)
			};

			// AbsoluteUri requires an absolute address, because a relative Uri throws here.
			webControl.WebView.LoadUrl(address.AbsoluteUri);
			webControl.Refresh();
		}

		private void WebView_CertificateError(object sender, CertificateErrorEventArgs e)
		{
			Logger.Log(this, Level.Warning, ERR_FMT_CERTIFICATE, e.ErrorCode, e.ResourceType, e.Url);
			// the request is cancelled when it is not continued
		}

		private void WebView_NeedClientCertificate(object sender, NeedClientCertificateEventArgs e)
		{
			Logger.Log(this, Level.Warning, ERR_FMT_CERTIFICATE_REQEST, e.Host, e.Port);
			e.ContinueWithoutCertificate(); // silently proceed without certificate
		}

		private static void WebView_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
		{
			e.Menu.Items.Add(new MenuItem("Refresh", ReloadCommandId));
		}

		private void WebView_Command(object sender, CommandEventArgs e)
		{
			if(e.CommandId == CommandIds.RegisterUserCommand("GetUrl"))
			{
				Clipboard.SetText(webControl.WebView.Url);
			}
			else if(e.CommandId == CommandIds.RegisterUserCommand("OpenUrl"))
			{
				System.Diagnostics.Process.Start(webControl.WebView.Url);
			}
		}

		#region Designer code

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.webControl = new EO.WinForm.WebControl();
			this.webView1 = new EO.WebBrowser.WebView();
			this.SuspendLayout();
			// 
			// webControl
			// 
			this.webControl.BackColor = System.Drawing.Color.White;
			this.webControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webControl.Location = new System.Drawing.Point(0, 0);
			this.webControl.Name = "webControl";
			this.webControl.Size = new System.Drawing.Size(824, 469);
			this.webControl.TabIndex = 0;
			this.webControl.Text = "webControl1";
			this.webControl.WebView = this.webView1;
			// 
			// webView1
			// 
			this.webView1.AllowDropLoad = true;
			// 
			// WebForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(824, 469);
			this.Controls.Add(this.webControl);
			this.Name = "WebForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WebForm";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
