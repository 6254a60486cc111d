/*
 * Declares mapping a name and value to a string.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Data.CData.Azure;

namespace AzureProvider.Internal {
internal interface IStringMapper
{
	String Map(String name, String value);
}
}
