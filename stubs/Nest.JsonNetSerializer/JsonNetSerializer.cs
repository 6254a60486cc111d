// Stand-in for NEST.JsonNetSerializer: documents (the program's own types) are written and read
// by Json.NET with the settings and contract resolver the caller configures; NEST's own request
// and response types go to NEST's built-in serializer.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Elasticsearch.Net;
using Nest;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Nest.JsonNetSerializer
{
    /// <summary>The Json.NET contract resolver, aware of the NEST connection settings it serves.</summary>
    public class ConnectionSettingsAwareContractResolver : DefaultContractResolver
    {
        public ConnectionSettingsAwareContractResolver(IConnectionSettingsValues connectionSettings)
        {
            ConnectionSettings = connectionSettings;
        }

        public IConnectionSettingsValues ConnectionSettings { get; private set; }
    }

    public class JsonNetSerializer : IElasticsearchSerializer
    {
        static readonly Encoding Utf8 = new UTF8Encoding(false);
        static readonly Assembly NestAssembly = typeof(IElasticClient).Assembly;
        static readonly Assembly LowLevelAssembly = typeof(IElasticLowLevelClient).Assembly;

        readonly IElasticsearchSerializer builtin;
        readonly JsonSerializer serializer;
        readonly JsonSerializer indented;

        public JsonNetSerializer(IElasticsearchSerializer builtinSerializer, IConnectionSettingsValues connectionSettings,
            Func<JsonSerializerSettings> jsonSerializerSettingsFactory = null,
            Action<ConnectionSettingsAwareContractResolver> modifyContractResolver = null)
        {
            builtin = builtinSerializer;
            JsonSerializerSettings settings = jsonSerializerSettingsFactory == null ? new JsonSerializerSettings() : jsonSerializerSettingsFactory();
            var resolver = new ConnectionSettingsAwareContractResolver(connectionSettings);
            if (modifyContractResolver != null) modifyContractResolver(resolver);
            settings.ContractResolver = resolver;
            serializer = JsonSerializer.Create(settings);
            settings.Formatting = Formatting.Indented;
            indented = JsonSerializer.Create(settings);
        }

        static bool IsNestType(Type type)
        {
            return type.Assembly == NestAssembly || type.Assembly == LowLevelAssembly;
        }

        public object Deserialize(Type type, Stream stream)
        {
            if (IsNestType(type)) return builtin.Deserialize(type, stream);
            using (var reader = new JsonTextReader(new StreamReader(stream, Utf8, true, 1024, true)))
                return serializer.Deserialize(reader, type);
        }

        public T Deserialize<T>(Stream stream)
        {
            return (T)Deserialize(typeof(T), stream);
        }

        public Task<object> DeserializeAsync(Type type, Stream stream, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(Deserialize(type, stream));
        }

        public Task<T> DeserializeAsync<T>(Stream stream, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(Deserialize<T>(stream));
        }

        public void Serialize<T>(T data, Stream stream, SerializationFormatting formatting = SerializationFormatting.None)
        {
            Type type = data == null ? typeof(T) : data.GetType();
            if (IsNestType(type))
            {
                builtin.Serialize(data, stream, formatting);
                return;
            }
            using (var writer = new StreamWriter(stream, Utf8, 1024, true))
            using (var json = new JsonTextWriter(writer))
            {
                (formatting == SerializationFormatting.Indented ? indented : serializer).Serialize(json, data);
                json.Flush();
            }
        }

        public Task SerializeAsync<T>(T data, Stream stream, SerializationFormatting formatting = SerializationFormatting.None,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            Serialize(data, stream, formatting);
            return Task.CompletedTask;
        }
    }
}
