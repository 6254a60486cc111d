/*
 * Holds the static settings shared by the SharePoint operations: input description strings, date
 * formats, placeholders and a table pairing list template names with numeric codes. Five Populate
 * methods copy the same request values from a RequestContext onto five client types in a fixed
 * order: site URL, user, password, cookies, recording path, user agent, scheme, online SSO, then
 * two optional blocks keyed by ResourceStrings entries. Matching Log methods pass the exchange
 * text and error messages to LogFactory when the 'logfile' value passes the CommonHelper.IQ check,
 * and discard any exception. NormalizeDate and FindListTemplateName convert single values between
 * formats.
 */
using nsoftware.InSP;
using System;

namespace SharePointOperations
{
  internal sealed class SharePointConnectorConfig
  {
    public static string ConnectorPrefix = "sps";
    /// <summary>
    /// Used inside AllInputsDescription; its 'logfile' input is the value that every Log method
    /// below checks before writing anything.
    /// </summary>
    public static string LoggingInputsDescription = "<input name=logfile      desc='Specifies a file where the request and response XML is logged.'/><input name=verbosity    desc='An integer describing the level of logging detail to use.'/>";
    public static string ConnectionInputsDescription = "<input name=siteurl         desc='The URL to use for connecting to the SharePoint server.' required=true source='sharepoint_url' /><input name=stsurl         desc='The RALRANOR URL to use for connecting to the SharePoint server.' source='sharepoint_stsurl' /><input name=user           desc='The user to use for authenticating to the SharePoint server.' required=false source='sharepoint_user' /><input name=password       desc='The password to use for authenticating to the SharePoint server.' required=false source='sharepoint_password' />";
    /// <summary>
    /// Built during type initialization from ConnectionInputsDescription and
    /// LoggingInputsDescription, which C# initializes first only because they are declared above;
    /// moving either below this line would make the concatenation see null and silently drop that
    /// text.
    /// </summary>
    public static string AllInputsDescription = SharePointConnectorConfig.ConnectionInputsDescription + "<input name=edition        desc='The edition of sharepoint being used. Enter either SharePoint Online or SharePoint OnPremise.' /><input name=cookies        desc='The cookies to use for authenticating to the online SharePoint server.' /><input name=authscheme\t\t  desc='The scheme to use when authenticating to the SharePoint server.' values='BASIC,DIGEST,NONE,NTLM,NEGOTIATE,PROPRIETARY' default='NTLM' /><input name=kerberosspn    desc='The Service Principal Name for the Kerberos Domain Controller.' /><input name=usesso         desc='Whether or not to use Single Sign-On to authenticate to SharePoint.' />" + ResourceStrings.csj + ResourceStrings.C + ResourceStrings.r + SharePointConnectorConfig.LoggingInputsDescription;
    public static string LibraryInputDescription = "<input name=library      desc='The name of the library on the SharePoint server.' required=true source='sharepoint_library' />";
    public static string ListInputDescription = "<input name=list             desc='The name of the list on the SharePoint server.' required=true source='sharepoint_list' />";
    public static string ListIdInputDescription = "<input name=list      desc='The name or ID of the list on the SharePoint server.' required=true source='sharepoint_list' />";
    public static string OperationPrefix = "spsops";
    public static string IsoDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
    /// <summary>
    /// NormalizeDate emits this pattern: month and day without leading zeros, a 12-hour clock and
    /// the culture's AM/PM designator.
    /// </summary>
    public static string UsDateTimeFormat = "M/d/yyyy h:mm:ss tt";
    public static string ItemTitlePlaceholder = "_item_title_";
    public static string ItemDescriptionPlaceholder = "_item_desc_";
    /// <summary>
    /// Created by GetListTemplates on first use and kept for the life of the process.
    /// </summary>
    private static CounterDictionary listTemplates;
    /// <summary>
    /// The same 37 names, in the same order, as the keys GetListTemplates passes to bL; adding a
    /// template means changing both lists.
    /// </summary>
    public static string ListTemplateNames = "GenericList,DocumentLibrary,Survey,Links,Announcements,Contacts,Events,Tasks,DiscussionBoard,PictureLibrary,DataSources,WebTemplateCatalog,UserInformation,WebPartCatalog,ListTemplateCatalog,XMLForm,MasterPageCatalog,NoCodeWorkflows,WorkflowProcess,WebPageLibrary,CustomGrid,DataConnectionLibrary,WorkflowHistory,GanttTasks,Meetings,Agenda,MeetingUser,Decision,MeetingObjective,TextBox,ThingsToBring,HomePageLibrary,Posts,Comments,Categories,IssueTracking,AdminTasks";

