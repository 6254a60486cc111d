/*
 * Shared base for DynamoDB commands. ConfigureRequest passes the context's access key, secret key,
 * timeout, signing settings, region, endpoint, logging, firewall, proxy and internalconfig entries
 * to an HttpClientRequest, and stores region, domain, url, logFile and verbosity in fields.
 * Subclasses read those fields only after calling it, as BatchWriteCommand does before it logs and
 * sends to url. SendJsonMessage, StripQuotes and LogRequest are small helpers for reading error
 * replies, trimming quoted values and writing to the log file.
 */
using System.Data.SqlTypes;
using System.Data.Common;
using System;

namespace DynamoDbConnector
{
    internal class DynamoDbConfigurator
    {
		// Helper definition used for providing region specification on DynamoDB functions.
		public static string RegionInputXml =  
			"<input name=region desc='The region setting of Amazon DynamoDb.' source=dynamodb_region values='NORTHERNVIRGINIA,OREGON,NORTHERNCALIFORNIA,IRELAND,SINGAPORE,SYDNEY,TOKYO,SAOPAULO' default='NORTHERNVIRGINIA'/>";

		/// <summary>
		/// A url set through this input replaces the address ConfigureRequest would otherwise build
		/// from region and domain.
		/// </summary>
		public static string UrlInputXml =  
            "<input name=url desc='The url to submit requests to. If not set, the value will be calculated based on the domain and region.'/>";
                                                                                                                                              

		// Helper function used for configuring The HTTP Transport on requests.
		protected internal void ConfigureRequest(ConnectorContext ctx, HttpClientRequest request)
		{
            request.rw("MaxTransferredData=0");  
		    request.S(ctx.Qc("accesskey"));
			request.rA(ctx.Qc("secretkey"));
			request.rS(IntParser.b(ctx.Qc("timeout")));
			// This version matches the one named in the BatchWriteItem target header.
			request.C("2012-08-10");
			request.rw("SignatureVersion=4");                                                         
			request.rw("ServiceName=dynamodb");
			
			domain = ApiHelper.yb(ctx.Qc("domain"));
			
			// Each region name is compared with StringUtil.C and mapped to its code, so OREGON
			// becomes us-west-2. A name matching none of the eight, or an input for which yP
			// returns true, leaves region at its current value, which starts as us-east-1.
			string regionRef = ctx.Qc("region");
			bool regionFlag;
			regionFlag = ApiHelper.yP(regionRef);
			if (!regionFlag)
			{
				regionFlag = !StringUtil.C(regionRef,"NORTHERNVIRGINIA");
				if (!regionFlag)
				{
					region = "us-east-1";
				} else {
					regionFlag = !StringUtil.C(regionRef,"OREGON");
					if (!regionFlag)
					{
						region = "us-west-2";
					} else {
						regionFlag = !StringUtil.C(regionRef,"NORTHERNCALIFORNIA");
						if (!regionFlag)
						{
							region = "us-west-1";
						} else {
							regionFlag = !StringUtil.C(regionRef,"IRELAND");
							if (!regionFlag)
							{
								region = "eu-west-1";
							} else {
								regionFlag = !StringUtil.C(regionRef,"SINGAPORE");
								if (!regionFlag)
								{
									region = "ap-southeast-1";
								} else {
									regionFlag = !StringUtil.C(regionRef,"SYDNEY");
									if (!regionFlag)
									{
										region = "ap-southeast-2";
									} else {
										regionFlag = !StringUtil.C(regionRef,"TOKYO");
										if (!regionFlag)
										{
											region = "ap-northeast-1";
										} else {
											regionFlag = !StringUtil.C(regionRef,"SAOPAULO");
											if (!regionFlag)
											{
												region = "sa-east-1";
											}
										}
									}
								}
							}
						}
					}	
				}
			}
			request.rw("Region=" + region);

            string endPoint = ctx.Qc("url");
            bool urlFlag = ApiHelper.yP(endPoint);
            if (!urlFlag)
            {
                url = endPoint;
                urlFlag = url.IndexOf("http://") != -1 || url.IndexOf("https://") != -1;
                if (!urlFlag)
                {
                    url = "http://" + url;
                }
            }
            else
            {
                url = "https://dynamodb." + region + "." + domain;
            }
            request.j("application/x-amz-json-1.0");

			logFile = ctx.Qc("logfile");
			bool flag;
			// verbosity is parsed with yc only when the input is set; otherwise it stays at its
			// current value, starting at 0, which keeps the level-3 request and response logging
			// in BatchWriteCommand off.
			flag = ApiHelper.yP(ctx.Qc("verbosity"));
			if  (!flag)
			{
				verbosity = ApiHelper.yc(ctx.Qc("verbosity"));
			}
			
            string recordToFile = ctx.Qc("recordtofile");
			flag = ApiHelper.yP(recordToFile);
			if (!flag)
			{
				request.rw("RecordToFile=\"" + recordToFile+"\"");
			}
			
			request.rw("UserAgent=MelmeTro Data Provider Engine - www.melmetro.com"); 
			
			// Install the firewall/proxy to the request stack. 
			flag = ApiHelper.yP(ctx.Qc("firewall_server"));
			if (!flag)
			{
				// firewall_type is lower-cased before comparison, so TUNNEL and tunnel both map to
				// 1; socks4 maps to 2, socks5 to 3 and any other value to 0. The server, port,
				// user and password are applied only when request.S() then returns nonzero.
				request.N();
				string firewallType = ctx.Qc("firewall_type").ToLower();
				flag = !firewallType.Equals("tunnel");
				if (!flag)
				{
					request.P(1);
				} else {
					flag = !firewallType.Equals("socks4");
					if (!flag)
					{
						request.P(2);
					} else {
						flag = !firewallType.Equals("socks5");
						if (!flag)
						{
							request.P(3);
						} else {
							request.P(0);
						}
					}
				}
				flag = request.S() == 0;
				if (!flag)
				{
					string firewallServer = ctx.Qc("firewall_server");
					flag = ApiHelper.yP(firewallServer);
					if (!flag)
					{
						request.g(firewallServer);
					}
					string firewallPort = ctx.Qc("firewall_port");
					flag = ApiHelper.yP(firewallPort);
					if (!flag)
					{
						request.k(IntParser.b(firewallPort));
					}
					string firewallUser = ctx.Qc("firewall_user");
					flag = ApiHelper.yP(firewallUser);
					if (!flag)
					{
						request.N(firewallUser);
					}
					
					string firewallPassword = ctx.Qc("firewall_password");
					flag = ApiHelper.yP(firewallPassword);
					if (!flag)
					{
						request.E(firewallPassword);
					}
				}
			}
			
			// Proxy server settings are configured when they are set.
			flag = ApiHelper.yP(ctx.Qc("proxy_server"));
			if (!flag)
			{
				request.j();
				request.rh(ctx.Qc("proxy_server")); 
				
				string proxyPort = ctx.Qc("proxy_port");
				flag = ApiHelper.yP(proxyPort);
				if (!flag)
				{
					request.Z(IntParser.b(proxyPort));
				}
				
				string proxyUser = ctx.Qc("proxy_user");
				flag = ApiHelper.yP(proxyUser);
				if (!flag)
				{
					request.rr(proxyUser);
				}
				
				string proxyPassword = ctx.Qc("proxy_password");
				flag = ApiHelper.yP(proxyPassword);
				if (!flag)
				{
					request.u(proxyPassword);
				}
				
				string proxyAuth = ctx.Qc("proxy_auth");
				flag = ApiHelper.yP(proxyAuth);
				if (!flag)
				{
					request.rw("ProxyAuthorization=" + proxyAuth);
				}
			}
			
			// Every internalconfig entry is passed to rw in order, after the settings above and
			// before the three fixed settings that follow.
			flag = ctx.QJ("internalconfig") <= 0;
			if (!flag)
			{
				int count = ctx.LU().LL("internalconfig"); 
				for (int i = 0; i < count; i++) {
					request.rw(ctx.QY("internalconfig",i)); 
				}  
			} 
			
			request.rw("SynchronizeEvents=false"); 
			request.rw("SSLIncludeCertChain=True"); 
			
			// UseManagedSecurityAPI is set to true only when ApiHelper.O returns true for the
			// input, with false passed as the fallback; every other case sets it to false.
			flag= !ApiHelper.O(ctx.Qc("UseManagedSecurityAPI"),false);
			if (!flag)
			{
				request.rw("UseManagedSecurityAPI=true");
			} else {
				request.rw("UseManagedSecurityAPI=false");
			}

		}
		
