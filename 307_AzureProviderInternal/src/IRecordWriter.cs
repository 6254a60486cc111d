/*
 * Declares record output with BeginRecord and EndRecord by name. It shares eight write members
 * with IFieldSink without inheriting it, and adds WriteRaw and WriteElement.
 */
using System;

namespace AzureProvider.Internal {
internal interface IRecordWriter {
	
	void BeginRecord(String name);
	
	void EndRecord(String name);
	
	void WriteAttribute(String name, String value, String type, bool isNull);
	
	void WriteComment(String comment);
	
	void WriteIndexed(int index, String value);
	
	void WriteList(String name, String[] values);
	
	void WriteText(String text);
	
	void WriteRaw(String text);
	
	void WriteError(String message);
	
	void WriteProperty(String name, String value);
	
	void WriteElement(String name, String value, String type, bool isNull);
	
	void WriteMeta(String name, String value);
}
}