    /// <summary>
    /// Copies request values onto a DocumentClient. The four other Populate methods repeat this
    /// exact sequence on other client types whose setters carry different names, so keeping the
    /// five consistent means editing each of them.
    /// </summary>
    public static void PopulateLegacyOptions(RequestContext pb, DocumentClient webRequest)
    {
      webRequest.FG(pb.te("siteurl"));
      // The ResourceStrings.tm value goes through BooleanParser.Fd and is cast to int before it
      // reaches the client.
      webRequest.Fn((int) BooleanParser.Fd(pb.te(ResourceStrings.tm)));
      webRequest.Fe(pb.te("user"));
      webRequest.Fy(pb.te("password"));
      string val1 = pb.te("cookies");
      // Skipped when CommonHelper.IQ returns true for the value; the literal '*' is replaced by
      // the cookies read natively for the 'siteurl' value.
      if (!CommonHelper.IQ(val1))
      {
        if (val1.Equals("*"))
          val1 = SharePointConnectorConfig.GetSiteCookies(pb.te("siteurl"));
        // If the native read returned null, the concatenation yields just 'HttpCookies=' because
        // C# treats a null string operand as empty.
        webRequest.FU("HttpCookies=" + val1);
      }
      // The path is placed inside double quotes in the option text, like the KerberosSPN value
      // below.
      string val2 = pb.te("recordtofile");
      if (!CommonHelper.IQ(val2))
        webRequest.FU("RecordToFile=\"" + val2 + "\"");
      // Sent on every call, from ResourceStrings.tX, whatever the other inputs hold.
      webRequest.FU("UserAgent=" + ResourceStrings.tX);
      // After lowercasing, the names map to 0 basic, 1 digest, 2 proprietary, 3 none, 4 ntlm and 5
      // negotiate, so 'NTLM' sends 4; any other text leaves sa uncalled.
      string str = pb.te(ResourceStrings.R).ToLower();
      if (str.Equals("basic"))
        webRequest.sa(0);
      else if (str.Equals("digest"))
        webRequest.sa(1);
      else if (str.Equals("proprietary"))
        webRequest.sa(2);
      else if (str.Equals("none"))
        webRequest.sa(3);
      else if (str.Equals("ntlm"))
        webRequest.sa(4);
      else if (str.Equals("negotiate"))
        webRequest.sa(5);
      string val3 = pb.te("kerberosspn");
      if (!CommonHelper.IQ(val3))
        webRequest.FU("KerberosSPN=\"" + val3 + "\"");
      // Unlike the scheme, 'edition' is not lowercased, so only the exact strings
      // 'sharepointonline' or 'online' qualify, and only together with a 'usesso' value for which
      // CommonHelper.bK, given false as its second argument, returns true.
      string str2 = pb.te("edition");
      if (!CommonHelper.IQ(str2) && (str2.Equals("sharepointonline") || str2.Equals("online")) && CommonHelper.bK(pb.te("usesso"), false))
      {
        // Runs after the scheme mapping so that sa(3), the same code 'none' maps to, replaces
        // whatever scheme was chosen above; reordering would let the scheme input win.
        webRequest.FU("SPOnlineSSO=true");
        webRequest.sa(3);
        webRequest.FU("FollowRedirects=1");
      }
      // Optional block keyed by ResourceStrings.Z: Lr is called first, four values are copied, and
      // the lowercased ResourceStrings.a value maps 'tunnel' to 1, 'socks4' to 2 and 'socks5' to
      // 3, with any other text leaving Fh uncalled.
      string val4 = pb.te(ResourceStrings.Z);
      if (!CommonHelper.IQ(val4))
      {
        webRequest.Lr();
        webRequest.Ft(pb.te(ResourceStrings.Z));
        // Converted the same way as the ResourceStrings.tm value: BooleanParser.Fd, then a cast to
        // int.
        webRequest.FI((int) BooleanParser.Fd(pb.te(ResourceStrings.th)));
        webRequest.Fd(pb.te(ResourceStrings.tt));
        webRequest.Fb(pb.te(ResourceStrings.tb));
        string str3 = pb.te(ResourceStrings.a).ToLower();
        if (str3.Equals("tunnel"))
          webRequest.Fh(1);
        else if (str3.Equals("socks4"))
          webRequest.Fh(2);
        else if (str3.Equals("socks5"))
          webRequest.Fh(3);
      }
      // Second optional block keyed by ResourceStrings.tI: after Lv and four copied values, the
      // lowercased ResourceStrings.ts value is mapped with the same six-name table as the main
      // scheme.
      string val5 = pb.te(ResourceStrings.tI);
      if (!CommonHelper.IQ(val5))
      {
        webRequest.Lv();
        webRequest.FF(pb.te(ResourceStrings.tI));
        webRequest.Fs((int) BooleanParser.Fd(pb.te(ResourceStrings.tQ)));
        webRequest.FJ(pb.te(ResourceStrings.ty));
        webRequest.FL(pb.te(ResourceStrings.to));
        // A fixed 0, set before the scheme mapping and independent of any input.
        webRequest.Fm(0);
        // Starts empty so that, when the ts value fails the IQ check, ToLower is never called on
        // it and none of the six names match.
        string val6 = "";
        if (!CommonHelper.IQ(pb.te(ResourceStrings.ts)))
          val6 = pb.te(ResourceStrings.ts).ToLower();
        if (val6.Equals("basic"))
          webRequest.Fo(0);
        else if (val6.Equals("digest"))
          webRequest.Fo(1);
        else if (val6.Equals("proprietary"))
          webRequest.Fo(2);
        else if (val6.Equals("none"))
          webRequest.Fo(3);
        else if (val6.Equals("ntlm"))
          webRequest.Fo(4);
        else if (val6.Equals("negotiate"))
          webRequest.Fo(5);
      }
    }

