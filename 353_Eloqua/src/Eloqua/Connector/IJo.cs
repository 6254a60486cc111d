/*
 * One-argument void methods alternate with no-argument methods that return the same type, covering
 * a string, three ints, a bool and an IJz, plus two extra bool queries.
 */
namespace Eloqua.Connector {
    internal interface IJo {
        void Wh(string p0);
        string We();
        void WY(int p0);
        int WK();
        void WI(int p0);
        int Wf();
        void Wr(int p0);
        int WS();
        void Wc(bool p0);
        bool Wb();
        bool Wz();
        bool qA();
        void Wl(IJz p0);
        IJz qp();
    }
}
