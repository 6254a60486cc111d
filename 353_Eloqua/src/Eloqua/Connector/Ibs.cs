/*
 * Two void methods: p takes an int and a string, and i takes an int.
 */
namespace Eloqua.Connector {
    internal interface Ibs {
        void p(int p0, string p1);
        void i(int p0);
    }
}
