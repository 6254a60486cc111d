/*
 * Implements IFileAndDirectoryManager by forwarding each file, directory and path call to the
 * System.IO static classes, so callers can depend on the interface instead of the file system.
 * CreateShare and RemoveShare use WMI's Win32_Share class to create or delete Windows shares, and
 * CreateShare can also give the Everyone group an access-allowed ACE on the new share.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using jaltaRen.Framework.Common.Wrappers.FileAndDirectory;

namespace jaltaRen.Framework.Common.Utils
{
	public class FileAndDirectoryManager : IFileAndDirectoryManager
	{
		public bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		public IEnumerable<string> GetDirectories(string path, string pattern, SearchOption searchOption)
		{
			return Directory.GetDirectories(path, pattern, searchOption);
		}

		public void CreateDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		public IEnumerable<string> GetFiles(string path, string pattern, SearchOption searchOption)
		{
			return Directory.GetFiles(path, pattern, searchOption);
		}

		/// <summary>
		/// "*.*" with AllDirectories lists every file beneath path, including files in subfolders.
		/// </summary>
		public IEnumerable<string> GetFiles(string path)
		{
			return GetFiles(path, "*.*", SearchOption.AllDirectories);
		}

		public bool FileExists(string pathToFile)
		{
			return File.Exists(pathToFile);
		}

		public void SetAttributes(string pathToFile, FileAttributes fileAttributes)
		{
			File.SetAttributes(pathToFile, fileAttributes);
		}

		public void Copy(string sourceFile, string destinationFile, bool overwrite)
		{
			File.Copy(sourceFile, destinationFile, overwrite);
		}

		public void Move(string sourceFile, string destinationFile)
		{
			File.Move(sourceFile, destinationFile);
		}

		public void MoveDirectory(string sourceFile, string destinationFile)
		{
			Directory.Move(sourceFile, destinationFile);
		}

		public void DeleteFile(string pathToFile)
		{
			File.Delete(pathToFile);
		}

		public void DeleteDirectory(string pathToDirectory, bool recursive)
		{
			Directory.Delete(pathToDirectory, recursive);
		}

		/// <summary>
		/// For a root path such as "C:\" GetParent returns null, so reading FullName throws.
		/// </summary>
		public string GetParentDirectoryName(string pathToDirectory)
		{
			return Directory.GetParent(pathToDirectory).FullName;
		}

		public string GetContainingFolder(string pathToFile)
		{
			var fileInfo = new FileInfo(pathToFile);
			return fileInfo.DirectoryName;
		}

		public string GetTempPath()
		{
			return Path.GetTempPath();
		}

		public string GetFilenameWithoutExtension(string pathToFile)
		{
			return Path.GetFileNameWithoutExtension(pathToFile);
		}

		public string GetFileName(string pathToFile)
		{
			return Path.GetFileName(pathToFile);
		}

		public string GetRandomFileName()
		{
			return Path.GetRandomFileName();
		}

		public IFileInfoWrapper GetFileInfo(string path)
		{
			return new FileInfoWrapper(path);
		}

		public IDirectoryInfoWrapper GetDirectoryInfo(string path)
		{
			return new DirectoryInfoWrapper(path);
		}

		/// <summary>
		/// Returns the WMI return code from Win32_Share.Create. The optional permission step runs
		/// whatever that code is.
		/// </summary>
		public uint CreateShare(string shareName, string pathToShare, bool giveEveryoneFullControl = false)
		{
			// Setup to call Share Create Method
			var classInstance = new ManagementClass("Win32_Share");
			var inParams = classInstance.GetMethodParameters("Create");
			inParams["Description"] = shareName;
			inParams["Path"] = pathToShare;
			inParams["Type"] = 0x0;	//disk drive
			inParams["Name"] = shareName;

			// Call Share Create
			ManagementBaseObject outParams = classInstance.InvokeMethod("Create", inParams, null);
			uint retVal = (uint)outParams.Properties["ReturnValue"].Value;

			if (giveEveryoneFullControl)
			{
				// Now that we have the share created, need to add full control for the "Everyone" group to the share itself, since Create doesn't help us here
				inParams["Access"] = null;
				// Win32_Trustee takes the SID in binary form, so the well-known world SID is
				// serialized into a byte array.
				var everyoneSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
				var sidBytes = new byte[everyoneSid.BinaryLength];
				everyoneSid.GetBinaryForm(sidBytes, 0);

				var trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
				trustee["Name"] = "Everyone";
				trustee["SID"] = sidBytes;

				var fullControlAce = new ManagementClass(new ManagementPath("Win32_Ace"), null);
				fullControlAce["AccessMask"] = 0x1F01FF;
				// The inheritance flags carry the ACE down to files and subfolders of the shared
				// path.
				fullControlAce["AceFlags"] = AceFlags.ObjectInherit | AceFlags.ContainerInherit;
				fullControlAce["AceType"] = AceType.AccessAllowed;
				fullControlAce["Trustee"] = trustee;

				var securityDescriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
				securityDescriptor["ControlFlags"] = 0x4;	//SE_DACL_PRESENT 
				securityDescriptor["DACL"] = new object[] { fullControlAce };

				// The share name is placed inside a WMI object path, Win32_Share.Name='name', to
				// bind to the share just created.
				var myShare = new ManagementObject(classInstance.Path + ".Name='" + shareName + "'");
				// SetShareInfo takes the maximum connection count, the description and the
				// security descriptor, in that order; int.MaxValue is passed as the connection
				// limit.
				myShare.InvokeMethod("SetShareInfo", new object[] { int.MaxValue, shareName, securityDescriptor });
			}

			return retVal;
		}

		/// <summary>
		/// Enumerates all shares and calls Delete on each whose name equals shareName exactly with
		/// ==; returns the last Delete result, or 0 when no share matched.
		/// </summary>
		public uint RemoveShare(string shareName)
		{
			var classInstance = new ManagementClass("Win32_Share");
			var share = classInstance.GetInstances().Cast<ManagementObject>().Where(mo => (string)mo["Name"] == shareName);
			uint retVal = 0;
			foreach (var managementObject in share)
			{
				retVal = (uint)managementObject.InvokeMethod("Delete", new object[] { });
			}

			return retVal;
		}
	}
}
