/*
 * Holds static text fragments that describe inputs and outputs as XML-like input and output
 * elements, along with a helper, q, that turns a SOAP response into a message. q passes the
 * response to an aMD parser and looks for a fault reason text under the envelope body. It returns
 * a prefixed server error, the unchanged response, or an empty string if anything throws. Static
 * field initializers run in textual order, so F and o are built once from the values that a, r, h
 * and bvp hold at type initialization. Because these fields are not readonly, reassigning a part
 * later leaves F and o unchanged.
 */
using System;
using System.Runtime.InteropServices;
using EvdeFen.DynamicsCRM;

namespace alreza
{
    internal class bDJ
    {
        #region Public method

        /// <summary>
        /// Returns a message built from the fault reason text when the fault path is found, and
        /// otherwise the response itself. Any exception from the parser is swallowed and gives an
        /// empty string instead, so callers must treat "" as a possible result.
        /// </summary>
        public static string q(string response)
        {
            aMD parser;
            string message;
            try
            {

                parser = new aMD();
                // The XPath option string reaches the parser before the response and before every
                // path lookup below.
                parser.j("ResolveXPathOnSet=true");
                parser.a(response);

                // The same path is tested with B and then handed to H, and V is called only after
                // H has received it. The result is prefixed with "Server reported error: ".
                if (parser.B("/Envelope/Body/Fault/Reason/Text") == true)
                {
                    parser.H("/Envelope/Body/Fault/Reason/Text");
                    message = "Server reported error: " + parser.V();
                }
                else
                {
                    // When the fault path is not found, the raw response is returned unchanged, so
                    // the same method yields either an error message or the full body.
                    message = response;
                }

            }
            catch (Exception)
            {
                message = "";
            }
            return message;
        }
        #endregion

        #region Public constants
        /// <summary>
        /// A required input for the CRM url. e, m, d and l each describe one login input, while b,
        /// w and x describe the expired time, security data and proof token outputs.
        /// </summary>
        public static string e = "<input name='crmurl' required='true' />";
        public static string m = "<input name='user' desc='Username to log in with.'/>";        
        
        public static string d = "<input name='password' desc='Password to log in with.'/>";

        public static string l = "<input name='stsurl' desc='ralranor adress for login with IFD' required='true'/>";
        
        public static string b = "<output name='expiredtime'/>";
        public static string w = "<output name='securitydata'/>";
        public static string x = "<output name='prooftoken'/>";

        /// <summary>
        /// A 24-hour pattern with a literal T and three fractional digits, so a time of day formats
        /// as 15:04:05.006 after the T, with no zone or offset suffix.
        /// </summary>
        protected internal static string i = "yyyy-MM-dd'T'HH:mm:ss.fff";
        /// <summary>
        /// A required url input whose source attribute is mscrm2_url.
        /// </summary>
        protected internal static string bvp = "<input name='url'            desc='Url to the Organization root or the Odata services file. For example, http://MySite/MyOrganiztion/XRMServices/2011/OrganizationData.svc.' required='true' source='mscrm2_url' />";

        /// <summary>
        /// The file location of device credentials and, on the next line, the password that is
        /// passed with it. Both are placed into F after a and r.
        /// </summary>
        protected internal static string h = "<input name='devicecredentiallocation'       desc='The file path which is stored device name and device password. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />";
        protected internal static string u = "<input name='devicecredentialPassword'       desc='The password to encrypt device password. If the password is empty, the device password is not encrypted. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />";