		/// <summary>
		/// Returns what parser.M() yields after W(json) and j("/json/message"), or "" if any of
		/// those calls throws, since every exception is swallowed; BatchWriteCommand tests this
		/// result to choose its error text.
		/// </summary>
		public string SendJsonMessage(string json)  {
			//Parse the response if Exception from server occur.
			string message = "";
			try {
				ResponseParser parser = new ResponseParser();
				parser.W(json);
				parser.j("/json/message");
				message = parser.M();
			} catch (System.Exception){
				
			}
			return message;
		}
		
		/// <summary>
		/// Removes the outer quotes only when the value both starts and ends with one; the Length
		/// &gt; 1 test keeps a lone quote character unchanged, since both checks would hold for it.
		/// </summary>
		public string StripQuotes(string value)
		{
			string result;
			bool flag = !(value.StartsWith("\"") && value.EndsWith("\"") && value.Length > 1);
			if (!flag)
			{
				result = StringUtil.P(value,1,value.Length-1);
			} else {
				result = value;
			}
			return result;
		}
		
		/// <summary>
		/// Writes nothing when yP returns true for the file name; otherwise passes 2 and the title
		/// in brackets followed by the text, so title REQUEST yields [REQUEST] then the text.
		/// </summary>
		public void LogRequest(ConnectorContext ctx, string title, string text, string file)
		{
		    bool flag;
			flag = ApiHelper.yP(file);
			if (!flag)
			{
				LogManager.M(file).k(2,"["+title+"]"+text);
			}
		}

		// Request settings resolved from the inputs.
		protected internal string region = "us-east-1";
		protected internal string domain = "";
		protected internal string url = "";
		protected internal string logFile = "";
		protected internal int verbosity = 0;
	}
}
