using System;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.IO;
using jaltaRen.BAL.Client;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using StringComparer=System.StringComparer;

/// <summary>
/// Static helpers that map a culture code to help and guide locations and check the language-pack
/// PDFs on disk. Every lookup dictionary here uses invariant, case-insensitive keys, so "FR-ca"
/// matches "fr-CA".
/// </summary>
public static class DocsUtility
{
    // App settings keys for referring to help files defined in the ZENVAFEN config file
    private const string CaHelpFile = "CAHelpFileName";
    private const string OnlineHelpFile = "CCSHelpFileName";

    public const string PF_DOWNLOADS_PAGE = "LangPackDownloadInstructions.aspx";

    // PDF download filenames
    public const string USERGUIDE = "MiContactCenter_UserGuide";
    public const string INSTALLGUIDE = "MiContactCenter_InstallationandAdministrationGuide";
    public const string REPORTINGGUIDE = "DraleLio_ContactCenterReportsGuide";
    public const string WorkgroupEditionReportingGuide = "DraleLio_WorkgroupReportsGuide";
    public const string ENGINEERINGGUIDE = "DraleLio_Sys_Eng";
    public const string RESILIENCYGUIDE = "ACD_Resiliency_StartHereGuide";
    public const string TUTORIAL = "ContactCenterManagement_Tutorial";
    public const string BusinessReporterInstallationGuide = "MiVoice_Analytics_InstallGuide";
    public const string BusinessReporterUserGuide = "MiVoice_Analytics_UserGuide";
    public const string BusinessReporterReportingGuide = "MiVoice_Analytics_ReportsGuide";
    public const string INSTALLGUIDE6150MCC = "MultimediaContactCenter_InstallationandDeploymentGuide";
    public const string DraleLioSiteBasedSecurityAdministrationGuide = "MiContactCenter_SiteBasedSecurity_AdministrationGuide";

    // Locales that have offline PDF docs
    public const string FR_CA_DOC_PATH = "Websites\\ZENVAFENWeb\\webforms\\help\\MiContactCenter_UserGuide.frca.pdf";
    public const string RU_RU_DOC_PATH = "Websites\\ZENVAFENWeb\\webforms\\help\\MiContactCenter_UserGuide.ruru.pdf";
    public const string ZH_CN_DOC_PATH = "Websites\\ZENVAFENWeb\\webforms\\help\\MiContactCenter_UserGuide.zhcn.pdf";
    public const string PDF_DOCS_PATH = "/ZENVAFENWeb/webforms/help/";

    // Base path and start page of the localized CCS HTML Help
    public const string CCS_HELPFILES_BASE_PATH = "/ZENVAFENWeb/webforms/help/online_";
    public const string CCS_HELP_START_PAGE = "6100_ccs.htm";

    // Base path and start page of the localized CA HTML Help
    public const string CA_HELPFILES_BASE_PATH = "/ZENVAFENWeb/webforms/help/br_";
    public const string CA_HELP_START_PAGE = "Business_Reporter_Help.htm";

    public const string ELDERIX_COMMUNICATIONS_PLATFORM_DOCS = "https://docs.vendor.example/document-center";
    public const string CONTACT_CENTER_SOLUTIONS_DEPLOYMENT_GUIDE = "DraleLio_DeploymentandBluePrintGuide";

    // SIP Filenames
    public const string SIPMiContactCenterUserGuide = "MiContactCenter_UserGuide_SIP";
    public const string SIPMiContactCenterInstallationAndAdminGuide = "MiContactCenter_InstallationandAdministrationGuide_SIP";
    public const string SIPContactCenterReportsGuide = "DraleLio_ContactCenterReportsGuide_SIP";
    public const string SIPWorkgroupReportsGuide = "DraleLio_WorkgroupReportsGuide_SIP";
    public const string SIPSystemEngineeringGuide = "DraleLio_Sys_Eng_SIP";
    public const string SIPMultimediaCCInstallationDeploymentGuide = "MultimediaContactCenter_InstallationandDeploymentGuide_SIP";

