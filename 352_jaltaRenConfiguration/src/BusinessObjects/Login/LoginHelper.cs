using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Security;
using Csla;
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Forms;
using IWin32Window = System.Windows.Forms.IWin32Window;
using MessageBox = System.Windows.Forms.MessageBox;

namespace jaltaRen.Configuration.BusinessObjects.Login
{
	using Common = jaltaRen.BAL.Settings.Common;

	/// <summary>
	/// The LoginHelper service
	/// </summary>
	public class LoginHelper
	{
		/// <summary>
		/// Events triggered when succeeding to authenticate and when failing to authenticate respectively
		/// </summary>
		public event Action<LoginHelper> SuccessfulLogin;
		public event Action<LoginHelper> FailedLogin;

		private readonly string mApplicationName;

		/// <summary>
		/// Gets and sets the login settings
		/// </summary>
		public PersistedLoginSettings Settings { get; set; }

		/// <summary>
		/// Gets and sets whether or not remote events are to be received
		/// </summary>
		public bool RegisterForRemoteEvents { get; set; }

		/// <summary>
		/// Instantiates a new LoginHelper for the given application
		/// </summary>
		public LoginHelper(string applicationName)
		{
			mApplicationName = applicationName;
			RegisterForRemoteEvents = true;

		}

		/// <summary>
		/// Gets or sets the login status as returned from the authentication request
		/// </summary>
		public LoginStatus LoginStatus { get; set; }

		/// <summary>
		/// Gets or sets the possible error as returned form the authentication request
		/// </summary>
		public Exception Error { get; set; }

		/// <summary>
		/// Gets the current user's logon
		/// </summary>
		public static string GetCurrentUser()
		{
			return NTAccountManager.GetCurrentUser();
		}

		public string AuthenticationToken { get; set; }

		public string RefreshToken { get; set; }

		public DateTime AuthTokenExpiry { get; set; }

		/// <summary>
		/// Sets the login error for a failed login attempt, causing the LoginStatus to become failed unknown
		/// </summary>
		public void SetError(Exception exception)
		{
			if (LoginStatus == LoginStatus.Success)
			{
				LoginStatus = LoginStatus.FailedUnknown;
			}

			Error = exception;
			Logger.Log(this, Level.Exception, exception.ToString());

		}

		/// <summary>
		/// Raises the SuccessfulLogin event
		/// </summary>
		public void RaiseSuccessfulLogin()
		{
			if (SuccessfulLogin != null)
			{
				SuccessfulLogin(this);
			}
		}

		/// <summary>
		/// Raises the FailedLogin event with a LoginFailedException that has a login status of type LoginStatus
		/// </summary>
		public void RaiseFailedLogin()
		{
			RaiseFailedLogin(new LoginFailedException(LoginStatus));
		}

		/// <summary>
		/// Raises the FailedLogin event with the setting the login error for the failed login
		/// </summary>
		/// <param name="exception">The exception that occured during the failed login</param>
		public void RaiseFailedLogin(Exception exception)
		{
			SetError(exception);

			if (FailedLogin != null)
			{
				FailedLogin(this);
			}
		}

		/// <summary>
		///	Logs the user into the server
		/// </summary>
		public void Login()
		{
			LoginStatus = Authentication.Instance.LoginUser(Settings.GetEnterpriseUrl(), Settings.UserName, Settings.Password, RegisterForRemoteEvents, mApplicationName, AuthenticationToken, RefreshToken);

			if (LoginStatus == LoginStatus.Success && IsUsingIdentityLogin())
			{
				Settings.RememberCredentials = true;
			}
		}

