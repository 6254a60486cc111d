/*
 * Declares a single string Write.
 */
using System;
using Microsoft.Win32;
using System.Data.Common;
using System.Data.CData.Azure;

namespace AzureProvider.Internal {
internal interface IStringSink {
	
	void Write(String value);
}
}
