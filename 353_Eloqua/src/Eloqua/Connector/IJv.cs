/*
 * Two members: J returns a string array and l returns a bool.
 */
namespace Eloqua.Connector {
    internal interface IJv {
        string[] J();
        bool l();
    }
}
