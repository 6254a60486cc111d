/*
 * Provides the shared connection setup and event handling for operations that run ABAP code
 * through the ESapABAPCode component. Connect must run first: it creates the component with this
 * object as its event sink, applies logging, network, firewall, proxy, SNC and pass-through
 * settings from the context inputs, and then connects by rfcurl, host or message server. While the
 * component works, FireError records the last error for the calling operation to read, and
 * FireStatus appends status lines to the log file. COMMON_INPUTS is a fragment of input
 * description for an operation's Info text.
 */
using System;
namespace MelmeTro.SapOps
{
	using MelmeTro;
	using Lookups;

	public class SapABAPCodeBase : SapBase, nsoftware.InERP.IESapABAPCodeEvents
	{
		/// <summary>
		/// Stays null until Connect runs, and each Connect call replaces it with a new component.
		/// </summary>
		protected internal nsoftware.InERP.ESapABAPCode SapABAPCode1  = null;
		/// <summary>
		/// Set by FireError and cleared at the start of each Connect, so the flag from an earlier
		/// run does not carry into the next one.
		/// </summary>
		protected internal bool hasError = false;
		protected internal int errorCode = 0;
		protected internal string errorMsg = "";
		protected internal string logFile = "";
		/// <summary>
		/// Starts at 1. FireStatus writes to the log only once this reaches 2.
		/// </summary>
		protected internal int verbosity = 1;
		/// <summary>
		/// Kept here because FireStatus receives no context of its own and must pass one to the log
		/// writer.
		/// </summary>
		protected internal RSBContext ctx = null;
		
