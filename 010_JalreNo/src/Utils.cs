using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Web;
using RestSharp;
using RestSharp.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.IO;
using System.Text;
using JalreNo;
using JalreNo.Admin;
using JalreNo.Error;
using System.Runtime.Serialization;

namespace JalreNo
{
    /// <summary>
    /// Some util functions, separated out for easy testing
    /// </summary>
    public static class Utils
    {

        public static IList<T> ToList<T>()
        {
            return new List<T>();
        }

        public static IList<T> toList<T>(T item)
        {
            IList<T> list = new List<T>();
            if (item != null)
            {
                list.Add(item);
                return list;
            }

            return list;
        }

        public static IList<T> ToList<T>(T[] item = null)
        {
            if (item != null)
                return item.ToList();
            return new List<T>();
        }

        /// <summary>
        /// Blocks the calling thread until the task finishes or the delay elapses, so this is not a
        /// non-blocking timeout. Zero or a negative value returns the task untouched, with no wait.
        /// </summary>
        public static System.Threading.Tasks.Task<T> Timeout<T>(int timeoutMilliseconds, System.Threading.Tasks.Task<T> task)
        {
            if (timeoutMilliseconds <= 0) return task; // Infinite timeout specified

            var cts = new CancellationTokenSource();
            var token = cts.Token;
            // WaitAny returns the index of the first task to finish, and index 1 is the delay, so
            // the wrapped task was still running when the time ran out.
            if (System.Threading.Tasks.Task.WaitAny(task, System.Threading.Tasks.Task.Delay(timeoutMilliseconds, token)) == 1)
            {
                throw new TimeoutError(null);
            }

            // Cancels the pending delay once the real task has won the race; the returned task has
            // already completed by this point.
            cts.Cancel();

            // Return the task
            return task;
        }

        /// <summary>
        /// Reads the value of an OData-style "$name=value" query option from a link. The link is
        /// URL-decoded first, so "%24top%3D20" matches like "$top=20". Returns null when the option
        /// is absent.
        /// </summary>
        private static string GetParam(string name, string selfLink)
        {
            var escapedName = Regex.Escape(name);
            // Regex.Escape keeps the name literal, and the value runs up to the next '&'. For
            // example, "$skip=40&$top=20" with the name "skip" gives "40".
            Regex r = new Regex(@"\$" + escapedName + "=([^&]+)");
            var m = r.Matches(HttpUtility.UrlDecode(selfLink, Encoding.UTF8));

            if (m.Count == 0 || m[0].Groups.Count != 2)
                return null;

            return m[0].Groups[1].ToString();
        }

        /// <summary>
        /// Int32.Parse throws on a value that is not an integer or does not fit in 32 bits; only an
        /// absent option yields null.
        /// </summary>
        private static int? GetIntParam(string name, string link)
        {
            string value = GetParam(name, link);
            if (value == null)
                return null;
            else
                return Int32.Parse(value);
        }

        /// <summary>
        /// Returns null for a null object. Properties that hold their default value (0, false,
        /// null) are left out of the JSON, so a caller cannot send an explicit zero or false this
        /// way.
        /// </summary>
        public static string Serialize(object obj)
        {
            try
            {
                return obj != null ? JsonConvert.SerializeObject(obj, Formatting.Indented, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }) : null;
            }
            catch (Exception ex)
            {
                throw new ApiException(500, ex.Message);
            }
        }

        /// <summary>
        /// Every failure, from either parser, is rethrown as ApiException 500 carrying only the
        /// message.
        /// </summary>
        public static object Deserialize(string json, Type type)
        {
            try
            {
                // Only the listed admin tag types go through Newtonsoft's own deserializer, so
                // their attributes and converters apply. Every other type uses the reflection
                // reader below.
                if (mTypesWithCustomConverters.Contains(type))
                    return ConvertJson(json, type);
                return ReadJson(json, type);
            }
            catch (Exception ex)
            {
                throw new ApiException(500, ex.Message);
            }
        }

        private static readonly List<Type> mTypesWithCustomConverters = new List<Type> { typeof(AdminService.AdminTag), typeof(AdminService.AdminTagCollection) };