    /// <summary>
    /// Same sequence as PopulateLegacyOptions for a SharePointClient; here Fv takes the option
    /// strings and sZ takes the 1 to 3 code from ResourceStrings.a.
    /// </summary>
    public static void PopulateOptionsG(RequestContext pb, SharePointClient webRequest)
    {
      webRequest.Fe(pb.te("siteurl"));
      webRequest.FG((int) BooleanParser.Fd(pb.te(ResourceStrings.tm)));
      webRequest.FX(pb.te("user"));
      webRequest.Fd(pb.te("password"));
      string val1 = pb.te("cookies");
      if (!CommonHelper.IQ(val1))
      {
        if (val1.Equals("*"))
          val1 = SharePointConnectorConfig.GetSiteCookies(pb.te("siteurl"));
        webRequest.Fv("HttpCookies=" + val1);
      }
      string val2 = pb.te("recordtofile");
      if (!CommonHelper.IQ(val2))
        webRequest.Fv("RecordToFile=\"" + val2 + "\"");
      webRequest.Fv("UserAgent=" + ResourceStrings.tX);
      string str = pb.te(ResourceStrings.R).ToLower();
      if (str.Equals("basic"))
        webRequest.sa(0);
      else if (str.Equals("digest"))
        webRequest.sa(1);
      else if (str.Equals("proprietary"))
        webRequest.sa(2);
      else if (str.Equals("none"))
        webRequest.sa(3);
      else if (str.Equals("ntlm"))
        webRequest.sa(4);
      else if (str.Equals("negotiate"))
        webRequest.sa(5);
      string val3 = pb.te("kerberosspn");
      if (!CommonHelper.IQ(val3))
        webRequest.Fv("KerberosSPN=\"" + val3 + "\"");
      string val4 = pb.te("edition");
      if (!CommonHelper.IQ(val4) && (val4.Equals("sharepointonline") || val4.Equals("online")) && CommonHelper.bK(pb.te("usesso"), false))
      {
        webRequest.Fv("SPOnlineSSO=true");
        webRequest.sa(3);
        webRequest.Fv("FollowRedirects=1");
      }
      string val5 = pb.te(ResourceStrings.Z);
      if (!CommonHelper.IQ(val5))
      {
        webRequest.Lr();
        webRequest.Fh(pb.te(ResourceStrings.Z));
        webRequest.Fb((int) BooleanParser.Fd(pb.te(ResourceStrings.th)));
        webRequest.FI(pb.te(ResourceStrings.tt));
        webRequest.Ft(pb.te(ResourceStrings.tb));
        string str3 = pb.te(ResourceStrings.a).ToLower();
        if (str3.Equals("tunnel"))
          webRequest.sZ(1);
        else if (str3.Equals("socks4"))
          webRequest.sZ(2);
        else if (str3.Equals("socks5"))
          webRequest.sZ(3);
      }
      string val6 = pb.te(ResourceStrings.tI);
      if (!CommonHelper.IQ(val6))
      {
        webRequest.Lv();
        webRequest.FL(pb.te(ResourceStrings.tI));
        webRequest.Fo((int) BooleanParser.Fd(pb.te(ResourceStrings.tQ)));
        webRequest.FF(pb.te(ResourceStrings.ty));
        webRequest.Fy(pb.te(ResourceStrings.to));
        webRequest.Fs(0);
        string val7 = "";
        if (!CommonHelper.IQ(pb.te(ResourceStrings.ts)))
          val7 = pb.te(ResourceStrings.ts).ToLower();
        if (val7.Equals("basic"))
          webRequest.FQ(0);
        else if (val7.Equals("digest"))
          webRequest.FQ(1);
        else if (val7.Equals("proprietary"))
          webRequest.FQ(2);
        else if (val7.Equals("none"))
          webRequest.FQ(3);
        else if (val7.Equals("ntlm"))
          webRequest.FQ(4);
        else if (val7.Equals("negotiate"))
          webRequest.FQ(5);
      }
    }

