/*
 * Passes both objects unchanged to the HttpClientBase base constructor.
 */
namespace SqlFunctions {
    sealed class ObjectPairLink : HttpClientBase {
        public ObjectPairLink(object first, object second)
            : base(first, second) {
        }
    }
}
