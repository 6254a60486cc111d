using System;
using jaltaRen.Framework.Common;

namespace jaltaRen.EnterpriseServices
{
    public class ESBinder : System.Runtime.Serialization.SerializationBinder
    {
        public ESBinder()
        {
        }

        /// <summary>
        /// Uses only the short assembly name, which is the part before the first comma. Version,
        /// culture and key token are dropped, so the type resolves against whatever version is
        /// loaded.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type typeToDeserialize = null;
            if (assemblyName != null)
            {
                // An assembly name with no comma makes IndexOf return -1, and Substring then
                // throws.
                string alias = assemblyName.Substring(0, assemblyName.IndexOf(","));
                typeToDeserialize = Type.GetType(
                    string.Format("{0}, {1}",
                    typeName, alias));
            }
            return typeToDeserialize;
        }
    }
}
