/*
 * Thirteen void methods, with A overloaded for five strings plus a bool and for a byte array,
 * three strings and a bool array. IUQ extends this interface, and IgN's Xp accepts one.
 */
namespace Eloqua.Connector {
    internal interface Igt {
        void oK(int p0, string p1);
        void e(string p0, int p1, string p2);
        void of(int p0, string p1);
        void jd(int p0);
        void oS(int p0, string p1);
        void ob(string p0, string p1);
        void oz(string p0, bool[] p1);
        void A(string p0, string p1, string p2, string p3, string p4, bool p5);
        void A(byte[] p0, string p1, string p2, string p3, bool[] p4);
        void jn(string p0);
        void jU(int p0);
        void K(string p0, int p1, string p2);
        void d(int p0, long p1, int p2, byte[] p3);
    }
}
