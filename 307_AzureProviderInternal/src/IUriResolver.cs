/*
 * Declares resolving a URI on its own or against a base, plus getters for schemes and the base.
 */
using System;
using System.Data.Common;

using System.Data.CData.Azure;

namespace AzureProvider.Internal {
internal interface IUriResolver {
	
	String Resolve(String uri);
	
	String Resolve(String baseUri, String uri);
	
	String[] GetSchemes();
	
	String GetBase();
}
}
