/*
 * Two void methods whose parameter shapes IUd repeats in its p and XA.
 */
namespace Eloqua.Connector {
    internal interface Ibe {
        void q(string p0, byte[] p1, string p2, string p3, string p4, bool[] p5);
        void jG(string p0, string p1);
    }
}
