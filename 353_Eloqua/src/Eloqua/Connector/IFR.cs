/*
 * Nineteen members: pf, pS and m take a byte array with two or three ints, nY and nI return
 * objects, nh is a bool query, nr takes nothing, and the rest are one-argument void methods taking
 * strings, bools, an int, an object or interfaces.
 */
namespace Eloqua.Connector {
    internal interface IFR {
        bool nh();
        int pf(byte[] p0, int p1, int p2);
        void pS(byte[] p0, int p1, int p2);
        void m(byte[] p0, int p1, int p2, int p3);
        object nY();
        object nI();
        void nv(IRe p0);
        void nm(string p0);
        void nt(string p0);
        void ne(bool p0);
        void nK(IJz p0);
        void nf(object p0);
        void nS(int p0);
        void nb(IFA p0);
        void nz(bool p0);
        void UA(bool p0);
        void Up(IJA p0);
        void nr();
        void Uo(bool p0);
    }
}
