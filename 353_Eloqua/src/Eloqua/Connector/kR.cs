/*
 * P takes an int and a string, and M takes an int.
 */
namespace Eloqua.Connector {
    internal interface kR {
        void P(int p0, string p1);
        void M(int p0);
    }
}
