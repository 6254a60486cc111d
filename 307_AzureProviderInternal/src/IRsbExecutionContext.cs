/*
 * Declares the context passed to IRsbOperation, IRsbHandler and IRsbStatement. It offers input,
 * output, global and connection scopes, named string and int values with an optional index,
 * defaults, and expression resolution. Its Execute and Call overloads add an input scope, an sT
 * sink and an output scope one step at a time.
 */
using System;

namespace AzureProvider.Internal {
internal interface IRsbExecutionContext {
	
	IRsbScope GetInput();
	
	IRsbScope GetOutput();
	
	IRsbScope GetGlobal();
	
	int GetInt(String name);
	
	String GetString(String name);
	
	String GetString(String name, int index);
	
	void SetString(String name, String value);
	
	void SetString(String name, String value, int index);
	
	void Remove(String name);
	
	IRsbScope GetConnection();
	
	void Reset();
	
	void SetDefault(String name, String value);
	
	String ResolveValue(String expression);
	
	Object GetObject(String name);
	
	/// <summary>
	/// This Call takes the operation by name; the other Call overloads take an IRsbOperation.
	/// </summary>
	IRsbScope[] Call(String operation, IRsbScope input, IRsbScope output);
	
	void Execute(IRsbOperation operation);
	
	void Execute(IRsbOperation operation, IRsbScope input);
	
	void Execute(IRsbOperation operation, IRsbScope input, sT sink);
	
	void Execute(IRsbOperation operation, IRsbScope input, sT sink, IRsbScope output);
	
	IRsbScope[] Call(IRsbOperation operation, IRsbScope input);
	
	IRsbScope[] Call (IRsbOperation operation, IRsbScope input, IRsbScope output);
}
}