    /// <summary>
    /// Mapping of culture codes to directory suffix
    /// </summary>
    private static readonly IDictionary<string, string> mCultureToDir = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { "nl-BE", "nl" },
            { "nl-NL", "nl" },
            { "fr-FR", "frfr"}, 
            { "es-ES", "eses" },            
            { "en-US", "en" },
            { "en-GB", "en" },
            { "fr-CA", "frca" },
            { "es-CL", "escl" },
            { "zh-CN", "zhcn" },
            { "pt-BR", "ptbr" },
            { "it-IT", "itit" },
            { "de-DE", "de" },
            { "sv-SE", "sv" },
            { "nb-NO", "no" },
            { "ru-RU", "ruru" },
            { "cy-GB", "cygb" }			
        };

    public static readonly IDictionary<string, string> mTranslatedCAUserGuides;

    public static readonly IDictionary<string, string> mTranslatedCCSUserGuides;

    /// <summary>
    /// Cultures that have translated CA HTML help. Any other culture is sent to a fallback before
    /// the path is built. The values repeat the suffixes in mCultureToDir.
    /// </summary>
    public static readonly IDictionary<string, string> mTranslatedCAHtmlHelpFiles = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            {"fr-CA", "frca"},
            {"es-CL", "escl"},
            {"nl-NL", "nl"},
            {"pt-BR", "ptbr"}
        };

    /// <summary>
    /// Cultures that have translated CCS HTML help. The set is wider than the CA one, so one
    /// culture can get localized CCS help but English CA help.
    /// </summary>
    public static readonly IDictionary<string, string> mTranslatedCCSHtmlHelpFiles = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            {"fr-CA", "frca"},
            {"fr-FR", "frfr"},
            {"es-CL", "escl"},
            {"es-ES", "eses"},
            {"nl-NL", "nl"},
            {"pt-BR", "ptbr"},
            {"it-IT", "itit"},
            {"zh-CN", "zhcn"},
            {"de-DE", "de"}
        };

    /// <summary>
    /// Returns the help file's directory for the given locale
    /// </summary>
    /// <param name="aCulture"></param>
    /// <returns></returns>
    public static string GetCcsHelpFileDirectory(string aCulture)
    {
        // A null aCulture throws ArgumentNullException at the first ContainsKey.
        string result;
        // Untranslated Spanish falls back to Chilean Spanish, anything else untranslated to English.
        if (!(mTranslatedCCSHtmlHelpFiles.ContainsKey(aCulture)))
        {
            if (aCulture == "es-ES")
            {
                aCulture = "es-CL";
            }
            else
            {
                aCulture = "en-US";
            }
        }

        // For example, "fr-FR" gives "/ZENVAFENWeb/webforms/help/online_frfr/", and the configured
        // start page is appended to it.
        string directory = HelpFileDirectoryFor(aCulture, "online");
        
        try
        {
            // A missing app setting reads as null, and null concatenates as an empty string, so
            // the result is then the bare directory.
            result = directory + ConfigurationManager.AppSettings[OnlineHelpFile];
        }
        catch (Exception)
        {
            // If any issues are encountered points to the default help file location
            result = directory + CCS_HELP_START_PAGE;
        }

        return result;
    }

    /// <summary>
    /// Returns the help file's directory for the given locale
    /// </summary>
    /// <param name="aCulture"></param>
    /// <returns></returns>
    public static string GetCaHelpFileDirectory(string aCulture)
    {
        string result;
        // Untranslated Spanish falls back to Chilean Spanish, anything else untranslated to English.
        if (!(mTranslatedCAHtmlHelpFiles.ContainsKey(aCulture)))
        {
            if (string.Equals(aCulture, "es-ES", StringComparison.InvariantCultureIgnoreCase))
            {
                aCulture = "es-CL";
            }
            else
            {
                aCulture = "en-US";
            }
        }

        // For example, "pt-BR" gives "/ZENVAFENWeb/webforms/help/br_ptbr/".
        string directory = HelpFileDirectoryFor(aCulture, "br");

        try
        {
            result = directory + ConfigurationManager.AppSettings[CaHelpFile];
        }
        catch (Exception)
        {
            // If any issues are encountered points to the default help file location
            result = directory + CA_HELP_START_PAGE;
        }

        return result;
    }

    /// <summary>
    /// Returns a culture code that is safe for construction of a user guide path.
    /// </summary>
    /// <param name="aCulture"></param>
    /// <returns></returns>
    public static string VerifyCulture(string aCulture)
    {
        // The null test comes first because ContainsKey throws on a null key. Any culture without
        // a directory mapping becomes en-US.
        if (aCulture != null && mCultureToDir.ContainsKey(aCulture))
        {
            return aCulture;
        }
        return "en-US";
    }

    /// <summary>
    /// Only the fr-CA user guide PDF is probed. Its presence stands for every pack other than
    /// Russian and Chinese.
    /// </summary>
    public static bool AreAllInternationalLanguagePacksExcludingRussianAndChineseInstalled() {
        Boolean result = false;

        // The relative doc path is joined under the install directory, so the check depends on the
        // standard Websites\ZENVAFENWeb layout.
        String frCa = Path.Combine(Server.InstallDir, FR_CA_DOC_PATH);
        Logger.Log(Level.DEBUG, "Looking for file: " + frCa);
        result = File.Exists(frCa);

        return result;
    }

    public static bool IsRussianLanguagePackInstalled() {
        bool result = false;

        String ruRu = Path.Combine(Server.InstallDir, DocsUtility.RU_RU_DOC_PATH);
        result = File.Exists(ruRu);

        return result;
    }

    public static bool IsChineseLanguagePackInstalled() {
        bool result = false;

        String zhCn = Path.Combine(Server.InstallDir, DocsUtility.ZH_CN_DOC_PATH);
        result = File.Exists(zhCn);

        return result;
    }

    /// <summary>
    /// True only when all three PDFs exist. The &amp;&amp; chain stops at the first one that is
    /// missing.
    /// </summary>
    public static bool AreAllInternationalLanguagePacksInstalled() {
        return DocsUtility.IsChineseLanguagePackInstalled() 
            && DocsUtility.IsRussianLanguagePackInstalled() 
            && DocsUtility.AreAllInternationalLanguagePacksExcludingRussianAndChineseInstalled();
    }

    private static string HelpFileDirectoryFor(string aCulture, string aType)
    {
        // For example, ("de-DE", "online") gives "/ZENVAFENWeb/webforms/help/online_de/".
        return string.Format("/ZENVAFENWeb/webforms/help/{0}_{1}/", aType, DirectorySuffixFor(aCulture));
    }

    /// <summary>
    /// Unmapped cultures get the en-US suffix "en", so a path always has a suffix. A null culture
    /// throws ArgumentNullException.
    /// </summary>
    private static string DirectorySuffixFor(string aCulture)
    {
        string result;
        if (mCultureToDir.ContainsKey(aCulture))
        {
            result = mCultureToDir[aCulture];
        }
        else
        {
            result = mCultureToDir["en-US"];
        }
        return result;
    }

}
