/*
 * Most no-argument members return an object, string, int, long, bool or byte array, and a nearby
 * one-argument void member usually takes the same type. Other members take byte arrays, some with
 * two or three extra ints. dW and dd link to an IFR, and dA, dp and do accept IdU objects.
 */
namespace Eloqua.Connector {
    internal interface IRM {
        object ql();
        void qY(object p0);
        /// <summary>
        /// dY() returns a string while dY(bool) takes a bool, and qm(int) sits beside qm()
        /// returning bool, so a shared name does not mark a pair; match members by type.
        /// </summary>
        string dY();
        void dd(string p0);
        int dI();
        void dn(int p0);
        string dr();
        void dU(string p0);
        int dc();
        void dG(int p0);
        bool dl();
        bool qv();
        void qr(bool p0);
        bool dv();
        void dh(bool p0);
        long dA();
        void qS(long p0);
        bool dp();
        void qb(bool p0);
        bool qz();
        void qf(bool p0);
        bool dm();
        void dY(bool p0);
        bool qt();
        void ql(bool p0);
        int qK();
        void qm(int p0);
        bool qm();
        void qc(bool p0);
        bool dt();
        void dI(bool p0);
        int de();
        void dr(int p0);
        bool dK();
        void dc(bool p0);
        bool df();
        void dl(bool p0);
        bool dS();
        void dv(bool p0);
        int db();
        void dm(int p0);
        int dz();
        void dt(int p0);
        int nA();
        void de(int p0);
        int np();
        void dK(int p0);
        byte[] qe();
        void qv(byte[] p0);
        int qf();
        void qt(int p0);
        bool qS();
        void qe(bool p0);
        void qK(bool p0);
        bool dU();
        void dj(bool p0);
        bool dn();
        void dX(bool p0);
        bool dh();
        void dq(bool p0);
        void @do();
        void qI(bool p0);
        void Xv(bool p0, bool p1);
        void df(byte[] p0);
        void pn(byte[] p0, int p1, int p2);
        void I(byte[] p0, int p1, int p2, int p3);
        int qb();
        void qz(byte[] p0);
        void dG();
        void dW(IFR p0);
        IFR dd();
        void dW();
        void dA(IdU p0);
        void dp(IdU p0);
        void Xm(byte[] p0, bool p1);
        void @do(IdU p0);
        void dq();
        void Xt(int p0, byte[] p1);
    }
}
