/*
 * Builds a localized "about" page that shows license, version, hotfix and add-on details taken
 * from the license object. On the first request, Page_Load applies an optional Culture query value
 * and reloads the license. It then runs fixed steps: set label captions, fill in license values,
 * build the custom-report rows, fill the professional-services grid, hide the tab that does not
 * apply, and attach tooltips. Most steps read the LicenseManager property, which fetches the
 * license object again on every read. Postbacks skip all of this, so the page relies on what was
 * rendered and stored on the first load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using Microsoft.VisualBasic;
using DalvoRia;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Web.UI;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class webforms_help_securityfreeabout : System.Web.UI.Page
{
  protected void Page_Load(object sender, EventArgs e)
  {
    // The setup below runs only on the initial GET. A postback changes no text, visibility or grid
    // binding here.
    if (!IsPostBack)
    {
      // HasKeys is false for an empty query string, so the culture step is skipped and the page
      // keeps whatever culture is already in effect.
      if (Request.QueryString.HasKeys())
      {
        // A present but empty Culture value, such as "?Culture=", is ignored rather than passed on
        // as a culture name.
        if (Request.QueryString["Culture"] != null && Request.QueryString["Culture"].Length > 0)
        {
          string langSel = Request.QueryString["Culture"];
          SetThreadCulture(langSel);
        }
      }
      // The license is reloaded before anything reads it, so every step below sees the reloaded
      // data. The culture is set first so that resource lookups and date formatting later in the
      // load use it.
      DalvoRia.LicenseHelper.ReloadLicense();
      SetUpFormLanguage();
      SetAllValuesToUI();
      HandleCustomReports();
      InitializeProServeTab();
      // This runs after SetAllValuesToUI and SetUpFormLanguage have filled both tabs, so it only
      // hides one already populated tab.
      DisplaySectionBasedOnLicense();
      SetTooltipString();
    }
  }

  public jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation LicenseManager
  {
    // The getter keeps no field of its own. Each read calls GetLicenseManager again, so methods
    // that read it several times make several calls.
    get
    {
      var licenseManager = LicenseHelper.GetLicenseManager();
      return licenseManager;
    }
  }

  public void SetThreadCulture(string lCulture)
  {
    // These are Page properties, so they set the UI and formatting cultures for the rest of this
    // request. They affect resource lookups and date strings such as ToLongDateString.
    this.UICulture = lCulture;
    this.Culture = lCulture;
  }

  /// <summary>
  /// Each hidden element gets HTML-encoded tooltip text looked up by the ID of the label it belongs
  /// to.
  /// </summary>
  private void SetTooltipString()
  {
    lblStarterPackType_hidden.InnerHtml = GetTooltipString(lblStarterPackType.ID);
    lblConcurrentVoiceAgents_hidden.InnerHtml = GetTooltipString(lblConcurrentVoiceAgents.ID);
    lblPremiumSupervisors_hidden.InnerHtml = GetTooltipString(lblPremiumSupervisors.ID);
    lblConcurrentMccAgents_Hidden.InnerHtml = GetTooltipString(lblConcurrentMccAgents.ID);
    lblStdIVRRoutingports_hidden.InnerHtml = GetTooltipString(lblStdIVRRoutingports.ID);
    lblPremIVRRoutingPorts_hidden.InnerHtml = GetTooltipString(lblPremIVRRoutingPorts.ID);
    lblRedIVRRoutingPorts_hidden.InnerHtml = GetTooltipString(lblRedIVRRoutingPorts.ID);
    lblStdIVRRoutingSP_hidden.InnerHtml = GetTooltipString(lblStdIVRRoutingSP.ID);
    lblPremIVRRoutingSP_hidden.InnerHtml = GetTooltipString(lblPremIVRRoutingSP.ID);
    lblRedundantIVRRoutingSPAddOn_hidden.InnerHtml = GetTooltipString(lblRedundantIVRRoutingSPAddOn.ID);
    lblWFSAgents_hidden.InnerHtml = GetTooltipString(lblWFSAgents.ID);
    lblWFMgmtIntegration_hidden.InnerHtml = GetTooltipString(lblWFMgmtIntegration.ID);
    lblCalvoniaTracerConnector_hidden.InnerHtml = GetTooltipString(lblCalvoniaTracerConnector.ID);
    lblThirdPartyCallRecConnector_hidden.InnerHtml = GetTooltipString(lblThirdPartyCallRecConnector.ID);
    lblCTIDeveloperToolkit_hidden.InnerHtml = GetTooltipString(lblCTIDeveloperToolkit.ID);
    lblMSCRMConnector_hidden.InnerHtml = GetTooltipString(lblMSCRMConnector.ID);
    lblSalesForceConnector_hidden.InnerHtml = GetTooltipString(lblSalesForceConnector.ID);
    // The call-accounting tab's hidden elements reuse an enterprise label's ID here and below.
    // Paired rows therefore show the same tooltip text.
    lblCASalesforceConnector_hidden.InnerHtml = GetTooltipString(lblSalesForceConnector.ID);
    lblHighAvailability_hidden.InnerHtml = GetTooltipString(lblHighAvailability.ID);
    lblPreviewDialer_hidden.InnerHtml = GetTooltipString(lblPreviewDialer.ID);
    lblWebCRMAgent_hidden.InnerHtml = GetTooltipString(lblWebCRMAgent.ID);
    lblCCNetworkLicense_hidden.InnerHtml = GetTooltipString(lblCCNetworkLicense.ID);
    lblCANetworkLicense_hidden.InnerHtml = GetTooltipString(lblCANetworkLicense.ID);
    lblCAStarterPack_hidden.InnerHtml = GetTooltipString(lblCAStarterPack.ID);
    lblCACAStarterPack_hidden.InnerHtml = GetTooltipString(lblCAStarterPack.ID);
    lblCAlicense_hidden.InnerHtml = GetTooltipString(lblCALicense.ID);
    lblCAExtensions_hidden.InnerHtml = GetTooltipString(lblCAExtensions.ID);
    lblCACAExtensions_hidden.InnerHtml = GetTooltipString(lblCAExtensions.ID);
    lblContactCenterSoftphone_hidden.InnerHtml = GetTooltipString(lblContactCenterSoftphone.ID);
    lblCASoftphone_hidden.InnerHtml = GetTooltipString(lblContactCenterSoftphone.ID);
    lblEENonACDScreenpop_hidden.InnerHtml = GetTooltipString(lblEENonACDScreenpop.ID);
    lblCANonACDScreenpop_hidden.InnerHtml = GetTooltipString(lblEENonACDScreenpop.ID);
  }

  /// <summary>
  /// Reads a string from the ZENVAFENWebstrings global resources. Any exception during the lookup yields
  /// "???" so the page still renders, and a null result becomes an empty string through
  /// Convert.ToString.
  /// </summary>
  static public string GetGlobalResource(string resID)
  {
    string res;
    try
    {
      res = Convert.ToString(HttpContext.GetGlobalResourceObject("ZENVAFENWebstrings", resID));
    }
    catch (Exception)
    {
      res = "???";
    }
    return res;
  }

  /// <summary>
  /// The key is "HelpAboutToolTip_" plus the control ID. For example, lblPreviewDialer looks up
  /// "HelpAboutToolTip_lblPreviewDialer".
  /// </summary>
  private string GetTooltipString(string idString)
  {
    string res;
    string lstring = string.Empty;

    string resKey = "HelpAboutToolTip_" + idString;
    // The text is encoded because callers assign it to InnerHtml, where markup characters would
    // otherwise be parsed. A missing resource gives an empty string, and a failed lookup gives
    // "???", which encoding leaves unchanged.
    lstring = System.Web.HttpUtility.HtmlEncode(GetGlobalResource(resKey));
    res = lstring;
    return res;
  }

  private void DisplaySectionBasedOnLicense()
  {
    // Exactly one of the two tabs is hidden. A reporter and/or call-accounting-only license keeps
    // the call-accounting tab, and every other license keeps the enterprise tab.
    if (LicenseManager.IsBusinessReporterAndOrCallAccountingOnly)
    {
      tabEnterprise.Visible = false;
    }
    else
    {
      tabCallAccounting.Visible = false;
    }
  }

  private void HandleCustomReports()
  {
    // The two rows are kept mutually exclusive. The report table is built only when the license
    // allows custom reports.
    if (LicenseHelper.IsLicensedForCustomReports())
    {
      this.rowHasCustomReports.Visible = true;
      this.BuildCustomReportRows();
      this.rowNoCustomReports.Visible = false;
    }
    else
    {
      this.rowHasCustomReports.Visible = false;
      this.rowNoCustomReports.Visible = true;
    }
  }

  private void BuildCustomReportRows()
  {
    var controller = new HelpAboutControllerVB();
    var reports = controller.GetLicensedCustomReports();
    // Existing rows are cleared first, so the table holds exactly one single-cell row per returned
    // report, in the controller's order. An empty result leaves an empty table while the "has
    // reports" row stays visible.
    this.tblCustomReports.Rows.Clear();
    foreach (ReportType report in reports)
    {
      var tr = new TableRow();
      var tc = new TableCell();
      tc.Text = report.Name;
      tr.Cells.Add(tc);
      this.tblCustomReports.Rows.Add(tr);
    }
  }

  private void SetAllValuesToUI()
  {
    List<string> appliedHotfixes;

    // This local shadows the property, so all reads in this method use the one object returned by
    // a single GetLicenseManager call.
    var LicenseManager = this.LicenseManager;

    lblRegisteredToValue.Text = SiteConfig.GetCompanyName();
    lblRegisteredToValue.Text = LicenseManager.CompanyName;
    lblVersionValue.Text = LicenseManager.ProductVersion + " (" + LicenseManager.SoftwareVersion.ToString() + ")";
    // Long date strings use the culture set in Page_Load.
    lblMTCEExpiresValue.Text = LicenseManager.WarrantyExpiresDate.ToLongDateString();
    lblDemoExpiresValue.Text = LicenseManager.DemoExpiresDate.ToLongDateString();
    lblSupportLevelValue.Text = Utility.GetWarrantyTypeString(LicenseManager.WarrantyType);
    lblSerialNumberValue.Text = LicenseManager.UniqueInstallID;
    lblSoftwareSiteKeyValue.Text = LicenseManager.SiteKey.ToString();

    // Demo licenses hide the serial number and the maintenance expiry. Other licenses hide the
    // demo expiry instead, so only one expiry pair is ever shown.
    if (LicenseManager.IsDemo)
    {
      lblSerialNumberValue.Visible = false;
      lblSerialNumberText.Visible = false;
      lblMTCEExpires.Visible = false;
      lblMTCEExpiresValue.Visible = false;
    }
    else
    {
      lblDemoExpires.Visible = false;
      lblDemoExpiresValue.Visible = false;
    }

    appliedHotfixes = Hotfix.GetAppliedHotFixes();
    // Applied hotfixes are joined with ", ", so ["A", "B"] shows as "A, B". An empty list shows
    // resource _1120 instead.
    if (appliedHotfixes.Any())
    {
      spnAppliedHotFixes.InnerHtml = string.Join(", ", appliedHotfixes);
    }
    else
    {
      spnAppliedHotFixes.InnerHtml = Resources.ZENVAFENWebstrings._1120;
    }

    // Interaction.IIf evaluates both resource strings and returns object, hence Convert.ToString.
    // Each flag below maps true to resource _473 and false to _474.
    lblTTSLicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForTTS, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblASRLicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForASR, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblG729LicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCodecG729, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));

    // The checks run in order and the first match wins. A license with the contact-center starter
    // pack shows Workgroup or ContactCenter even if IsIvrOnly or IsMccOnly is also true, and a
    // license matching none of them shows None.
    if (LicenseManager.HasCCStarterPack)
    {
      if (LicenseManager.IsWorkgroupEdition)
      {
        lblStarterPackTypeValue.Text = Resources.ZENVAFENWebstrings.Workgroup;
      }
      else
      {
        lblStarterPackTypeValue.Text = Resources.ZENVAFENWebstrings.ContactCenter;
      }
    }
    else if (LicenseManager.IsIvrOnly)
    {
      lblStarterPackTypeValue.Text = Resources.ZENVAFENWebstrings.ContactCenterIVR;
    }
    else if (LicenseManager.IsMccOnly)
    {
      lblStarterPackTypeValue.Text = Resources.ZENVAFENWebstrings.ContactCenterMCC;
    }
    else
    {
      lblStarterPackTypeValue.Text = Resources.ZENVAFENWebstrings.None;
    }

    // IsLicensedForElderixCC takes precedence over SIP, and a license with neither shows None.
    if (LicenseManager.IsLicensedForElderixCC)
    {
      lblVoicePlatformValue.Text = Resources.ZENVAFENWebstrings.MiVB;
    }
    else if (LicenseManager.IsLicensedForSIPCC)
    {
      lblVoicePlatformValue.Text = Resources.ZENVAFENWebstrings.Sip;
    }
    else
    {
      lblVoicePlatformValue.Text = Resources.ZENVAFENWebstrings.None;
    }

    // Counts are shown as plain integer strings, so a license with no seats of a kind shows "0"
    // rather than hiding the row.
    lblConcurrentVoiceAgentsValue.Text = LicenseManager.TotalCCPremiumEmployeeLicenses.ToString();
    lblPremiumSupervisorsValue.Text = LicenseManager.TotalCCPremiumSupervisorLicenses.ToString();
    lblConcurrentMccAgentsValue.Text = LicenseManager.TotalMccEmployeeLicenses.ToString();
    // Site-based security here comes from LicenseHelper, not from the license object read on the
    // other lines.
    lblSiteBasedSecurityValue.Text = Convert.ToString(Interaction.IIf(LicenseHelper.IsSiteBasedSecurityEnabled(), Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblWFAgentsValue.Text = LicenseManager.TotalWorkforceSchedulingEmployeeLicenses.ToString();
    lblWFMgmtIntegrationValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForWorkforceManagementConnector, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblEntCCSoftphoneValue.Text = LicenseManager.TotalCCSoftphoneLicenses.ToString();
    lblCalvoniaTracerConnectorValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCalvoniaCallRecording, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblThirdPartyCallRecConnectorvalue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForThirdPartyConnector, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCTIDeveloperToolkitValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCTIDeveloperTookitServer, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblMSCRMConnectorValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCRMConnector, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblSalesForceConnectorValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForSalesForceConnector, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblHighAvailabilityValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForHighAvailability, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblPreviewDialerValue.Text = LicenseManager.TotalPreviewDialerLicenses.ToString();
    lblWebCRMAgentValue.Text = LicenseManager.TotalWebCRMAgentLicenses.ToString();

    lblStdIVRRoutingSPValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.HasStandardIvrLicense, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblPremIVRRoutingSPValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.HasPremiumIvrLicense, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblRedundantIVRRoutingSPAddOnValue.Text = LicenseManager.TotalIVRRedundantStarterPacks.ToString();
    lblStdIVRRoutingportsValue.Text = LicenseManager.TotalIVRStandardPorts.ToString();
    lblPremIVRRoutingPortsValue.Text = LicenseManager.TotalIVRPremiumPorts.ToString();
    lblRedIVRRoutingPortsValue.Text = LicenseManager.TotalIVRRedundantPorts.ToString();

    // The lbl…/lblCACA… pairs set here are filled identically, one copy per tab. Whichever tab
    // stays visible after DisplaySectionBasedOnLicense shows correct values.
    lblCCNetworkLicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCCNetworkLicense, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCAStarterPackValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForBusinessReporter, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCALicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCallAccounting, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCAExtensionsValue.Text = LicenseManager.TotalCallAccountingExtensionLicenses.ToString();
    lblEENonACDScreenpopValue.Text = LicenseManager.TotalBusinessReporterClientLicenses.ToString();
    lblCACAStarterPackValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForBusinessReporter, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCACALicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCallAccounting, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCACAExtensionsValue.Text = LicenseManager.TotalCallAccountingExtensionLicenses.ToString();
    lblCANetworkLicenseValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForCANetworkLicense, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCANonACDScreenpopValue.Text = LicenseManager.TotalBusinessReporterClientLicenses.ToString();
    lblCASalesforceConnectorValue.Text = Convert.ToString(Interaction.IIf(LicenseManager.IsLicensedForSalesForceConnector, Resources.ZENVAFENWebstrings._473, Resources.ZENVAFENWebstrings._474));
    lblCASoftphoneValue.Text = LicenseManager.TotalCCSoftphoneLicenses.ToString();


    LicenseManager = null;
  }

  public void SetUpFormLanguage()
  {
    // If neither condition holds, Label1 keeps the text from the page markup.
    if (LicenseManager.IsCallAccountingOnly)
    {
      Label1.Text = Resources.ZENVAFENWebstrings.CAMaxLicensingAvailable;
    }
    else if (LicenseManager.IsBusinessReporter)
    {
      Label1.Text = Resources.ZENVAFENWebstrings.BRMaxLicensingAvailable;
    }

    // This chain tests IsBusinessReporter before IsCallAccountingOnly, the reverse of the Label1
    // chain above. If both flags are true, Label1 gets the call-accounting text and the title gets
    // the reporter text.
    if (LicenseManager.IsBusinessReporter)
    {
      Page.Title = Resources.ZENVAFENWebstrings.AboutBusinessReporter;
    }
    else if (LicenseManager.IsCallAccountingOnly)
    {
      Page.Title = Resources.ZENVAFENWebstrings._2024;
    }
    else
    {
      Page.Title = Resources.ZENVAFENWebstrings._73;
    }

    spnCustomReportsLeadMessage.InnerHtml = Resources.ZENVAFENWebstrings._2231;
    spnNoCustomReports.InnerHtml = Resources.ZENVAFENWebstrings._511;

    // Only this caption has ":" appended in code. The other captions use their resource strings as
    // they are.
    lblRegisteredTo.Text = Resources.ZENVAFENWebstrings._496 + ":";
    lblVersion.Text = Resources.ZENVAFENWebstrings._499;
    lblMTCEExpires.Text = Resources.ZENVAFENWebstrings._500;
    lblSupportLevel.Text = Resources.ZENVAFENWebstrings.HelpAbout_SupportLevel;
    lblSerialNumberText.Text = Resources.ZENVAFENWebstrings._501;
    lblSoftwareSiteKey.Text = Resources.ZENVAFENWebstrings._1796;

    // Non-workgroup licenses fall back to the enterprise-edition heading.
    if (LicenseManager.IsWorkgroupEdition)
    {
      lblEdition.Text = Resources.ZENVAFENWebstrings.HelpAbout_WorkgroupMaximumLicensing;
    }
    else
    {
      lblEdition.Text = Resources.ZENVAFENWebstrings.HelpAbout_EnterpriseEditionMaximumLicensingAvailable;
    }
    lblZENVAFEN.Text = Resources.ZENVAFENWebstrings.HelpAbout_MiContactCenterBusiness;

    lblAppliedHotfixes.Text = Resources.ZENVAFENWebstrings.HelpAbout_AppliedHotfixes;
    lblCAStarterPack.Text = Resources.ZENVAFENWebstrings.HelpAbout_MiVoicebusinessReporterStarterPack;

    lblVoicePlatform.Text = Resources.ZENVAFENWebstrings.VoicePlatform;
    // The resource is HTML-decoded before assignment, so any entities stored in it become literal
    // characters in the label text.
    lblStarterPackType.Text = System.Web.HttpUtility.HtmlDecode(Resources.ZENVAFENWebstrings.HelpAbout_StarterPackType.ToString());
    lblConcurrentVoiceAgents.Text = Resources.ZENVAFENWebstrings.HelpAbout_ConcurrentVoiceAgents;
    lblPremiumSupervisors.Text = Resources.ZENVAFENWebstrings.HelpAbout_PremiumSupervisors;
    lblConcurrentMccAgents.Text = Resources.ZENVAFENWebstrings.HelpAbout_ConcurrentMultimediaAgents;
    lblTTSLicense.Text = Resources.ZENVAFENWebstrings.TTSLicense;
    lblASRLicense.Text = Resources.ZENVAFENWebstrings.ASRLicense;
    lblG729License.Text = Resources.ZENVAFENWebstrings.CodecG729License;

    lblSiteBasedSecurity.Text = Resources.ZENVAFENWebstrings.SiteBasedSecurity;
    lblWorkforceScheduling.Text = Resources.ZENVAFENWebstrings._1629;
    lblWFSAgents.Text = Resources.ZENVAFENWebstrings.HelpAbout_WFSAgents;
    lblWFMgmtIntegration.Text = Resources.ZENVAFENWebstrings.HelpAbout_WFSWorkforceManagementIntegration;
    lblOther.Text = Resources.ZENVAFENWebstrings._699;
    lblContactCenterSoftphone.Text = Resources.ZENVAFENWebstrings.HelpAbout_ContactCenterSoftphone;
    lblCalvoniaTracerConnector.Text = Resources.ZENVAFENWebstrings.CalvoniaTracer;
    lblThirdPartyCallRecConnector.Text = Resources.ZENVAFENWebstrings.ThirdPartyCallRecordingConnector;
    lblCTIDeveloperToolkit.Text = Resources.ZENVAFENWebstrings.HelpAbout_CTIDeveloperToolkit;
    lblMSCRMConnector.Text = Resources.ZENVAFENWebstrings.HelpAbout_MicrosoftCRM;
    lblSalesForceConnector.Text = Resources.ZENVAFENWebstrings.HelpAbout_SalesForceConnector;
    lblHighAvailability.Text = Resources.ZENVAFENWebstrings.HelpAbout_HighAvailability;
    lblPreviewDialer.Text = Resources.ZENVAFENWebstrings.HelpAbout_PreviewDialer;
    lblWebCRMAgent.Text = Resources.ZENVAFENWebstrings.HelpAbout_WebCRMAgent;
    lblEENonACDScreenpop.Text = Resources.ZENVAFENWebstrings.HelpAbout_BECCScreenPopLicenses;
    lblStdIVRRoutingSP.Text = Resources.ZENVAFENWebstrings.HelpAbout_StdIVRRoutingStarterPack;
    lblPremIVRRoutingSP.Text = Resources.ZENVAFENWebstrings.HelpAbout_PremIVRRoutingStarterPack;
    lblRedundantIVRRoutingSPAddOn.Text = Resources.ZENVAFENWebstrings.HelpAbout_RedIVRRoutingStarterPackAddOn;
    lblStdIVRRoutingports.Text = Resources.ZENVAFENWebstrings.HelpAbout_StdIVRRoutingPorts;
    lblPremIVRRoutingPorts.Text = Resources.ZENVAFENWebstrings.HelpAbout_PremIVRRoutingPorts;
    lblRedIVRRoutingPorts.Text = Resources.ZENVAFENWebstrings.HelpAbout_RedIVRRoutingPorts;
    lblNetworkLicense.Text = Resources.ZENVAFENWebstrings.HelpAbout_NetworkLicensing;
    lblCCNetworkLicense.Text = Resources.ZENVAFENWebstrings.HelpAbout_CCNetworkLicense;

    // Call-accounting-only licenses hide the business-reporter starter-pack row and panels and use
    // call-accounting headings. Other licenses keep them and use business-reporter headings.
    if (LicenseManager.IsCallAccountingOnly)
    {
      lblCA.Text = Resources.ZENVAFENWebstrings.CallAccounting;
      lblCallAccountingSection.Text = Resources.ZENVAFENWebstrings.CallAccounting;
      BrStarterPackPanel.Visible = false;
      lblCACAStarterPackValue.Visible = false;
      lblCACAStarterPack.Visible = false;
      lblCACAStarterPack_hidden.Visible = false;
      BRPlusPanel.Visible = false;
    }
    else
    {
      lblCA.Text = Resources.ZENVAFENWebstrings.BusinessReporter;
      lblCACAStarterPack.Text = Resources.ZENVAFENWebstrings.HelpAbout_BRStarterPack;
      lblCallAccountingSection.Text = Resources.ZENVAFENWebstrings.HelpAbout_MiVoiceAnalytics;
    }

    // This is set whatever the branch above chose. In the call-accounting-only case the label is
    // already hidden, so the text is not seen.
    lblCACAStarterPack.Text = Resources.ZENVAFENWebstrings.HelpAbout_BRStarterPack;
    lblCALicense.Text = Resources.ZENVAFENWebstrings.HelpAbout_CallAccountingLicense;
    lblCACALicense.Text = Resources.ZENVAFENWebstrings.HelpAbout_CallAccountingLicense;
    lblCAExtensions.Text = Resources.ZENVAFENWebstrings.HelpAbout_CallAccountingExtensions;
    lblCACAExtensions.Text = Resources.ZENVAFENWebstrings.HelpAbout_CallAccountingExtensions;
    lblCANetworkLicense.Text = Resources.ZENVAFENWebstrings.HelpAbout_CANetworkLicense;
    lblCANetworkLicensing.Text = Resources.ZENVAFENWebstrings.HelpAbout_NetworkLicensing;
    lblCANonACD.Text = Resources.ZENVAFENWebstrings.HelpAbout_NonACD;
    lblCANonACDScreenpop.Text = Resources.ZENVAFENWebstrings.HelpAbout_BECCScreenPopLicenses;
    lblCASalesforceConnector.Text = Resources.ZENVAFENWebstrings.HelpAbout_SalesForceConnector;
    lblCASoftphone.Text = Resources.ZENVAFENWebstrings.HelpAbout_ContactCenterSoftphone;

    aLicenseEnt.InnerText = Resources.ZENVAFENWebstrings._498;

    // If neither flag is set, the anchor keeps its markup text, matching the Label1 chain above.
    if (LicenseManager.IsCallAccountingOnly)
    {
      aLicenseCA.InnerText = Resources.ZENVAFENWebstrings.HelpAbout_CallAccountingTab;
    }
    else if (LicenseManager.IsBusinessReporter)
    {
      aLicenseCA.InnerText = Resources.ZENVAFENWebstrings.HelpAbout_BusinessReporterTab;
    }

    aCustomReports.InnerText = Resources.ZENVAFENWebstrings._510;
    aContact.InnerText = Resources.ZENVAFENWebstrings._1287;


    // This reads the enterprise setting, not the license flag shown at lblSiteBasedSecurityValue.
    // With site-based security in use, the workforce-scheduling panel is hidden.
    if (LookUpManager.Enterprise.UseSiteBasedSecurity)
    {
      pnlWFS.Visible = false;
    }

    spnExtensionListDescription.InnerHtml = Resources.ZENVAFENWebstrings.TheseAreYourInstalledExtensions;
    elderixTechnicalSupportText.InnerHtml = Resources.ZENVAFENWebstrings.HelpAbout_TechnicalSupportLink;
    spnExtensionListDescription.InnerHtml = Resources.ZENVAFENWebstrings.TheseAreYourInstalledExtensions;

  }

  /// <summary>
  /// If professional-services work is not installed, the tab is hidden and the grid is never bound.
  /// </summary>
  private void InitializeProServeTab()
  {
    if (LicenseManager.IsProfessionalServicesWorkInstalled)
    {
      // The installed extensions are copied into a BindingList so the grid binds to a list this
      // method owns. An empty sequence binds an empty grid while the tab stays visible.
      BindingList<ProfessionalServicesExtension> data = new BindingList<ProfessionalServicesExtension>();
      foreach (ProfessionalServicesExtension extension in LicenseManager.InstalledProfessionalServicesExtensions)
      {
        data.Add(extension);
      }
      this.dgExtensions.DataSource = data;
      // DataBind runs only on the first request, because Page_Load skips this method on postbacks.
      this.dgExtensions.DataBind();
    }
    else
    {
      this.tabProfessionalServices.Visible = false;
    }
  }
}
