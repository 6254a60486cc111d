/*
 * Declares execution with an IRsbExecutionContext.
 */
namespace AzureProvider.Internal {
internal interface IRsbStatement {
	
	void Execute(IRsbExecutionContext context);
}
}
