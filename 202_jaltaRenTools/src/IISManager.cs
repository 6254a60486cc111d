using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace jaltaRen.Tools
{
	public class IISManager {
		private string _serverName;

		/// <summary>
		/// Built only in the constructors; setting ServerName later changes the stored string but
		/// not this entry, so later calls still target the original server.
		/// </summary>
		private DirectoryEntry _iisServer;
		/// <summary>
		/// Schema class used both to find "Root" and to add new children under it.
		/// </summary>
		public static string VirDirSchemaName = "IIsWebVirtualDir";
		public string ServerName {
			get {
				return _serverName;
			}
			set {
				_serverName = value;
			}
		}
		/// <summary>
		/// Any failure while building the entry is logged and rethrown as a plain Exception
		/// carrying only the message text, so the original exception type is lost to callers.
		/// </summary>
		public IISManager() {
			_serverName = "localhost";

			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Constructor Called. Trying to connect to IIS on localhost. Creating Directory Entry for IIS Server");
			try {
				this._iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/1");
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Directory Entry created for IIS Server IIS://" + _serverName + "/W3SVC/1");
			} catch (Exception ex) {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Could not connect to: " + _serverName + " Error: " + ex.Message);
				throw new Exception("Could not connect to: " + _serverName + " Error: " + ex.Message);
			}

		}

		/// <summary>
		/// Same as the default constructor but targets serverName; here a failure is rethrown
		/// without a trace line.
		/// </summary>
		public IISManager(string serverName) {
			_serverName = serverName;
			
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Constructor Called. Trying to connect to IIS on localhost. Creating Directory Entry for IIS Server");
			try {
				this._iisServer = new DirectoryEntry("IIS://" + _serverName + "/W3SVC/1");
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Directory Entry created for IIS Server IIS://" + _serverName + "/W3SVC/1");
			} catch (Exception ex) {
				throw new Exception("Could not connect to: " + _serverName + " Error: " + ex.Message);
			}

		}
		public void CreateVirtualDirectory(string nameDirectory, string realPath) {
			DirectoryEntry folderRoot = null;
			DirectoryEntry newVirDir = null;

			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-CreateVirtualDirectory Called");
			//first, remove any trailing slashes
			realPath = realPath.TrimEnd('\\');
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Trying to create a virtual directory. Name: " + nameDirectory + " Path: " + realPath);

			try {
				Trace.WriteLine(DateAndTime.Now + "\t" + ToString() + "-Creating directory entry for folderRoot");
				// Root is looked up again on every call rather than cached.
				folderRoot = this._iisServer.Children.Find("Root", VirDirSchemaName);

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating directory entry for NewVirDir");
				// The new child takes nameDirectory as its name and the virtual-directory schema
				// as its class.
				newVirDir = folderRoot.Children.Add(nameDirectory, VirDirSchemaName);

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Setting Properties");
				newVirDir.Properties["AccessRead"].Add(true);

				// Insert(0, ...) places realPath as the first value of Path, after the trailing
				// backslashes were trimmed (e.g. "C:\\web\\" becomes "C:\\web").
				newVirDir.Properties["Path"].Insert(0, realPath);
				// Calls the ADSI method AppCreate on the new entry with the argument true, so the
				// directory is set up as an application root.
				newVirDir.Invoke("AppCreate", true);

				// Property writes only sit in each entry's cache until CommitChanges, so the new
				// child is committed first, then Root, then the server entry.
				newVirDir.CommitChanges();
				folderRoot.CommitChanges();
				_iisServer.CommitChanges();
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Virtual Directory Created. Name: " + nameDirectory + " Path: " + realPath);
			} catch (System.Runtime.InteropServices.COMException ex) {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Error trying to create a virtual directory. Name: " + nameDirectory + " Path: " + realPath + " Error: " + ex.Message);
				throw;
			} finally {
				// Disposes both entries whether or not creation succeeded; _iisServer stays open
				// for later calls.
				if (newVirDir != null) newVirDir.Dispose();
				if (folderRoot != null) folderRoot.Dispose();
			}
		}
		/// <summary>
		/// Returns true only if a direct child of Root has exactly this name; == is an ordinal,
		/// case-sensitive comparison, so "App" does not match "app". Errors are logged and
		/// rethrown, so false always means the scan finished without a match.
		/// </summary>
		public bool DoesVirtualDirectoryExist(string sVirDirName) {
			bool VirDirExists = false;

			DirectoryEntry folderRoot;
			DirectoryEntry virDir;
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-DoesVirtualDirectoryExist Called");
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Checking if virtual directory exists - " + sVirDirName);
			try {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating directory entry to find IIS. Using a find command on - Root - " + VirDirSchemaName);
				folderRoot = this._iisServer.Children.Find("Root", VirDirSchemaName);
								Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating directory entry for VirDir to Find. VirDir - " + sVirDirName);
				foreach (DirectoryEntry virDir_loopVariable in folderRoot.Children) {
					virDir = virDir_loopVariable;
					if (virDir.Name == sVirDirName) {
						{
							VirDirExists = true;
							break;
						}
					}
				}
			} catch (Exception ex) {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-An Error occured checking if Virtual Directory exists - " + sVirDirName + " Error: " + ex.Message);
				VirDirExists = false;
				throw;
			}

			return VirDirExists;
		}
		/// <summary>
		/// Finds the child the same way as DoesVirtualDirectoryExist and replaces the named
		/// property's value. A null oPropertyValue throws NullReferenceException from the trace
		/// line, before the try block.
		/// </summary>
		public void SetVirtualDirectoryProperty(string sVirDirName, string sPropertyName, object oPropertyValue) {
			DirectoryEntry virDir = default(DirectoryEntry);
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-SetVirtualDirectoryProperty Called");
			bool VirDirExists = false;
			DirectoryEntry folderRoot;
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Setting virtual directory property - VirDir - " + sVirDirName + " Property - " + sPropertyName + " Value - " + oPropertyValue.ToString());
			try {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating Folder Root Directory Entry");
				folderRoot = this._iisServer.Children.Find("Root", VirDirSchemaName);

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating Virtual Directory Directory Entry");
				foreach (DirectoryEntry virDir_loopVariable in folderRoot.Children) {
					virDir = virDir_loopVariable;
					if (virDir.Name == sVirDirName) {
						{
							VirDirExists = true;
							break;
						}
					}
				}

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Setting Property");
				// If no child matched, virDir keeps the last child seen, or null when Root has no
				// children; VirDirExists is checked before the write.
				if (!VirDirExists) {
					// ArgumentException is not a COMException, so it leaves the method without the
					// read-back check below.
					throw new ArgumentException("Virtual directory not found: " + sVirDirName, "sVirDirName");
				}
				virDir.Properties[sPropertyName].Value = oPropertyValue;

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Property Set - VirDir - " + sVirDirName + " Property - " + sPropertyName + " Value - " + oPropertyValue.ToString());
			} catch (System.Runtime.InteropServices.COMException ex) {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Error setting property: " + ex.Message + " HACK - Checking to see if it was set anyway. A COM interop exception seems to be thrown even if the property is set");
				if (!Operators.ConditionalCompareObjectEqual(GetVirtualDirectoryProperty(sVirDirName, sPropertyName), oPropertyValue, false)) {
					Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Property was not set properly");
					throw ex;
				} else {
					Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Property was set successfully");
				}
			}

		}
		/// <summary>
		/// Returns the property value, or false on any failure, including a missing directory. A
		/// null value also returns false, because the trace line calls ToString on it and that
		/// exception is caught.
		/// </summary>
		public object GetVirtualDirectoryProperty(string sVirDirName, string sPropertyName) {
			DirectoryEntry virDir = default(DirectoryEntry);
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-GetVirtualDirectoryProperty Called");
			bool VirDirExists = false;
			DirectoryEntry folderRoot;
			object oProperty;

			try {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Getting Virtual Directory Property - VirDir - " + sVirDirName + " Property - " + sPropertyName);

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating Directory entry for IIS Root");
				folderRoot = this._iisServer.Children.Find("Root", VirDirSchemaName);

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Creating Directory entry for Virtual Directory Root");
				foreach (DirectoryEntry virDir_loopVariable in folderRoot.Children) {
					virDir = virDir_loopVariable;
					if (virDir.Name == sVirDirName) {
						{
							VirDirExists = true;
							break;
						}
					}
				}

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Getting property value");
				if (!VirDirExists) {
					throw new ArgumentException("Virtual directory not found: " + sVirDirName, "sVirDirName");
				}
				oProperty = virDir.Properties[sPropertyName].Value;

				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Property value - " + oProperty.ToString());
			} catch (Exception ex) {
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Error retreiving property value. Error: " + ex.Message);
				oProperty = false;
			}

			return oProperty;
		}

		/// <summary>
		/// Binds by late-bound GetObject to the fixed path on Localhost, not to _serverName, then
		/// reads DirBrowseFlags, sets one more bit and writes the flags back. A failure is rethrown
		/// as a new Exception whose text holds manual steps.
		/// </summary>
		private void SetDefaultWebDocument() {
			
			Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Trying to set the default document for the 6110ZENVAFEN Virtual Directory under IIS");
			try {
				string objectName = "6110ZENVAFEN";
				object oVirtDir;

				//Get the 6110ZENVAFEN virtual directory
				objectName = "IIS://Localhost/W3SVC/1/Root/" + objectName;
				oVirtDir = Interaction.GetObject(objectName);

				//Set properties
				//DirBrowseFlags - Directory browsing flag.
				object a = NewLateBinding.LateGet(oVirtDir, null, "Get", new object[] { "DirBrowseFlags" }, null, null, null);
				
				// The read-modify-write keeps the existing bits. For example, flags 0x3E become
				// 0x4000003E.
				a = Operators.OrObject(a, 0x40000000);

				//Must set these properties on 6110ZENVAFEN
				NewLateBinding.LateCall(oVirtDir, null, "Put", new object[] { "DirBrowseFlags", a }, null, null, null, true);
				// SetInfo writes the value cached by Put to the metabase; without it the Put is
				// not saved.
				NewLateBinding.LateCall(oVirtDir, null, "SetInfo", new object[0], null, null, null, true);
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-Default document for the 6110ZENVAFEN Virtual Directory under IIS set");
			} catch (Exception ex) {
				string sError = "There was an error trying to set the default document for the 6110ZENVAFEN Virtual Directory under IIS.\r\n";
				sError += "You must enable this setting manually:\r\n";
				sError += "Browse to Start -> Settings -> Control Panel - > Administrative Tools - > Internet Services Manager.\r\n";
				sError += "Browse to Default Website -> 6110ZENVAFEN. Right click on the 6110ZENVAFEN Directory. Select Properties.\r\n";
				sError += "Select the Documents tab. Click on the Enable Default Document checkbox.\r\n";
				sError += "Error: " + ex.Message;
				Trace.WriteLine(DateAndTime.Now + "\t" + this.ToString() + "-" + sError);
				throw new Exception(sError);
			}
		}
	}

}
