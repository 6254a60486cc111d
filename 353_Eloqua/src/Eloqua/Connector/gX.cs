/*
 * Both members take an sI: X returns a string and j returns a bool.
 */
namespace Eloqua.Connector {
    internal interface gX {
        string X(sI p0);
        bool j(sI p0);
    }
}
