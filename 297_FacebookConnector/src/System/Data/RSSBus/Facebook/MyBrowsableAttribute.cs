/*
 * Property attribute that holds only an integer, NamedInt, which can be set as a named argument.
 */
using System;

namespace System.Data.RSSBus.Facebook
{
  [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
  public sealed class MyBrowsableAttribute : Attribute
  {
    private int namedInt;

    public MyBrowsableAttribute() { }

    public int NamedInt
    {
      get { return namedInt; }
      set { namedInt = value; }
    }
  }
}
