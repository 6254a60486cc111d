/*
 * Declares a byte sink with offset-based Write, ToArray and a long length.
 */
namespace AzureProvider.Internal {
internal interface IBinaryBuffer {
	
	void Write(byte[] buffer, int offset, int count);
	
	byte[] ToArray();
	
	long GetLength();
}
}
