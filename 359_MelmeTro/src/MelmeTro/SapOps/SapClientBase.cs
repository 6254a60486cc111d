using System;
using nsoftware.InERP;
using MelmeTro;
using Lookups;

namespace MelmeTro.SapOps {
  /**
   * A base class for all the SapOps object. 
   */
  public class SapClientBase : SapBase, IESapClientEvents {

    public static string COMMON_INPUTS = "<input name='charset' desc='The system code page used for Unicode to Multibyte translations. For example, utf-8.' />" +
                                         "<input name='verbosity' desc='An integer representing the amount of data to write to the log file. Set to greater than 1 to write xml data.' />";

    protected internal static ColumnMap connectionTable = new ColumnMap();

    protected internal ESapClient SapClient1 = null;
    protected internal bool hasError = false;
    protected internal int errorCode = 0;
    protected internal string errorMsg = "";
    protected internal string logFile = "";
    protected internal int verbosity = 1;
    protected internal string charset = "";
    protected internal RSBContext ctx = null;

    /**
    * Connect to the SAP instance using the passed-in inputs.
    * 
    * @param ctx RSBContext
    * @throws RSBException 
    */
    protected internal void Connect(RSBContext ctx) {

      this.ctx = ctx;

      hasError = false;

      SapClient1 = new ESapClient(this);

      SapClient1.config();

      // Handle parameters related to logging.
      // LogPerformanceData and LogRawData are set separately from LogFile as these are better suited to debugging connection issues.
      if(!Conversions.WA(ctx.GetInput("logfile"))) {
        logFile = ctx.GetInput("logfile");
        SapClient1.set("LogPerformanceData=true");
        if(Conversions.WA(ctx.GetInput("verbosity")) == false && Conversions.WD(ctx.GetInput("verbosity"), 1) > 2)
          SapClient1.set("LogRawData=True");
      }

      if(!Conversions.WA(ctx.GetInput("verbosity")))
        verbosity = Conversions.Dm(ctx.GetInput("verbosity"));

      if(!Conversions.WA(ctx.GetInput(InputNameConstants.Ds))) {
        SapClient1.setBundlePath(Conversions.s(ctx, InputNameConstants.Ds, "sapops"));
      }

      string recordToFile = ctx.GetInput("recordtofile");
      if(!Conversions.WA(recordToFile)) {
        SapClient1.set("RecordToFile=\"" + recordToFile + "\"");
      }

      if(!Conversions.WA(ctx.GetInput("charset")))
        charset = ctx.GetInput("charset");

      // Endian is -1 if it is undefined so if it's not undefined then find out what it is.
      if (!Conversions.WA(ctx.GetInput("endiantype"))) {
        if (ctx.GetInput("endiantype").ToLower().Equals("little"))
          SapClient1.set("IntType=0");
        else if (ctx.GetInput("endiantype").ToLower().Equals("big"))
          SapClient1.set("IntType=1");
      }

      if (!Conversions.WA(ctx.GetInput("language"))) {
        SapClient1.setLanguage(ctx.GetInput("language"));
      }

      // Find the connection type ( -1 by default ). Assume Netweaver if unspecified.
      int connectionTypeCode = -1;
      if (!Conversions.WA(ctx.GetInput("connectiontype"))) {
        string connectionType = ctx.GetInput("connectiontype").ToUpper();
        if (connectionType.Equals("NETWEAVER"))
          connectionTypeCode = CONNECTION_TYPE_NETWEAVER;
        else if (connectionType.Equals("CLASSIC"))
          connectionTypeCode = CONNECTION_TYPE_CLASSIC;
        else if (connectionType.Equals("CLASSIC_UNICODE"))
          connectionTypeCode = CONNECTION_TYPE_CLASSIC_UNICODE;
        else if (connectionType.Equals("SOAP"))
          connectionTypeCode = CONNECTION_TYPE_SOAP;
        else if (connectionType.Equals("JCO"))
          connectionTypeCode = CONNECTION_TYPE_JCO;
        else {
          throw new OperationException("Could not understand connection type \"" + ctx.GetInput("connectiontype") + "\". Please enter either Netweaver, Classic, Classic_Unicode, Soap, or Jco as the connection type.");
        }
      }
      
      // Proxy and Firewall should always go in before a connection is created
      // Not doing so will cause the Rfc to throw an exception
      //Setting all possible firewall inputs
      CheckFirewall(ctx);
      CheckProxy(ctx);

      // Allow users to specify other connection properties in addition to the ones inputted here
      if (ctx.GetInputCount(InputNameConstants.DX) > 0) {
        int numberOfInputItems = ctx.GetInputItem().GetAttrCount(InputNameConstants.DX);
        for (int itemsIndex = 0; itemsIndex < numberOfInputItems; itemsIndex++) {
          SapClient1.set(ctx.GetInput(InputNameConstants.DX, itemsIndex));
        }

      }

      // Set authentication information based on what the user passed in.
      SapClient1.setClient(ctx.GetInput("client"));
      SapClient1.setUser(ctx.GetInput("user"));
      SapClient1.setPassword(ctx.GetInput("password"));

      // If a destination was specified then use it to connect rather than connecting individually
      if (!Conversions.WA(ctx.GetInput("destination")))
        SapClient1.setDestination(ctx.GetInput("destination"));

      // SystemNumber defaults to 0 so by default you should connect to system 0
      SapClient1.setSystemNumber(Conversions.WD(ctx.GetInput("systemNumber"), 0));

      if (!Conversions.WA(ctx.GetInput("gatewayHost")))
        SapClient1.setGatewayHost(ctx.GetInput("gatewayHost"));

      if (!Conversions.WA(ctx.GetInput("gatewayService")))
        SapClient1.setGatewayService(ctx.GetInput("gatewayService"));

      // Sets the correct SNC information based on what the user entered
      bool sncMode = false;
      if (!Conversions.WA(ctx.GetInput("sncmode")))
        sncMode = Conversions.WA(ctx.GetInput("sncmode"), false);

      if (sncMode) { // SncMode must be true to enable this
        SapClient1.set("SncMode=\"" + sncMode + "\"");
        if (!Conversions.WA(ctx.GetInput("SncName")))
          SapClient1.set("SncName=\"" + ctx.GetInput("SncName") + "\"");
        if (!Conversions.WA(ctx.GetInput("SncQop")))
          SapClient1.set("SncQop=\"" + ctx.GetInput("SncQop") + "\"");
        if (!Conversions.WA(ctx.GetInput("SncPartnerName")))
          SapClient1.set("SncPartnerName=\"" + ctx.GetInput("SncPartnerName") + "\"");
        if (!Conversions.WA(ctx.GetInput("SncLibPath")))
          SapClient1.set("SncLibPath=\"" + ctx.GetInput("SncLibPath") + "\"");
      }

      // These options only work in specific connection types
      string systemId = ctx.GetInput("systemid");
      if (!Conversions.WA(systemId))
        SapClient1.set("SystemID=\"" + systemId + "\"");

      string group = ctx.GetInput("group");
      if (!Conversions.WA(group))
        SapClient1.set("Group=\"" + group + "\"");

      // Connect to the Rfc
      if(!Conversions.WA(ctx.GetInput("rfcurl"))) {
        SapClient1.setRfcUrl(ctx.GetInput("rfcurl"));
        SapClient1.connect(CONNECTION_TYPE_SOAP);
      } else if (!Conversions.WA(ctx.GetInput("host"))) {
        SapClient1.setHost(ctx.GetInput("host"));
        if (connectionTypeCode >= 0) SapClient1.connect(connectionTypeCode); else SapClient1.connect();
      } else if (!Conversions.WA(ctx.GetInput("messageserver"))) {
        SapClient1.set("MessageServer=\"" + ctx.GetInput("messageserver") + "\"");
        if (connectionTypeCode >= 0) SapClient1.connect(connectionTypeCode); else SapClient1.connect();
      } else {
        throw new OperationException("The \"host\", \"messageserver\", or the \"rfcurl\" must be specified.");
      }
    }