        /// <summary>
        /// The shared option block that opens both F and o, so an edit here changes both combined
        /// blocks.
        /// </summary>
        protected internal static string a = "<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>" +
            "<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/>" +
             "<input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>" +
            "<input name='logfile'        desc='Specifies a file where the request and response is logged. Caution: The logfile can grow large. Use sparingly.'/>" +
            "<input name='verbosity'      desc='An integer describing the level of logging detail to use.'/>" +
            "<input name='charset'        desc='The character set if you want to explicitly set the character encoding when reading data. For example, UTF-8.' default='UTF-8'/>" +
            "<input name='crmversion'     desc='The version of CRM which connection use for. Accepted entries are: [CRM Online,CRM 2011,CRM 2011IFD,CRM 4.0,CRM 4.0IFD,CRM2013]' />" +
            "<input name='usev4service'   desc='Set this attribute to use v4 service if crm version is CRM 2011.' values='true, false' />" +
            "<input name='organizationname'           desc='organizationname' />";

        /// <summary>
        /// Device name and device password inputs. They follow a in F.
        /// </summary>
        protected internal static string r = "<input name='devicename'     desc='The user-defined Windows Live Services Device ID. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.'/>" +
            "<input name='devicepassword' desc='The user-defined Windows Live Services Device Password. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.'/>";

        /// <summary>
        /// Combined input block made of the shared options, device settings, url and RALRANOR address;
        /// the order of concatenation is the order the inputs are listed.
        /// </summary>
        protected internal static string F = a + r + h + bvp + @"<input name='stsaddress'     desc='Url to security token service end point. The Dynamics CRM Online with windows live id authentication is https://login.live.com/extRALRANOR.srf, and the Dynamics CRM Online with office 365 authentication is https://login.microsoftonline.com/RST2.srf'/>" +

            "<input name='user'           desc='Username to log in with.' source='mscrm2_user' />" +
            "<input name='password'       desc='Password to log in with.' source='mscrm2_password' />" +
            "<input name='authscheme'     desc='authscheme'/>";

        /// <summary>
        /// An input block that starts with a, then adds security data, assertion id and ticket
        /// inputs, impersonation through callerid, and the login credentials.
        /// </summary>
        protected internal static string o = a +
            "<input name='securitydata'               desc='securitydata' />" +
            "<input name='assertionid'                desc='assertionid' />" +
            "<input name='crmticket'                  desc='crmticket' />" +
            "<input name='callerid'                   desc='Set this attribute to impersonate a User'/>" +
            "<input name='user'                       desc='Username to log in with.' source='mscrm2_user' />" +
            "<input name='password'                   desc='Password to log in with.' source='mscrm2_password' />";

        /// <summary>
        /// Output descriptors. Names ending in # are lists that line up by position, so the entry
        /// at index n of type#, readonly#, size# and the others describes the property named at
        /// index n.
        /// </summary>
        protected internal static string s = @"<output name=entityset        desc='The entity set that contains the entity.' />" +
      "<output name=key              desc='The id field of the table.' />" +
      "<output name=logicalname#     desc='A list of logical name of properties for the entity.' />" +
      "<output name=schemaname#      desc='A list of schema name of properties for the entity.' />" +
      "<output name=type#            desc='The type of property. In the same order as name#' />" +
      "<output name=description#     desc='The description of property. In the same order as name#' />" +
      "<output name=readonly#        desc='Whether the property is readonly. In the same order as name#' />" +
      "<output name=precision#       desc='The precision of property if the property is the numeric type. In the same order as name#' />" +
      "<output name=scale#           desc='The scale of property if the property is the numeric type. In the same order as name#' />" +
      "<output name=size#            desc='The size of property. In the same order as name#' />" +
      "<output name=values#          desc='The name value mapping for the property. In the same order as name#' />";

        #endregion

        #region Protected fields

        /// <summary>
        /// Per-instance strings that start empty rather than null.
        /// </summary>
        protected internal string g = "";
        protected internal string J = "";
        #endregion

        #region Public constants
        /// <summary>
        /// Numeric values kept in static fields that are not readonly, so a change at runtime is
        /// seen by every reader.
        /// </summary>
        protected internal static int L = 50;
        public static int v = 0;
        public static int bvq = 38;
        public static int B = 60;
        public static int j = 120;
        public static int bvr = 1;
        public static int S = 20;
        public static int bvs = 1;

        #endregion
    }
}
