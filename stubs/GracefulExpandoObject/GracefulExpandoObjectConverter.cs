// Stand-in for GracefulExpandoObject's Json.NET converter: reads a JSON object into a
// GracefulExpandoObject (nested objects too, arrays as lists) and writes one back as an object.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MR.Json
{
    public class GracefulExpandoObjectConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(GracefulExpandoObject);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return Convert(JToken.ReadFrom(reader));
        }

        private static object Convert(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    var expando = new GracefulExpandoObject();
                    foreach (var property in obj.Properties())
                    {
                        expando.Members[property.Name] = Convert(property.Value);
                    }
                    return expando;
                case JArray array:
                    var list = new List<object>();
                    foreach (var item in array)
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JValue value:
                    return value.Value;
                default:
                    return null;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, ((GracefulExpandoObject)value).Members);
        }
    }
}
