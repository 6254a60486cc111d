/*
 * Combines ICursorFactory, sGE and IRawReader, adding CreateRow returning shZ.
 */
namespace AzureProvider.Internal {
internal interface IRowFactory : ICursorFactory, sGE, IRawReader
{
	shZ CreateRow();
}
}
