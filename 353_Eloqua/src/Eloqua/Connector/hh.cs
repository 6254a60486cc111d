/*
 * The same single signature as hU: a void method d that takes a dh.
 */
namespace Eloqua.Connector {
    internal interface hh {
        void d(dh p0);
    }
}
