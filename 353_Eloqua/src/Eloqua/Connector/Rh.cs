/*
 * Extends RU with three void methods, each taking an oh as its first argument.
 */
namespace Eloqua.Connector {
    internal interface Rh : RU {
        void pW(oh p0);
        void pj(oh p0, dM p1);
        void pq(oh p0);
    }
}
