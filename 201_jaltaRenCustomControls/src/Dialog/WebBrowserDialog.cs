/*
 * A form that hosts an embedded EO web control, loads one URL when it opens and always closes with
 * an OK result. The constructor parses the URL, builds the control, hooks the view's events and
 * installs keyboard shortcuts. WebView_Command matches the shortcuts' user command IDs by name to
 * copy the current URL, open it in the default browser or show the debug UI. Load failures show
 * CustomErrorMessage when it is set, and client certificate requests go on without a certificate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Clipboard = System.Windows.Forms.Clipboard;

namespace jaltaRen.CustomControls.Dialog;

public class WebBrowserDialog : Form
{
    private readonly Uri mUrl;
    //---------------------------------------------------------------
    public WebBrowserDialog(string title, string url)
    {
        EO.WebBrowser.Runtime.AddLicense("YOUR-EO-WEBBROWSER-LICENSE-KEY");
        // new Uri throws UriFormatException for a malformed or relative URL, before any control is
        // created.
        mUrl = new Uri(url);
        InitializeComponent();
        Text = title;
        webControl.WebView.BeforeContextMenu += WebView_BeforeContextMenu;
        webControl.WebView.Command += WebView_Command;
        webControl.WebView.NeedClientCertificate += WebView_NeedClientCertificate;
        webControl.WebView.LoadFailed += WebView_LoadFailed;
        // The user command IDs come from RegisterUserCommand by name, and WebView_Command calls it
        // again with the same names to match incoming commands.
        webControl.WebView.Shortcuts = new[] {
            new EO.WebBrowser.Shortcut(103, EO.WebBrowser.KeyCode.F5, false, false, false),
            new EO.WebBrowser.Shortcut(EO.WebBrowser.CommandIds.RegisterUserCommand("GetUrl"), EO.WebBrowser.KeyCode.F1, true, true, true),
            new EO.WebBrowser.Shortcut(EO.WebBrowser.CommandIds.RegisterUserCommand("OpenUrl"), EO.WebBrowser.KeyCode.F2, true, true, true),

            new EO.WebBrowser.Shortcut(EO.WebBrowser.CommandIds.RegisterUserCommand("DebugTools"), EO.WebBrowser.KeyCode.F12, true, true, true)
        };

        // AbsoluteUri gives the view the normalised, escaped form of the parsed URL.
        webControl.WebView.LoadUrl(mUrl.AbsoluteUri);
        webControl.Refresh();
    }

    private void WebView_LoadFailed(object sender, EO.WebBrowser.LoadFailedEventArgs e)
    {
        if (string.IsNullOrEmpty(CustomErrorMessage) == false)
        {
            // In CustomErrorMessage, {0}, {1} and {2} take the error message, the error code and
            // the HTTP status; for example, "Load failed ({2})" with status 404 shows "Load failed
            // (404)".
            e.ErrorMessage = string.Format(CustomErrorMessage, e.ErrorMessage, e.ErrorCode, e.HttpStatusCode);
        }
        else
        {
            e.UseDefaultMessage();
        }
    }

    private static void WebView_NeedClientCertificate(object sender, EO.WebBrowser.NeedClientCertificateEventArgs e)
    {
        // The server's request for a client certificate is answered with none, instead of asking
        // the user to choose one.
        e.ContinueWithoutCertificate();
    }

    private static void WebView_BeforeContextMenu(object sender, EO.WebBrowser.BeforeContextMenuEventArgs e)
    {
    }

    private void WebView_Command(object sender, EO.WebBrowser.CommandEventArgs e)
    {
        if (e.CommandId == EO.WebBrowser.CommandIds.RegisterUserCommand("GetUrl"))
        {
            // Copy URL address to system clipboard.
            Clipboard.SetText(webControl.WebView.Url);
        }
        if (e.CommandId == EO.WebBrowser.CommandIds.RegisterUserCommand("OpenUrl"))
        {
            // Open the current URL in the default browser.
            System.Diagnostics.Process.Start(webControl.WebView.Url);
        }
        if (e.CommandId == EO.WebBrowser.CommandIds.RegisterUserCommand("DebugTools"))
        {
            // Show the embeddable Web debugging UI
            EO.WebBrowser.WebView.ShowDebugUI();
        }
    }

    private void OnLoad(object sender, EventArgs e)
    {
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // Every close, including the title bar's close button, reports OK to a ShowDialog caller.
        DialogResult = DialogResult.OK;
    }

    public string CustomErrorMessage { get; set; }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        webControl = new EO.WinForm.WebControl();
        webView1 = new EO.WebBrowser.WebView();
        SuspendLayout();
        //---
        // webControl
        //---
        webControl.BackColor = Color.White;
        webControl.Dock = DockStyle.Fill;
        webControl.Location = new Point(0, 0);
        webControl.Name = "webControl";
        webControl.Size = new Size(800, 566);
        webControl.TabIndex = 0;
        webControl.Text = "webControl1";
        webControl.WebView = webView1;
        //---
        // webView1
        //---
        webView1.InputMsgFilter = null;
        webView1.ObjectForScripting = null;
        //---
        // WebBrowserDialog
        //---
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 566);
        Controls.Add(webControl);
        Name = "WebBrowserDialog";
        Text = "WebBrowserDialog";
        FormClosing += OnFormClosing;
        Load += OnLoad;
        ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private EO.WinForm.WebControl webControl;
    private EO.WebBrowser.WebView webView1;
}
