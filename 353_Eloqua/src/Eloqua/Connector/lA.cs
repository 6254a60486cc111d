/*
 * Extends lo and gives f and b two-string overloads beside lo's one-string forms; W returns an ls
 * array.
 */
namespace Eloqua.Connector {
    internal interface lA : lo {
        void j(string p0, string p1, string p2);
        void K(string p0, string p1);
        void f(string p0, string p1);
        ls[] W(string p0, string p1, string p2);
        bool S(string p0, string p1);
        string b(string p0, string p1);
        string pA(string p0);
        void q(string p0, string p1, string p2);
    }
}
