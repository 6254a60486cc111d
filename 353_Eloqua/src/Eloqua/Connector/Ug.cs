/*
 * r returns a string and W takes a dh; several dh members take a Ug in turn.
 */
namespace Eloqua.Connector {
    internal interface Ug {
        string r();
        void W(dh p0);
    }
}
