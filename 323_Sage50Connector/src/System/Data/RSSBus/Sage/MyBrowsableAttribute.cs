/*
 * Property attribute that carries a single integer, NamedInt, set as a named argument and 0 when
 * not set.
 */
using System;

namespace System.Data.RSSBus.Sage
{
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class MyBrowsableAttribute : Attribute
	{
		private int namedInt;

		public MyBrowsableAttribute()
		{
		}

		public int NamedInt
		{
			get
			{
				return namedInt;
			}
			set
			{
				namedInt = value;
			}
		}
	}
}
