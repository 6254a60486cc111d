/*
 * Six void methods: o, X and j pair a string with an IRecordSet, A takes a UP and a flag, and W
 * takes an int and a string.
 */
namespace Eloqua.Connector {
    internal interface IX {
        void A(string p0, UP p1, bool p2);
        void p(string p0, bool p1);
        void o(string p0, IRecordSet p1);
        void X(string p0, IRecordSet p1);
        void j(string p0, IRecordSet p1);
        void W(int p0, string p1);
    }
}
