/*
 * Holds the client setup shared by the command classes. ApplyConnectionSettings copies
 * credentials, timeout, firewall, proxy, SSL, local interface, endpoint URL, project id and
 * indexed internalconfig values from the context onto an S3Client, mostly as strings passed to Wk
 * and mostly only for non-empty inputs. ApplyAccessPolicy maps a policy name to an integer passed
 * to b. ResolveContentType picks a MIME type from a path's extension and lets a comma-separated
 * extension map override it. Commands that use both call ApplyAccessPolicy first, and each command
 * calls ApplyConnectionSettings after x(bucket) and before its request call.
 */
using System;

namespace DynamoDbConnector
{
    internal class RequestConfigurator
    {

        /// <summary>
        /// MaxTransferredData, Charset, the secret and access keys, the timeout and the user agent
        /// are applied on every call; the firewall, proxy, SSL, URL, project and internalconfig
        /// settings depend on their inputs.
        /// </summary>
        internal static void ApplyConnectionSettings(RequestContext context, S3Client client)
        {
            client.Wk("MaxTransferredData=0");
            client.Wk("Charset=utf-8");
            client.Wb(context.Qc("secretkey"));
            client.W(context.Qc("accesskey"));
            // The timeout text is converted by NumberParser.ParseIntOrDefault before being passed
            // to Wj.
            client.Wj(NumberParser.ParseIntOrDefault(context.Qc("timeout")));
            String recordFile = context.Qc("recordtofile");
            if (!ConnectorUtils.IsNullOrEmpty(recordFile))
            {
                // The path is wrapped in double quotes inside the setting string: recordtofile
                // logs/r.txt becomes RecordToFile="logs/r.txt".
                client.Wk("RecordToFile=\"" + recordFile + "\"");
            }
            client.Wk("UserAgent=MelmeTro Data Provider Engine - www.melmetro.example");
            String firewallServer = context.Qc("firewall_server");
            // No firewall call is made unless firewall_server is non-empty, whatever firewall_type
            // says.
            if (!ConnectorUtils.IsNullOrEmpty(firewallServer))
            {
                client.l();
                // The type is lower-cased before comparing, so "SOCKS5" and "socks5" both give 3,
                // "tunnel" gives 1, "socks4" gives 2, and anything else, including "none", gives
                // 0.
                String firewallType = context.Qc("firewall_type").ToLower();
                if (firewallType.Equals("tunnel"))
                {
                    client.f(1);
                }
                else if (firewallType.Equals("socks4"))
                {
                    client.f(2);
                }
                else if (firewallType.Equals("socks5"))
                {
                    client.f(3);
                }
                else
                {
                    client.f(0);
                }
                // The host, port, user and password are passed only when g() returns non-zero, and
                // each one only if its own input is non-empty.
                if (client.g() != 0)
                {
                    if (!ConnectorUtils.IsNullOrEmpty(firewallServer))
                    {
                        client.k(firewallServer);
                    }
                    String firewallPort = context.Qc("firewall_port");
                    if (!ConnectorUtils.IsNullOrEmpty(firewallPort))
                    {
                        client.E(NumberParser.ParseIntOrDefault(firewallPort));
                    }
                    String firewallUser = context.Qc("firewall_user");
                    if (!ConnectorUtils.IsNullOrEmpty(firewallUser))
                    {
                        client.M(firewallUser);
                    }
                    String firewallPassword = context.Qc("firewall_password");
                    if (!ConnectorUtils.IsNullOrEmpty(firewallPassword))
                    {
                        client.O(firewallPassword);
                    }
                }
            }
            String proxyServer = context.Qc("proxy_server");
            // Proxy settings are applied only for a non-empty proxy_server; the port, user,
            // password and ProxyAuthorization string are each optional within that block.
            if (!ConnectorUtils.IsNullOrEmpty(proxyServer))
            {
                client.y();
                client.S(proxyServer);
                String proxyPort = context.Qc("proxy_port");
                if (!ConnectorUtils.IsNullOrEmpty(proxyPort))
                {
                    client.q(NumberParser.ParseIntOrDefault(proxyPort));
                }
                String proxyUser = context.Qc("proxy_user");
                if (!ConnectorUtils.IsNullOrEmpty(proxyUser))
                {
                    client.WW(proxyUser);
                }
                String proxyPassword = context.Qc("proxy_password");
                if (!ConnectorUtils.IsNullOrEmpty(proxyPassword))
                {
                    client.N(proxyPassword);
                }
                String proxyAuth = context.Qc("proxy_auth");
                if (!ConnectorUtils.IsNullOrEmpty(proxyAuth))
                {
                    client.Wk("ProxyAuthorization=" + proxyAuth);
                }
            }
            if (ConnectorUtils.O(context.Qc("usevirtualhosting"), false))
            {
                client.Wf(true);
            }
            // useSsl is computed once and used three times: for the SSL branch here, for the https
            // rewrite of a custom url, and for the scheme of the region endpoint.
            bool useSsl = ConnectorUtils.O(context.Qc("usessl"), false);
            String proxySslType = context.Qc("proxy_ssltype");
            // WT gets 3 with SSL and 2 without, but only when proxy_ssltype is empty; any
            // non-empty proxy_ssltype skips both calls.
            if (useSsl)
            {
                if (ConnectorUtils.IsNullOrEmpty(proxySslType))
                {
                    client.WT(3);
                }
                client.WA(useSsl);
                String serverCert = context.Qc("sslservercert");
                if (!ConnectorUtils.IsNullOrEmpty(serverCert))
                {
                    // "*" becomes AcceptAnyServerCert=true; any other non-empty value goes either
                    // to Wx unchanged or through ConnectorUtils.tg to WR, depending on
                    // ConnectorUtils.k.
                    if (serverCert.Equals("*"))
                    {
                        client.Wk("AcceptAnyServerCert=true");
                    }
                    else if (ConnectorUtils.k(serverCert))
                    {
                        client.Wx(serverCert);
                    }
                    else
                    {
                        client.WR(ConnectorUtils.tg(serverCert));
                    }
                }
            }
            else if (ConnectorUtils.IsNullOrEmpty(proxySslType))
            {
                client.WT(2);
            }
            if (ConnectorUtils.O(context.Qc("forcefipscompliance"), false))
            {
                client.Wk("UseFipsCompliantAPI=true");
            }
            String localHost = context.Qc("localhost");
            if (!ConnectorUtils.IsNullOrEmpty(localHost))
            {
                client.d(localHost);
            }
            String url = context.Qc("url");
            // A non-empty url replaces the region handling entirely, so region is ignored whenever
            // url is set.
            if (!ConnectorUtils.IsNullOrEmpty(url))
            {
                if (useSsl)
                {
                    if (url.StartsWith("http://"))
                    {
                        url = "https://" + url.Substring(7);
                    }
                    else
                    {
                        url = "https://" + url;
                    }
                }
                client.Wk("Url=" + url);
            }
            else
            {
                // The match ignores case, so "tokyo" gives ap-northeast-1, which goes after "s3-"
                // in the endpoint host, with the scheme taken from useSsl. NORTHERNVIRGINIA and
                // unrecognised names leave regionCode empty, and then no Url string is sent.
                String region = context.Qc("region");
                if (!ConnectorUtils.IsNullOrEmpty(region))
                {
                    String regionCode = "";
                    if (StringHelper.EqualsIgnoreCase(region, "NORTHERNVIRGINIA"))
                    {
                        regionCode = "";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "OREGON"))
                    {
                        regionCode = "us-west-2";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "NORTHERNCALIFORNIA"))
                    {
                        regionCode = "us-west-1";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "IRELAND"))
                    {
                        regionCode = "eu-west-1";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "SINGAPORE"))
                    {
                        regionCode = "ap-southeast-1";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "SYDNEY"))
                    {
                        regionCode = "ap-southeast-2";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "TOKYO"))
                    {
                        regionCode = "ap-northeast-1";
                    }
                    else if (StringHelper.EqualsIgnoreCase(region, "SAOPAULO"))
                    {
                        regionCode = "sa-east-1";
                    }

                    if (!ConnectorUtils.IsNullOrEmpty(regionCode))
                    {
                        if (useSsl)
                        {
                            url = "https://s3-" + regionCode + ".amazonaws.com";
                        }
                        else
                        {
                            url = "http://s3-" + regionCode + ".amazonaws.com";
                        }
                        client.Wk("Url=" + url);
                    }
                }
            }
            // The project id string is sent only when projectid is non-empty.
            String projectId = context.Qc("projectid");
            if (!ConnectorUtils.IsNullOrEmpty(projectId))
            {
                client.Wk("GSProjectId=" + projectId);
            }
            // Indexed internalconfig entries come last, so they are passed to Wk after every other
            // setting in this method. Each value is passed as-is, like the literal name=value
            // strings above, and the loop count comes from LL on LU().
            if (context.QJ("internalconfig") > 0)
            {
                int count = context.LU().LL("internalconfig");
                for (int index = 0; index < count; index++)
                {
                    client.Wk(context.QY("internalconfig", index));
                }
            }
        }
        
        /// <summary>
        /// Lower-cases accesspolicy and maps private to 0, publicread to 1, publicreadwrite to 2
        /// and authenticatedread to 3; a missing, empty or unrecognised value gives 4. Example:
        /// "PublicRead" becomes "publicread", so b(1) is called.
        /// </summary>
        internal static void ApplyAccessPolicy(RequestContext context, S3Client client)
        {
            String lower = context.Qc("accesspolicy");
            if (!ConnectorUtils.IsNullOrEmpty(lower))
            {
                lower = lower.ToLower();
            }
            else
            {
                lower = "";
            }
            if (lower.Equals("private"))
            {
                client.b(0);
            }
            else if (lower.Equals("publicread"))
            {
                client.b(1);
            }
            else if (lower.Equals("publicreadwrite"))
            {
                client.b(2);
            }
            else if (lower.Equals("authenticatedread"))
            {
                client.b(3);
            }
            else
            {
                client.b(4);
            }
        }
        
        /// <summary>
        /// Starts from binary/octet-stream and picks a type from the upper-cased extension, so
        /// .html and .HTM both give text/html and .jpeg gives image/jpeg. If extMap is non-empty,
        /// each entry from ConnectorUtils.x with at least two parts from StringHelper.P is tested.
        /// An entry matches when its first part, upper-cased, equals the extension, or when it is
        /// "*" or ".*". Later matches overwrite earlier ones, so the last matching entry wins. An
        /// entry whose parts are "*" and "text/csv" therefore gives text/csv for every path, unless
        /// a later entry also matches.
        /// </summary>
        internal static String ResolveContentType(String path, String extMap)
        {
            String extension = ConnectorUtils.b(path).ToUpper();
            String contentType = "binary/octet-stream";
            if (extension == null)
            {
                contentType = "binary/octet-stream";
            }
            else if (extension.Equals(".TXT"))
            {
                contentType = "text/plain";
            }
            else if (extension.Equals(".HTM") || extension.Equals(".HTML"))
            {
                contentType = "text/html";
            }
            else if (extension.Equals(".GIF"))
            {
                contentType = "image/gif";
            }
            else if (extension.Equals(".JPG") || extension.Equals(".JPEG"))
            {
                contentType = "image/jpeg";
            }
            else if (extension.Equals(".PNG"))
            {
                contentType = "image/png";
            }
            if (!ConnectorUtils.IsNullOrEmpty(extMap))
            {
                String[] mappings = ConnectorUtils.x(extMap, false, ",");
                int length = mappings.Length;
                for (int i = 0; i < length; i++)
                {
                    String mapping = mappings[i];
                    String[] parts = StringHelper.P(mapping, "=");
                    if (parts.Length >= 2 && (extension.Equals(parts[0].ToUpper()) || parts[0].Equals("*") || parts[0].Equals(".*")))
                    {
                        contentType = parts[1];
                    }
                }
            }
            return contentType;
        }
    }
}
