/*
 * t takes a byte array and two ints, ot returns bytes and oe returns a long, matching IdJ's
 * shapes.
 */
namespace Eloqua.Connector {
    internal interface kg {
        void t(byte[] p0, int p1, int p2);
        byte[] ot();
        long oe();
    }
}
