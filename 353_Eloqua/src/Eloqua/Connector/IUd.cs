/*
 * Eight void methods, each taking a string first. The first six repeat IbU's parameter shapes in
 * order, and p and XA repeat Ibe's two shapes.
 */
namespace Eloqua.Connector {
    internal interface IUd {
        void f(string p0, int p1, string p2);
        void S(string p0, int p1, bool[] p2);
        void b(string p0, byte[] p1, bool p2);
        void z(string p0, int p1, string p2);
        void pA(string p0, int p1, string p2);
        void jG(string p0);
        void p(string p0, byte[] p1, string p2, string p3, string p4, bool[] p5);
        void XA(string p0, string p1);
    }
}