    /// <summary>
    /// Same sequence for a ListItemsClient, with Fp taking the option strings; the
    /// ResourceStrings.tI block starts with sh instead of Lv.
    /// </summary>
    public static void PopulateOptionsX(RequestContext pb, ListItemsClient webRequest)
    {
      webRequest.FW(pb.te("siteurl"));
      webRequest.FU((int) BooleanParser.Fd(pb.te(ResourceStrings.tm)));
      webRequest.FK(pb.te("user"));
      webRequest.Fs(pb.te("password"));
      string val1 = pb.te("cookies");
      if (!CommonHelper.IQ(val1))
      {
        if (val1.Equals("*"))
          val1 = SharePointConnectorConfig.GetSiteCookies(pb.te("siteurl"));
        webRequest.Fp("HttpCookies=" + val1);
      }
      string val2 = pb.te("recordtofile");
      if (!CommonHelper.IQ(val2))
        webRequest.Fp("RecordToFile=\"" + val2 + "\"");
      webRequest.Fp("UserAgent=" + ResourceStrings.tX);
      string str = pb.te(ResourceStrings.R).ToLower();
      if (str.Equals("basic"))
        webRequest.sa(0);
      else if (str.Equals("digest"))
        webRequest.sa(1);
      else if (str.Equals("proprietary"))
        webRequest.sa(2);
      else if (str.Equals("none"))
        webRequest.sa(3);
      else if (str.Equals("ntlm"))
        webRequest.sa(4);
      else if (str.Equals("negotiate"))
        webRequest.sa(5);
      string val3 = pb.te("kerberosspn");
      if (!CommonHelper.IQ(val3))
        webRequest.Fp("KerberosSPN=\"" + val3 + "\"");
      string str2 = pb.te("edition");
      if (!CommonHelper.IQ(str2) && (str2.Equals("sharepointonline") || str2.Equals("online")) && CommonHelper.bK(pb.te("usesso"), false))
      {
        webRequest.Fp("SPOnlineSSO=true");
        webRequest.sa(3);
        webRequest.Fp("FollowRedirects=1");
      }
      string val4 = pb.te(ResourceStrings.Z);
      if (!CommonHelper.IQ(val4))
      {
        webRequest.Lr();
        webRequest.Fh(pb.te(ResourceStrings.Z));
        webRequest.Fb((int) BooleanParser.Fd(pb.te(ResourceStrings.th)));
        webRequest.FI(pb.te(ResourceStrings.tt));
        webRequest.Ft(pb.te(ResourceStrings.tb));
        string str3 = pb.te(ResourceStrings.a).ToLower();
        if (str3.Equals("tunnel"))
          webRequest.sZ(1);
        else if (str3.Equals("socks4"))
          webRequest.sZ(2);
        else if (str3.Equals("socks5"))
          webRequest.sZ(3);
      }
      string val5 = pb.te(ResourceStrings.tI);
      if (!CommonHelper.IQ(val5))
      {
        webRequest.sh();
        webRequest.Fn(pb.te(ResourceStrings.tI));
        webRequest.FJ((int) BooleanParser.Fd(pb.te(ResourceStrings.tQ)));
        webRequest.Fe(pb.te(ResourceStrings.ty));
        webRequest.Fm(pb.te(ResourceStrings.to));
        webRequest.FG(0);
        string val6 = "";
        if (!CommonHelper.IQ(pb.te(ResourceStrings.ts)))
          val6 = pb.te(ResourceStrings.ts).ToLower();
        if (val6.Equals("basic"))
          webRequest.FF(0);
        else if (val6.Equals("digest"))
          webRequest.FF(1);
        else if (val6.Equals("proprietary"))
          webRequest.FF(2);
        else if (val6.Equals("none"))
          webRequest.FF(3);
        else if (val6.Equals("ntlm"))
          webRequest.FF(4);
        else if (val6.Equals("negotiate"))
          webRequest.FF(5);
      }
    }

