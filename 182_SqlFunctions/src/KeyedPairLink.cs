/*
 * Passes both objects unchanged to the JsonHttpClient base constructor.
 */
namespace SqlFunctions {
    sealed class KeyedPairLink : JsonHttpClient {
        public KeyedPairLink(object first, object second)
            : base(first, second) {
        }
    }
}
