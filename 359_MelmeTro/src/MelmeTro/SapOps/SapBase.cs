/*
 * Holds what the SAP operations share: fragments of rsb:info input elements that an operation's
 * Info concatenates, the connection-type codes that SapClientBase.Connect maps from the
 * connectiontype input, and a lookup from numeric column type codes to names. Nothing here holds
 * per-call state.
 */
using System;
using nsoftware.InERP;
using Lookups;

namespace MelmeTro.SapOps
{
  /**
  * Contains the shared inputs for all SapOps operations.
  */
  public class SapBase {

    // NS/Input Constants
    public static string NS = "<ns prefix='sap' name='http://www.melmetro.com/ns?SapOps/v1/'/>";

    /// <summary>
    /// Input fragment for connection settings. client, user and password are marked required, and
    /// Connect reads them unconditionally. Connect then needs rfcurl, host or messageserver, tried
    /// in that order, or it throws OperationException. InputNameConstants.t and
    /// InputNameConstants.c are spliced in before the closing verbosity input.
    /// </summary>
    public static string CONNECTION = "<input name='client' " +
											"desc='The client authenticating to the SAP system.' " +
											"required='true' " +
											"source='sap_client'/>" +
                      "<input name='host' " +
											"desc='Host name of the target system. Either the host or rfcurl must be specified.' " +
											"source='sap_host'/>" +
                      "<input name='rfcurl' " +
											"desc='The url of the rfc when using the SOAP interface to connect with SAP. Either the host or rfcurl must be specified.' " +
											"source='sap_rfcurl'/>" +
                      "<input name='user' " +
											"desc='The user that is authenticating to the SAP system.' " +
											"required='true' " +
											"source='sap_user'/>" +
                      "<input name='password' " +
											"desc='The password used to authenticate to the SAP system.' " +
											"required='true' " +
											"source='sap_password'/>" +
                      "<input name='destination' " +
											"desc='Reference to an existing destination that is specified in a local saprfc.' " +
											"source='sap_destination'/>" +
                      "<input name='systemnumber' " +
											"desc='The number by which the target system is defined.' " +
											"default='0' " +
											"source='sap_systemnumber'/>" +
                      "<input name='gatewayhost' " +
											"desc='The gateway host you wish to connect to.' " +
											"source='sap_gatewayhost'/>" +
                      "<input name='gatewayservice' " +
											"desc='The gateway service you wish to connect to.' " +
											"source='sap_gatewayservice'/>" + 
                      "<input name='systemid' " +
											"desc='The System Id is a string with a maximum of three characters. It is used in connections to SAP systems with load balancing.' " +
											"source='sap_systemid'/>" +
                      "<input name='messageserver' " +
											"desc='The message server is used instead of the host in an SAP system that uses load balancing. The load is balanced between several application servers and clients only need to know the name of the message server to connect.' " +
											"source='sap_messagserver'/>" +
                      "<input name='sncmode' " +
											"desc='A boolean describing if you would like to use SNC in the connection.' " +
											"source='sap_sncmode'/>" +
                      "<input name='sncname' " +
											"desc='An optional SNC parameter specifying the name of your SNC connection.' " +
											"source='sap_sncname'/>" +
                      "<input name='sncqop' " +
											"desc='The quality of protection. This is an integer input that will be -1 if unspecified. 1 = Authentication Only, 2 = Integrity Protection, 3 = Privacy Protection, 8 = Use the value from snc/data_protection/use on the application server, 9 = Use the value from snc/data_protection/max on the application server.' " +
											"source='sap_sncqop'/>" +
                      "<input name='sncpartnername' " +
											"desc='A required SNC parameter. This is the SNC name of the communication partner. It can be found in the application server SNC name in the profile parameter snc/identity/as.' " +
											"source='sap_sncpartnername'/>" +
                      "<input name='snclibpath' " +
											"desc='An optional SNC input. It specifies the path and file name of the external library. For instance, C:\\SAPNW_AS_Java\\SAPCryptolib\\sapcrypto.dll.' " +
											"source='sap_snclibpath'/>" +
                      "<input name='group' " +
											"desc='The logon group, often used when authenticating to a load balancing SAP system.' " +
											"source='sap_group'/>" +
                      "<input name='connectiontype' " +
											"desc='The type of connection being used. Enter Netweaver, Classic, Classic_Unicode, Soap, or Jco.'/>" +
											InputNameConstants.t +
											InputNameConstants.c +
											"<input name='verbosity'      desc='An integer describing the level of logging detail to use.'/>";

