/*
 * Declares a factory whose CreateSeeker returns an ICursorSeeker.
 */
namespace AzureProvider.Internal {
internal interface ICursorFactory
{
	ICursorSeeker CreateSeeker();
}
}
