/*
 * Declares text output as plain, line, indexed, comment or raw writes.
 */
using System;

namespace AzureProvider.Internal {
internal interface IOutputWriter {
	
	void Write(String text);
	
	void WriteLine(String text);
	
	void Write(int index, String text);
	
	void WriteComment(String comment);
	
	void WriteRaw(String text);
}
}
