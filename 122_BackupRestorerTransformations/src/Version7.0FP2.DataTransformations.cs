/*
 * Re-encrypts two mail-server password values stored under a ZENVAFEN Enterprise key in the 32-bit
 * view of HKEY_LOCAL_MACHINE, without touching either data set. Each value is read, decrypted
 * through SMTPPassword, and written back re-encrypted.
 */
using System.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;

namespace BackupRestorer.Transformations
{
	internal class Version7_0FP2Transformer : TransformerBase
	{
		private readonly string c_PATHTO_ZENVAFEN = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\";
		private readonly string c_ENTERPRISE = @"Enterprise\";
		private readonly string c_SMTPPASSWORD = "SmtpPassword";
		private readonly string c_IncommingPassword = "IncommingPassword";


		protected override void Transform(DataSet aRawData, DataSet aTransformedData)
		{
			// Each value name is handled on its own, so one missing value does not stop the other.
			EncryptMailServerPasswordsInRegistry(c_SMTPPASSWORD);
			EncryptMailServerPasswordsInRegistry(c_IncommingPassword);
		}

		private void EncryptMailServerPasswordsInRegistry(string regName)
		{
			string storedPassword;
			using (var readKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, $"{c_PATHTO_ZENVAFEN}{c_ENTERPRISE}"))
			{
				// If the key does not exist, readKey is null and storedPassword stays null.
				storedPassword = readKey?.GetValue(regName) as string;
			}
			var password = SMTPPassword.GetDecryptedPassword(storedPassword);

			// An empty or null decrypted result skips the write, so no key or value is created.
			if (!string.IsNullOrEmpty(password))
			{
				// The read handle is already disposed here; this call opens the key with write
				// access or creates it.
				using (var writeKey = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, $"{c_PATHTO_ZENVAFEN}{c_ENTERPRISE}", RegistryKeyPermissionCheck.ReadWriteSubTree))
				{
					writeKey.SetValue(regName, SMTPPassword.GetEnryptedSMTPPassowrd(password));
				}
			}
		}
	} 
}
