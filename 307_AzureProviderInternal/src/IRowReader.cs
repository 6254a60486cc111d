/*
 * Declares Read, returning shZ.
 */
namespace AzureProvider.Internal {
internal interface IRowReader
{
	shZ Read();
}
}
