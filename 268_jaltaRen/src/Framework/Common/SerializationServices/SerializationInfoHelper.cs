using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.Framework.Common.SerializationServices
{
    /// <summary>
    /// Reads the values of a SerializationInfo by key so that keys missing from a stream saved by
    /// an older version give a default (the one passed, else the type's default) instead of
    /// throwing.
    /// </summary>
    public class SerializationInfoHelper
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        public SerializationInfoHelper(SerializationInfo aInfo)
        {
            foreach (SerializationEntry lEntry in aInfo)
            {
                mValues[lEntry.Name] = lEntry.Value;
            }
        }

        public T GetObject<T>(string aKey)
        {
            return GetObject(aKey, default(T));
        }

        public T GetObject<T>(string aKey, T aDefault)
        {
            object lValue;
            if (!mValues.TryGetValue(aKey, out lValue) || lValue == null)
            {
                return aDefault;
            }
            return (T)lValue;
        }
    }
}
