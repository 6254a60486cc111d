/*
 * A single void method k that takes a byte array and two ints.
 */
namespace Eloqua.Connector {
    internal interface IbI {
        void k(byte[] p0, int p1, int p2);
    }
}