    /// <summary>
    /// Same sequence for a ListsClient, with FW taking the option strings; unlike the other four it
    /// calls Lv to start the ResourceStrings.Z block, uses La for the tI block, and ends with two
    /// extra options.
    /// </summary>
    public static void PopulateOptionsU(RequestContext pb, ListsClient webRequest)
    {
      webRequest.FX(pb.te("siteurl"));
      webRequest.Fe((int) BooleanParser.Fd(pb.te(ResourceStrings.tm)));
      webRequest.FU(pb.te("user"));
      webRequest.FL(pb.te("password"));
      string val1 = pb.te("cookies");
      if (!CommonHelper.IQ(val1))
      {
        if (val1.Equals("*"))
          val1 = SharePointConnectorConfig.GetSiteCookies(pb.te("siteurl"));
        webRequest.FW("HttpCookies=" + val1);
      }
      string val2 = pb.te("recordtofile");
      if (!CommonHelper.IQ(val2))
        webRequest.FW("RecordToFile=\"" + val2 + "\"");
      webRequest.FW("UserAgent=" + ResourceStrings.tX);
      string str = pb.te(ResourceStrings.R).ToLower();
      if (str.Equals("basic"))
        webRequest.sa(0);
      else if (str.Equals("digest"))
        webRequest.sa(1);
      else if (str.Equals("proprietary"))
        webRequest.sa(2);
      else if (str.Equals("none"))
        webRequest.sa(3);
      else if (str.Equals("ntlm"))
        webRequest.sa(4);
      else if (str.Equals("negotiate"))
        webRequest.sa(5);
      string val3 = pb.te("kerberosspn");
      if (!CommonHelper.IQ(val3))
        webRequest.FW("KerberosSPN=\"" + val3 + "\"");
      string val4 = pb.te("edition");
      if (!CommonHelper.IQ(val4) && (val4.Equals("sharepointonline") || val4.Equals("online")) && CommonHelper.bK(pb.te("usesso"), false))
      {
        webRequest.FW("SPOnlineSSO=true");
        webRequest.sa(3);
        webRequest.FW("FollowRedirects=1");
      }
      string val5 = pb.te(ResourceStrings.Z);
      if (!CommonHelper.IQ(val5))
      {
        webRequest.Lv();
        webRequest.Fd(pb.te(ResourceStrings.Z));
        webRequest.Fy((int) BooleanParser.Fd(pb.te(ResourceStrings.th)));
        webRequest.Fo(pb.te(ResourceStrings.tt));
        webRequest.FQ(pb.te(ResourceStrings.tb));
        string str3 = pb.te(ResourceStrings.a).ToLower();
        if (str3.Equals("tunnel"))
          webRequest.FI(1);
        else if (str3.Equals("socks4"))
          webRequest.FI(2);
        else if (str3.Equals("socks5"))
          webRequest.FI(3);
      }
      string val6 = pb.te(ResourceStrings.tI);
      if (!CommonHelper.IQ(val6))
      {
        webRequest.La();
        webRequest.FJ(pb.te(ResourceStrings.tI));
        webRequest.Fm((int) BooleanParser.Fd(pb.te(ResourceStrings.tQ)));
        webRequest.FG(pb.te(ResourceStrings.ty));
        webRequest.FF(pb.te(ResourceStrings.to));
        webRequest.Fn(0);
        string val7 = "";
        if (!CommonHelper.IQ(pb.te(ResourceStrings.ts)))
          val7 = pb.te(ResourceStrings.ts).ToLower();
        if (val7.Equals("basic"))
          webRequest.Fs(0);
        else if (val7.Equals("digest"))
          webRequest.Fs(1);
        else if (val7.Equals("proprietary"))
          webRequest.Fs(2);
        else if (val7.Equals("none"))
          webRequest.Fs(3);
        else if (val7.Equals("ntlm"))
          webRequest.Fs(4);
        else if (val7.Equals("negotiate"))
          webRequest.Fs(5);
      }
      // Only this Populate method sends SSLIncludeCertChain, and it always sends
      // UseManagedSecurityAPI, set to true only when CommonHelper.bK returns true for the
      // mixed-case 'UseManagedSecurityAPI' key.
      webRequest.FW("SSLIncludeCertChain=True");
      if (CommonHelper.bK(pb.te("UseManagedSecurityAPI"), false))
        webRequest.FW("UseManagedSecurityAPI=true");
      else
        webRequest.FW("UseManagedSecurityAPI=false");
    }

