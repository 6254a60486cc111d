/*
 * Declares handling of an nO item together with DT data.
 */
namespace AzureProvider.Internal {
internal interface IResultHandler {
	
	void Handle(nO item, DT data);
}
}
