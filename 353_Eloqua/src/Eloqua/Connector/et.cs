/*
 * v takes two string arrays and returns a string; pv returns a string.
 */
namespace Eloqua.Connector {
    internal interface et {
        string v(string[] p0, string[] p1);
        string pv();
    }
}
