/*
 * p takes a string, an oM and an Ike; m returns an oM array.
 */
namespace Eloqua.Connector {
    internal interface lQ {
        void p(string p0, oM p1, Ike p2);
        oM[] m(string p0, oM p1);
    }
}
