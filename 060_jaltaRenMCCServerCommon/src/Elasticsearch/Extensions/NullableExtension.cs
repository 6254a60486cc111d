namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    /// <summary>
    /// A value as its nullable form, for mapping calls that take one.
    /// </summary>
    public static class NullableExtension
    {
        public static T? ToNullable<T>(this T value) where T : struct
        {
            return value;
        }
    }
}
