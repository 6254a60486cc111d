/*
 * Five void methods whose parameter lists match IMC's in order, under different names.
 */
namespace Eloqua.Connector {
    internal interface INR {
        void T(byte[] p0, string p1, string p2, string p3, int p4, int p5);
        void C(byte[] p0, string p1, string p2, string p3, bool p4);
        void W(int p0, string p1);
        void c(string p0, int p1, string p2, int p3);
        void k(string p0);
    }
}
