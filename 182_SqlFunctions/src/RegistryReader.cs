/*
 * Reads a registry value under HKEY_CURRENT_USER as a string and returns empty when the subkey or
 * value is missing. The opened key is closed in finally, even after a failed read.
 */
using System;
using Microsoft.Win32;
namespace SqlFunctions
{
	internal sealed class RegistryReader
	{
		public static string ReadValue(string subKey, string valueName)
		{
			string result = RegistryReader.ReadKeyValue(Registry.CurrentUser, subKey, valueName);
			return result;
		}
		private static string ReadKeyValue(RegistryKey root, string subKey, string valueName)
		{
			RegistryKey registryKey = root.OpenSubKey(subKey);
			string result;
			if (registryKey == null)
			{
				result = string.Empty;
			}
			else
			{
				try
				{
					string text = registryKey.GetValue(valueName).ToString();
					result = text;
				}
				catch (Exception)
				{
					result = string.Empty;
				}
				finally
				{
					registryKey.Close();
				}
			}
			return result;
		}
	}
}