        /// <summary>
        /// Convert the input string to the default value
        /// </summary>
        /// <param name="obj">Object to be converted</param>
        /// <returns>Converted object</returns>
        public static string ParameterToString(object obj)
        {
            // "o" is the round-trip ISO 8601 format, for example 2020-01-02T03:04:05.0000000Z,
            // with the offset written according to the DateTime's Kind.
            var format = "o";
            if (obj is DateTime)
            {
                return ((DateTime)obj).ToString(format);
            }
            else if (obj is List<string>)
            {
                // Only an exact List<string> is joined, as in ["a","b"] giving "a,b". Other
                // collections fall through to Convert.ToString, which yields the type name.
                return String.Join(",", (obj as List<string>).ToArray());
            }
            else
            {
                return Convert.ToString(obj);
            }
        }

        public static FileParameter ParameterToFile(string name, Stream stream)
        {
            // The stream is read from its current position to its end. Only a FileStream supplies
            // a real file name; any other stream gets a fixed placeholder name.
            if (stream is FileStream)
                return FileParameter.Create(name, ReadAsBytes(stream), Path.GetFileName(((FileStream)stream).Name));
            return FileParameter.Create(name, ReadAsBytes(stream), "no_file_name_provided");
        }

        /// <summary>
        /// Returns an empty list rather than null when there is no collection or no embedded part,
        /// so callers can iterate without checks.
        /// </summary>
        public static List<T> GetItemsFromCollection<T>(Collection<T> collection = null)
        {
            if (collection != null && collection.embedded != null)
                return collection.embedded.items;
            else
                return new List<T>();
        }

        public static Odata GetOdataNext(Response response)
        {
            if (response == null || response.Links == null)
                return null;

            return GetOdataNext(response.Links.Next);
        }

        /// <summary>
        /// Rebuilds the paging options from a "next" link. Options missing from the link stay null.
        /// A non-integer skip or top value throws FormatException.
        /// </summary>
        public static Odata GetOdataNext(string nextLink)
        {
            if (nextLink == null)
                return null;

            int? skip = GetIntParam("skip", nextLink);
            string skipToken = GetParam("skipToken", nextLink);
            int? top = GetIntParam("top", nextLink);
            string filter = GetParam("filter", nextLink);
            string search = GetParam("search", nextLink);
            string expand = GetParam("expand", nextLink);

            return new Odata
            {
                Skip = skip,
                SkipToken = skipToken,
                Top = top,
                Filter = filter,
                Search = search,
                Expand = expand
            };
        }

        // Clamp function to set max and min for values
        public static T Clamp<T>(this T val, T min, T max) where T : IComparable<T>
        {
            // Returns min or max itself when val falls outside them. When min is greater than max,
            // the min check wins.
            if (val.CompareTo(min) < 0) return min;
            else if (val.CompareTo(max) > 0) return max;
            else return val;
        }

        #region JSON

        /// <summary>
        /// Read a string of JSON and return the value. Type needs to be passed of the expected type
        /// </summary>
        /// <param name="json">The string to convert</param>
        /// <param name="expected">The Type, null if we should try to determine automatically</param>
        /// <returns></returns>
        public static object ReadJson(string json, Type expected = null)
        {

            // Special case for empty json string.
            if (string.IsNullOrEmpty(json)) return null;

            // This is a hand-written reader that maps JSON onto types by reflection instead of
            // using JsonConvert. Names match case-insensitively, honouring JsonProperty names.
            using (StringReader strRdr = new StringReader(json))
            using (JsonTextReader jRdr = new JsonTextReader(strRdr))
            {
                return ReadJsonValue(jRdr, expected);
            }
        }

        /// <summary>
        /// Read JSON and return its value. Can not be called by  directly - use ReadJson instead
        /// </summary>
        /// <param name="reader">The reader containing the content</param>
        /// <param name="expected">The type expected. Null if unknown</param>
        /// <returns></returns>
        private static object ReadJsonValue(JsonReader reader, Type expected = null)
        {

