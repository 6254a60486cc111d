/*
 * Four string-returning members: U returns an array, and o, q and G each return a single string.
 */
namespace Eloqua.Connector {
    internal interface It {
        string o(string p0);
        string q(string p0, string p1);
        string[] U();
        string G();
    }
}
