/*
 * A single void method pX that takes an oh and a dA; Rh extends this interface.
 */
namespace Eloqua.Connector {
    internal interface RU {
        void pX(oh p0, dA p1);
    }
}
