/*
 * Attribute that stores a comma-separated list of allowed values for one property, which the
 * connection string converter offers as standard choices.
 */
using System;

namespace System.Data.RSSBus.Facebook
{
  [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
  public sealed class CandidateValueAttribute: Attribute
	{
    private string _value;

    public string Value
    {
      get { return _value; }
    }

    public CandidateValueAttribute(string value)
    {
      _value = value;
    }
  }
}
