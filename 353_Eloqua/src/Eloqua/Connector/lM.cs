/*
 * A single void method K that takes an XQ.
 */
namespace Eloqua.Connector {
    internal interface lM {
        void K(XQ p0);
    }
}
