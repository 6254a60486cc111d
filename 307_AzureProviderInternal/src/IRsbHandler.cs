/*
 * Declares handling driven by an IRsbExecutionContext.
 */
namespace AzureProvider.Internal {
internal interface IRsbHandler {
	
	void Handle(IRsbExecutionContext context);
}
}
