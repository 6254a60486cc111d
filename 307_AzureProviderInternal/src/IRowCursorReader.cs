/*
 * Combines sGi, IRawReader and IRowReader, adding ReadRow returning shZ.
 */
namespace AzureProvider.Internal {
internal interface IRowCursorReader : sGi, IRawReader, IRowReader
{
	shZ ReadRow();
}
}
