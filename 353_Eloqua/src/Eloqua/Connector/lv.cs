/*
 * n has three overloads that differ only in their second argument: a string array, an oM or a
 * string. pX returns an oM for a string.
 */
namespace Eloqua.Connector {
    internal interface lv {
        void po(string p0);
        void d(string p0, string p1, string p2);
        string n(string p0, string[] p1, string[] p2);
        string n(string p0, oM p1, string[] p2);
        string n(string p0, string p1, string[] p2);
        oM pX(string p0);
        void pp(string p0, oM p1);
    }
}