    protected internal void CheckProxy(RSBContext ctx)
    {
      bool isAutoProxy = Conversions.WA(ctx.GetInput(InputNameConstants.Dr), false);

      if (isAutoProxy)
      {
        SapClient1.set("RaiseProxyReadErrors=false");
        SapClient1.set("ProxyAutoDetect=True");
      }
      else
      {
        //Setting the proxy settings
        if(!Conversions.WA(ctx.GetInput(InputNameConstants.DA))) 
        {
          string proxyAuthScheme = ctx.GetInput(InputNameConstants.Dy);
          if (!Conversions.WA(proxyAuthScheme))
          {
            if (proxyAuthScheme.ToLower().Equals("basic"))
              SapClient1.set("ProxyAuthScheme=" + InputNameConstants.cqr);
            else if (proxyAuthScheme.ToLower().Equals("digest"))
              SapClient1.set("ProxyAuthScheme=" + InputNameConstants.cqv);
            else if (proxyAuthScheme.ToLower().Equals("proprietary"))
              SapClient1.set("ProxyAuthScheme=" + InputNameConstants.cqt);
            else if (proxyAuthScheme.ToLower().Equals("none"))
              SapClient1.set("ProxyAuthScheme=" + InputNameConstants.cqs);
            else if (proxyAuthScheme.ToLower().Equals("ntlm"))
              SapClient1.set("ProxyAuthScheme=" + InputNameConstants.cqu);
          }

          SapClient1.set("ProxyServer=" + ctx.GetInput(InputNameConstants.DA));
          SapClient1.set("ProxyPort=" + ctx.GetInput(InputNameConstants.DJ));

          if (!Conversions.WA(ctx.GetInput(InputNameConstants.DF)))
          {
            SapClient1.set("ProxyUser=" + ctx.GetInput(InputNameConstants.DF));
            SapClient1.set("ProxyPassword=" + ctx.GetInput(InputNameConstants.Du));
          }

          if (!Conversions.WA(ctx.GetInput(InputNameConstants.DN)))
            SapClient1.set("ProxyAuthorization=" + ctx.GetInput(InputNameConstants.DN));
        }
      }
    }

