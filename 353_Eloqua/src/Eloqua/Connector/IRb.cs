/*
 * Five void methods: dS takes a byte array, Xq takes an int and a string, and the other three each
 * take one string.
 */
namespace Eloqua.Connector {
    internal interface IRb {
        void dS(byte[] p0);
        void db(string p0);
        void Xq(int p0, string p1);
        void dz(string p0);
        void nA(string p0);
    }
}
