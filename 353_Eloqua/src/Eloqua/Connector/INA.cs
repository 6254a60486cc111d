/*
 * Fourteen void methods, with O overloaded for (int, string) and for a single string. Every
 * parameter shape in INF appears here as well, along with one extra shape: a byte array, three
 * strings and a bool array.
 */
namespace Eloqua.Connector {
    internal interface INA {
        void k(byte[] p0);
        void O(int p0, string p1);
        void u(string p0, int p1, string p2);
        void C(int p0, string p1);
        void D(string p0);
        void W(int p0, string p1);
        void t(string p0, string p1);
        void a(string p0);
        void m(string p0, bool[] p1);
        void r(string p0, string p1, string p2, string p3, string p4, bool p5);
        void U(byte[] p0, string p1, string p2, string p3, bool[] p4);
        void O(string p0);
        void j(string p0);
        void X(string p0, int p1, string p2);
    }
}
