/*
 * Declares a write-only sink for fields, attributes, lists, indexed values, text, comments, errors
 * and metadata. WriteField and WriteAttribute share one name, value, type and isNull shape.
 */
using System;

namespace AzureProvider.Internal {
internal interface IFieldSink {
	
	void WriteBytes(Byte[] data);
	
	void WriteName(String name);
	
	void WriteField(String name, String value, String type, bool isNull);
	
	void WriteType(String type);
	
	void WriteIndexed(int index, String value);
	
	void WriteList(String name, String[] values);
	
	void WriteComment(String comment);
	
	void WriteText(String text);
	
	void WriteError(String message);
	
	void WriteProperty(String name, String value);
	
	void WriteAttribute(String name, String value, String type, bool isNull);
	
	void WriteMeta(String name, String value);
}
}
