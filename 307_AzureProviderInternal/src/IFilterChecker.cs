/*
 * Declares a yes-or-no test of an xD item against a filter string.
 */
using System;

namespace AzureProvider.Internal {
internal interface IFilterChecker {
	
	bool Matches(xD item, String filter);
}
}
