/*
 * Six void methods: three take an int and a string, and L takes nothing.
 */
namespace Eloqua.Connector {
    internal interface IlY {
        void O(int p0, string p1);
        void r(string p0, int p1, string p2);
        void C(byte[] p0, bool p1);
        void W(int p0, string p1);
        void t(int p0, string p1);
        void L();
    }
}
