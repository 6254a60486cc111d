/*
 * A single method d that takes two strings and returns a string.
 */
namespace Eloqua.Connector {
    internal interface gl {
        string d(string p0, string p1);
    }
}
