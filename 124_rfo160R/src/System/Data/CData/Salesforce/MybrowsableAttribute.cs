/*
 * Property attribute that takes no constructor arguments and carries one integer, NamedInt, which
 * is set as a named argument where the attribute is applied.
 */
using System;
using System.Windows.Forms;

namespace System.Data.CData.Salesforce
{
	[AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public sealed class MyBrowsableAttribute : Attribute 
	{
		public MyBrowsableAttribute()
		{ }    

		private int namedInt;
		public int NamedInt
		{ 
			set
			{
				namedInt = value;
			}
			get
			{
				return namedInt;
			}
		}                     
	}

}
