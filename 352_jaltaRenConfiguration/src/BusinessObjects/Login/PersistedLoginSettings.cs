using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Security;
using jaltaRen.Security.Cryptography;
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace jaltaRen.Configuration.BusinessObjects.Login
{
	using Common = jaltaRen.BAL.Settings.Common;
	using Client = jaltaRen.BAL.Settings.Client;
	using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

	public class PersistedLoginSettings
	{
		static readonly CryptoProvider mCrypt;

		static PersistedLoginSettings()
		{
			mCrypt = new CryptoProvider();
		}

		/// <summary>
		/// Gets or sets the address of the enterprise server to connect to
		/// </summary>
		public string EnterpriseAddress { get; set; }

		/// <summary>
		/// Gets or sets whether or not to use SSL when connecting to the enterprise server
		/// </summary>
		public bool UseSsl { get; set; }

		/// <summary>
		/// Gets or sets whether or not the user's credentials should be saved
		/// </summary>
		public bool RememberCredentials { get; set; }

		/// <summary>
		/// Gets or sets the username to use when connecting to the enterprise server
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// Gets or sets the password to use when connecting to the enterprise server
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Gets an instance of PersistedLoginSettings containing the user's preferences as stored in settings
		/// </summary>
		public static PersistedLoginSettings Load()
		{
			var username = Client.Username;
			var encpwd = Client.Password;
			var pwd = string.Empty;

			if (!string.IsNullOrEmpty(encpwd))
			{
				mCrypt.EncryptionKey = username;
				try
				{
					pwd = mCrypt.Decrypt(encpwd);
				}
				catch
				{
					pwd = string.Empty;
				}
			}

			var newSettings = new PersistedLoginSettings
			{
				EnterpriseAddress = Common.EnterpriseIPAddress,
				UseSsl = Common.SSL,
				RememberCredentials = Client.RememberCredentials,
				UserName = username,
				Password = pwd
			};

			var loginHelper = new LoginHelper(null) { Settings = newSettings };
			if (loginHelper.IsUsingIdentityLogin())
			{
				newSettings.UserName = LoginHelper.GetCurrentUser();
			}

			return newSettings;

		}

		/// <summary>
		/// Gets the enterprise server's URL
		/// </summary>
		public string GetEnterpriseUrl()
		{
			return string.Format("http{0}://{1}", UseSsl ? "s" : string.Empty, EnterpriseAddress).Trim();
		}

		/// <summary>
		/// Saves the login validated with the enterprise server. If saveEnterpriseSettings is true and the passed in settings differ from the stored server settings,
		/// the new server and SSL settings will be stored into the settings.
		/// </summary>
		/// <param name="saveEnterpriseSettings">If true saves the server and SSL settings if the passed in settings differ from the stored server settings</param>
		public void Save(bool saveEnterpriseSettings)
		{
			if (ShouldSaveServer(wantstosavethesettings => saveEnterpriseSettings))
			{
				Common.EnterpriseIPAddress = EnterpriseAddress;
				Common.SSL = UseSsl;
			}

			Client.RememberCredentials = RememberCredentials;
			if (RememberCredentials)
			{
				Client.Username = UserName;

				mCrypt.EncryptionKey = UserName;
				Client.Password = mCrypt.Encrypt(Password);
			}
			else
			{
				Client.Username = string.Empty;
				Client.Password = string.Empty;
			}
		}

		/// <summary>
		/// Saves the login alone (the credentials as RememberCredentials says); the stored server and SSL settings stay.
		/// </summary>
		public void Save()
		{
			Save(false);
		}

		/// <summary>
		/// Saves the login validated with the enterprise server. If the enterpise setting do not match the local settings, the user is prompted with the
		/// defaultButton to save the enterprise setting, possibly updating the stored settings
		/// </summary>
		/// <param name="dialogOwner">The owner of the prompt dialogs</param>
		public void Save(Control dialogOwner)
		{
			dialogOwner.Invoke(new Action(() => Save(message => MessageBox.Show(dialogOwner, message, dialogOwner.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)));
		}

		/// <summary>
		/// Saves the login validated with the enterprise server. If the enterpise setting do not match the local settings, the user is prompted with the
		/// defaultButton to save the enterprise setting, possibly updating the stored settings
		/// </summary>
		/// <param name="dialogOwner">The owner of the prompt dialogs</param>
		public void Save(Window dialogOwner)
		{
			dialogOwner.Dispatcher.Invoke(new Action(() => Save(message => System.Windows.MessageBox.Show(dialogOwner, message, dialogOwner.Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)));
		}

		/// <summary>
		/// Saves the last culture of the user to the users settings
		/// </summary>

		public static void SaveCurrentCulture()
		{
			Authentication authentication = Authentication.Instance;
			Thread.CurrentPrincipal = authentication.CurrentPrincipal;
			UserIdentity userIdentity = (UserIdentity)authentication.CurrentIdentity;

			Thread.CurrentThread.CurrentUICulture = userIdentity.Culture;
			Thread.CurrentThread.CurrentCulture = userIdentity.Culture;

			CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture;

			Client.LastLoginCulture = Thread.CurrentThread.CurrentUICulture.Name;
		}

		/// <summary>
		/// Determines whether or not to save the enterprise server and SSL settings
		/// </summary>
		/// <param name="getUserAnswer">The delegate invokes a MessageBox with a question of whether or not the user wants to save their enterprise settings</param>
		bool ShouldSaveServer(Func<string, bool> getUserAnswer)
		{

			return NTAccountManager.IsCurrentUserAdmin()
					&& !Common.IsServer
					&& !Common.EnterpriseServicesUrl.StartsWith(GetEnterpriseUrl())
					&& getUserAnswer(Resources.WarningDifferentServerAddressMessage);

		}

		void Save(Func<string, bool> getUserAnswer)
		{
			Save(ShouldSaveServer(getUserAnswer));
		}
	}
}
