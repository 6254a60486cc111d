/*
 * Submits one asyncAddList SOAP request that queues every indexed record input for insertion, then
 * passes the reply to a response parser. The steps follow the synchronous list insert: input
 * stored in base.I, checks, client and login setup through NetSuiteOperation, a header with
 * preferences, a body built from the record inputs, one request to the versioned endpoint, then
 * parser setup and parsing. Only the SOAP action, body element, error category and reply paths
 * differ, and the reply is read from a single asyncStatusResult element rather than a per-record
 * list.
 */
using System;

namespace dno160F {
  internal class AsyncAddListOperation : NetSuiteOperation, t {
/// <summary>
/// Returns the same rsb:info input description as the synchronous list insert, followed by the
/// value of the shared SslOutputsInfo field at call time.
/// </summary>
public string i() {
       string info = "<rsb:info desc='Inserts a list of records.'><ns prefix='netsuite' name='http://www.ops.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='record#' desc='The complete xml entry for a single record.'/><input name='pusherrors' desc='A boolean indicating if error messages in the response from NetSuite should be pushed instead of thrown as an Exception. This is useful when bulk inserting.' default='false'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/>" + SslOutputsInfo + "</rsb:info>";
return info;

}
public void O(NNv input) {
       // Comes before everything else because every check and helper below reads its settings
       // through base.I.
       base.I = input;
VerifyProperty("webservicesurl");
// Index 0 of record must have a value; otherwise the base class throws Specify a value for record
// before any client work starts.
VerifyIndexedProperty("record", 0);
// Creates Client only on the first call, then adds either cookies or a user or token passport; all
// Client calls below depend on it.
InitClient();
Client.k(GetInstanceUrl());
// The action name asyncAddList is repeated as the body element below, so a change to one needs the
// same change to the other.
Client.h("asyncAddList");
Client.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", input.xn("version")));
string header = Client.X();
// With no preference inputs set, the appended block sends warningAsError false,
// disableMandatoryCustomFieldValidation false and ignoreReadOnlyFields true.
header += GetPreferences(input);
Client.j(header);
// Raised under the category AddListAsync; reached in practice only with cookies, because
// InitClient's credential checks already need accountid.
if (hy.ua(input.xn("accountid"))) {
       throw Nvo.v("AddListAsync", "An account must be specified in order to login to NetSuite.", new object[0]);
}
var xml = new NgF();
xml.VH(string.Format("    <asyncAddList xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", input.xn("version")));
// Records are copied verbatim for index 0, 1 and onward, so their order in the request matches
// their index order.
for (int index = 0; index < input.xR("record"); index++) {
       xml.VH(input.ep("record", index));
}
xml.VH("    </asyncAddList>\r\n");
Client.D(xml.ToString());
// Replaces the instance URL with the versioned endpoint before Client.N is called and its string
// kept as the response.
Client.k(GetEndpointUrl());
string response = Client.N();
var parser = new NvJ(input);
bool pushErrors = false;
// When pusherrors is empty parser.I is never called; when it has a value, hy.r reads it with false
// as the fallback.
if (!hy.ua(input.xn("pusherrors"))) {
       pushErrors = hy.r(input.xn("pusherrors"), false);
       parser.I(pushErrors);
}
var resultPaths = new NDL<string>();
// Result and row paths point to the same asyncStatusResult element, and errors come from the
// status detail directly under asyncAddListResponse rather than under a write response.
resultPaths.Add("/envelope/body/asyncaddlistresponse/asyncstatusresult");
var errorPaths = new NDL<string>();
errorPaths.Add("/envelope/body/asyncaddlistresponse/status/statusdetail");
var recordPaths = new NDL<string>();
recordPaths.Add("/envelope/body/asyncaddlistresponse/asyncstatusresult");
// Row and error paths are registered before parser.s receives the response, the same order the
// synchronous insert uses.
parser.s(recordPaths);
parser.t(errorPaths);
parser.s(response, resultPaths);
}
}
}
