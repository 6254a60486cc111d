/*
 * Extends IStreamStore with named upload, copy, delete, listing into OL, existence check, info,
 * URL and download. Its Delete and GetInfo add a name argument, so an implementer supplies both
 * overloads of each.
 */
using System;

namespace AzureProvider.Internal {
internal interface IRemoteStore : IStreamStore {
	
	void Upload(String path, String name, String content);
	
	void Copy(String source, String target);
	
	void Delete(String path, String name);
	
	OL[] List(String path, String filter, String options);
	
	bool Exists(String path, String name);
	
	String GetInfo(String path, String name);
	
	String GetUrl(String path);
	
	void Download(String path, String name, String target);
}
}