    /// <summary>
    /// Each firewall input is described as applying only to the rfcurl path. firewall_type lists
    /// TUNNEL, SOCKS4 and SOCKS5 and defaults to TUNNEL.
    /// </summary>
    public static string IN_FIREWALL ="<input name='firewall_server'   desc='IP Address or host name of the firewall. This property only work for the RFC url.' source='firewall_host' />" 
                                      +"<input name='firewall_port'     desc='Port number of the firewall. This property only work for the RFC url.' source='firewall_port' />"
                                      +"<input name='firewall_user'     desc='User ID used to authenticate with the firewall. This property only work for the RFC url.' source='firewall_user' />"
                                      +"<input name='firewall_password' desc='Password used to authenticate with the firewall. This property only work for the RFC url.' source='firewall_password' />"
                                      +"<input name='firewall_type'     desc='The type of the firewall. This property only work for the RFC url.' values='TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='TUNNEL'/>";

    /// <summary>
    /// Proxy input fragment, concatenated after CONNECTION and before IN_FIREWALL in operation
    /// descriptions; proxy_auto is described as taking precedence over the other proxy inputs.
    /// </summary>
    public static string IN_PROXY =   "<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request. This property only work for the RFC url.' source='proxy_server' />"
                                      +"<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java. This property only work for the RFC url.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />"
                                      +"<input name='proxy_port'        desc='Port number of the proxy server. This property only work for the RFC url.' source='proxy_port' />"
                                      +"<input name='proxy_user'        desc='User ID used to authenticate with the proxy server. This property only work for the RFC url.' source='proxy_user' />"
                                      +"<input name='proxy_password'    desc='Password used to authenticate with the proxy server. This property only work for the RFC url.' source='proxy_password' />"
                                      +"<input name='proxy_authscheme'  desc='The proxy server\'s authentication scheme. This property only work for the RFC url.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />"
                                      +"<input name='proxy_authtoken'   desc='The proxy authentication token. This property only work for the RFC url.' />";

    //Constants for the rfcTypes

    public const int CONNECTION_TYPE_NETWEAVER        = 0;
    /// <summary>
    /// Codes passed to ESapClient.connect. Connect upper-cases the connectiontype input before
    /// matching, so "classic_unicode" gives 2, and any other text throws. With no input, Connect
    /// calls connect() with no code. An rfcurl always connects with CONNECTION_TYPE_SOAP (3),
    /// whatever connectiontype says.
    /// </summary>
    public const int CONNECTION_TYPE_CLASSIC          = 1;
    public const int CONNECTION_TYPE_CLASSIC_UNICODE  = 2;
    public const int CONNECTION_TYPE_SOAP             = 3;
    public const int CONNECTION_TYPE_JCO              = 4;

    /**
    * Gets the string name of the column type.
    */
    public string GetStringColumnType(int type) {
      // Codes are sparse: 0 to 10 map in sequence, and after that only 14, 17, 23, 24, 28, 29 and
      // 30 have names. For example, 29 gives "String", while 12, 15 or any negative value falls
      // through to "Unknown".
      string result = "";
      if (type == 0) {
        result = "Characters";
      }else if (type == 1) {
        result = "Date";
      }else if (type == 2) {
        result = "PackedDecimal";
      }else if (type == 3) {
        result = "Time";
      }else if (type == 4) {
        result = "Binary";
      }else if (type == 5) {
        result = "Table";
      }else if (type == 6) {
        result = "Number";
      }else if (type == 7) {
        result = "Double";
      }else if (type == 8) {
        result = "Integer";
      }else if (type == 9) {
        result = "Short";
      }else if (type == 10) {
        result = "Byte";
      }else if (type == 14) {
        result = "Null";
      }else if (type == 17) {
        result = "Structure";
      }else if (type == 23) {
        result = "DecF16";
      }else if (type == 24) {
        result = "DecF34";
      }else if (type == 28) {
        result = "XMLData";
      }else if (type == 29) {
        result = "String";
      }else if (type == 30) {
        result = "XString";
      } else {
        // Every unlisted code ends here, so the empty starting value of result is never returned.
        result = "Unknown";
      }

      return result;
    }

  }
}
