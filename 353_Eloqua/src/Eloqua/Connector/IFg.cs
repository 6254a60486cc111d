/*
 * Two void methods, one taking (int, string) and the other (long, int).
 */
namespace Eloqua.Connector {
    internal interface IFg {
        void V(int p0, string p1);
        void I(long p0, int p1);
    }
}