		/// <summary>
		/// Indicates if the enterprise is configured to use Windows authentication
		/// </summary>
		public bool IsUsingIdentityLogin()
		{
			try
			{
				var address = Settings.EnterpriseAddress;
				if (!string.IsNullOrEmpty(address))
				{
					if (!ClientContext.IsConfiguredFor(address))
					{
						ClientContext.Configure(address, null);
					}

					var command = new GetIsWindowsAuthenticationCommand();
					command = DataPortal.Execute(command);

					return command.IsWindowsAuthentication;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}

		}

		public bool IsUsingCloudLinkLogin()
		{
			try
			{
				var address = Settings.EnterpriseAddress;
				if (!string.IsNullOrEmpty(address))
				{
					if (!ClientContext.IsConfiguredFor(address))
					{
						ClientContext.Configure(address, null);
					}

					var command = new GetIsCloudLinkAuthenticationCommand();
					command = DataPortal.Execute(command);

					return command.IsCloudLinkAuthentication;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public AuthenticationType GetAuthenticationType()
		{
			AuthenticationType nAuthType = AuthenticationType.IdpForm;

			try
			{
				var address = Settings.EnterpriseAddress;
				if (string.IsNullOrEmpty(address))
					return nAuthType;

				if (!ClientContext.IsConfiguredFor(address))
				{
					ClientContext.Configure(address, null);
				}

				GetAuthenticationTypeCommand command = new GetAuthenticationTypeCommand();
				command = DataPortal.Execute(command);

				return command.GetAuthenticationType;
			}
			catch (Exception)
			{
				return nAuthType;
			}
		}

		/// <summary>
		///	Logs out the user
		/// </summary>
		public void Logout()
		{
			Authentication.Instance.Logout();
		}

		/// <summary>
		///	Show a user error message and calls the okAction when the user selects the OK button to dismiss the error message
		/// </summary>
		/// <param name="parentWindow">The parent window to host the error message</param>
		/// <param name="okAction">The action to be performed when OK button is selected</param>
		public void LogoutAndShowFailureMessageWithAction(IWin32Window parentWindow, Action okAction)
		{
			LogoutAndShowFailureMessage((message, caption) =>
			{
				if (MessageBox.Show(parentWindow, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
				{
					if (okAction != null)
					{
						okAction();
					}
				}
			});
		}

		/// <summary>
		///	Logs out the user and shows a user error message
		/// </summary>
		/// <param name="parentWindow">The parent window to host the error message</param>
		public void LogoutAndShowFailureMessage(IWin32Window parentWindow)
		{
			LogoutAndShowFailureMessage((message, caption) =>
			{
				MessageBox.Show(parentWindow, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			});
		}

		/// <summary>
		///	Show a user error message and calls the okAction when the user selects the OK button to dismiss the error message
		/// </summary>
		/// <param name="parentWindow">The parent window to host the error message</param>
		/// <param name="okAction">The action to be performed when OK button is selected</param>
		public void LogoutAndShowFailureMessageWithAction(Window parentWindow, Action okAction)
		{
			LogoutAndShowFailureMessage((message, caption) =>
			{
				if (System.Windows.MessageBox.Show(parentWindow, message, caption, MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK)
				{
					if (okAction != null)
					{
						okAction();
					}
				}
			});
		}

		/// <summary>
		///	Logs out the user and shows a user error message
		/// </summary>
		/// <param name="parentWindow">The parent window to host the error message</param>
		public void LogoutAndShowFailureMessage(Window parentWindow)
		{
			LogoutAndShowFailureMessage((message, caption) =>
			{
				System.Windows.MessageBox.Show(parentWindow, message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
			});
		}

		/// <summary>
		///	Gets the error message for the for the login status received
		/// </summary>
		static string GetErrorMessageFor(LoginStatus loginStatus)
		{
			switch (loginStatus)
			{
				case LoginStatus.FailedUnknown:
					return Properties.Resources.FailedUnknown;
				case LoginStatus.Success:
					throw new ArgumentException("There is no error message for a successful login", "loginStatus");
				case LoginStatus.AccessDenied:
					return Properties.Resources.LoginStatus_AccessDenied;
				case LoginStatus.InvalidCredentials:
					return Properties.Resources.InvalidCredentials;
				case LoginStatus.ServerUnavailable:
					return Properties.Resources.ServerUnavailable;
				case LoginStatus.DemoExpired:
					return Properties.Resources.DemoExpired;
				case LoginStatus.DesktopIgniteDenied:
					return string.Format(Properties.Resources.DesktopIgniteDenied, Common.SSL ? "s" : string.Empty, Common.EnterpriseIPAddress);
				default:
					throw new ArgumentOutOfRangeException("loginStatus", string.Format("An unknown login status value of {0} was received", (int)loginStatus));
			}
		}

		/// <summary>
		///	Logs out the user and calls a delegate to show a user error message
		/// </summary>
		/// <param name="showUserErrorMessage">The delegate that does the actual showing of the user error message</param>
		void LogoutAndShowFailureMessage(Action<string, string> showUserErrorMessage)
		{
			//invalidate the session stored in the cache on the client.
			Authentication.Instance.Logout();
			showUserErrorMessage(GetErrorMessageFor(LoginStatus), Properties.Resources.LoginFailed);
		}

	}
}
