/*
 * Declares field editing by index (set, label, type, remove) or by name with an int type code. It
 * also declares column metadata with an isKey flag, binary data with bool flags, counts, and block
 * writes at a long offset.
 */
using System;

namespace AzureProvider.Internal {
internal interface IFieldWriter {
	void SetField(int index, String value);
	
	void AddField(String name, int type, String value);
	
	void SetLabel(int index, String label);
	
	void RemoveField(int index);
	
	void SetType(int index, String type);
	
	void SetProperty(String name, String value);
	
	void SetFlags(String name, Boolean[] flags);
	
	void WriteColumn(string name, string type, string label, string table, string schema, bool isKey);
	
	void WriteBinary(byte[] data, string name, string type, string table, bool[] flags);
	
	void WriteName(String name);
	
	void WriteCount(int count);
	
	void WriteValue(String name, int index, String value);
	
	void WriteBlock(int index, long offset, int length, byte[] data);
}
}
