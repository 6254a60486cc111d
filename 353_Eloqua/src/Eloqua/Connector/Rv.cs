/*
 * A single void method pc that takes a ke.
 */
namespace Eloqua.Connector {
    internal interface Rv {
        void pc(ke p0);
    }
}
