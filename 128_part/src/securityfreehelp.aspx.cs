/*
 * Builds a localized help page of documentation links, doing all of its work on the first request
 * only. Page_Load reads the license data into LicenseInfo and validates the Culture query-string
 * value. It then sets the page culture and the resource-driven captions, fills in each hyperlink's
 * target, and finally shows or hides groups of links according to the license. LicenseInfo is the
 * state these steps share: SetupDocLinks and SetupDocVisibility both read it, so it must be
 * assigned before either runs. The foreign-language guide links use fixed file suffixes, are
 * enabled by language-pack checks, and sit under a warning banner that links to download
 * instructions.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Resources;

public partial class webforms_help_securityfreehelp : System.Web.UI.Page
{

    /// <summary>
    /// Caption taken from the resource strings in SetUpFormLanguage, after the culture is applied.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTitle titlePage;

    // Help

    protected System.Web.UI.HtmlControls.HtmlGenericControl yseText;
    /// <summary>
    /// Declared alongside yseText as a server-side element, but neither is read or written in this
    /// class.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl helpText;


    // Web Help

    protected System.Web.UI.HtmlControls.HtmlGenericControl spanWebHelp;

    /// <summary>
    /// Each lnk field gets its NavigateUrl in SetupDocLinks, while the matching div field that
    /// wraps it is shown or hidden in SetupDocVisibility, so a link's address and its visibility
    /// are decided separately.
    /// </summary>
    protected System.Web.UI.WebControls.HyperLink lnkOnlineHelp;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divOnlineHelp;

    /// <summary>
    /// Target comes from the CA help directory for the requested culture; the wrapping div is
    /// hidden whenever the license has IsLicensedForSIPCC set.
    /// </summary>
    protected System.Web.UI.WebControls.HyperLink lnkBusinessReporterHelp;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divBusinessReporterHelp;


    // PDF Documentation

    protected System.Web.UI.HtmlControls.HtmlGenericControl spanPDFDocsTitle;

    // MiContactCenter Documentation

    protected System.Web.UI.HtmlControls.HtmlGenericControl enCCSTitle;

    protected System.Web.UI.WebControls.HyperLink lnkUserGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnkReportingGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divReportingGuide;

    /// <summary>
    /// The field name is spelled this way here and is used with the same spelling in both setup
    /// methods.
    /// </summary>
    protected System.Web.UI.WebControls.HyperLink lnkWorkroupEditionReportingGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divWorkroupEditionReportingGuide;

    protected System.Web.UI.WebControls.HyperLink lnkEngineeringGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divEngineeringGuide;

    protected System.Web.UI.WebControls.HyperLink lnkInstallGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divInstallGuide;

    protected System.Web.UI.WebControls.HyperLink lnk6150MCCInstallGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl div6150MCCInstallGuide;

    protected System.Web.UI.WebControls.HyperLink lnkElderixCommunicationsPlatformDocs;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divElderixCommunicationsPlatformDocs;

    protected System.Web.UI.WebControls.HyperLink lnkCCSDeploymentGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divCCSDeploymentGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl enCCSDocs;

    // Business Reporter

    protected System.Web.UI.HtmlControls.HtmlGenericControl enCATitle;

    protected System.Web.UI.WebControls.HyperLink lnkCAUserGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divCAUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnkCAReportingGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divCAReportingGuide;

    protected System.Web.UI.WebControls.HyperLink lnkCAInstallGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divCAInstallGuide;

    protected System.Web.UI.HtmlControls.HtmlGenericControl enCADocs;

    /// <summary>
    /// The fields from here to the end of the list belong to the language-pack section; these links
    /// have no wrapping div and are enabled or disabled rather than hidden.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl foreignSectionTitle;
    protected System.Web.UI.HtmlControls.HtmlGenericControl languagePackSection;
    protected System.Web.UI.HtmlControls.HtmlGenericControl frcaTitle;
    protected System.Web.UI.WebControls.HyperLink lnkfrcaCCSUserGuide;
    protected System.Web.UI.WebControls.HyperLink lnkfrfrCCSUserGuide;
    protected System.Web.UI.WebControls.HyperLink lnkesclCCSUserGuide;
    protected System.Web.UI.WebControls.HyperLink lnkesesCCsuserGuide;
    protected System.Web.UI.WebControls.HyperLink lnkptbrCCSUserGuide;
    protected System.Web.UI.WebControls.HyperLink lnknlCCSUserGuide;
    protected System.Web.UI.WebControls.HyperLink lnkititCCSUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnkdedeCCSUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnkzhcnCCSUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnkruruCCSUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnksvseCCUserGuide;

    protected System.Web.UI.WebControls.HyperLink lnknbnoCCSUserGuide;
    
    protected System.Web.UI.WebControls.HyperLink lnkcygbCCSUserGuide;

    #region Support for new ASP.NET 2.0 properties

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // Casts the request's profile to the default profile type, so a context configured
            // with a different profile class would throw an InvalidCastException here.
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            // Casts the running application object to the generated global.asax type; this fails
            // the same way if the application instance is of another type.
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion


    // Flag used to disable/enable online help links for BusinessReporter
    jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation LicenseInfo = null;


    /// <summary>
    /// On postback nothing is rebuilt and LicenseInfo stays null, so the controls rely on view
    /// state to keep what the first request set.
    /// </summary>
    protected void Page_Load(object aSender, EventArgs aArgs)
    {

        // Every setup step, including the license lookup, runs only on the initial GET.
        if (!this.IsPostBack)
        {
            // To determine which help url's to show for BusinessReporter
            LicenseInfo = DalvoRia.LicenseHelperCS.GetLicenseManager();

            // The raw query-string value passes through VerifyCulture, and only its result is used
            // for both the captions and the culture-specific help paths.
            String lCulture = DocsUtility.VerifyCulture(Request.QueryString["Culture"]);
            SetUpFormLanguage(lCulture);
            // Must follow the LicenseInfo assignment above, because the PDF names depend on the
            // license flag.
            SetupDocLinks(lCulture);

            // Runs last and only toggles Visible, so the link addresses already set remain in
            // place for sections that are shown.
            SetupDocVisibility();

        }
    }


    private void SetUpFormLanguage(string aCulture)
    {
        // The culture must be set before the resource strings below are read, since ZENVAFENWebstrings
        // resolves each string by the current UI culture.
        SetThreadCulture(aCulture);
        // Each caption here is resolved in the culture set just above, so reordering these lines
        // before SetThreadCulture would display the previous culture's text.
        titlePage.Text = ZENVAFENWebstrings._1736;
        spanWebHelp.InnerText = ZENVAFENWebstrings.HtmlHelp;
        spanPDFDocsTitle.InnerText = ZENVAFENWebstrings._70;
        enCCSTitle.InnerText = ZENVAFENWebstrings._1799;
        enCATitle.InnerText = ZENVAFENWebstrings.BusinessReporterDocumentation;
        foreignSectionTitle.InnerHtml = ZENVAFENWebstrings.DocumentationForeignSectionTitle;
    }

    /// <summary>
    /// Sets every hyperlink target on the page, adds the language-pack banner, and sets the Enabled
    /// state of the foreign guides.
    /// </summary>
    private void SetupDocLinks(string aCulture)
    {
        //MiContactCenter Html Help
        string lDraleLioHelpPath = DocsUtility.GetCcsHelpFileDirectory(aCulture);
        // The HTML help links point at a directory chosen by culture, unlike the PDF links below,
        // which use fixed application-relative paths.
        lnkOnlineHelp.NavigateUrl = lDraleLioHelpPath;

        //BusinessReporter Html Help
        string lBusinessReporterHelpPath = DocsUtility.GetCaHelpFileDirectory(aCulture);
        lnkBusinessReporterHelp.NavigateUrl = lBusinessReporterHelpPath;

        //---------------------------------------------------------------------
        // MiContactCenter Docs
        //---------------------------------------------------------------------

        //MiContactCenter User Guide
        string lSipVersion = string.Empty;
        // When the license flag is set, each guide in this section gets "_SIP" inserted before
        // ".pdf", so "X.pdf" becomes "X_SIP.pdf". Otherwise the suffix is empty and the plain file
        // name is used.
        if (LicenseInfo.IsLicensedForSIPCC) { lSipVersion = "_SIP"; }

        lnkUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + lSipVersion + ".pdf";

        //MiContactCenter Reporting Guide
        lnkReportingGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "DraleLio_ContactCenterReportsGuide" + lSipVersion + ".pdf";

        //MiContactCenter Install Guide
        lnkInstallGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_InstallationandAdministrationGuide" + lSipVersion + ".pdf";

        //MiContactCenter Workgroup Edition Reporting Guide
        lnkWorkroupEditionReportingGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "DraleLio_WorkgroupReportsGuide" + lSipVersion + ".pdf";

        // DraleLio Sys Eng
        lnkEngineeringGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "DraleLio_Sys_Eng" + lSipVersion + ".pdf";

        //CCS 6150 Install Guide
        lnk6150MCCInstallGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MultimediaContactCenter_InstallationandDeploymentGuide" + lSipVersion + ".pdf";


        //Elderix Communications Platform Documentation
        lnkElderixCommunicationsPlatformDocs.NavigateUrl = "https://www.vendor-docs.example/document-center";

        //MiContactCenter Deployment Guide
        lnkCCSDeploymentGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "DraleLio_DeploymentandBluePrintGuide" + lSipVersion + ".pdf";

        //---------------------------------------------------------------------
        // BusinessReporter Expert Docs
        //---------------------------------------------------------------------

        //BusinessReporter User Guide

        lnkCAUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiVoice_Analytics_UserGuide"  + ".pdf";

        //BusinessReporter Install Guide
        lnkCAInstallGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiVoice_Analytics_InstallGuide" + ".pdf";

        //BusinessReporter Reporting Guide
        lnkCAReportingGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiVoice_Analytics_ReportsGuide"  + ".pdf";

        // The foreign guides use a fixed language suffix, never the requested culture and never
        // the "_SIP" suffix, so a licensed SIP site still links to the same translated files.
        lnkfrcaCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".frca" + ".pdf";
        lnkfrfrCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".frfr" + ".pdf";
        lnkptbrCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".ptbr" + ".pdf";
        lnkesclCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".escl" + ".pdf";
        lnknlCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".nl" + ".pdf";
        lnkesesCCsuserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".eses" + ".pdf";
        lnkititCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".itit" + ".pdf";

        lnkdedeCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".de" + ".pdf";

        lnkzhcnCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".zhcn" + ".pdf";

        lnkruruCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".ruru" + ".pdf";

        lnksvseCCUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".sv" + ".pdf";

        lnknbnoCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".no" + ".pdf";
        
        lnkcygbCCSUserGuide.NavigateUrl = "/ZENVAFENWeb/webforms/help/" + "MiContactCenter_UserGuide" + ".cygb" + ".pdf";

        // Forced visible on every first load; no check in this class hides it again.
        languagePackSection.Visible = true;

        // URL <ZENVAFENWebRoot>\webforms\help\LangPackDownloadInstructions.aspx?Culture=<culture>
        string lUrl = ("LangPackDownloadInstructions.aspx" + "?Culture=" + aCulture);

        // A new message manager is built per request, and only the single message added below goes
        // into its table.
        DalvoRia.SystemMessageManager lSystemMessageManager = new DalvoRia.SystemMessageManager();

        // The warning text is combined with an HTML anchor that reuses the warning title as its
        // link text and opens in a new window. For example, with culture "de-DE" the href is
        // "LangPackDownloadInstructions.aspx?Culture=de-DE", resolved relative to this page's
        // folder.
        String lReadMore = ZENVAFENWebstrings.DocumentationLanguagePackWarningDetails +
          "&nbsp;<a target='_BLANK' class='COLOR: #99cc99' href='" + lUrl + "'>" +
          ZENVAFENWebstrings.DocumentationLanguagePackWarningTitle +
          "</a>";

        // The message is always added at ErrorBanner severity, whether or not the language packs
        // are installed.
        lSystemMessageManager.AddSystemMessage
          (
              new DalvoRia.SystemMessageManager.SystemMessage
              (
                  ZENVAFENWebstrings.DocumentationLanguagePackWarningTitle,
                  lReadMore,
                  DalvoRia.SystemMessageManager.SystemMessage.SeverityLevel.ErrorBanner
              )
          );
        // The banner table is appended as a child of languagePackSection, so it renders inside
        // that section after any markup already there.
        languagePackSection.Controls.Add(lSystemMessageManager.CreateTable());


        // A chained assignment gives all eleven links the same value from one check, so a single
        // missing pack disables every one of them. The Chinese and Russian guides are decided
        // separately on the next two lines.
        lnkesclCCSUserGuide.Enabled = lnkesesCCsuserGuide.Enabled = lnkfrcaCCSUserGuide.Enabled = lnkfrfrCCSUserGuide.Enabled = lnkititCCSUserGuide.Enabled = lnknlCCSUserGuide.Enabled = lnkptbrCCSUserGuide.Enabled = lnkdedeCCSUserGuide.Enabled = lnknbnoCCSUserGuide.Enabled = lnksvseCCUserGuide.Enabled = lnkcygbCCSUserGuide.Enabled = DocsUtility.AreAllInternationalLanguagePacksExcludingRussianAndChineseInstalled();
        lnkzhcnCCSUserGuide.Enabled = DocsUtility.IsChineseLanguagePackInstalled();
        lnkruruCCSUserGuide.Enabled = DocsUtility.IsRussianLanguagePackInstalled();
        
    }


    /// <summary>
    /// Setting the page's UICulture and Culture applies the culture to the current request thread,
    /// which affects both resource lookup and culture-sensitive formatting.
    /// </summary>
    private void SetThreadCulture(string lCulture)
    {
        UICulture = lCulture;
        Culture = lCulture;
    }



    /// <summary>
    /// Two license flags drive every conditional section. IsBusinessReporterAndOrCallAccountingOnly
    /// hides the CCS guides and their HTML help, and IsLicensedForSIPCC hides the CA section and
    /// its HTML help. For example, a license with the SIP flag true and the other flag false shows
    /// all CCS items and hides all CA items.
    /// </summary>
    private void SetupDocVisibility()
    {
        //MiContactCenter Help Visibility
        divOnlineHelp.Visible = !LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;
        // Uses the SIP flag rather than the flag used for the neighboring CCS help.
        divBusinessReporterHelp.Visible = !LicenseInfo.IsLicensedForSIPCC;
        //MiContactCenter User Guide
        divUserGuide.Visible = !LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;
        divReportingGuide.Visible = !LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;
        divWorkroupEditionReportingGuide.Visible = !LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;
        // These three sections ignore the license and are always shown.
        divEngineeringGuide.Visible = true;
        divInstallGuide.Visible = !LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;
        div6150MCCInstallGuide.Visible = !LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly;
        divElderixCommunicationsPlatformDocs.Visible = true;
        //CCS Deployment Guide
        divCCSDeploymentGuide.Visible = true;
        //"Business Reporter Expert Documents"
        enCATitle.Visible = !LicenseInfo.IsLicensedForSIPCC;
        // The title and the container are hidden together with each CA link, so no empty heading
        // is left behind.
        enCADocs.Visible = !LicenseInfo.IsLicensedForSIPCC;
        divCAUserGuide.Visible = !LicenseInfo.IsLicensedForSIPCC;
        divCAInstallGuide.Visible = !LicenseInfo.IsLicensedForSIPCC;
        divCAReportingGuide.Visible = !LicenseInfo.IsLicensedForSIPCC;
        

    }

}
