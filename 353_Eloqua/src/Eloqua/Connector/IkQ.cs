/*
 * Three parameterless methods, F, O and x, each returning an object.
 */
namespace Eloqua.Connector {
    internal interface IkQ {
        object F();
        object O();
        object x();
    }
}
