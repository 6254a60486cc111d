/*
 * Two void members: Wv takes a string, and n takes a byte array, three strings and a bool array.
 */
namespace Eloqua.Connector {
    internal interface IJA {
        void Wv(string p0);
        void n(byte[] p0, string p1, string p2, string p3, bool[] p4);
    }
}