            // Each Read* method leaves the reader on the token just after the value it consumed.
            // The array and object loops depend on this to advance.
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    return ReadJsonObject(reader, expected);

                case JsonToken.StartArray:
                    return ReadJsonArray(reader, expected);

                case JsonToken.Integer:
                case JsonToken.Float:
                case JsonToken.Date:
                case JsonToken.String:
                case JsonToken.Boolean:
                case JsonToken.Bytes:
                    return ReadJsonPrimitive(reader, expected);

                case JsonToken.Null:
                case JsonToken.Undefined:
                    reader.Read();
                    return null;

                // A fresh reader starts at None, so the first call steps onto the root token and
                // dispatches again.
                case JsonToken.None:
                    // First state - read for next
                    reader.Read();
                    return ReadJsonValue(reader, expected);

                default:
                    // Tokens such as comments or constructors are not handled and throw here.
                    throw new NotImplementedException($"Parsing of JSON Token type [{reader.TokenType}] is not currently supported");
            }
        }

        /// <summary>
        /// Reads primitaves from the JSON
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <param name="expected">The Type expected for the json, can be null if unknown</param>
        /// <returns></returns>
        private static object ReadJsonPrimitive(JsonReader reader, Type expected)
        {
            // Handle if to work out type
            if (expected == null)
            {
                // With no target type, the raw Newtonsoft value is returned as is, for example a
                // long, double, string, DateTime or bool.
                object value = reader.Value;
                reader.Read();
                return value;
            }


            if (expected == typeof(Boolean))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToBoolean(val);
            }

            if (expected == typeof(int))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToInt32(val);
            }

            if (expected == typeof(double))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToDouble(val);
            }

            if (expected == typeof(decimal))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToDecimal(val);
            }

            if (expected == typeof(String))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToString(val);
            }

            if (expected == typeof(byte))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToByte(val);
            }

            if (expected == typeof(byte[]))
            {
                // Expects a base64 string. A non-string token throws InvalidCastException.
                var val = (string)reader.Value;
                reader.Read();
                return Convert.FromBase64String(val);
            }

            if (expected == typeof(DateTime))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToDateTime(val);
            }

            // An unknown enum name or number yields null. For a plain enum target this null is
            // then stored as is.
            if (expected.IsEnum)
            {
                var val = ReadEnumValue(reader, expected);
                reader.Read();
                return val;
            }

            if (expected == typeof(long))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToInt64(val);
            }

            if (expected == typeof(float))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToSingle(val);
            }

            if (expected == typeof(short))
            {
                var val = reader.Value;
                reader.Read();
                return Convert.ToInt16(val);
            }

            if (expected == typeof(object))
            {
                var val = reader.Value;
                reader.Read();
                return val;
            }

            // Nullable targets are reached when nested in an array or list. A null JSON token
            // never gets here, because ReadJsonValue handles it first.
            if (IsNullable(expected))
            {
                var type = Nullable.GetUnderlyingType(expected);
                ConstructorInfo ctor = typeof(Nullable<>).MakeGenericType(new Type[] { type }).GetConstructor(new Type[] { type });
                object pObj = ReadJsonPrimitive(reader, type);
                return ctor.Invoke(new object[] { pObj }); ;
            }

            // Done what we can do
            throw new Exception("Type Convert failed");
        }

        private static object ReadJsonArray(JsonReader reader, Type expected)
        {

            if (expected == null || expected == typeof(object))
            {
                // We have no definition of what the types we should expectdo
                List<object> items = new List<object>();
                // If the token is not StartArray, nothing is consumed and an empty result is
                // returned.
                if (reader.TokenType == JsonToken.StartArray)
                {
                    // Read first opening key
                    reader.Read();
                    while (reader.TokenType != JsonToken.EndArray)
                    {
                        var val = ReadJsonValue(reader);
                        items.Add(val);
                    }
                    reader.Read();
                }


                return items.ToArray();
            }

            if (expected.IsArray)
            {
                // The expected type is an array, treat it as such...

                // As we don't know the size
                List<object> items = new List<object>();
                var type = expected.GetElementType();


                if (reader.TokenType == JsonToken.StartArray)
                {

                    // Read first opening key
                    reader.Read();
                    while (reader.TokenType != JsonToken.EndArray)
                    {
                        var val = ReadJsonValue(reader, type);
                        items.Add(val);
                    }
                    reader.Read();
                }

                // Create array of correct type

                var array = Array.CreateInstance(type, items.Count);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(items[i], i);
                }

                return array;

            }


            if (IsListOfT(expected))
            {
                // The expected type is a List, treat it as such
                var item = Activator.CreateInstance(expected);
                var itemType = expected.GetGenericArguments()[0];


                if (reader.TokenType == JsonToken.StartArray)
                {
                    // Read first opening key
                    reader.Read();
                    while (reader.TokenType != JsonToken.EndArray)
                    {
                        var val = ReadJsonValue(reader, itemType);
                        expected.GetMethod("Add").Invoke(item, new object[] { val });
                    }
                    reader.Read();
                }

                return item;

            }

            throw new Exception($"Unable to determine element type for [{expected.FullName}]");

        }

        /// <summary>
        /// Read a JSON Object when we don't know what type of object to return. 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static object ReadJsonObject(JsonReader reader)
        {
            var path = reader.Path;

            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (reader.TokenType == JsonToken.StartObject)
            {
                // Read first opening key
                reader.Read();
                while (reader.TokenType != JsonToken.EndObject)
                {
                    // A repeated key throws ArgumentException from Dictionary.Add.
                    string key = (string)reader.Value;
                    reader.Read(); // Consume string
                    var val = ReadJsonValue(reader);

                    dict.Add(key, val);
                }

                reader.Read();
            }

            return dict;
        }

        /// <summary>
        /// Read an Object where we know what type we want to read and it is not a custom type
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="expected"></param>
        /// <returns></returns>
        private static object ReadJsonObject(JsonReader reader, Type expected)
        {
            if (expected == null || expected == typeof(object))
            {
                return ReadJsonObject(reader);
            }

            if (expected == typeof(string))
            {
                // In some cases we will want to try to parse any structure and turn it into a string...
                // attributes for example which can be complex values...
                var dict = ReadJsonObject(reader);
                return Serialize(dict);
            }

            // The type we expect
            var path = reader.Path;
            var expectedProperties = expected.GetProperties();
            // The expected type needs a public parameterless constructor. Properties absent from
            // the JSON keep their defaults.
            object expectedObj = Activator.CreateInstance(expected);

            if (reader.TokenType == JsonToken.StartObject)
            {
                // Read first opening key
                reader.Read();
                while (reader.TokenType != JsonToken.EndObject)
                {
                    string key = (string)reader.Value;

                    // We should be able to find the property now. 

                    var expectedProperty = expectedProperties.SingleOrDefault(p =>
                    {
                        if (Attribute.IsDefined(p, typeof(JsonPropertyAttribute)))
                        {
                            var custom = p.GetAttribute<JsonPropertyAttribute>();
                            return custom.PropertyName.ToLower() == key.ToLower();
                        }
                        return p.Name.ToLower() == key.ToLower();
                    });

                    var dateHandling = reader.DateParseHandling;
                    if (expectedProperty != null && expectedProperty.PropertyType == typeof(string))
                        reader.DateParseHandling = DateParseHandling.None;
                    // Moves from the property name onto its value, so SetProperty and the skip
                    // below start at the value.
                    reader.Read(); // Consume 

                    reader.DateParseHandling = dateHandling;

                    if (expectedProperty != null)
                    {
                        // If Primitive, read value, else read object
                        SetProperty(expectedProperty, expectedObj, reader);
                    }
                    else
                    {
                        // Dont know where this key should go... 
                        ReadJsonValue(reader);
                    }
                }

                reader.Read();
            }

            return expectedObj;
        }

        private static object ReadEnumValue(JsonReader reader, Type expected)
        {
            // Get underlying type - from nullable if need be
            var underlyingType = Nullable.GetUnderlyingType(expected) ?? expected;

            if (reader.TokenType == JsonToken.String)
            {
                // With string enums we scan through the enum with the correct value....
                Dictionary<string, object> enumMap = GetEnumValueMap(underlyingType);
                string val = reader.Value.ToString();

                if (enumMap.ContainsKey(val))
                    return enumMap[val];

                // Unknown enum, value will be null;
            }
            else if (reader.TokenType == JsonToken.Integer)
            {
                // With int values we merely cast to the value...
                int val = Convert.ToInt32(reader.Value);
                // The cast to int[] holds only for enums backed by int; other underlying types
                // throw InvalidCastException.
                var potentialValues = (int[])Enum.GetValues(underlyingType);
                if (potentialValues.Contains(val))
                    return Enum.Parse(underlyingType, val.ToString());

                // Not able to pass, return null
            }

            return null;
        }

        private static Dictionary<string, object> GetEnumValueMap(Type enumType)
        {
            // Case-insensitive lookup. The declared name is written after the EnumMember value, so
            // it wins if the two collide.
            Dictionary<string, object> map = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var field in enumType.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                // Add the enum name to the map
                string enumName = field.Name;

                // Add the enum value to the map, as the enum type
                var val = Enum.Parse(enumType, enumName);

                // Get any custom values and add those to the map as well...
                EnumMemberAttribute attr = field.GetCustomAttribute<EnumMemberAttribute>();
                if (attr != null)
                {
                    string customVal = attr.Value;
                    map[customVal] = val;
                }

                map[enumName] = val;
            }
            return map;
        }

        private static void SetProperty(PropertyInfo property, object obj, JsonReader reader)
        {
            // Check type of property
            // If not primitive, assume result is an object we understand
            // Otherwise - used readPrimitive 

            // if Nullable - get underlying type
            if (IsPrimitive(property.PropertyType))
            {
                object value = ReadJsonValue(reader, property.PropertyType);
                property.SetValue(obj, value);
            }
            else if (IsNullable(property.PropertyType))
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType);

                object propertyObject = ReadJsonValue(reader, type);

                // If we got a null, and the property type is nullable - set the value to null.
                // This covers JSON nulls and unknown values of nullable enums
                if (propertyObject == null)
                {
                    property.SetValue(obj, null);
                    return;
                }

                ConstructorInfo ctor = typeof(Nullable<>).MakeGenericType(new Type[] { type }).GetConstructor(new Type[] { type });
                object pObj = ctor.Invoke(new object[] { propertyObject });
                property.SetValue(obj, pObj);
            }
            else
            {
                object pobject = ReadJsonValue(reader, property.PropertyType);
                property.SetValue(obj, pobject);
            }
        }

        private static bool IsPrimitive(Type type)
        {
            return type.IsPrimitive || type == typeof(String) || type == typeof(Decimal);
        }

        private static bool IsNullable(Type type)
        {
            return Nullable.GetUnderlyingType(type) != null;
        }


        private static bool IsListOfT(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }


        private static object ConvertJson(string json, Type type)
        {
            // A tag body that is not a JSON object or array is taken as the tag's plain Value, for
            // example the text red.
            if (typeof(AdminService.AdminTag) == type && !IsValidJson(json))
            {
                AdminService.AdminTag tag = new AdminService.AdminTag();
                tag.Value = json;
                return tag;
            }
            
            return JsonConvert.DeserializeObject(json, type);
        }

        public static bool IsValidJson(string strInput)
        {
            // A null input throws here. Only text wrapped in {} or [] counts; scalars such as "5"
            // return false.
            strInput = strInput.Trim();
            if ((strInput.StartsWith("{") && strInput.EndsWith("}")) || //For object
                (strInput.StartsWith("[") && strInput.EndsWith("]"))) //For array
            {
                try
                {
                    var obj = JToken.Parse(strInput);
                    return true;
                }
                catch (Exception)
                {
                    //exception in parsing json
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        public static byte[] ReadAsBytes(this Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Copies from the current position, so a stream already read to its end gives an
                // empty array.
                input.CopyTo(ms); //The method copies bytes from the current stream to the destination stream, using a default buffer size of 81920. No bytes are copied if the current position in the current stream is at the end of the stream.
                return ms.ToArray();
            }
        }

    }
}
