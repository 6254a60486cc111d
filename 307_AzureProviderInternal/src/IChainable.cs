/*
 * Declares chaining: Next takes a name and returns another IChainable, and Open returns fK.
 */
using System;

namespace AzureProvider.Internal {
internal interface IChainable {
	
	IChainable Next(String name);
	
	fK Open(String name, int mode);
}
}
