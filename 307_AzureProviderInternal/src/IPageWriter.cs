/*
 * Declares a single Write of an nO item.
 */
namespace AzureProvider.Internal {
internal interface IPageWriter {
	
	void Write(nO item);
}
}
