/*
 * Computes a file's MD5 as 64...
 */
using System.IO;
using System.Security.Cryptography;

namespace jaltaRen.Framework.Common.Utils
{
	public class FileAnalyzer : IFileAnalyzer
	{
		public static string GetHash(string pathToFile)
		{
			using (var md5 = MD5.Create())
			{
				using (var stream = new FileStream(pathToFile, FileMode.Open, FileAccess.Read))
				{
					var hash = md5.ComputeHash(stream);
					string hex = System.BitConverter.ToString(hash).Replace("-", "").ToLower();
					return hex;
				}
			}
		}

		string IFileAnalyzer.GetHash(string pathToFile)
		{
			return GetHash(pathToFile);
		}
	}
}
