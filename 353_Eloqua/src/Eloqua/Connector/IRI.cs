/*
 * Twelve void methods whose parameter lists match Igo's in order. The first takes a byte array,
 * and one member takes a string with a string array.
 */
namespace Eloqua.Connector {
    internal interface IRI {
        void qX(byte[] p0);
        void qj(string p0);
        void h(string p0, string p1, string p2, bool p3);
        void qW(string p0);
        void XI(int p0, string p1);
        void Xr(string p0, string[] p1);
        void qq(string p0);
        void qd(string p0);
        void qn(string p0);
        void Xc(string p0, string p1);
        void Y(string p0, string p1, string p2, bool p3);
        void Xl(string p0, string p1);
    }
}
