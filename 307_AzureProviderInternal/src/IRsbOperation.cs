/*
 * Declares a named operation executed with an IRsbExecutionContext.
 */
using System;

namespace AzureProvider.Internal {
internal interface IRsbOperation {
	
	String GetName();
	
	void Execute(IRsbExecutionContext context);
}
}
