using System;

namespace SqlFunctions
{
	/// <summary>
	/// Proxy settings; most setters throw error 211 while connected, and null strings are stored as
	/// empty.
	/// </summary>
	internal sealed class FirewallSettings : CloneableBase2
	{
		private bool connected = false;
		private string authorization = "";
		private string host = "";
		private string password = "";
		private int port = 0;
		private int firewallType = 0;
		private string user = "";
		private bool autoDetect = false;
		private string domain = "";

		public FirewallSettings() : base()
		{
		}

		public string GetAuthorization()
		{
			return authorization;
		}

		public string GetHost()
		{
			return host;
		}

		public string GetPassword()
		{
			return password;
		}

		public int GetPort()
		{
			return port;
		}

		public int GetFirewallType()
		{
			return firewallType;
		}

		public string GetUser()
		{
			return user;
		}

		public bool IsConnected()
		{
			return connected;
		}

		public bool IsAutoDetect()
		{
			return autoDetect;
		}

		public string GetDomain()
		{
			return domain;
		}

		public void SetAuthorization(string s)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall Authorization while connected.");
			}
			authorization = ((s != null) ? s : "");
		}

		public void SetHost(string s)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall Host while connected.");
			}
			host = ((s != null) ? s : "");
		}

		/// <summary>
		/// Changing the user or password recomputes the authorization; setting the authorization
		/// directly is overwritten by the next such change.
		/// </summary>
		public void SetPassword(string s)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall Password while connected.");
			}
			password = ((s != null) ? s : "");
			UpdateAuthorization();
		}

		public void SetPort(int value)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall Port while connected.");
			}
			port = value;
		}

		/// <summary>
		/// A zero port gets a default: 80 for type 1 and 1080 for any other type.
		/// </summary>
		public void SetType(int value)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall Type while connected.");
			}
			firewallType = value;
			if (port == 0)
			{
				port = ((value == 1) ? 80 : 1080);
			}
		}

		public void SetUser(string s)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall User while connected.");
			}
			user = ((s != null) ? s : "");
			UpdateAuthorization();
		}

		public void SetAutoDetect(bool value)
		{
			if (connected)
			{
				throw new Asn1Exception(211, "Cannot change Firewall AutoDetect while connected.");
			}
			autoDetect = value;
		}

		/// <summary>
		/// Unlike the other setters, this one does not check the connected state and stores null as
		/// given.
		/// </summary>
		public void SetDomain(string s)
		{
			this.domain = s;
		}

		private void UpdateAuthorization()
		{
			// Both empty clears the authorization; otherwise "user:password" is encoded.
			if (this.user.Length == 0 && password.Length == 0)
			{
				authorization = "";
				return;
			}
			PercentDecoder encoder = new PercentDecoder(null, new object());
			encoder.Mode = 1;
			encoder.SetInput(ByteArrayUtils.GetBytes(this.user + ":" + password));
			// An encoder error is ignored, and whatever output exists is still used.
			try
			{
				encoder.Process(2);
			}
			catch (Asn1Exception)
			{
			}
			authorization = ByteArrayUtils.BytesToString(encoder.GetOutput());
		}

		/// <summary>
		/// This flag is what locks the setters above.
		/// </summary>
		public void SetConnected(bool value)
		{
			connected = value;
		}
	}
}