		protected internal void  Connect(RSBContext ctx)
		{
			this.ctx = ctx;
			hasError = false;
			SapABAPCode1 = new nsoftware.InERP.ESapABAPCode(this);
			SapABAPCode1.config();
			
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("logfile")))
			{
				logFile = ctx.GetInput("logfile");
				// Performance logging turns on whenever a log file is named. Raw data logging also
				// needs a verbosity above 1, and an unparsable verbosity counts as 1 in this
				// check.
				SapABAPCode1.set("LogPerformanceData=true");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("verbosity")) && Conversions._parseInt(ctx.GetInput("verbosity"), 1) > 1)
					SapABAPCode1.set("LogRawData=True");
			}
			
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("verbosity")))
			{
				// Unlike the check above, this parse has no fallback value.
				verbosity = Conversions._parseInt(ctx.GetInput("verbosity"));
			}
			
			if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.__BUNDLEPATH)))
			{
				SapABAPCode1.setBundlePath(Conversions.getRequiredInput(ctx, InputNameConstants.__BUNDLEPATH, "sapops"));
			}
			
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("endiantype")))
			{
				// Only "little" (IntType 0) and "big" (IntType 1) are applied, in any letter case.
				// Any other value is ignored.
				if (ctx.GetInput("endiantype").ToLower().Equals("little"))
				{
					SapABAPCode1.set("IntType=0");
				}
				else if (ctx.GetInput("endiantype").ToLower().Equals("big"))
				{
					SapABAPCode1.set("IntType=1");
				}
			}
			
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("language")))
			{
				SapABAPCode1.setLanguage(ctx.GetInput("language"));
			}
			
			//Work Out Connection Type
			int connectionType = -1;
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("connectiontype")))
			{
				System.String connType = ctx.GetInput("connectiontype").ToUpper();
				if (connType.Equals("NETWEAVER"))
				{
					connectionType = 0;
				}
				else if (connType.Equals("CLASSIC"))
				{
					connectionType = 1;
				}
				else if (connType.Equals("CLASSIC_UNICODE"))
				{
					connectionType = 2;
				}
				else if (connType.Equals("SOAP"))
				{
					connectionType = 3;
				}
				else if (connType.Equals("JCO"))
				{
					connectionType = 4;
				}
				else
				{
					throw new OperationException("Could not understand connection type \"" + ctx.GetInput("connectiontype") + "\". Please enter either Netweaver, Classic, Classic_Unicode, Soap, or Jco as the connection type.");
				}
			}
			// Firewall and proxy settings are applied before the connect call at the end of this
			// method.
			CheckFirewall(ctx);
			CheckProxy(ctx);
			System.String recordToFile = ctx.GetInput("recordtofile");
			if (!Conversions.IsNullOrEmpty(recordToFile))
			{
				SapABAPCode1.set("RecordToFile=\"" + recordToFile + "\"");
				
			}
			
			if (ctx.GetInputCount(InputNameConstants.IN_OTHER) > 0)
			{
				
				// The loop runs once per "other" attribute on the input item, and each value is
				// passed to set unchanged as a configuration string.
				int otherCount = ctx.GetInputItem().GetAttrCount(InputNameConstants.IN_OTHER);
				for (int i = 0; i < otherCount; i++)
				{
					SapABAPCode1.set(ctx.GetInput(InputNameConstants.IN_OTHER,i));
				}
			}
		
			SapABAPCode1.setClient(ctx.GetInput("client"));
			SapABAPCode1.setUser(ctx.GetInput("user"));
			SapABAPCode1.setPassword(ctx.GetInput("password"));
			
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("destination")))
				SapABAPCode1.setDestination(ctx.GetInput("destination"));
			// A missing or unparsable systemNumber becomes 0.
			SapABAPCode1.setSystemNumber(Conversions._parseInt(ctx.GetInput("systemNumber"), 0));
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("gatewayHost")))
				SapABAPCode1.setGatewayHost(ctx.GetInput("gatewayHost"));
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("gatewayService")))
				SapABAPCode1.setGatewayService(ctx.GetInput("gatewayService"));
			
			//SNC
			bool isSnc = false;
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("sncmode")))
				isSnc = Conversions._parseBool(ctx.GetInput("sncmode"), false);
			if (isSnc)
			{
				// The flag is written through bool.ToString, so the setting reads SncMode="True".
				// The remaining SNC settings are applied only in SNC mode, and only when they are
				// given.
				SapABAPCode1.set("SncMode=\"" + isSnc + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncName")))
					SapABAPCode1.set("SncName=\"" + ctx.GetInput("SncName") + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncQop")))
					SapABAPCode1.set("SncQop=\"" + ctx.GetInput("SncQop") + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncPartnerName")))
					SapABAPCode1.set("SncPartnerName=\"" + ctx.GetInput("SncPartnerName") + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncLibPath")))
					SapABAPCode1.set("SncLibPath=\"" + ctx.GetInput("SncLibPath") + "\"");
			}
			
			System.String systemid = ctx.GetInput("systemid");
			if (!Conversions.IsNullOrEmpty(systemid))
				SapABAPCode1.set("SystemID=\"" + systemid + "\"");
			
			System.String group = ctx.GetInput("group");
			if (!Conversions.IsNullOrEmpty(group))
				SapABAPCode1.set("Group=\"" + group + "\"");
			// rfcurl takes precedence over host, and host over messageserver. The rfcurl path
			// always connects with code 3, the code that SOAP maps to above, whatever
			// connectiontype says. With none of the three inputs, the method throws.
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("rfcurl")))
			{
				SapABAPCode1.setRfcUrl(ctx.GetInput("rfcurl"));
				SapABAPCode1.connect(3);
			}
			else if (!Conversions.IsNullOrEmpty(ctx.GetInput("host")))
			{
				SapABAPCode1.setHost(ctx.GetInput("host"));
				if (connectionType >= 0) SapABAPCode1.connect(connectionType); else SapABAPCode1.connect();
			}
			else if (!Conversions.IsNullOrEmpty(ctx.GetInput("messageserver")))
			{
				SapABAPCode1.set("MessageServer=\"" + ctx.GetInput("messageserver") + "\"");
				if (connectionType >= 0) SapABAPCode1.connect(connectionType); else SapABAPCode1.connect();
			}
			else
			{
				throw new OperationException("The \"host\", \"messageserver\", or the \"rfcurl\" must be specified.");
			}
		}
		
		/// <summary>
		/// Automatic proxy detection takes precedence, and any explicit proxy server is then
		/// ignored. With neither input, no proxy setting is made.
		/// </summary>
		protected internal void  CheckProxy(RSBContext ctx)
		{
			bool proxyAutoDetect = Conversions._parseBool(ctx.GetInput(InputNameConstants.IN_PROXYAUTODETECT), false);
			
			if (proxyAutoDetect)
			{
				SapABAPCode1.set("RaiseProxyReadErrors=false");
				SapABAPCode1.set("ProxyAutoDetect=True");
			}
			else if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_PROXYSERVER)))
			{
				System.String proxyAuthScheme = ctx.GetInput(InputNameConstants.IN_PROXYAUTHSCHEME);
				// The scheme match is case-insensitive, and a name outside the five listed is
				// ignored without error.
				if (!Conversions.IsNullOrEmpty(proxyAuthScheme))
				{
					if (proxyAuthScheme.ToLower().Equals("basic"))
					{
						SapABAPCode1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_BASIC);
					}
					else if (proxyAuthScheme.ToLower().Equals("digest"))
					{
						SapABAPCode1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_DIGEST);
					}
					else if (proxyAuthScheme.ToLower().Equals("proprietary"))
					{
						SapABAPCode1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_PROPRIETARY);
					}
					else if (proxyAuthScheme.ToLower().Equals("none"))
					{
						SapABAPCode1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_NONE);
					}
					else if (proxyAuthScheme.ToLower().Equals("ntlm"))
					{
						SapABAPCode1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_NTLM);
					}
				}
				SapABAPCode1.set("ProxyServer=" + ctx.GetInput(InputNameConstants.IN_PROXYSERVER));
				SapABAPCode1.set("ProxyPort=" + ctx.GetInput(InputNameConstants.IN_PROXYPORT));
				if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_PROXYUSER)))
				{
					SapABAPCode1.set("ProxyUser=" + ctx.GetInput(InputNameConstants.IN_PROXYUSER));
					SapABAPCode1.set("ProxyPassword=" + ctx.GetInput(InputNameConstants.IN_PROXYPASSWORD));
				}
				if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_PROXYAUTHORIZATION)))
					SapABAPCode1.set("ProxyAuthorization=" + ctx.GetInput(InputNameConstants.IN_PROXYAUTHORIZATION));
			}
		}

		/// <summary>
		/// Firewall settings are applied only when a firewall host is given. An unrecognised
		/// firewall type is skipped, but the host and port are still set.
		/// </summary>
		protected internal void  CheckFirewall(RSBContext ctx)
		{
			if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_FIREWALLHOST)))
			{
				System.String fwType = ctx.GetInput(InputNameConstants.IN_FIREWALLTYPE);
				if (!Conversions.IsNullOrEmpty(fwType))
				{
					if (fwType.ToLower().Equals("none"))
					{
						SapABAPCode1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_NONE);
					}
					else if (fwType.ToLower().Equals("tunnel"))
					{
						SapABAPCode1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_TUNNEL);
					}
					else if (fwType.ToLower().Equals("socks4"))
					{
						SapABAPCode1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_SOCKS4);
					}
					else if (fwType.ToLower().Equals("socks5"))
					{
						SapABAPCode1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_SOCKS5);
					}
				}
				SapABAPCode1.set("FirewallHost=" + ctx.GetInput(InputNameConstants.IN_FIREWALLHOST));
				SapABAPCode1.set("FirewallPort=" + ctx.GetInput(InputNameConstants.IN_FIREWALLPORT));
				if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_FIREWALLUSER)))
				{
					SapABAPCode1.set("FirewallUser=" + ctx.GetInput(InputNameConstants.IN_FIREWALLUSER));
					SapABAPCode1.set("FirewallPassword=" + ctx.GetInput(InputNameConstants.IN_FIREWALLPASSWORD));
				}
			}
		}
		
		/// <summary>
		/// Records the error without throwing, so the calling operation decides how to report it. A
		/// later call overwrites the earlier code and message.
		/// </summary>
		public void  FireError(int errorCode, System.String description)
		{
			hasError = true;
			this.errorCode = errorCode;
			errorMsg = description;
		}

		public void  FireStatus(System.String message)
		{
			// Logging needs both a log file and a verbosity of at least 2. An RSBException from
			// the write is swallowed, so a failed log line never stops the operation.
			if (logFile != null && logFile.Length > 0 && verbosity >= 2)
			{
				try
				{
					System.String streamTime = Conversions.getTimeString(Conversions.getCurrTime(), Conversions.TIME_FORMAT);
					Conversions.WriteBits(ctx, "\r\n" + streamTime + "\t" + verbosity + "\t" + message + "\r\n", logFile, true);
				}
				catch (RSBException)
				{
				}
			}
		}

		/// <summary>
		/// Required by the component's event interface; these events are ignored.
		/// </summary>
		public void  FireTableRow(System.String tableName, byte[] rowData)
		{
		}

		public void  FireSSLServerAuthentication(byte[] arg0, System.String arg1, System.String arg2, System.String arg3, bool[] arg4)
		{
		}

		public void  FireSSLStatus(System.String arg0)
		{
		}
		
		/// <summary>
		/// Appended into an operation's Info description alongside the connection inputs.
		/// </summary>
		public static System.String COMMON_INPUTS = "<input name='codepage' desc='The system code page used for Unicode to Multibyte translations.' default='utf-8' />";
	}
}
