/*
 * Joins IMW, IQz and IMh and adds Wo, which returns an IQP.
 */
namespace Eloqua.Connector {
    internal interface IMs : IMW, IQz, IMh {
        IQP Wo();
    }
}
