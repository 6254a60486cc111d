/*
 * Represents an extension device: its Name and Pkey are looked up lazily in the
 * tblConfig_Extension rows whose FKNode is the owning node's Pkey and whose Reporting is this
 * DeviceID, and the values are cached. Each hot-desk operation calls BeginAction, then the
 * DeviceCtrl call, then EndAction in a finally block, and wraps any exception in
 * CallControlException. A successful login sets LoggedInAs and BaseDeviceID, and a successful
 * logout clears them. Logout sends BaseDeviceID, so it depends on a prior successful Login.
 */
namespace jaltaRen.CallControl.Toolkit
{
	public class Extension : Voice
	{
		#region Properties - public

		/// <summary>
		/// Gets the type of device represented by this instance.
		/// </summary>
		public override DeviceType DeviceType
		{
			get
			{
				return DeviceType.Extension;
			}
		}

		/// <summary>
		/// Gets the device name of this instance.
		/// </summary>
		/// <returns>
		/// A string representing the device's name.
		/// </returns>
		public override string Name
		{
			get
			{
				// A null cache means no row has been found yet, so the lookup runs again on each
				// get until a row appears; until then the getter returns an empty string.
				if (_name == null)
				{
					System.Data.DataRow[] rs = DeviceManager.Instance.YourSite.tblConfig_Extension.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
					if (rs.Length > 0) _name = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionRow)rs[0]).Name;
				}
				return _name == null ? string.Empty : _name;
			}
		}

		#endregion

		#region Methods - private/protected
		
		protected override void LoadExternalHotDeskUserPropertyValues()
		{
			// Only the first matching row is read; if no row matches, the three hot-desk fields
			// keep their current values.
			System.Data.DataRow[] rs = DeviceManager.Instance.YourSite.tblConfig_Extension.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
			if (rs.Length > 0)
			{
				this.isExternalHotDeskUserEnabled = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionRow)rs[0]).IsExternalHotDeskUserEnabled;
				this.hotDeskUserExternalDialingPrefix = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionRow)rs[0]).HotDeskUserExternalDialingPrefix;
				this.hotDeskUserExternalNumber = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionRow)rs[0]).HotDeskUserExternalNumber;
			}
		}

		#endregion

		#region Fields

		private string _name;

		#endregion

		#region Constructor

		internal Extension(Node node, string deviceID)
			: base(node, deviceID, DeviceType.Extension)
		{ }

		#endregion

		#region Properties - internal

		internal override System.Guid Pkey
		{
			get
			{
				// Guid.Empty marks "not loaded"; if no row matches, Empty is returned and the
				// lookup is retried on the next get.
				if (_pkey == System.Guid.Empty)
				{
					System.Data.DataRow[] rs = DeviceManager.Instance.YourSite.tblConfig_Extension.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
					if (rs.Length > 0) _pkey = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionRow)rs[0]).Pkey;
				}
				return _pkey;
			}
		}

		private System.Guid _pkey = System.Guid.Empty;

		#endregion

		#region Methods - public

		public override bool Login(string extension)
		{
			return Login(extension, string.Empty);
		}

		public override bool Login(string extension, string pin)
		{
			bool actionResult = false;

			try
			{
				// If we're already logged in as someone else, log that other person out first
				if (IsLoggedIn)
				{
					// The result of this Logout is ignored, so the new login is attempted even if
					// the logout fails.
					Logout();
				}

				BeginAction();

				DeviceManager.Instance.ClientWrapper.DeviceCtrl.HotDskUsrLogin(Pkey, extension, pin);
			}
			catch (System.Exception ex)
			{
				throw new CallControlException(ex);
			}
			finally
			{
				// Running in finally closes the action even when the server call throws; the
				// wrapped exception then still propagates instead of returning the result.
				actionResult = EndAction(CommandType.Login);
			}

			if (actionResult)
			{
				// Both are set to this device's DeviceID, not to the extension argument.
				this.LoggedInAs = this.DeviceID;
				this.BaseDeviceID = this.DeviceID;
			}

			return actionResult;
		}

		public override bool Logout()
		{
			bool actionResult = false;

			try
			{
				BeginAction();

				// BaseDeviceID is set by a successful Login and is empty after a successful
				// Logout.
				DeviceManager.Instance.ClientWrapper.DeviceCtrl.HotDskUsrLogout(Pkey, BaseDeviceID);
			}
			catch (System.Exception ex)
			{
				throw new CallControlException(ex);
			}
			finally
			{
				actionResult = EndAction(CommandType.Logout);
			}

			if (actionResult)
			{
				this.LoggedInAs = string.Empty;
				this.BaseDeviceID = string.Empty;
			}

			return actionResult;
		}

		public override bool ExternalLogin()
		{
			// Passes a null pin, whereas Login(string) passes an empty string.
			return ExternalLogin(null);
		}

		public override bool ExternalLogin(string pin)
		{
			bool actionResult = false;

			try
			{
				if (!this.IsExternalHotDeskUserEnabled)
				{
					// This return still runs the finally block, so EndAction(ExternalLogin) is
					// called without BeginAction, and its result is discarded in favour of false.
					return false;
				}

				// If we're already logged in as someone else, log that other person out first
				if (IsLoggedIn)
				{
					// Attempt to logout as an external user, otherwise logout as a trunk
					if (!ExternalLogout())
					{
						// A failed external logout falls back to the plain Logout, whose result is
						// also ignored.
						Logout();
					}
				}

				BeginAction();

				DeviceManager.Instance.ClientWrapper.DeviceCtrl.ExternalHotDskUsrLogin(Pkey, pin);
			}
			catch (System.Exception ex)
			{
				throw new CallControlException(ex);
			}
			finally
			{
				actionResult = EndAction(CommandType.ExternalLogin);
			}

			if (actionResult)
			{
				this.LoggedInAs = this.DeviceID;
				this.BaseDeviceID = this.DeviceID;
			}

			return actionResult;
		}

		public override bool ExternalLogout()
		{
			bool actionResult = false;

			try
			{
				BeginAction();

				DeviceManager.Instance.ClientWrapper.DeviceCtrl.ExternalHotDskUsrLogout(Pkey);
			}
			catch (System.Exception ex)
			{
				throw new CallControlException(ex);
			}
			finally
			{
				actionResult = EndAction(CommandType.ExternalLogout);
			}

			if (actionResult)
			{
				this.LoggedInAs = string.Empty;
				this.BaseDeviceID = string.Empty;
			}

			return actionResult;
		}

		#endregion
	}
}
