/*
 * Declares ReadRaw, which returns a byte array.
 */
namespace AzureProvider.Internal {
internal interface IRawReader
{
	byte[] ReadRaw();
}
}
