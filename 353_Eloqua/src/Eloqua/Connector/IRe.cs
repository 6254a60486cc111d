/*
 * Seven members, some taking byte arrays with two or four ints; IFR's nv accepts an IRe.
 */
namespace Eloqua.Connector {
    internal interface IRe {
        int pd(byte[] p0, int p1, int p2);
        void U(byte[] p0, int p1, int p2, int p3, int p4);
        void qU(byte[] p0);
        void qG(IdU p0);
        void qr();
        void qh(bool p0);
        void qc();
    }
}
