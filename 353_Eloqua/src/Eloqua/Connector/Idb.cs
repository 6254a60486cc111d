/*
 * System is needed for IntPtr: nj returns one and nq has an IntPtr overload. A and p share one
 * nine-argument signature, and Xe is overloaded for a string or byte-array second argument, both
 * returning Idz.
 */
using System;

namespace Eloqua.Connector {
    internal interface Idb {
        void A(string p0, int p1, int p2, IJz p3, Idz p4, IJk p5, string p6, int p7, string p8);
        void np(IFk p0);
        void no(string p0);
        Idz Xe(string p0, byte[] p1);
        Idz Xe(string p0, string p1);
        void XK(string p0, string p1);
        IJz[] nX(string p0);
        IntPtr nj();
        int nW();
        string Xf(string p0, string p1);
        /// <summary>
        /// nj(string) returns a bool and nW(string) a string, unlike the parameterless nj and nW,
        /// which return IntPtr and int.
        /// </summary>
        bool nj(string p0);
        string nW(string p0);
        IMI XS(string p0, string p1);
        string Xb(string p0, byte[] p1);
        IMW Xz(string p0, byte[] p1);
        void r(string p0, string p1, string p2, int p3);
        void c(byte[] p0, string p1, string p2, int p3);
        void p(string p0, int p1, int p2, IJz p3, Idz p4, IJk p5, string p6, int p7, string p8);
        void pG(int p0, byte[] p1, string p2);
        void nq();
        void nq(IntPtr p0);
        string ph(byte[] p0, long p1, int p2);
    }
}
