/*
 * Twelve void methods, with overloads of U, G, h and Y. In order they match Igo's parameter
 * shapes, except that the first takes a string instead of a byte array.
 */
namespace Eloqua.Connector {
    internal interface hQ {
        void n(string p0);
        void U(string p0);
        void o(string p0, string p1, string p2, bool p3);
        void G(string p0);
        void U(int p0, string p1);
        void G(string p0, string[] p1);
        void h(string p0);
        void Y(string p0);
        void I(string p0);
        void h(string p0, string p1);
        void X(string p0, string p1, string p2, bool p3);
        void Y(string p0, string p1);
    }
}
