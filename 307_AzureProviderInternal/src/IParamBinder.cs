/*
 * Declares binding a name within an IRsbScope to sqK, and resolving a name to an IRsbScope array.
 */
using System;

namespace AzureProvider.Internal {
internal interface IParamBinder {
	
	void Bind(String name, IRsbScope scope, sqK target);
	
	IRsbScope[] Resolve(String name, IRsbScope scope);
}
}
