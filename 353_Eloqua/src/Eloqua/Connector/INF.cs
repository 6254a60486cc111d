/*
 * Twelve void methods, with U overloaded for a byte array and for a string with a bool array. Each
 * parameter shape here also appears in INA.
 */
namespace Eloqua.Connector {
    internal interface INF {
        void U(byte[] p0);
        void v(int p0, string p1);
        void k(string p0, int p1, string p2);
        void K(int p0, string p1);
        void n(string p0);
        void t(int p0, string p1);
        void s(string p0, string p1);
        void W(string p0);
        void U(string p0, bool[] p1);
        void i(string p0, string p1, string p2, string p3, string p4, bool p5);
        void M(string p0);
        void O(string p0, int p1, string p2);
    }
}
