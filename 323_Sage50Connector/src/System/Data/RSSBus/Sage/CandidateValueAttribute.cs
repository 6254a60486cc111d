/*
 * Marks a property with a comma-separated list of allowed values, which
 * SageConnectionStringBuilderConverter splits into drop-down choices.
 */
using System;

namespace System.Data.RSSBus.Sage
{
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class CandidateValueAttribute : Attribute
	{
		private string _value;

		public CandidateValueAttribute(string value)
		{
			_value = value;
		}

		public string Value
		{
			get
			{
				return _value;
			}
		}
	}
}
