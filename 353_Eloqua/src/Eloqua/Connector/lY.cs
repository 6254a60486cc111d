/*
 * pA returns a string for an oM plus a string array, and pe returns a string.
 */
namespace Eloqua.Connector {
    internal interface lY {
        string pA(oM p0, string[] p1);
        string pe();
    }
}
