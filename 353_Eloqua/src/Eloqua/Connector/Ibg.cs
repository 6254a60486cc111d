/*
 * Eleven void methods built from ints, strings, flags and bool arrays. The last, v, takes an int,
 * a long, an int and a byte array, the same shape as Igt's d.
 */
namespace Eloqua.Connector {
    internal interface Ibg {
        void jA(int p0, string p1);
        void pY(string p0, int p1, string p2);
        void jp(int p0, string p1);
        void nd(int p0);
        void jo(int p0, string p1);
        void jX(string p0, string p1);
        void jj(string p0, bool[] p1);
        void j(string p0, string p1, string p2, string p3, string p4, bool p5);
        void pI(string p0, int p1, string p2);
        void nn(int p0);
        void v(int p0, long p1, int p2, byte[] p3);
    }
}
