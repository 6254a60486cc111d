/*
 * A single method t that takes an Xe and a string and returns a bool.
 */
namespace Eloqua.Connector {
    internal interface lR {
        bool t(Xe p0, string p1);
    }
}
