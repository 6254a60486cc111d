/*
 * Holds shared static values. P is the common block of connection, OAuth, certificate, logging,
 * timeout, proxy and firewall input descriptors that the r methods of IIC and IIY append inside
 * their own rsb:info text.
 */
namespace duo150U
{
    /// <summary>
    /// Every member is static, so the class is only a holder for the values below.
    /// </summary>
    sealed class IIP
    {
        /// <summary>
        /// The empty constructor adds no state; code reads the static fields through the class
        /// name.
        /// </summary>
        public IIP()
        {
        }

        /// <summary>
        /// These fields are static but not readonly, so an assignment anywhere changes the value
        /// for every reader in the process.
        /// </summary>
        static public string i = "https://login.eloqua.com/id";
        static public string x = "2.0";
        static public string V = "2.0";
        static public string K = "1.0";
        /// <summary>
        /// P is a run of input elements with no wrapping element of its own, so it must be spliced
        /// between an opening rsb:info tag and its closing tag, as IIC.r and IIY.r do. IIv.r does
        /// not use it and writes its own proxy, firewall, timeout and logfile inputs instead, so a
        /// change here does not reach the delete descriptor.
        /// </summary>
        static public string P = "<input name='company'        desc='' /><input name='username'       desc='' /><input name='password'       desc='' /><input name='token'          desc='The OAuth token if OAuth is beign used.' /><input name='token_secret'   desc='The OAuth token secret if OAuth is beign used.'/><input name='client_id'      desc='The OAuth client id if OAuth is being used.'/><input name='client_secret'  desc='The OAuth client secret if OAuth is being used.'/><input name='usemanagedsecurityapi' desc='Is use managed Security API .' /><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thunbprint or the SHA1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The connector will log the exchange/transferred data to this file.'/><input name='verbosity'         desc='The detail level that the connector will use when logging the exchange/transferred data to the LogFile.'/><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>";
    }
}
