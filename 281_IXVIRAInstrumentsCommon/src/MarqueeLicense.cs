using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// Same scheme as BaseLicense, but checked against the "Marquee" registry entry. It shares the
	/// single evaluation notice with BaseLicense through NaggedClass.
	/// </summary>
	public class MarqueeLicense : License 
	{
		MarqueeLicenseProvider _owner=null;
		string		_key="";

		public MarqueeLicense(MarqueeLicenseProvider provider, Type type, string key, bool nag) 
		{
			_owner=provider;
			_key=key;

			// Only the local copy is replaced. LicenseKey still reports the empty string passed
			// in.
			if (key=="")
			{
				key=this.GetKeyString(type);
			}

			if (nag)
			{
				bool	sNag=true;

				if (key!=null && key.Length>0)
				{
					if (key.IndexOf("True;")!=-1)
					{
						sNag=false;
					}
				}

				// Once any license type has shown the notice, later failures stay silent for the
				// rest of the process.
				if (sNag && !NaggedClass._nagged)
				{
					NaggedClass._nagged=true;
					MessageBox.Show("Evaluation Mode - "+type.ToString());
				}
			}
		}

		public override string LicenseKey 
		{
			get 
			{
				return _key;
			}
		}

		public override void Dispose() 
		{
		}

		/// <summary>
		/// String.GetHashCode is used as the machine id, so stored KeyCodes match only where the
		/// runtime produces that same hash for the string.
		/// </summary>
		private uint InitComputerID()
		{
			uint		hashSystem=0;
			RegistryKey	rKey=Registry.ClassesRoot.OpenSubKey("{12FEF937-C3C7-48e7-BBA9-57FEF4949EEF}");

			if (rKey!=null)
			{
				Object	o=rKey.GetValue("1");
				if (o!=null)
				{
					if (o is string)
					{
						string	s=(string)o;
						hashSystem=(uint)s.GetHashCode();
					}
				}
				rKey.Close();
			}
			return hashSystem;
		}
		private string GetKeyString(Type type)
		{
			uint		hashSystem=this.InitComputerID();
			RegistryKey	rMSKey=Registry.LocalMachine.OpenSubKey("Software\\TeldaNia\\Instruments.Net");
			string		key="False;None";

			if (rMSKey!=null)
			{
				// Tried before the per-type entry. The name of whichever entry is found becomes
				// part of the hashed text.
				string baseString="Marquee";
				RegistryKey rCustKey=null;

				rCustKey=rMSKey.OpenSubKey(baseString);
				if (rCustKey==null)
				{
					baseString=type.Name;
					rCustKey=rMSKey.OpenSubKey(baseString);
				}

				try
				{
					string	customerName="";
					string	keyCodeString="";
					string	systemString=hashSystem.ToString();
					if (rCustKey!=null)
					{
						customerName=(string)rCustKey.GetValue("CustomerID");

						keyCodeString=(string)rCustKey.GetValue("KeyCode");
						rCustKey.Close();

						// For example, customer "Acme", machine id "0" and the "Marquee" entry
						// hash the text "Acme0Marquee".
						string	keyToHash=customerName+systemString+baseString;
						uint	keyCode=(uint)keyToHash.GetHashCode();

						uint		checkCode=0;
						try
						{
							checkCode=uint.Parse(keyCodeString);
						}
						catch
						{
							checkCode=0;
						}
						// A zero code is rejected, so a missing or malformed KeyCode can never
						// validate.
						if (checkCode!=0 && keyCode==checkCode)
						{
							key="True;"+customerName;
						}
					}
				}
				catch
				{
				}
				rMSKey.Close();
			}
			return key;
		}
	}

	public class MarqueeLicenseProvider : LicenseProvider 
	{
		// Provide a default implementation if not overridden.
		virtual protected bool IsKeyValid(string key)
		{
			return true;
		}

		private uint InitComputerID()
		{
			uint		hashSystem=0;
			RegistryKey	rKey=Registry.ClassesRoot.OpenSubKey("{12FEF937-C3C7-48e7-BBA9-57FEF4949EEF}");

			if (rKey!=null)
			{
				Object	o=rKey.GetValue("1");
				if (o!=null)
				{
					if (o is string)
					{
						string	s=(string)o;
						hashSystem=(uint)s.GetHashCode();
					}
				}
				rKey.Close();
			}
			return hashSystem;
		}

		private string GetKeyString(uint hashSystem, Type type, Object instance)
		{
			RegistryKey	rMSKey=Registry.LocalMachine.OpenSubKey("Software\\TeldaNia\\Instruments.Net");
			string key="False;None";

			if (rMSKey!=null)
			{
				string baseString="Marquee";
				RegistryKey rCustKey=null;

				rCustKey=rMSKey.OpenSubKey(baseString);
				if (rCustKey==null)
				{
					baseString=type.Name;
					rCustKey=rMSKey.OpenSubKey(baseString);
				}

				if (rCustKey!=null)
				{
					try
					{
						string	customerName="";
						string	keyCodeString="";
						string	systemString=hashSystem.ToString();

						customerName=(string)rCustKey.GetValue("CustomerID");

						keyCodeString=(string)rCustKey.GetValue("KeyCode");
						rCustKey.Close();

						string	keyToHash=customerName+systemString+baseString;
						uint	keyCode=(uint)keyToHash.GetHashCode();

						uint		checkCode=0;
						try
						{
							checkCode=uint.Parse(keyCodeString);
						}
						catch
						{
							checkCode=0;
						}
						if (checkCode!=0 && keyCode==checkCode)
						{
							key="True;"+customerName;
						}
					}
					catch
					{
					}
				}
				rMSKey.Close();
			}
			return key;
		}

		/// <summary>
		/// Run time trusts the key saved in the .licenses file. Design time validates against the
		/// registry and saves the result.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			MarqueeLicense	license=null;

			// Determine whether we're at run time
			if (context.UsageMode==LicenseUsageMode.Runtime)
			{
				try
				{
					string	key=context.GetSavedLicenseKey(type, null);
					if (key!=null)
					{
						int	offset=key.IndexOf("True;");
						if (offset!=-1)
						{
							// Licensed at run time, so no notice is shown.
							return new MarqueeLicense(this, type, key, false);
						}
					}
				}
				catch
				{
				}

				// No valid license found.
				return new MarqueeLicense(this, type, "", true);
			}
			else
			{
				try
				{
					uint	hashSystem=InitComputerID();
					string	key=GetKeyString(hashSystem, type, instance);

					if (key!=null)
					{
						license=new MarqueeLicense(this, type, key, true);
					}
					else
					{
						license=new MarqueeLicense(this, type, "False;None", true);
					}

					// Save the key in the context.  This will commit the keystring 
					// to the .licenses file so that the assembly will work at run time.
					context.SetSavedLicenseKey(type, license.LicenseKey);
				}
				catch
				{
					license=new MarqueeLicense(this, type, "False;None", true);
				}
			}
			return license;
		}
	}
}
