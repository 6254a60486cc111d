/*
 * Declares path-based stream opening for read or write with a mode and a create flag, plus move,
 * delete, directory creation, info and length.
 */
using System;
using System.IO;

namespace AzureProvider.Internal {
internal interface IStreamStore {
	
	Stream OpenRead(String path, String mode, bool create);
	
	Stream OpenWrite(String path, String mode, bool create);
	
	void Move(String source, String target);
	
	void Delete(String path);
	
	void CreateDirectory(String path);
	
	String GetInfo(String path);
	
	long GetLength(String path);
}
}
