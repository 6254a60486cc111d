/*
 * Declares handling of an xc file.
 */
namespace AzureProvider.Internal {
internal interface IRsbFileHandler {
	
	void Handle(xc file);
}
}
