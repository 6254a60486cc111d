/*
 * Declares a disposable wrapper around a server object, with a read-only string-to-string property
 * map and a check for whether a named property exists.
 */
using System;
using System.Collections.ObjectModel;

namespace Ignite.Extensibility.Enterprise
{
	public interface IDataWrapper<T> : IDisposable
	{
		object ServerObject { get; }
		ReadOnlyDictionary<string, string> PropertyMapper { get; }
		bool IsDynamicObject { get; }

		bool HasProperty(string name);
	}
}
