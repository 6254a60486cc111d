/*
 * Declares adding an nO item.
 */
namespace AzureProvider.Internal {
internal interface IResultSink {
	
	void Add(nO item);
}
}
