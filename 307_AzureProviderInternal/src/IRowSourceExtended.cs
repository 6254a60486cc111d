/*
 * Extends IRowSource with first, last, next, previous, current and default getters, each returning
 * shZ.
 */
namespace AzureProvider.Internal {
internal interface IRowSourceExtended : IRowSource, sGE, IRawReader, IRowReader
{
	shZ GetFirst();
	
	shZ GetLast();
	
	shZ GetNext();
	
	shZ GetPrevious();
	
	shZ GetCurrent();
	
	shZ GetDefault();
}
}
