/*
 * A single void method r that takes one string.
 */
namespace Eloqua.Connector {
    internal interface gh {
        void r(string p0);
    }
}
