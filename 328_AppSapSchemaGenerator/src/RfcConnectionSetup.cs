/*
 * Builds the configuration for an SAP connection from request settings and then opens it.
 * ApplyConnectionSettings reads each named value from the request context and skips blank ones. It
 * passes the rest to the ConnectionWriter, either as typed setters or as raw "Key=Value" strings,
 * and calls ApplyFirewallSettings and ApplyProxySettings partway through. The method must run
 * before subclasses touch the connection field, because that field is null until then. The writer
 * is created with this object as its IConnectionSink. SetErrorDetails therefore fills hasError,
 * errorCode and errorMessage, which subclasses read after a failure, and WriteTrace sends trace
 * text to the log file.
 */
using System;

namespace App.SapSchemaGenerator {
  internal class RfcConnectionSetup : RfcToolBase, IConnectionSink {
    /// <summary>
    /// The steps run in a fixed order. Logging, type, firewall, proxy and internal settings go
    /// first, then credentials and addressing, and the open step comes last. Every config string is
    /// therefore in place before x() runs in the Host or MessageServer branch. The method throws
    /// when ConnectionType is unrecognised or when none of RFCUrl, Host or MessageServer is given.
    /// </summary>
    protected internal void ApplyConnectionSettings(IRequestContext d) {
      settings = d;

      // Cleared so an error left from an earlier run is not reported for this one; only
      // SetErrorDetails sets it again.
      hasError = false;
      // The writer receives this instance as its sink, so its error and trace callbacks land in
      // SetErrorDetails and WriteTrace below.
      connection = new ConnectionWriter(this);
      connection.Y();

      bool logsapdata = StringUtil.B(d.Cv("LogSapData"), true);

      // Performance and raw-data logging are requested only when a log file is set and LogSapData
      // is on. Raw data also needs a verbosity above 2: "3" adds LogRawData=True, while "2" does
      // not.
      if (!StringUtil.jc(d.Cv("logfile"))) {
        logFilePath = d.Cv("logfile");
        if (logsapdata) {
          connection.pE("LogPerformanceData=true");
          if (!StringUtil.jc(d.Cv("verbosity"))) {
            if (StringUtil.V(d.Cv("verbosity"), 1) > 2)
              connection.pE("LogRawData=True");
          }
        }
      }

      // When verbosity is blank, logVerbosity keeps its field default of 1, so WriteTrace stays
      // silent.
      if (!StringUtil.jc(d.Cv("verbosity"))) {
        logVerbosity = StringUtil.ji(d.Cv("verbosity"));
      }

      if (logsapdata) {
        connection.pE("LogStructureParse=True");
      }

      if (!StringUtil.jc(d.Cv("timeout"))) {
        connection.pf(StringUtil.q(d, "timeout", "sapops"));
      }

      if (!StringUtil.jc(d.Cv("charset"))) {
        charset = d.Cv("charset");
      }

      if (!StringUtil.jc(d.Cv("EndianType"))) {
        if (d.Cv("EndianType").ToLower().Equals("little")) {
          connection.pE("IntType=0");
        } else if (d.Cv("EndianType").ToLower().Equals("big")) {
          connection.pE("IntType=1");
        }
      }

      if (!StringUtil.jc(d.Cv("Language"))) {
        connection.pI(d.Cv("Language"));
      }
      // Unicode stays on unless the CLASSIC type turns it off, and an explicit UseUnicodeRFC is
      // applied afterwards over either choice.
      bool unicode = true;

      if (!StringUtil.jc(d.Cv("ConnectionType"))) {
        // Uppercasing makes the match case-insensitive: "Classic_Unicode" selects type 2 and keeps
        // Unicode on, while "classic" selects 1 and turns it off.
        string connType = d.Cv("ConnectionType").ToUpper();
        if (connType.Equals("NETWEAVER")) {
          connection.pt(0);
        } else if (connType.Equals("CLASSIC")) {
          connection.pt(1);
          unicode = false;
        } else if (connType.Equals("CLASSIC_UNICODE")) {
          connection.pt(2);
        } else if (connType.Equals("SOAP")) {
          connection.pt(3);
        } else if (connType.Equals("JCO")) {
          connection.pt(4);
        } else {
          throw LocalizedErrors.CreateException("Query Base", "The connection type {0} is invalid. Valid values are Netweaver, Classic, Classic_Unicode, Soap, or Jco", new object[] { d.Cv("ConnectionType") });
        }
      }

      if (!StringUtil.jc(d.Cv("UseUnicodeRFC"))) {
        // The value chosen by ConnectionType is passed as the second argument, the same position
        // that holds true and false in the other StringUtil.B calls.
        unicode = StringUtil.B(d.Cv("UseUnicodeRFC"), unicode);
      }

      if (!unicode) { connection.pE("NonUnicodeMode=True"); }

      ApplyFirewallSettings(d);
      ApplyProxySettings(d);

      string recordtofile = d.Cv("RecordToFile");
      if (!StringUtil.jc(recordtofile)) {
        connection.pE("RecordToFile=\"" + recordtofile + "\"");
      }
      // Set any configuration settings that were specified.
      if (d.Cj("internalconfig") > 0) {
        // Each indexed internalconfig value is written verbatim as a config string, after the
        // logging, Unicode, firewall and proxy settings above.
        int count = d.oe().oK("internalconfig");
        for (int i = 0; i < count; i++) {
          connection.pE(d.SI("internalconfig", i));
        }
      }
      // The minimal set of information required to log in.
      connection.pX(d.Cv("Client"));
      connection.pa(d.Cv("User"));
      connection.pS(d.Cv("Password"));

      if (!StringUtil.jc(d.Cv("Destination"))) {
        connection.pu(d.Cv("Destination"));
      }

      // Unlike the other fields, SystemNumber is always set, with 0 passed where the other calls
      // pass their fallback.
      connection.pG(StringUtil.V(d.Cv("SystemNumber"), 0));

      if (!StringUtil.jc(d.Cv("GatewayHost"))) {
        connection.pC(d.Cv("GatewayHost"));
      }

      if (!StringUtil.jc(d.Cv("GatewayService"))) {
        connection.pk(d.Cv("GatewayService"));
      }

      // The SNCName, SNCQOP, SNCPartnerName and SNCLibPath settings are written only when SNCMode
      // is true; otherwise they are ignored.
      bool isSncMode = false;
      if (!StringUtil.jc(d.Cv("SNCMode"))) {
        isSncMode = StringUtil.B(d.Cv("SNCMode"), false);
      }
      if (isSncMode) {
        connection.pE("SncMode=\"" + isSncMode + "\"");

        if (!StringUtil.jc(d.Cv("SNCName"))) {
          connection.pE("SncName=\"" + d.Cv("SNCName")+ "\"");
        }
        if (!StringUtil.jc(d.Cv("SNCQOP"))) {
          connection.pE("SncQop=\"" + d.Cv("SNCQOP")+ "\"");
        }
        if (!StringUtil.jc(d.Cv("SNCPartnerName"))) {
          connection.pE("SncPartnerName=\"" + d.Cv("SNCPartnerName")+ "\"");
        }
        if (!StringUtil.jc(d.Cv("SNCLibPath"))) {
          connection.pE("SncLibPath=\"" + d.Cv("SNCLibPath")+ "\"");
        }
      }

      string systemID = d.Cv("SystemId");
      if (!StringUtil.jc(systemID)) {
        connection.pE("SystemID=\"" + systemID + "\"");
      }

      string groupID = d.Cv("Group");
      if (!StringUtil.jc(groupID)) {
        connection.pE("Group=\"" + groupID + "\"");
      }

      // Only one endpoint is used, in priority order: RFCUrl, then Host, then MessageServer.
      // RFCUrl also sets connection type 3, which replaces any value chosen from ConnectionType
      // above. Only the Host and MessageServer branches call x() here.
      if (!StringUtil.jc(d.Cv("RFCUrl"))) {
        connection.pY(d.Cv("RFCUrl"));
        connection.pt(3);
      }
      else if (!StringUtil.jc(d.Cv("Host"))) {
        connection.pL(d.Cv("Host"));
        try {
          connection.x();
        }
        catch (Exception x) {
          // The endian-detection error is reworded to point at EndianType, which is the property
          // that sets IntType further up.
          string msg = StringUtil.Wr(x);
          if (msg.Contains("please set the IntType config manually"))
            msg = "Unable to determine the EndianType for the server. Please set the EndianType connection property manaully.";
          throw new SapException(msg);
        }
      }
      else if (!StringUtil.jc(d.Cv("MessageServer"))) {
        connection.pE("MessageServer=\"" + d.Cv("MessageServer") + "\"");
        if (!StringUtil.jc(d.Cv("MessageServerService"))) {
          connection.pE("MessageServerService=\"" + d.Cv("MessageServerService") + "\"");
        }
        connection.x();
      } else {
        throw LocalizedErrors.CreateException("Query Base", "The Host, MessageServer, or RFCURL must be specified.", new object[0]);
      }
    }


