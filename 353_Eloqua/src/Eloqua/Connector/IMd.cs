/*
 * Three parameterless methods, WG, Wh and WY, each returning an IQP.
 */
namespace Eloqua.Connector {
    internal interface IMd {
        IQP WG();
        IQP Wh();
        IQP WY();
    }
}