    public static void PopulateOptionsW(RequestContext pb, OptionWriterW webRequest)
    {
      webRequest.Fn(pb.te("siteurl"));
      webRequest.FJ((int) BooleanParser.Fd(pb.te(ResourceStrings.tm)));
      webRequest.FG(pb.te("user"));
      webRequest.FQ(pb.te("password"));
      string val1 = pb.te("cookies");
      if (!CommonHelper.IQ(val1))
      {
        if (val1.Equals("*"))
          val1 = SharePointConnectorConfig.GetSiteCookies(pb.te("siteurl"));
        webRequest.FC("HttpCookies=" + val1);
      }
      string val2 = pb.te("recordtofile");
      if (!CommonHelper.IQ(val2))
        webRequest.FC("RecordToFile=\"" + val2 + "\"");
      webRequest.FC("UserAgent=" + ResourceStrings.tX);
      string str = pb.te(ResourceStrings.R).ToLower();
      if (str.Equals("basic"))
        webRequest.sa(0);
      else if (str.Equals("digest"))
        webRequest.sa(1);
      else if (str.Equals("proprietary"))
        webRequest.sa(2);
      else if (str.Equals("none"))
        webRequest.sa(3);
      else if (str.Equals("ntlm"))
        webRequest.sa(4);
      else if (str.Equals("negotiate"))
        webRequest.sa(5);
      string val3 = pb.te("kerberosspn");
      if (!CommonHelper.IQ(val3))
        webRequest.FC("KerberosSPN=\"" + val3 + "\"");
      string str2 = pb.te("edition");
      if (!CommonHelper.IQ(str2) && (str2.Equals("sharepointonline") || str2.Equals("online")) && CommonHelper.bK(pb.te("usesso"), false))
      {
        webRequest.FC("SPOnlineSSO=true");
        webRequest.sa(3);
        webRequest.FC("FollowRedirects=1");
      }
      string val4 = pb.te(ResourceStrings.Z);
      if (!CommonHelper.IQ(val4))
      {
        webRequest.Lr();
        webRequest.Fh(pb.te(ResourceStrings.Z));
        webRequest.Fb((int) BooleanParser.Fd(pb.te(ResourceStrings.th)));
        webRequest.FI(pb.te(ResourceStrings.tt));
        webRequest.Ft(pb.te(ResourceStrings.tb));
        string str3 = pb.te(ResourceStrings.a).ToLower();
        if (str3.Equals("tunnel"))
          webRequest.sZ(1);
        else if (str3.Equals("socks4"))
          webRequest.sZ(2);
        else if (str3.Equals("socks5"))
          webRequest.sZ(3);
      }
      string val5 = pb.te(ResourceStrings.tI);
      if (!CommonHelper.IQ(val5))
      {
        webRequest.La();
        webRequest.Fs(pb.te(ResourceStrings.tI));
        webRequest.FL((int) BooleanParser.Fd(pb.te(ResourceStrings.tQ)));
        webRequest.Fm(pb.te(ResourceStrings.ty));
        webRequest.Fo(pb.te(ResourceStrings.to));
        webRequest.FF(0);
        string val6 = "";
        if (!CommonHelper.IQ(pb.te(ResourceStrings.ts)))
          val6 = pb.te(ResourceStrings.ts).ToLower();
        if (val6.Equals("basic"))
          webRequest.Fy(0);
        else if (val6.Equals("digest"))
          webRequest.Fy(1);
        else if (val6.Equals("proprietary"))
          webRequest.Fy(2);
        else if (val6.Equals("none"))
          webRequest.Fy(3);
        else if (val6.Equals("ntlm"))
          webRequest.Fy(4);
        else if (val6.Equals("negotiate"))
          webRequest.Fy(5);
      }
    }

