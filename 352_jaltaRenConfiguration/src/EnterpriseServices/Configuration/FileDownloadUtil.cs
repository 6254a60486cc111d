/*
 * Maps files between the server's download folder, the URLs clients fetch them from, and the
 * backup folder, keying everything on bare file names so any directory parts of the inputs are
 * dropped.
 */
using System;
using System.IO;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration {
	public static class FileDownloadUtil {
		/// <summary>
		/// Both bases are computed once, on first use of the class, so later changes to the install
		/// directory or server address are not seen.
		/// </summary>
		internal readonly static string cServerDirectory = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, @"Websites\ZENVAFENWeb\downloads\");
		private readonly static string cDownloadUrlBase = string.Format("{0}/ZENVAFENWeb/downloads/", jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerAddress);

		public static string CopyFileToDownloadDir(string aFileName) {
			// This overwrites any earlier download with the same name. The returned URL keeps only
			// the file name.
			File.Copy(aFileName, CreateDownloadPathFrom(Path.GetFileName(aFileName)), true);
			return CreateDownloadUrlFrom(aFileName);
		}

		public static string CreateDownloadUrlFrom(string aFileName) {
			return cDownloadUrlBase + Path.GetFileName(aFileName);
		}

		public static string CreateDownloadPathFrom(string aSubPath) {
			return Path.Combine(cServerDirectory, aSubPath);
		}

		/// <summary>
		/// This reverses CreateDownloadUrlFrom by using only the last segment of the URL. For
		/// example, ".../ZENVAFENWeb/downloads/a.zip" becomes downloads\a.zip.
		/// </summary>
		public static string ToLocalPath(string aDownloadUrl) {
			return CreateDownloadPathFrom(Path.GetFileName(aDownloadUrl));
		}

		public static string CreateBackupDirectory(string aFileName) {
			return Path.Combine(GetBackupDirectory(), Path.GetFileName(aFileName));
		}

		public static string GetBackupDirectory() {
			string backPath = EnterpriseConfigService.m_BackupFilesDirectory;
			// Strips trailing backslashes, so C:\bak\ becomes C:\bak.
			if (backPath.EndsWith(@"\")) {
				backPath = backPath.TrimEnd(new char[] {'\\'});
			}
			return backPath;
		}
	}
}
