/*
 * Hashes strings with SHA-1 over their UTF-16 bytes and renders the digest as uppercase hex, so a
 * passphrase can be checked against a stored hash string. It also provides static UTF-8 Base64
 * encode and decode helpers.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
namespace jaltaRen.Tools
{
	public class Encryption
	{
		public Encryption()
		{
		}
		/// <summary>
		/// The 20-byte SHA-1 digest becomes 40 hex characters, which matches the StringBuilder
		/// capacity.
		/// </summary>
		public string GetHashString(string InputValue)
		{
			SHA1Managed sHA1Managed = new SHA1Managed();
			byte[] value = this.BytesFromString(InputValue);
			byte[] bytes = sHA1Managed.ComputeHash(value);
			return this.BytesToHexString(bytes);
		}
		private byte[] BytesFromString(string StringValue)
		{
			return new UnicodeEncoding().GetBytes(StringValue);
		}
		private string BytesToHexString(byte[] byteArray)
		{
			StringBuilder stringBuilder = new StringBuilder(40);
			byte[] array = byteArray;
			for (int i = 0; i < array.Length; i++)
			{
				byte b = array[i];
				// Each byte becomes two uppercase hex digits, for example 10 → "0A". The text
				// contains no braces, so AppendFormat copies it literally.
				stringBuilder.AppendFormat(b.ToString("x2").ToUpper(), new object[0]);
			}
			return stringBuilder.ToString();
		}
		private string BytesToString(byte[] byteArray)
		{
			return new UnicodeEncoding().GetString(byteArray);
		}
		public bool ValidPassword(string Passphrase, string HashValue)
		{
			// Uses a case-sensitive binary comparison, so a stored hash written in lowercase hex
			// never matches.
			return Operators.CompareString(this.GetHashString(Passphrase), HashValue, false) == 0;
		}
		public static string ConvertStringToBase64(string sString)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sString);
			return Convert.ToBase64String(bytes);
		}
		public static string ConvertBase64ToString(string sString)
		{
			// Convert.FromBase64String throws FormatException on text that is not valid Base64.
			byte[] bytes = Convert.FromBase64String(sString);
			return System.Text.Encoding.UTF8.GetString(bytes);
		}
	}
}
