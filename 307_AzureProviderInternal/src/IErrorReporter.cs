/*
 * Extends IResultHandler with Begin, ReportError and End calls, each taking an nO item.
 */
namespace AzureProvider.Internal {
internal interface IErrorReporter : IResultHandler {
	
	void Begin(nO item);
	
	void ReportError(nO item, Dc error);
	
	void End(nO item);
}
}
