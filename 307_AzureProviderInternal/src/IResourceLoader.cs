/*
 * Declares loading and registering named resources and three Format overloads that take names, an
 * IRsbScope or one value alongside a values array. It also declares named IRsbScope storage.
 */
using System;

namespace AzureProvider.Internal {
internal interface IResourceLoader {
	
	void Load(String name);
	
	void Register(String name, String type, String value);
	
	String Format(String name, String[] names, String[] values);
	
	String Format(String name, IRsbScope scope, String[] values);
	
	String Format(String name, String value, String[] values);
	
	IRsbScope GetScope(String name);
	
	void SetScope(String name, IRsbScope scope);
}
}
