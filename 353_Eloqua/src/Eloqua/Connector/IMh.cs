/*
 * A single method Wp that returns an IQP; IMe, IMQ and IMs all include it.
 */
namespace Eloqua.Connector {
    internal interface IMh {
        IQP Wp();
    }
}
