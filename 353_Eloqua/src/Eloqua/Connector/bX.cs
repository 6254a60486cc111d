/*
 * Twelve members, most of them void; only O, J and n return values: a bool, an int and a string.
 * bo's J supplies a bX.
 */
namespace Eloqua.Connector {
    internal interface bX {
        void A(string p0, string p1);
        void p(string p0, string p1);
        void F();
        void o(int p0, string p1);
        bool O();
        void e(int p0);
        int J();
        void W(string p0);
        void Q(string p0);
        void l(string p0);
        void d(bool p0);
        string n();
    }
}
