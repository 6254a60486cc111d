/*
 * Declares the same Write, ToArray and GetLength members as IBinaryBuffer, without inheriting from
 * it.
 */
namespace AzureProvider.Internal {
internal interface IBlobBuffer {
	
	void Write(byte[] buffer, int offset, int count);
	
	byte[] ToArray();
	
	long GetLength();
}
}
