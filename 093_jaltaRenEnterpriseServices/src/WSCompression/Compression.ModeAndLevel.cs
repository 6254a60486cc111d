/*
 * Compression mode and level choices; levels are not ordered by strength, since Normal is -1 and
 * Fast is 1.
 */
using Microsoft.Web.Services3.Design;

namespace jaltaRen.EnterpriseServices.WSCompression
{
	#region Enums
	public enum CompressionMode
	{
		None = 0,
		GZip = 1,
		Deflate = 2,
	};

	public enum CompressionLevel
	{
		Fast = 1,
		Normal = -1,
		Maximum = 9,
		NoCompression = 0,
	};
	#endregion
}
