/*
 * Five void methods; o and d each start with a byte array and three strings, and INR repeats all
 * five parameter shapes.
 */
namespace Eloqua.Connector {
    internal interface IMC {
        void o(byte[] p0, string p1, string p2, string p3, int p4, int p5);
        void d(byte[] p0, string p1, string p2, string p3, bool p4);
        void n(string p0, int p1, string p2, int p3);
        void XX(int p0, string p1);
        void Wj(string p0);
    }
}
