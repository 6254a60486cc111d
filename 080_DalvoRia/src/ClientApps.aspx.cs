/*
 * Serves a page of two client download links: on first load it enables or disables the header menu
 * depending on whether LoginHelper reports an employee key, and points each link at an executable
 * under the application path; link captions are set on every request, postbacks included.
 */
using System;

namespace DalvoRia;

public partial class ClientApps : BaseSecurityAccessWebSite
{
    public ClientApps()
    {
        // Handlers are attached in the constructor, so they run for each request.
        Load += Page_Load;
        Init += Page_Init;
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
    }

    private void Page_Init(object sender, EventArgs e)
    {
        InitializeComponent();
    }

    private void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!LoginHelper.HasEmployeeKey())
            {
                pageheader.MenuIsDisabled = true;
            }
            else
            {
                pageheader.MenuIsDisabled = false;
            }

            // List all applinks available
            lnk6120.NavigateUrl = Request.ApplicationPath + "/applications/6120Client.exe";
            lnkRepDist.NavigateUrl = Request.ApplicationPath + "/applications/RepDist.exe";
        }

        // Set Language of form
        SetUpFormLanguage();
    }

    /// <summary>
    /// Assigns fixed English captions; called after the IsPostBack check, so it runs on every load.
    /// </summary>
    public void SetUpFormLanguage()
    {
        lnk6120.Text = "6120 Contact Center Scheduling";
        lnkRepDist.Text = "Report Distributor";
    }
}
