using Microsoft.Win32;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings for MCC.
	/// </summary>
	public class MCC
	{
		private static string c_ENCGUID = "00000000-0000-0000-0000-000000000000";

		private const string c_MCC_REGISTRY_SUBKEY = @"MCC";
		private const string c_CaseNumberSubjectTag = @"CaseNumberSubjectTag";
		private const string c_TicketNumberSubjectTag = @"TicketNumberSubjectTag";
		private const string c_PublicFolderRoot = @"PublicFolderRoot";
		private const string c_EXCHANGEUSERNAME = @"ExchangeAcctID";
		private const string c_EXCHANGEPASSWORD = @"ExchangeAcctCode";
		private const string c_ConfigureOutlook = @"ConfigureOutlook";
		private static CryptoProvider m_cryptoProvider;

		public static CryptoProvider CryptoProviderInstance
		{
			get
			{
				if (m_cryptoProvider == null)
				{
					m_cryptoProvider = new CryptoProvider(c_ENCGUID);
				}
				return m_cryptoProvider;
			}
		}

		/// <summary>
		/// Gets or sets whether to use the Outlook.
		/// </summary>
		public static bool ConfigureOutlook
		{
			get
			{
				using (RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY))
				{
					bool status;
					return bool.TryParse((key == null) ? @"false" : (string)key.GetValue(c_ConfigureOutlook, @"false"), out status) && status;
				}
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				key.SetValue(c_ConfigureOutlook, value);
			}
		}

		/// <summary>
		/// Gets or sets the username/email for the account that is used to access messages in a public Exchange folder mailbox.
		/// </summary>
		public static string ExchangeUsername
		{
			get
			{
				string userName = string.Empty;
				try
				{
					RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
					userName = (string)key.GetValue(c_EXCHANGEUSERNAME, string.Empty);
				}
				catch
				{
					Logger.Log(Level.Error, @"no exchange username present");
				}
				return userName;
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				key.SetValue(c_EXCHANGEUSERNAME, value);
			}
		}

		/// <summary>
		/// Gets or sets the unique portion of the subject text that is used to extract the case number for an email message
		/// </summary>
		public static string CaseNumberSubjectTag
		{
			get
			{
				RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				return (key == null) ? @"pfCase" : (string)key.GetValue(c_CaseNumberSubjectTag, @"pfCase");
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				key.SetValue(c_CaseNumberSubjectTag, value);
			}
		}

		/// <summary>
		/// Gets or sets the unique portion of the subject text that is used to extract the ticket number for an email message
		/// </summary>
		public static string TicketNumberSubjectTag
		{
			get
			{
				RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				return (key == null) ? @"pfTicket" : (string)key.GetValue(c_TicketNumberSubjectTag, @"pfTicket");
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				key.SetValue(c_TicketNumberSubjectTag, value);
			}
		}

		/// <summary>
		/// Gets or sets the exchange folder where all incidents are created
		/// </summary>
		public static string PublicFolderRoot
		{
			get
			{
				RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				return (key == null) ? string.Empty : (string)key.GetValue(c_PublicFolderRoot, string.Empty);
			}
			set
			{
				RegistryKey key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_MCC_REGISTRY_SUBKEY);
				key.SetValue(c_PublicFolderRoot, value);
			}
		}
	}
}
