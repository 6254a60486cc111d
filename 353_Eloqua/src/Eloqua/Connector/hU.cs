/*
 * A single void method d that takes a dh; hh declares the same signature.
 */
namespace Eloqua.Connector {
    internal interface hU {
        void d(dh p0);
    }
}
