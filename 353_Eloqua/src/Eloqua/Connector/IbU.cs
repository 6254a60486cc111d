/*
 * Six void methods, each with a leading string; IUd declares the same parameter shapes in the same
 * order.
 */
namespace Eloqua.Connector {
    internal interface IbU {
        void pr(string p0, int p1, string p2);
        void pc(string p0, int p1, bool[] p2);
        void pl(string p0, byte[] p1, bool p2);
        void pv(string p0, int p1, string p2);
        void pm(string p0, int p1, string p2);
        void nU(string p0);
    }
}
