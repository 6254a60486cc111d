/*
 * Most no-argument members return strings, ints, a byte array, a Stream or Xo values, and the
 * one-argument void members take those types. Xp has an Igt-taking form and a parameterless form.
 * ov, om, ot and oe take string pairs.
 */
namespace Eloqua.Connector {
    internal interface IgN {
        void Xp(Igt p0);
        void ov(string p0, string p1);
        void om(string p0, string p1);
        void ot(string p0, string p1);
        string of();
        string Xo(string p0);
        string oS();
        string XX(string p0);
        string ob();
        string Xj(string p0);
        string oz();
        string XW(string p0);
        string XA();
        string Xq(string p0);
        string Xd(string p0);
        void Xp();
        string Xo();
        /// <summary>
        /// XX() returns an int while XX(string) returns a string. Xf, Xc, XU, jW and jq also differ
        /// in type between their no-argument and one-argument forms, so a shared name does not pair
        /// a getter with a setter.
        /// </summary>
        int XX();
        string Xj();
        string XW();
        string Xq();
        byte[] Xd();
        System.IO.Stream Xn();
        /// <summary>
        /// Here Xo is the return type, which is separate from the methods named Xo declared above.
        /// </summary>
        Xo XU();
        Xo XG();
        string Xh();
        string XY();
        string XI();
        void Xn(string p0);
        string Xr();
        void XU(string p0);
        Xo Xc();
        void XG(Xo p0);
        string Xl();
        void Xh(string p0);
        string Xv();
        void XY(string p0);
        string Xm();
        void XI(string p0);
        string Xt();
        void Xr(string p0);
        int Xe();
        void Xc(int p0);
        string XK();
        void Xl(string p0);
        string Xf();
        void Xv(string p0);
        string XS();
        void Xm(string p0);
        string Xb();
        void Xt(string p0);
        void Xe(string p0);
        string Xz();
        string jA();
        void XK(string p0);
        int jp();
        void Xf(int p0);
        void XS(string p0);
        string jo();
        void Xb(string p0);
        string jX();
        string jj();
        void Xz(string p0);
        Xo jW();
        void jA(Xo p0);
        void oe(string p0, string p1);
        int jq();
        void jp(int p0);
        string jd();
        void jo(string p0);
        string jn();
        void jX(string p0);
        string jU();
        void jj(string p0);
        string jG();
        bool jh();
        void jW(bool p0);
        string jY();
        void jq(string p0);
    }
}
