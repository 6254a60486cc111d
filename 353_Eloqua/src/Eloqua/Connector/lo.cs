/*
 * Seven members keyed by strings: o and X share one signature returning a Stream, z returns a
 * long, and lA extends this interface.
 */
using System.IO;

namespace Eloqua.Connector {
    internal interface lo {
        Stream o(string p0, string p1, bool p2);
        Stream X(string p0, string p1, bool p2);
        void e(string p0, string p1);
        void f(string p0);
        void S(string p0);
        string b(string p0);
        long z(string p0);
    }
}
