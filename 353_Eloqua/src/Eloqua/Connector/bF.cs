/*
 * p returns a string array, S takes and returns a string, and E takes two strings.
 */
namespace Eloqua.Connector {
    internal interface bF {
        string[] p();
        string S(string p0);
        void E(string p0, string p1);
    }
}
