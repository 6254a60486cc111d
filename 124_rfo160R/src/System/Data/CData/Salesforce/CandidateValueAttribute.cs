/*
 * Property attribute carrying a comma-separated list of candidate values, which the connection
 * string converter offers as standard values.
 */
using System;
using System.Windows.Forms;

namespace System.Data.CData.Salesforce
{
	[AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public sealed class CandidateValueAttribute : Attribute 
	{
		private String _value;

		public String Value
		{
			get { return _value; }
		}

		public CandidateValueAttribute(String value)
		{
			this._value = value;
		}
	}
}
