/*
 * Declares logging of an exception, a plain message or a categorized message.
 */
using System;

namespace AzureProvider.Internal {
internal interface ILogger {
	
	void Log(Exception exception);
	
	void Log(String message);
	
	void Log(String category, String message);
}
}
