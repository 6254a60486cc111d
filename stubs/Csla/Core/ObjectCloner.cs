// Stand-in for CSLA .NET: deep copy of a serializable object graph.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Csla.Core
{
    public static class ObjectCloner
    {
        public static object Clone(object obj)
        {
            using (var buffer = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(buffer, obj);
                buffer.Position = 0;
                return formatter.Deserialize(buffer);
            }
        }
    }
}
