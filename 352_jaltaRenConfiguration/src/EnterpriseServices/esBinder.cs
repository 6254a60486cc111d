using System;
using System.Security;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices
{
	/// <summary>
	/// Summary description for esBinder.
	/// </summary>
	public class ESBinder : SerializationBinder
	{
		public ESBinder() : base()
		{
		}

		public override System.Type BindToType(string assemblyName, string typeName)
		{
			System.Type returnType = null;
			// A null assembly name returns null.
			if (assemblyName != null)
			{
				// A name with no comma is already the short name and is used whole.
				int comma = assemblyName.IndexOf(",");
				string assemblyname = comma < 0 ? assemblyName : assemblyName.Substring(0, comma);
				returnType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyname));
			}
			return returnType;
		}
	} // class
}