    /// <summary>
    /// When proxy_auto is true, the method returns early, so proxy_server and the settings that
    /// follow are never written.
    /// </summary>
    protected internal void ApplyProxySettings(IRequestContext d) {
      bool proxyauto = StringUtil.B(d.Cv("proxy_auto"), false);
      if (proxyauto) {
        connection.pE("RaiseProxyReadErrors=false");
        connection.pE("ProxyAutoDetect=True");
        return;
      }
      if (!StringUtil.jc(d.Cv("proxy_server"))) {
        string scheme = d.Cv("");
        if (!StringUtil.jc(scheme)) {
          if (scheme.ToLower().Equals("basic"))
            connection.pE("ProxyAuthScheme=0");
          else if (scheme.ToLower().Equals("digest"))
            connection.pE("ProxyAuthScheme=1");
          else if (scheme.ToLower().Equals("proprietary"))
            connection.pE("ProxyAuthScheme=2");
          else if (scheme.ToLower().Equals("none"))
            connection.pE("ProxyAuthScheme=3");
          else if (scheme.ToLower().Equals("ntlm"))
            connection.pE("ProxyAuthScheme=4");
        }
        // ProxyServer and ProxyPort are both written once proxy_server is set, even when
        // proxy_port is blank.
        connection.pE("ProxyServer=" + d.Cv("proxy_server"));
        connection.pE("ProxyPort=" + d.Cv("proxy_port"));
        if (!StringUtil.jc(d.Cv("proxy_user"))) {
          connection.pE("ProxyUser=proxy_user");
          connection.pE("ProxyPassword=proxy_password");
        }
        if (!StringUtil.jc(d.Cv("proxy_authtoken"))) {
          connection.pE("ProxyAuthorization=proxy_authtoken");
        }
      }
    }
    /// <summary>
    /// Nothing is written unless firewall_server is set. An unrecognised firewall_type writes no
    /// FirewallType, but FirewallHost and FirewallPort are still written.
    /// </summary>
    protected internal void ApplyFirewallSettings(IRequestContext d) {
      if (!StringUtil.jc(d.Cv("firewall_server"))) {
        string firewalltype = d.Cv("firewall_type");
        if (!StringUtil.jc(firewalltype)) {
          if (firewalltype.ToLower().Equals("none")) {
            connection.pE("FirewallType=0");
          }
          else if (firewalltype.ToLower().Equals("tunnel")) {
            connection.pE("FirewallType=1");
          }
          else if (firewalltype.ToLower().Equals("socks4")) {
            connection.pE("FirewallType=2");
          }
          else if (firewalltype.ToLower().Equals("socks5")) {
            connection.pE("FirewallType=3");
          }
        }

        connection.pE("FirewallHost=" + d.Cv("firewall_server"));
        connection.pE("FirewallPort=" + d.Cv("firewall_port"));
        if (!StringUtil.jc(d.Cv("firewall_user"))) {
          connection.pE("FirewallUser=firewall_user");
          connection.pE("FirewallPassword=firewall_password");
        }
      }
    }


