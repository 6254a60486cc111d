/*
 * oG returns another ot for a string, and on returns an oz; oC extends this interface.
 */
namespace Eloqua.Connector {
    internal interface ot {
        ot oG(string p0);
        oz on(string p0, int p1);
    }
}
