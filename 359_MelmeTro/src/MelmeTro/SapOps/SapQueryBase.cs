/*
 * Provides the shared connection setup, constants and event handling for operations that query SAP
 * through the ESapQuery component. Connect must run before any query: it creates the component
 * with this object as its event sink, reads logging, charset, network, firewall, proxy, SNC and
 * pass-through settings from the context inputs, and connects by rfcurl, host or message server,
 * in that order of preference. Errors the component raises through FireError are stored for the
 * calling operation, and FireStatus appends status lines to the log file. GetType turns a numeric
 * field type into a readable name.
 */
namespace MelmeTro.SapOps
{
	using System;
	using Lookups;
	
	public class SapQueryBase:SapBase, nsoftware.InERP.IESapQueryEvents
	{
		/// <summary>
		/// Stays null until Connect runs, and each Connect call replaces it with a new component.
		/// </summary>
		protected internal nsoftware.InERP.ESapQuery SapQuery1 = null;
		
		/// <summary>
		/// Set by FireError and reset to false at the start of each Connect.
		/// </summary>
		protected internal bool hasError = false;
		protected internal int errorCode = 0;
		protected internal System.String errorMsg = "";
		
		protected internal System.String logFile = "";
		protected internal int verbosity = 1;
		/// <summary>
		/// Filled from the charset input in Connect, and left empty when that input is blank.
		/// </summary>
		protected internal System.String charset = "";
		/// <summary>
		/// Kept here because FireStatus receives no context argument and must pass one to the log
		/// writer.
		/// </summary>
		protected internal RSBContext ctx = null;
		
        public SapQueryBase() :base()
        {
        }
        /// <summary>
        /// Numeric codes 0 to 9 for range comparison options, numbered in the order they are
        /// declared.
        /// </summary>
        public const int RANGE_OPTION_EQUALS = 0;
		public const int RANGE_OPTION_NOT_EQUALS = 1;
		public const int RANGE_OPTION_GREATER_THAN = 2;
		public const int RANGE_OPTION_LESS_THAN = 3;
		public const int RANGE_OPTION_GREATER_THAN_OR_EQUAL_TO = 4;
		public const int RANGE_OPTION_LESS_THAN_OR_EQUAL_TO = 5;
		public const int RANGE_OPTION_BETWEEN = 6;
		public const int RANGE_OPTION_NOT_BETWEEN = 7;
		public const int RANGE_OPTION_MATCHES_PATTERN = 8;
		public const int RANGE_OPTION_NOT_MATCHES_PATTERN = 9;
		
		//Sign
		public const int SIGN_INCLUDE = 0;
		public const int SIGN_EXCLUDE = 1;
		
