using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
	/// <summary>
	/// Compresses the text of a SOAP body (UTF-8) with the mode and level of a compression header,
	/// and back: GZip or Deflate at the zlib level the CompressionLevel value names; None leaves
	/// the bytes as they are.
	/// </summary>
	internal class Compressor
	{
		private readonly CompressionMode _compressionMode;
		private readonly CompressionLevel _compressionLevel;

		public Compressor(CompressionMode compressionMode, CompressionLevel compressionLevel)
		{
			_compressionMode = compressionMode;
			_compressionLevel = compressionLevel;
		}

		public byte[] CompressString(string data)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(data);
			if (_compressionMode == CompressionMode.None)
			{
				return bytes;
			}
			using (MemoryStream output = new MemoryStream())
			{
				if (_compressionMode == CompressionMode.GZip)
				{
					using (GZipOutputStream zip = new GZipOutputStream(output))
					{
						zip.SetLevel((int)_compressionLevel);
						zip.Write(bytes, 0, bytes.Length);
					}
				}
				else
				{
					using (DeflaterOutputStream zip = new DeflaterOutputStream(output, new Deflater((int)_compressionLevel)))
					{
						zip.Write(bytes, 0, bytes.Length);
					}
				}
				return output.ToArray();
			}
		}

		public string DecompressString(byte[] data)
		{
			if (_compressionMode == CompressionMode.None)
			{
				return Encoding.UTF8.GetString(data);
			}
			using (MemoryStream input = new MemoryStream(data))
			using (Stream unzip = _compressionMode == CompressionMode.GZip ? (Stream)new GZipInputStream(input) : new InflaterInputStream(input))
			using (StreamReader reader = new StreamReader(unzip, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
