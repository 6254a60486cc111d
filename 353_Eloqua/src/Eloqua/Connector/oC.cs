/*
 * Extends ot with oc, which returns a dQ.
 */
namespace Eloqua.Connector {
    internal interface oC : ot {
        dQ oc();
    }
}