		protected internal void  Connect(RSBContext ctx)
		{
			this.ctx = ctx;
			hasError = false;
			SapQuery1 = new nsoftware.InERP.ESapQuery(this);
			SapQuery1.config();
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("logfile")))
			{
				logFile = ctx.GetInput("logfile");
				SapQuery1.set("LogPerformanceData=true");
				// Raw data logging needs a log file and a verbosity above 1. An unparsable
				// verbosity counts as 1 for this check.
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("verbosity")) && Conversions._parseInt(ctx.GetInput("verbosity"), 1) > 1)
					SapQuery1.set("LogRawData=True");
			}
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("verbosity")))
			{
				// This parse has no fallback value, and its result decides whether FireStatus
				// writes anything.
				verbosity = Conversions._parseInt(ctx.GetInput("verbosity"));
			}
			if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.__BUNDLEPATH)))
			{
				SapQuery1.setBundlePath(Conversions.getRequiredInput(ctx, InputNameConstants.__BUNDLEPATH, "sapops"));
			}
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("charset")))
			{
				charset = ctx.GetInput("charset");
			}
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("endiantype")))
			{
				// Matching ignores letter case: "little" sets IntType 0 and "big" sets IntType 1,
				// while any other value changes nothing.
				if (ctx.GetInput("endiantype").ToLower().Equals("little"))
				{
					SapQuery1.set("IntType=0");
				}
				else if (ctx.GetInput("endiantype").ToLower().Equals("big"))
				{
					SapQuery1.set("IntType=1");
				}
			}

			if (!Conversions.IsNullOrEmpty(ctx.GetInput("language")))
			{
				SapQuery1.setLanguage(ctx.GetInput("language"));
			}
			
			// A value of -1 means no connectiontype was given, so the parameterless connect is
			// used. Names map case-insensitively to codes (for example, "classic_unicode" becomes
			// 2), and an unknown name throws before any connection attempt.
			int connTypeCode = -1;
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("connectiontype")))
			{
				System.String connType = ctx.GetInput("connectiontype").ToUpper();
				if (connType.Equals("NETWEAVER"))
				{
					connTypeCode = 0;
				}
				else if (connType.Equals("CLASSIC"))
				{
					connTypeCode = 1;
				}
				else if (connType.Equals("CLASSIC_UNICODE"))
				{
					connTypeCode = 2;
				}
				else if (connType.Equals("SOAP"))
				{
					connTypeCode = 3;
				}
				else if (connType.Equals("JCO"))
				{
					connTypeCode = 4;
				}
				else
				{
					throw new OperationException("Could not understand connection type \"" + ctx.GetInput("connectiontype") + "\". Please enter either Netweaver, Classic, Classic_Unicode, Soap, or Jco as the connection type.");
				}
			}
			
			// Firewall and proxy settings must be applied before the connect calls below.
			CheckFirewall(ctx);
			CheckProxy(ctx);
			
			System.String recordToFile = ctx.GetInput("recordtofile");
			if (!Conversions.IsNullOrEmpty(recordToFile))
			{
				SapQuery1.set("RecordToFile=\"" + recordToFile + "\"");
			}
			
			if (ctx.GetInputCount(InputNameConstants.IN_OTHER) > 0)
			{
				// The count comes from the input item's "other" attributes, and each value is
				// passed straight to set as a configuration string.
				int otherCount = ctx.GetInputItem().GetAttrCount(InputNameConstants.IN_OTHER);
				for (int i = 0; i < otherCount; i++)
				{
					SapQuery1.set(ctx.GetInput(InputNameConstants.IN_OTHER,i));
				}
			}
			SapQuery1.setClient(ctx.GetInput("client"));
			SapQuery1.setUser(ctx.GetInput("user"));
			SapQuery1.setPassword(ctx.GetInput("password"));
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("destination")))
				SapQuery1.setDestination(ctx.GetInput("destination"));
			// A missing or unparsable systemNumber becomes 0.
			SapQuery1.setSystemNumber(Conversions._parseInt(ctx.GetInput("systemNumber"), 0));
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("gatewayHost")))
				SapQuery1.setGatewayHost(ctx.GetInput("gatewayHost"));
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("gatewayService")))
				SapQuery1.setGatewayService(ctx.GetInput("gatewayService"));

			//SNC
			bool isSnc = false;
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("sncmode")))
				isSnc = Conversions._parseBool(ctx.GetInput("sncmode"), false);
			
			if (isSnc)
			{
				// bool.ToString makes this setting read SncMode="True". The other SNC settings
				// apply only in SNC mode, and only when they are given.
				SapQuery1.set("SncMode=\"" + isSnc + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncName")))
					SapQuery1.set("SncName=\"" + ctx.GetInput("SncName") + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncQop")))
					SapQuery1.set("SncQop=\"" + ctx.GetInput("SncQop") + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncPartnerName")))
					SapQuery1.set("SncPartnerName=\"" + ctx.GetInput("SncPartnerName") + "\"");
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("SncLibPath")))
					SapQuery1.set("SncLibPath=\"" + ctx.GetInput("SncLibPath") + "\"");
			}
			
			System.String systemid = ctx.GetInput("systemid");
			if (!Conversions.IsNullOrEmpty(systemid))
				SapQuery1.set("SystemID=\"" + systemid + "\"");
			
			System.String group = ctx.GetInput("group");
			if (!Conversions.IsNullOrEmpty(group))
				SapQuery1.set("Group=\"" + group + "\"");
			// rfcurl takes precedence over host, and host over messageserver. The rfcurl path
			// connects with code 3, the SOAP code above, regardless of connectiontype. With none
			// of the three inputs, the method throws.
			if (!Conversions.IsNullOrEmpty(ctx.GetInput("rfcurl")))
			{
				SapQuery1.setRfcUrl(ctx.GetInput("rfcurl"));
				SapQuery1.connect(3);
			}
			else if (!Conversions.IsNullOrEmpty(ctx.GetInput("host")))
			{
				SapQuery1.setHost(ctx.GetInput("host"));
				if (connTypeCode >= 0)
					SapQuery1.connect(connTypeCode);
				else
					SapQuery1.connect();
			}
			else if (!Conversions.IsNullOrEmpty(ctx.GetInput("messageserver")))
			{
				SapQuery1.set("MessageServer=\"" + ctx.GetInput("messageserver") + "\"");
				if (connTypeCode >= 0)
					SapQuery1.connect(connTypeCode);
				else
					SapQuery1.connect();
			}
			else
			{
				throw new OperationException("The \"host\", \"messageserver\", or the \"rfcurl\" must be specified.");
			}
		}
		
		protected internal void  CheckProxy(RSBContext ctx)
		{
			// A blank or unparsable autodetect input counts as false.
			bool proxyAutoDetect = Conversions._parseBool(ctx.GetInput(InputNameConstants.IN_PROXYAUTODETECT), false);
			
			// Autodetect takes precedence and leaves any explicit proxy server input unused.
			if (proxyAutoDetect)
			{
				SapQuery1.set("RaiseProxyReadErrors=false");
				SapQuery1.set("ProxyAutoDetect=True");
			}
			else if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_PROXYSERVER)))
			{
				System.String proxyAuthScheme = ctx.GetInput(InputNameConstants.IN_PROXYAUTHSCHEME);
				// Unrecognised scheme names are ignored, and the server and port are set either
				// way.
				if (!Conversions.IsNullOrEmpty(proxyAuthScheme))
				{
					if (proxyAuthScheme.ToLower().Equals("basic"))
					{
						SapQuery1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_BASIC);
					}
					else if (proxyAuthScheme.ToLower().Equals("digest"))
					{
						SapQuery1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_DIGEST);
					}
					else if (proxyAuthScheme.ToLower().Equals("proprietary"))
					{
						SapQuery1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_PROPRIETARY);
					}
					else if (proxyAuthScheme.ToLower().Equals("none"))
					{
						SapQuery1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_NONE);
					}
					else if (proxyAuthScheme.ToLower().Equals("ntlm"))
					{
						SapQuery1.set("ProxyAuthScheme=" + InputNameConstants.PROXYAUTHSCHEME_NTLM);
					}
				}
				SapQuery1.set("ProxyServer=" + ctx.GetInput(InputNameConstants.IN_PROXYSERVER));
				SapQuery1.set("ProxyPort=" + ctx.GetInput(InputNameConstants.IN_PROXYPORT));
				// The password is applied only together with a user name.
				if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_PROXYUSER)))
				{
					SapQuery1.set("ProxyUser=" + ctx.GetInput(InputNameConstants.IN_PROXYUSER));
					SapQuery1.set("ProxyPassword=" + ctx.GetInput(InputNameConstants.IN_PROXYPASSWORD));
				}
				if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_PROXYAUTHORIZATION)))
					SapQuery1.set("ProxyAuthorization=" + ctx.GetInput(InputNameConstants.IN_PROXYAUTHORIZATION));
			}
		}
		
		protected internal void  CheckFirewall(RSBContext ctx)
		{
			// Nothing is configured unless a firewall host is given. An unrecognised firewall type
			// is skipped, while the host, port and credentials are still applied.
			if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_FIREWALLHOST)))
			{
				System.String fwType = ctx.GetInput(InputNameConstants.IN_FIREWALLTYPE);
				if (!Conversions.IsNullOrEmpty(fwType))
				{
					if (fwType.ToLower().Equals("none"))
					{
						SapQuery1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_NONE);
					}
					else if (fwType.ToLower().Equals("tunnel"))
					{
						SapQuery1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_TUNNEL);
					}
					else if (fwType.ToLower().Equals("socks4"))
					{
						SapQuery1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_SOCKS4);
					}
					else if (fwType.ToLower().Equals("socks5"))
					{
						SapQuery1.set("FirewallType=" + InputNameConstants.FIREWALLTYPE_SOCKS5);
					}
				}
				SapQuery1.set("FirewallHost=" + ctx.GetInput(InputNameConstants.IN_FIREWALLHOST));
				SapQuery1.set("FirewallPort=" + ctx.GetInput(InputNameConstants.IN_FIREWALLPORT));
				if (!Conversions.IsNullOrEmpty(ctx.GetInput(InputNameConstants.IN_FIREWALLUSER)))
				{
					SapQuery1.set("FirewallUser=" + ctx.GetInput(InputNameConstants.IN_FIREWALLUSER));
					SapQuery1.set("FirewallPassword=" + ctx.GetInput(InputNameConstants.IN_FIREWALLPASSWORD));
				}
			}
		}
		
		/// <summary>
		/// Maps a numeric field type code to its name through an if-else chain. For example, 8
		/// gives "Integer" and 29 gives "String", while an unlisted code such as 11 returns an
		/// empty string.
		/// </summary>
		protected internal System.String GetType(int fieldTypeInt)
		{
			System.String fieldType = "";
			
			if (fieldTypeInt == 4)
			{
				fieldType = "Binary";
			}
			else if (fieldTypeInt == 0)
			{
				fieldType = "Characters";
			}
			else if (fieldTypeInt == 1)
			{
				fieldType = "Date";
			}
			else if (fieldTypeInt == 23)
			{
				fieldType = "DecF16";
			}
			else if (fieldTypeInt == 24)
			{
				fieldType = "DecF34";
			}
			else if (fieldTypeInt == 7)
			{
				fieldType = "Float";
			}
			else if (fieldTypeInt == 10)
			{
				fieldType = "Int1";
			}
			else if (fieldTypeInt == 9)
			{
				fieldType = "Int2";
			}
			else if (fieldTypeInt == 8)
			{
				fieldType = "Integer";
			}
			else if (fieldTypeInt == 14)
			{
				fieldType = "Null";
			}
			else if (fieldTypeInt == 6)
			{
				fieldType = "Number";
			}
			else if (fieldTypeInt == 2)
			{
				fieldType = "PackedDecimal";
			}
			else if (fieldTypeInt == 29)
			{
				fieldType = "String";
			}
			else if (fieldTypeInt == 17)
			{
				fieldType = "Structure";
			}
			else if (fieldTypeInt == 5)
			{
				fieldType = "Table";
			}
			else if (fieldTypeInt == 3)
			{
				fieldType = "Time";
			}
			else if (fieldTypeInt == 28)
			{
				fieldType = "XMLData";
			}
			else if (fieldTypeInt == 30)
			{
				fieldType = "XString";
			}

			// An unmatched code stays empty, so callers receive "" instead of an exception.
			return fieldType;
		}

		/// <summary>
		/// Stores the error instead of throwing, and the latest call wins. Connect clears only
		/// hasError, not the old code or message.
		/// </summary>
		public void  FireError(int errorCode, System.String description)
		{
			hasError = true;
			this.errorCode = errorCode;
			errorMsg = description;
		}

		public void  FireStatus(System.String message)
		{
			// Writes only when there is a log file and the verbosity is at least 2. Each entry
			// carries the time, the verbosity and the message, and an RSBException from the write
			// is ignored.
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
		/// These handlers do nothing; they exist to satisfy the component's event interface.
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
		/// Describes the charset input that Connect reads, for inclusion in an operation's Info
		/// text.
		/// </summary>
		public static System.String COMMON_INPUTS = "<input name='charset' desc='The system code page used for Unicode to Multibyte translations. For example, utf-8.' />";
	}
}
