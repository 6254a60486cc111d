/*
 * Maps a serialized type to a runtime type by pairing the type name with only the short assembly
 * name, so version, culture and key are ignored; Type.GetType yields null when the type can't be
 * found, and no assembly name also gives null.
 */
using System;
using jaltaRen.Framework.Common;

namespace jaltaRen.EnterpriseServices
{
    public class ESBinder : System.Runtime.Serialization.SerializationBinder
    {
        public ESBinder()
        {
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type typeToDeserialize = null;
            if (assemblyName != null)
            {
                // An assembly name with no comma is already the short name and is used whole.
                int comma = assemblyName.IndexOf(",");
                string alias = comma < 0 ? assemblyName : assemblyName.Substring(0, comma);
                typeToDeserialize = Type.GetType(
                    string.Format("{0}, {1}",
                    typeName, alias));
            }
            return typeToDeserialize;
        }
    }
}
