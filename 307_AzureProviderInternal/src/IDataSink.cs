/*
 * Declares a named, typed string write and an Open that returns fK.
 */
using System;

namespace AzureProvider.Internal {
internal interface IDataSink {
	
	void Write(String name, String value, String type);
	
	fK Open(String name, int mode);
}
}
