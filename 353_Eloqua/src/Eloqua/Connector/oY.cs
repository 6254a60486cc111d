/*
 * l takes three strings, and oU returns an oz for a string and an int, the same shape as ot's on.
 */
namespace Eloqua.Connector {
    internal interface oY {
        void l(string p0, string p1, string p2);
        oz oU(string p0, int p1);
    }
}
