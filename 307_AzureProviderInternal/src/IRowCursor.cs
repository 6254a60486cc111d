/*
 * Combines ICursorFactory, sGi and IRawReader, adding GetRow returning shZ.
 */
namespace AzureProvider.Internal {
internal interface IRowCursor : ICursorFactory, sGi, IRawReader
{
	shZ GetRow();
}
}
