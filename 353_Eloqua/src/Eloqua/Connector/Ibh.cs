/*
 * Twelve void methods: jW, jq and jd start with an int, nG takes a byte array, and the other eight
 * start with a string. W takes five strings and a bool.
 */
namespace Eloqua.Connector {
    internal interface Ibh {
        void jW(int p0, string p1);
        void pt(string p0, int p1, string p2);
        void jq(int p0, string p1);
        void jd(int p0, string p1);
        void jn(string p0, string p1);
        void jU(string p0, bool[] p1);
        void W(string p0, string p1, string p2, string p3, string p4, bool p5);
        void pe(string p0, int p1, string p2);
        void nG(byte[] p0);
        void nh(string p0);
        void nY(string p0);
        void nI(string p0);
    }
}
