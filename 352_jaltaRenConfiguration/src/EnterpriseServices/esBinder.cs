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
				// If the name has no comma, IndexOf is -1 and Substring throws.
				string assemblyname = assemblyName.Substring(0, assemblyName.IndexOf(","));
				returnType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyname));
			}
			return returnType;
		}
	} // class
}
