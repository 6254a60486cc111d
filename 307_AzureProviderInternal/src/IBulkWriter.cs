/*
 * Declares bulk writes by byte range, by block with an isLast flag and by row, plus column naming
 * by index and a Commit that takes a table name.
 */
using System;

namespace AzureProvider.Internal {
internal interface IBulkWriter {
	
	void WriteRange(Byte[] data, string name, string type, string table, int offset, int length);
	
	void WriteBlock(byte[] data, string name, string type, string table, bool isLast);
	
	void WriteRow(string name, int index, string value, int length);
	
	void SetColumn(int index, string name);
	
	void Commit(string table);
}
}
