/*
 * Copies the connection options from a request context onto an SqsClient; every queue operation
 * here calls it right after creating its client. Credentials and timeout come first. Then come the
 * optional record file, firewall and proxy settings. Last come any internalconfig entries, each
 * passed to kG in the order given.
 */
using System;
using System.Data.Common;

namespace DynamoDbConnector {
	internal sealed class ConnectionConfigurer {
		
		/// <summary>
		/// Sets common parameters common to all operations regarding Amazon SQS. 
		/// </summary>
		/// <param name="context"></param>
		/// <param name="client"></param>
		public static void ApplyConnectionSettings(RequestContext context, SqsClient client) {
			client.kG("MaxTransferredData=0");
			client.v(context.Qc("accesskey"));
			client.kl(context.Qc("secretkey"));
			// The timeout input is parsed with ParseInt and cast to int; the descriptors give it a
			// default of 60.
			client.ky((int)NumberParser.ParseInt(context.Qc("timeout")));

			string recordstofilename = context.Qc("recordtofile");

			if (!ConnectorUtils.IsNullOrEmpty(recordstofilename)) {
				client.kG("RecordToFile=\"" + recordstofilename + "\"");
			}

			client.kG("UserAgent=MelmeTro Data Provider Engine - www.melmetro.com");

			if (!ConnectorUtils.IsNullOrEmpty(context.Qc("firewall_server"))) {
				client.P();
				// Lower-casing makes the match case-insensitive: TUNNEL gives 1, SOCKS4 2, SOCKS5
				// 3, and any other text, NONE included, gives 0.
				string firewalltype = context.Qc("firewall_type").ToLower();
				if (firewalltype.Equals("tunnel")) {
					client.k(1);
				} else if (firewalltype.Equals("socks4")) {
					client.k(2);
				} else if (firewalltype.Equals("socks5")) {
					client.k(3);
				} else {
					client.k(0);
				}

				// Server, port, user and password are applied only when N() returns nonzero, and
				// each one only if its own input is non-empty.
				if (client.N() != 0) {
					string firewallserver = context.Qc("firewall_server");
					if (!ConnectorUtils.IsNullOrEmpty(firewallserver)) {
						client.R(firewallserver);
					}
					string firewallport = context.Qc("firewall_port");
					if (!ConnectorUtils.IsNullOrEmpty(firewallport)) {
						client.y(NumberParser.ParseIntOrDefault(firewallport));
					}
					string firewalluser = context.Qc("firewall_user");
					if (!ConnectorUtils.IsNullOrEmpty(firewalluser)) {
						client.I(firewalluser);
					}
					string firewallpassword = context.Qc("firewall_password");
					if (!ConnectorUtils.IsNullOrEmpty(firewallpassword)) {
						client.l(firewallpassword);
					}
				}
			}

			// Proxy settings are applied only when proxy_server is given; port, user and password
			// are each optional on top of it.
			if (!ConnectorUtils.IsNullOrEmpty(context.Qc("proxy_server"))) {
				client.b();
				client.kU(context.Qc("proxy_server"));

				string proxyport = context.Qc("proxy_port");
				if (!ConnectorUtils.IsNullOrEmpty(proxyport)) {
					client.kk(NumberParser.ParseIntOrDefault(proxyport));
				}


				string proxyuser = context.Qc("proxy_user");
				if (!ConnectorUtils.IsNullOrEmpty(proxyuser)) {
					client.kR(proxyuser);
				}

				string proxypassword = context.Qc("proxy_password");
				if (!ConnectorUtils.IsNullOrEmpty(proxypassword)) {
					client.kv(proxypassword);
				}
			}

			// These entries go last, after every other setting this method makes, and keep their
			// given order.
			if (context.QJ("internalconfig") > 0) {
				int size = context.LU().LL("internalconfig");
				for (int i = 0; i < size; i++) {
					client.kG(context.QY("internalconfig", i));
				}
			}
		}
	} 
}
