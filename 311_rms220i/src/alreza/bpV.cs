/*
 * Implements an assign operation. h returns the descriptor of accepted inputs and the success
 * output, J validates the inputs, builds a SOAP Execute body and posts it, and tb records the
 * outcome. J calls w with the context first, then r for the request body, then cA for the client.
 * r leaves the entity id, entity set, assignee id and assignee logical name in fields m, d, l and
 * b, which keep their values after the call. cA and M are virtual, so subclasses can supply a
 * different client factory or handler.
 */
using System;
using System.Runtime.InteropServices;
using EvdeFen.DynamicsCRM;
namespace alreza
{
    using System.Windows.Forms;
    internal class bpV : bpM, by, bps
    {
        #region Public methods
        /// <summary>
        /// Appends fragments through bIa.tx in a fixed order: the info header, the two bDu
        /// fragments, connection options, the assign inputs, a second run of connection options, an
        /// empty entry, the success output, and finally the closing tag. The text is read from
        /// ToString only after every fragment has been appended.
        /// </summary>
        public string h()
        {
            bIa builder = new bIa();

            builder.tx("<rsb:info                     desc='Adds a given entity.'>");
            builder.tx(bDu.G);
            builder.tx(bDu.y);


            builder.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
            
            builder.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/>" +
             "<input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
            
            builder.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");

            builder.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
            "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
            "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
            "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
            "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
            "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
            "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
            "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");

            builder.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
            "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
            "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
            "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
            "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");

            builder.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
            builder.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");


            // These four required inputs are the ones r reads and checks. assigneetype lists User
            // and Team as its values.
            builder.tx("<input name='entityset'       desc='Which entity type be assigned' required='true' />");
            builder.tx("<input name='id'              desc='Guid of the item that is being assigned.' required='true' />");
            builder.tx("<input name='assigneeId'      desc='Guid of the assignee.' required='true' />");
            builder.tx("<input name='assigneetype'    desc='Type of assignee.  Accepted types are: [user, Team]'  value='User, Team' required='true'/>");

            builder.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");

