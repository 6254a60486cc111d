/*
 * Combines sGE, IRawReader and IRowReader, adding GetSource returning shZ.
 */
namespace AzureProvider.Internal {
internal interface IRowSource : sGE, IRawReader, IRowReader
{
	shZ GetSource();
}
}
