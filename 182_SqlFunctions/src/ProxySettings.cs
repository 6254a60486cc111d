/*
 * Holds a proxy host, port, scheme and credentials, a cached Basic authorization header, and
 * static readers for the current user's Internet Settings proxy values. Setting the user name or
 * password recomputes the header while state is 0. SetAuthorizationHeader moves state to 2, after
 * which credential changes no longer rebuild the header. SetState clears the header on any change
 * of state.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
namespace SqlFunctions
{
	internal sealed class ProxySettings : CloneableBase2
	{
		public string AuthorizationHeader = "";
		private string password = "";
		private int port = 80;
		private string host = "";
		private int scheme = 0;
		private string userName = "";
		private int state = 0;
		private bool useAuth = false;
		public ProxySettings()
		{
		}
		public ProxySettings(string host, int port) : this(host, port, "", "", 0, false)
		{
		}
		public ProxySettings(string host, int port, string userName, string password, int scheme, bool useAuth)
		{
			// The password is set before the user name, so the header is computed twice. The
			// second call, made with both credentials in place, leaves the final value.
			this.SetHost(host);
			this.SetPassword(password);
			this.SetPort(port);
			this.SetScheme(scheme);
			this.SetUserName(userName);
			this.SetUseAuth(useAuth);
		}
		public int GetState()
		{
			int result = state;
			return result;
		}
		public string GetAuthorizationHeader()
		{
			string header = this.AuthorizationHeader;
			return header;
		}
		public string GetPassword()
		{
			string result = this.password;
			return result;
		}
		public int GetPort()
		{
			int result = port;
			return result;
		}
		public string GetHost()
		{
			string result = this.host;
			return result;
		}
		public int GetScheme()
		{
			int result = scheme;
			return result;
		}
		public int ResolveScheme(bool useDefault)
		{
			int result;
			// Only an unset scheme (0) is replaced by 3, and only when the caller asks for the
			// default; any other scheme is returned as stored.
			if (scheme == 0 && useDefault)
			{
				result = 3;
			}
			else
			{
				result = scheme;
			}
			return result;
		}
		public string GetUserName()
		{
			string result = this.userName;
			return result;
		}
		public bool GetUseAuth()
		{
			bool result = useAuth;
			return result;
		}
		public void SetState(int value)
		{
			// Setting the same state again keeps the header. Moving to 3 also empties both
			// credentials.
			if (state != value)
			{
				this.AuthorizationHeader = "";
				if (value == 3)
				{
					this.userName = (this.password = "");
				}
			}
			state = value;
		}
		public void SetAuthorizationHeader(string value)
		{
			this.AuthorizationHeader = ((value == null) ? "" : value);
			// Assigns state directly, skipping the header and credential clearing that SetState
			// performs.
			state = 2;
		}
		public void SetPassword(string value)
		{
			this.password = ByteArrayUtils.@or(value);
			this.UpdateAuthorizationHeader();
		}
		public void SetPort(int value)
		{
			port = value;
		}
		public void SetHost(string value)
		{
			this.host = ((value != null) ? value : "");
		}
		public void SetScheme(int value)
		{
			scheme = value;
		}
		public void SetUserName(string value)
		{
			this.userName = ByteArrayUtils.@or(value);
			this.UpdateAuthorizationHeader();
		}
		public void SetUseAuth(bool value)
		{
			useAuth = value;
		}
		public static bool ReadProxyEnabled(bool throwOnError)
		{
			string text;
			bool result;
			try
			{
				text = RegistryReader.ReadValue("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyEnable");
				// Only the exact string "1" counts as enabled. An absent key or value reads as an
				// empty string and gives false.
				result = text.Equals("1");
			}
			catch
			{
				if (throwOnError)
				{
					throw;
				}
				result = false;
			}
			return result;
		}
		public static string ReadProxyServer(bool throwOnError)
		{
			string value;
			try
			{
				value = RegistryReader.ReadValue("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyServer");
			}
			catch
			{
				if (throwOnError)
				{
					throw;
				}
				value = "";
			}
			return value;
		}
		/// <summary>
		/// Clears the header when either credential is empty, then rebuilds it "Basic " plus
		/// encoded "user:password" only while state is 0 and at least one credential is given.
		/// </summary>
		private void UpdateAuthorizationHeader()
		{
			if (this.userName.Length == 0 || this.password.Length == 0)
			{
				this.AuthorizationHeader = "";
			}
			switch (state)
			{
			case 0:
				if (this.userName.Length > 0 || this.password.Length > 0)
					this.AuthorizationHeader = "Basic " + ByteArrayUtils.rZ(1, this.userName + ":" + this.password);
				break;
			}
		}
		public override object Clone()
		{
			// Shallow copy: the clone carries the same credentials, header and state as the
			// original.
			object result = this.MemberwiseClone();
			return result;
		}
	}
}