            builder.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
            "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
            "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
            "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
            "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
            "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
            "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
            "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");

            builder.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
            "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
            "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
            "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
            "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");

            builder.tx("");
            // The single output, which tb sets to "true" or "false".
            builder.tx("<output name='success'  desc='Whether or not the entity was deleted.' />");

            builder.tx("</rsb:info>");

            string result;
            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// w receives the context before r reads any input or cA builds a client.
        /// </summary>
        public void J(bau context) 
        {
            this.w(context);

            string request = r();

            bnV client = cA();

            try
            {

                // The target is the value read under bDh.O with
                // "/XRMServices/2011/Organization.svc" appended as is. A base value that ends in a
                // slash therefore produces a double slash.
                client.AW(this.e.oE(bDh.O) + "/XRMServices/2011/Organization.svc", request);

            }
            catch (rs ex)
            {
                // rs exceptions propagate as they are. Any other exception is replaced by a
                // CoreException created from bIq.q(ex).
                throw ex;
            }
            catch (Exception ex)
            {
                throw bgM.T("CoreException", bIq.q(ex));
            }
        }

        /// <summary>
        /// Expects a bnh. Any other type makes the cast throw InvalidCastException, and a null
        /// response throws when Q is read. The success value is written before oA is called on bvl.
        /// </summary>
        public void tb(object response)
        {
            bnh result = (bnh)response;

            if (result.Q == true)
            {
                this.bvl.Pi("success", "true");
            }
            else
            {
                this.bvl.Pi("success", "false");
            }
            this.bvl.oA();

        }


        #endregion



        #region Protected methods

        /// <summary>
        /// Reads and checks the inputs in a fixed order: entity id, entity set, assignee id, then
        /// assignee type. It throws a CoreException at the first one that Cr.KY flags, so the
        /// fields read after that point keep their previous values. The assignee type is mapped to
        /// a logical name, and then all four values are escaped and placed into slots {0} through
        /// {3} of the template by Cr.Wo.
        /// </summary>
        protected internal virtual string r()
        {
            m = this.e.oE(bDh.hj);

            string request;
            if (Cr.KY(m) == true)

                throw bgM.T("CoreException", "The EntityId is null or empty.");

            d = this.e.oE(bDh.E);
            if (Cr.KY(d) == true)
                throw bgM.T("CoreException", "The EntitySet attribute is null or empty");

            // The value read under bDh.jZ becomes the assignee id in slot {2}. Its error message
            // names AssertionId.
            l = this.e.oE(bDh.jZ);

            if (Cr.KY(l) == true)
                throw bgM.T("CoreException", "AssertionId is null or empty.");

            b = this.e.oE(bDh.hC);
            if (Cr.KY(b) == true)
            {
                throw bgM.T("CoreException", "The assignee type attribute is null or empty");

            }
            else
            {
                // If Cr.Wv matches the input against "user", b becomes the logical name
                // "systemuser". A match against "team" stores "team", and any other value throws
                // before the template is filled.
                if (Cr.Wv(b, "user") == true)
                {
                    b = "systemuser";
                }
                else if (Cr.Wv(b, "team") == true)
                {
                    b = "team";
                }
                else
                {
                    throw bgM.T("CoreException", "Input a value of User or Team for the assignee type.");
                }

            }

            // SecurityElement.Escape turns <, >, &, quote and apostrophe into XML entities, so
            // those characters appear as entity text inside the elements. m and d fill the Target
            // reference, and l and b fill the Assignee reference.
            request = Cr.Wo(AssignRequestTemplate, new string[] { System.Security.SecurityElement.Escape(m), System.Security.SecurityElement.Escape(d), System.Security.SecurityElement.Escape(l), System.Security.SecurityElement.Escape(b) });

            return request;
        }

        /// <summary>
        /// The default client comes from bnV.U, given the inputs in e and a fresh handler from M.
        /// bpZ overrides this method to use bnV.X instead.
        /// </summary>
        protected internal virtual bnV cA()
        {
            bnV client = bnV.U(this.e, this.M());
			return client;

        }

        /// <summary>
        /// Passes this instance to bnC.C. cA calls M once for each client it creates.
        /// </summary>
        protected internal virtual bnC M()
        {
            bnC handler = bnC.C(this);
			return handler;
        }

        #endregion


        #region Protected fields

        /// <summary>
        /// The last values r read or mapped: entity id, entity set, assignee id and assignee
        /// logical name. They start empty and are not cleared after J.
        /// </summary>
        protected internal string m = "";
        protected internal string d = "";
        protected internal string l = "";
        protected internal string b = "";

        #endregion

        #region Private constant

        /// <summary>
        /// The body of an Execute call whose request name is Assign. {0} and {1} fill the Target
        /// reference's Id and LogicalName, and {2} and {3} fill the Assignee's. Name is sent as nil
        /// in both references.
        /// </summary>
        private static string AssignRequestTemplate = @"
  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" 
        xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""b:AssignRequest""
        xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts""
        xmlns:b=""http://schemas.microsoft.com/crm/2011/Contracts"">
      <a:Parameters xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
        <a:KeyValuePairOfstringanyType>
          <c:key>Target</c:key>
          <c:value i:type=""a:EntityReference"">
            <a:Id>{0}</a:Id>
            <a:LogicalName>{1}</a:LogicalName>
            <a:Name i:nil=""true"" />
          </c:value>
        </a:KeyValuePairOfstringanyType>
        <a:KeyValuePairOfstringanyType>
          <c:key>Assignee</c:key>
          <c:value i:type=""a:EntityReference"">
            <a:Id>{2}</a:Id>
            <a:LogicalName>{3}</a:LogicalName>
            <a:Name i:nil=""true"" />
          </c:value>
        </a:KeyValuePairOfstringanyType>
      </a:Parameters>
      <a:RequestId i:nil=""true"" />
      <a:RequestName>Assign</a:RequestName>
      </request>
    </Execute>
  </soap:Body>
</soap:Envelope>";
        #endregion
    }
}
