/*
 * Declares binding of name and value string arrays, with a separate string result getter.
 */
using System;

namespace AzureProvider.Internal {
internal interface IArgumentBinder {
	
	String Bind(String[] names, String[] values);
	
	String GetResult();
}
}
