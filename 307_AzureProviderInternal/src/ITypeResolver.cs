/*
 * Declares resolving a type name to a System.Type.
 */
using System;

namespace AzureProvider.Internal {
internal interface ITypeResolver {
	
	Type ResolveType(String name);
}
}