    /// <summary>
    /// Maps numeric type codes to display names, e.g. 23 gives "DecF16" and 29 gives "String". Any
    /// code not listed, such as 11, returns the empty string.
    /// </summary>
    protected internal string GetDataTypeName(int i) {
      string ret = "";

      if (i == 4) {
        ret = "Binary";
      }
      else if (i == 0) {
        ret = "Characters";
      }
      else if (i == 1) {
        ret = "Date";
      }
      else if (i == 23) {
        ret = "DecF16";
      }
      else if (i == 24) {
        ret = "DecF34";
      }
      else if (i == 7) {
        ret = "Float";
      }
      else if (i == 10) {
        ret = "Int1";
      }
      else if (i == 9) {
        ret = "Int2";
      }
      else if (i == 8) {
        ret = "Integer";
      }
      else if (i == 14) {
        ret = "Null";
      }
      else if (i == 6) {
        ret = "Number";
      }
      else if (i == 2) {
        ret = "PackedDecimal";
      }
      else if (i == 29) {
        ret = "String";
      }
      else if (i == 17) {
        ret = "Structure";
      }
      else if (i == 5) {
        ret = "Table";
      }
      else if (i == 3) {
        ret = "Time";
      }
      else if (i == 28) {
        ret = "XMLData";
      }
      else if (i == 30) {
        ret = "XString";
      }
      return ret;
    }

    //
    //	IConnectionSink methods
    //
    public void SetErrorDetails(int Code, string Message) {
      // Callers reset hasError around their own steps and read these three fields in their catch
      // blocks to report the sink's code and message.
      hasError = true;
      errorCode = Code;
      errorMessage = Message;
    }

    public void WriteTrace(string s) {
      // Text is logged only when a log file path is set and verbosity is 2 or higher, i.e. above
      // the field default of 1.
      if ((logFilePath != null) && (logFilePath.Length > 0) && (logVerbosity > 1)) { LogManager.J(logFilePath).H(2, s); }
    }

    public void ProcessRawData(byte[] b, string structurename, string fieldname, string rfctype, bool[] ignoreList) { }

    public void HandleMessage(string s) { }

    /// <summary>
    /// Created by ApplyConnectionSettings; every subclass method that uses it must run after that
    /// call.
    /// </summary>
    protected internal ConnectionWriter connection = null;
    protected internal bool hasError = false;
    protected internal int errorCode = 0;
    protected internal string errorMessage = "";
    protected internal string logFilePath = "";
    protected internal int logVerbosity = 1;
    protected internal string charset = "";
    /// <summary>
    /// Holds the context from the most recent ApplyConnectionSettings call.
    /// </summary>
    protected internal IRequestContext settings = null;

  }
}
