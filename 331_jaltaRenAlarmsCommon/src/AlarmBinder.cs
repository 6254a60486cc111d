/*
 * Redirects serialized types from any assembly whose name contains the library name to the same
 * type name in this binder's own assembly, and returns null for any other assembly.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	public class AlarmBinder : SerializationBinder
	{
		public AlarmBinder() : base() { }

		public override Type BindToType(string assemblyName, string typeName)
		{
			Type retType = null;

            if( assemblyName.IndexOf( "jaltaRen.Alarms.Common" ) > -1 )				
			{
				retType = Type.GetType( String.Format( "{0}, {1}", typeName, this.GetType().Assembly.FullName ) );
			}

			return retType;
		}
	}
}
