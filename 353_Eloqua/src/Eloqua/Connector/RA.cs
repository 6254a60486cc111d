/*
 * A single void method pU that takes an oh; RF overloads pU with an extra bool.
 */
namespace Eloqua.Connector {
    internal interface RA {
        void pU(oh p0);
    }
}