    protected internal void CheckFirewall(RSBContext ctx)
    {
      //Setting the firewall settings
      if(!Conversions.WA(ctx.GetInput(InputNameConstants.Z))) 
      {
        string firewallType = ctx.GetInput(InputNameConstants.v);
        if (!Conversions.WA(firewallType))
        {
          if (firewallType.ToLower().Equals("none"))
            SapClient1.set("FirewallType=" + InputNameConstants.cqn);
          else if (firewallType.ToLower().Equals("tunnel"))
            SapClient1.set("FirewallType=" + InputNameConstants.cqo);
          else if (firewallType.ToLower().Equals("socks4"))
            SapClient1.set("FirewallType=" + InputNameConstants.cqp);
          else if (firewallType.ToLower().Equals("socks5"))
            SapClient1.set("FirewallType=" + InputNameConstants.cqq);
        }

        SapClient1.set("FirewallHost=" + ctx.GetInput(InputNameConstants.Z));
        SapClient1.set("FirewallPort=" + ctx.GetInput(InputNameConstants.Dh));

        if (!Conversions.WA(ctx.GetInput(InputNameConstants.DD)))
        {
          SapClient1.set("FirewallUser=" + ctx.GetInput(InputNameConstants.DD));
          SapClient1.set("FirewallPassword=" + ctx.GetInput(InputNameConstants.DW));
        }
      }
    }

    /**
    * Closes the connection to the Sap server and removes it from the table
    */
    protected internal void CloseConnection(ESapClient SapClient1, string connectionguid) {
      try{
        if(SapClient1.isConnected()==true) {
          SapClient1.close();
        }

        // Remove the connectionguid and the connection from the table
        if (connectionTable.ContainsKey(connectionguid)) {
          connectionTable.Dy(connectionguid);
        }
      } catch( Exception) {
      }
    }

    public void FireError(int errorCode, string description) {
      hasError = true;
      this.errorCode = errorCode;
      this.errorMsg = description;
    }

    public void FireStatus(string message) {
      // We need to log to the LogFile
      if(logFile != null && logFile.Length > 0 && verbosity >= 2) {
        try {
          string DATE_ISO8601 = Conversions.WX(Conversions.WD(), Conversions.crl);
          Conversions.r(ctx, "\r\n" + DATE_ISO8601 + "\t" + verbosity + "\t" + message + "\r\n", logFile, true);
        } catch(RSBException) {}
      }
    }

    public void FireTableRow(string tableName, byte[] rowData) {
    }

    public void FireSSLServerAuthentication(byte[] arg0, string arg1, string arg2, string arg3, bool[] arg4) {
      // Do Nothing
    }

    public void FireSSLStatus(string arg0) {
      // Do Nothing
    }
  }
}
