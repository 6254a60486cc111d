/*
 * Issues and checks component licenses against values stored in the registry. At design time,
 * GetLicense takes a machine value from InitComputerID and passes it to GetKeyString, which
 * compares a stored KeyCode with a hash of customer ID, machine value and section name. The
 * result, "True;" plus the customer name or "False;None", is wrapped in a BaseLicense and saved in
 * the license context. At run time that saved key is read back, and any key without "True;"
 * produces a BaseLicense with an empty key. The BaseLicense constructor may then show a one-time
 * evaluation message.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// Holds a process-wide flag that BaseLicense and MarqueeLicense both read and set, so once
	/// either class has shown the evaluation message, neither shows it again.
	/// </summary>
	internal class NaggedClass
	{
		internal static bool _nagged=false;
	}


	/// <summary>
	/// LicenseKey returns the key passed to the constructor. An empty key tells the constructor to
	/// do its own registry lookup, which only decides whether to show the evaluation message.
	/// </summary>
	public class BaseLicense : License 
	{
		BaseLicenseProvider _owner=null;
		string		_key="";

		public BaseLicense(BaseLicenseProvider provider, Type type, string key, bool nag) 
		{
			_owner=provider;
			_key=key;

			// The local key is replaced by a fresh lookup, but _key was assigned above, so
			// LicenseKey still returns the empty string.
			if (key=="")
			{
				key=this.GetKeyString(type);
			}

			if (nag)
			{
				bool	sNag=true;

				// A key containing "True;" anywhere suppresses the message. For example, "True;C1"
				// shows nothing, while "False;None" or null shows it.
				if (key!=null && key.Length>0)
				{
					if (key.IndexOf("True;")!=-1)
					{
						sNag=false;
					}
				}

				if (sNag && !NaggedClass._nagged)
				{
					// The flag is set before the message box is shown, so licenses created later
					// in the same process skip it.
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
		/// Hashes the string stored under value "1" of a fixed class-root key and returns 0 when
		/// the key is missing or the value is missing or not a string. The provider computes the
		/// value the same way, so both sides feed the same number into the key check.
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
		/// <summary>
		/// Looks for a "Library" subkey first and falls back to one named after the type; that
		/// chosen name becomes part of the hashed text. Example: customer "C1", machine value 42
		/// and section "Library" give the hash of "C142Library", which must equal the parsed
		/// KeyCode.
		/// </summary>
		private string GetKeyString(Type type)
		{
			uint		hashSystem=this.InitComputerID();
			RegistryKey	rMSKey=Registry.LocalMachine.OpenSubKey("Software\\TeldaNia\\Instruments.Net");
			string		key="False;None";

			if (rMSKey!=null)
			{
				string baseString="Library";
				RegistryKey rCustKey=null;

				rCustKey=rMSKey.OpenSubKey(baseString);
				if (rCustKey==null)
				{
					baseString=type.Name;
					rCustKey=rMSKey.OpenSubKey(baseString);
				}

				// Any exception while reading or casting values, such as a non-string CustomerID,
				// is swallowed and leaves key at "False;None".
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

						string	keyToHash=customerName+systemString+baseString;
						uint	keyCode=(uint)keyToHash.GetHashCode();

						uint		checkCode=0;
						try
						{
							// A missing or non-numeric KeyCode becomes 0, and 0 never counts as a
							// match, even if the hash itself happens to be 0.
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
				}
				catch
				{
				}
				rMSKey.Close();
			}
			return key;
		}
	}

	public class BaseLicenseProvider:LicenseProvider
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

		/// <summary>
		/// Performs the same lookup and comparison as BaseLicense.GetKeyString, but takes the
		/// machine value from the caller.
		/// </summary>
		private string GetKeyString(uint hashSystem, Type type, Object instance)
		{
			RegistryKey	rMSKey=Registry.LocalMachine.OpenSubKey("Software\\TeldaNia\\Instruments.Net");
			string key="False;None";

			if (rMSKey!=null)
			{
				string baseString="Library";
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
		/// Returns a license object on every path, even an evaluation one, so this method never
		/// blocks creation of the licensed type.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			BaseLicense	license=null;

			// Determine whether we're at run time
			if (context.UsageMode==LicenseUsageMode.Runtime)
			{
				try
				{
					// At run time, only a saved key containing "True;" gives a license without the
					// message. A missing key, an exception from the context, or any other key
					// falls through to the empty-key license, which checks the registry again.
					string	key=context.GetSavedLicenseKey(type, null);
					if (key!=null)
					{
						int	offset=key.IndexOf("True;");
						if (offset!=-1)
						{
							return new BaseLicense(this, type, key, false);
						}
					}
				}
				catch
				{
				}

				// No valid license found.
				return new BaseLicense(this, type, "", true);
			}
			else
			{
				try
				{
					uint	hashSystem=InitComputerID();
					string	key=GetKeyString(hashSystem, type, instance);

					if (key!=null)
					{
						license=new BaseLicense(this, type, key, true);
					}
					else
					{
						license=new BaseLicense(this, type, "False;None", true);
					}

					// Save the key in the context.  This will commit the keystring 
					// to the .licenses file so that the assembly will work at run time.
					context.SetSavedLicenseKey(type, license.LicenseKey);
				}
				catch
				{
					// If computing or saving the key throws, nothing is saved, so at run time this
					// type takes the empty-key path.
					license=new BaseLicense(this, type, "False;None", true);
				}
			}
			return license;
		}
	}
}
