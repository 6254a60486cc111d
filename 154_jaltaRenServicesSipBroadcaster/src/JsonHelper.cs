/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, going through an
 * in-memory stream and UTF-8 both ways. T must be a type that serializer supports.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.Script.Serialization;

namespace jaltaRen.Services.SipBroadcaster
{
    public class JsonHelper
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string SerializeToJson<T>(T t)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream mStream = new MemoryStream();
            ser.WriteObject(mStream, t);
            // ToArray copies only the bytes written, so the string is exactly the serialized JSON.
            string jsonString = Encoding.UTF8.GetString(mStream.ToArray());
            mStream.Close();
            return jsonString;
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T DeserializeFromJson<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            // Throws if the text is not valid JSON for T. The cast assumes ReadObject produced a
            // T.
            return (T)ser.ReadObject(mStream);
        }
    }
}
