namespace jaltaRen.Configuration.BusinessObjects.Util
{
    using Newtonsoft.Json;

    /// <summary>
    /// The JSON body {"redirectUris": value} that the Cloudlink proxy's redirect URI endpoint reads.
    /// </summary>
    internal class RequestBody<T>
    {
        public RequestBody(T value)
        {
            Value = value;
        }

        [JsonProperty("redirectUris")]
        public T Value { get; private set; }
    }
}