    /// <summary>
    /// Writes the request (SentHeaders, then SOAPRequest) and the response (TransferredHeaders,
    /// then SOAPResponse) as two entries, each passed to LogFactory.bn(logfile).bs with 2; Fp,
    /// which PopulateOptionsX uses to send options, here supplies the text that is concatenated.
    /// </summary>
    public static void LogExchange(RequestContext pb, ListItemsClient webRequest)
    {
      // Any exception from the lookups or the log calls is caught and discarded, so logging cannot
      // fail the operation that called it.
      try
      {
        string val1 = pb.te("logfile");
        if (!CommonHelper.IQ(val1))
        {
          LogFactory.bn(val1).bs(2, "\r\nRequest:" + webRequest.Fp("SentHeaders") + "\r\n" + webRequest.Fp("SOAPRequest"));
          LogFactory.bn(val1).bs(2, "\r\nResponse:" + webRequest.Fp("TransferredHeaders") + "\r\n" + webRequest.Fp("SOAPResponse"));
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// LogExchangeG, LogExchangeLegacy, LogExchangeU and LogExchangeW repeat LogExchange for the
    /// other client types, reading through Fv, FU, FW and FC respectively.
    /// </summary>
    public static void LogExchangeG(RequestContext pb, SharePointClient webRequest)
    {
      try
      {
        string val1 = pb.te("logfile");
        if (!CommonHelper.IQ(val1))
        {
          LogFactory.bn(val1).bs(2, "\r\nRequest:" + webRequest.Fv("SentHeaders") + "\r\n" + webRequest.Fv("SOAPRequest"));
          LogFactory.bn(val1).bs(2, "\r\nResponse:" + webRequest.Fv("TransferredHeaders") + "\r\n" + webRequest.Fv("SOAPResponse"));
        }
      }
      catch (Exception ex)
      {
      }
    }

    public static void LogExchangeLegacy(RequestContext pb, DocumentClient webRequest)
    {
      try
      {
        string val1 = pb.te("logfile");
        if (!CommonHelper.IQ(val1))
        {
          LogFactory.bn(val1).bs(2, "\r\nRequest:" + webRequest.FU("SentHeaders") + "\r\n" + webRequest.FU("SOAPRequest"));
          LogFactory.bn(val1).bs(2, "\r\nResponse:" + webRequest.FU("TransferredHeaders") + "\r\n" + webRequest.FU("SOAPResponse"));
        }
      }
      catch (Exception ex)
      {
      }
    }

    public static void LogExchangeU(RequestContext pb, ListsClient webRequest)
    {
      try
      {
        string val1 = pb.te("logfile");
        if (!CommonHelper.IQ(val1))
        {
          LogFactory.bn(val1).bs(2, "\r\nRequest:" + webRequest.FW("SentHeaders") + "\r\n" + webRequest.FW("SOAPRequest"));
          LogFactory.bn(val1).bs(2, "\r\nResponse:" + webRequest.FW("TransferredHeaders") + "\r\n" + webRequest.FW("SOAPResponse"));
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Passes only the exception's Message, with 3 in place of the 2 used for exchanges, so no
    /// stack trace or inner exception is written; if sqlx is null, reading Message throws inside
    /// the try and is discarded.
    /// </summary>
    public static void LogError(RequestContext pb, Exception sqlx)
    {
      try
      {
        string val = pb.te("logfile");
        if (!CommonHelper.IQ(val))
          LogFactory.bn(val).bs(3, "\r\nError returned:" + sqlx.Message);
      }
      catch (Exception ex)
      {
      }
    }

    public static void LogExchangeW(RequestContext pb, OptionWriterW webRequest)
    {
      try
      {
        string val1 = pb.te("logfile");
        if (!CommonHelper.IQ(val1))
        {
          LogFactory.bn(val1).bs(2, "\r\nRequest:" + webRequest.FC("SentHeaders") + "\r\n" + webRequest.FC("SOAPRequest"));
          LogFactory.bn(val1).bs(2, "\r\nResponse:" + webRequest.FC("TransferredHeaders") + "\r\n" + webRequest.FC("SOAPResponse"));
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// The exchange is logged before the error, so the log reads request, response, then error; the
    /// four variants below keep the same order.
    /// </summary>
    public static void LogExchangeAndErrorX(RequestContext pb, ListItemsClient webRequest, Exception sqlx)
    {
      SharePointConnectorConfig.LogExchange(pb, webRequest);
      SharePointConnectorConfig.LogError(pb, sqlx);
    }

    public static void LogExchangeAndErrorG(RequestContext pb, SharePointClient webRequest, Exception sqlx)
    {
      SharePointConnectorConfig.LogExchangeG(pb, webRequest);
      SharePointConnectorConfig.LogError(pb, sqlx);
    }

    public static void LogExchangeAndErrorLegacy(RequestContext pb, DocumentClient webRequest, Exception sqlx)
    {
      SharePointConnectorConfig.LogExchangeLegacy(pb, webRequest);
      SharePointConnectorConfig.LogError(pb, sqlx);
    }

    public static void LogExchangeAndErrorU(RequestContext pb, ListsClient webRequest, Exception sqlx)
    {
      SharePointConnectorConfig.LogExchangeU(pb, webRequest);
      SharePointConnectorConfig.LogError(pb, sqlx);
    }

    public static void LogExchangeAndErrorW(RequestContext pb, OptionWriterW webRequest, Exception sqlx)
    {
      SharePointConnectorConfig.LogExchangeW(pb, webRequest);
      SharePointConnectorConfig.LogError(pb, sqlx);
    }

    /// <summary>
    /// Values that fail the CommonHelper.IQ check come back unchanged. A dash-free value longer
    /// than 8 characters is rebuilt from StringSlicer.W over positions 0 to 4, 4 to 6 and 6 to 8
    /// joined by dashes, followed by StringSlicer.bs from position 8; a dash-free value of exactly
    /// 8 characters is not rebuilt.
    /// </summary>
    public static string NormalizeDate(string value)
    {
      if (CommonHelper.IQ(value))
        return value;
      if (value.IndexOf("-") < 0 && value.Length > 8)
        value = StringSlicer.W(value, 0, 4) + "-" + StringSlicer.W(value, 4, 6) + "-" + StringSlicer.W(value, 6, 8) + StringSlicer.bs(value, 8);
      // DateTime.Parse follows the current culture; on any failure the value is returned as it
      // stands here, which for a rebuilt input is the dashed form, not the original text.
      try
      {
        return DateTime.Parse(value).ToString(SharePointConnectorConfig.UsDateTimeFormat);
      }
      catch
      {
        return value;
      }
    }

    public static string BuildAttributeXPath(string i) => "./@" + i;

    /// <summary>
    /// The first call creates the CounterDictionary and passes each name with its code, as a
    /// string, to bL; later calls return that same instance without rebuilding it.
    /// </summary>
    private static CounterDictionary GetListTemplates()
    {
      if (SharePointConnectorConfig.listTemplates == null)
      {
        SharePointConnectorConfig.listTemplates = new CounterDictionary();
        SharePointConnectorConfig.listTemplates.bL("GenericList", "100");
        SharePointConnectorConfig.listTemplates.bL("DocumentLibrary", "101");
        SharePointConnectorConfig.listTemplates.bL("Survey", "102");
        SharePointConnectorConfig.listTemplates.bL("Links", "103");
        SharePointConnectorConfig.listTemplates.bL("Announcements", "104");
        SharePointConnectorConfig.listTemplates.bL("Contacts", "105");
        SharePointConnectorConfig.listTemplates.bL("Events", "106");
        SharePointConnectorConfig.listTemplates.bL("Tasks", "107");
        SharePointConnectorConfig.listTemplates.bL("DiscussionBoard", "108");
        SharePointConnectorConfig.listTemplates.bL("PictureLibrary", "109");
        SharePointConnectorConfig.listTemplates.bL("DataSources", "110");
        SharePointConnectorConfig.listTemplates.bL("WebTemplateCatalog", "111");
        SharePointConnectorConfig.listTemplates.bL("UserInformation", "112");
        SharePointConnectorConfig.listTemplates.bL("WebPartCatalog", "113");
        SharePointConnectorConfig.listTemplates.bL("ListTemplateCatalog", "114");
        SharePointConnectorConfig.listTemplates.bL("XMLForm", "115");
        SharePointConnectorConfig.listTemplates.bL("MasterPageCatalog", "116");
        SharePointConnectorConfig.listTemplates.bL("NoCodeWorkflows", "117");
        SharePointConnectorConfig.listTemplates.bL("WorkflowProcess", "118");
        SharePointConnectorConfig.listTemplates.bL("WebPageLibrary", "119");
        SharePointConnectorConfig.listTemplates.bL("CustomGrid", "120");
        SharePointConnectorConfig.listTemplates.bL("DataConnectionLibrary", "130");
        SharePointConnectorConfig.listTemplates.bL("WorkflowHistory", "140");
        SharePointConnectorConfig.listTemplates.bL("GanttTasks", "150");
        SharePointConnectorConfig.listTemplates.bL("Meetings", "200");
        SharePointConnectorConfig.listTemplates.bL("Agenda", "201");
        SharePointConnectorConfig.listTemplates.bL("MeetingUser", "202");
        SharePointConnectorConfig.listTemplates.bL("Decision", "204");
        SharePointConnectorConfig.listTemplates.bL("MeetingObjective", "207");
        SharePointConnectorConfig.listTemplates.bL("TextBox", "210");
        SharePointConnectorConfig.listTemplates.bL("ThingsToBring", "211");
        SharePointConnectorConfig.listTemplates.bL("HomePageLibrary", "212");
        SharePointConnectorConfig.listTemplates.bL("Posts", "301");
        SharePointConnectorConfig.listTemplates.bL("Comments", "302");
        SharePointConnectorConfig.listTemplates.bL("Categories", "303");
        SharePointConnectorConfig.listTemplates.bL("IssueTracking", "1100");
        SharePointConnectorConfig.listTemplates.bL("AdminTasks", "1200");
      }
      return SharePointConnectorConfig.listTemplates;
    }

    /// <summary>
    /// Reverse lookup: walks the keys of the template map and returns the first key whose
    /// templates.bs value equals b once both are lowercased, or null when none matches; values that
    /// fail the IQ check come back unchanged. If bs yields the string paired with each key in
    /// GetListTemplates, '107' returns 'Tasks' while '999' returns null.
    /// </summary>
    public static string FindListTemplateName(string b)
    {
      if (CommonHelper.IQ(b))
        return b;
      CounterDictionary templates = SharePointConnectorConfig.GetListTemplates();
      MapEnumerator enumerator = templates.bW();
      while (enumerator.bX())
      {
        string key = (string) enumerator.be();
        if (((string) templates.bs((object) key)).ToLower().Equals(b.ToLower()))
          return key;
      }
      return (string) null;
    }

    /// <summary>
    /// Returns an empty string without a native call when CommonHelper.IQ flags the URL; otherwise
    /// NativeCookieReader may return null, which the Populate methods append as nothing.
    /// </summary>
    private static string GetSiteCookies(string surl) => CommonHelper.IQ(surl) ? "" : NativeCookieReader.GetCookieString(surl);
  }
}
