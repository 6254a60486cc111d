/*
 * Declares SeekFirst, SeekNext and SeekLast, each returning shZ.
 */
namespace AzureProvider.Internal {
internal interface ICursorSeeker
{
	shZ SeekFirst();
	
	shZ SeekNext();
	
	shZ SeekLast();
}
}
