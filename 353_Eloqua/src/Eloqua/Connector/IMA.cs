/*
 * Combines IMb, IMW and IQz and adds Wc, which returns an IQP.
 */
namespace Eloqua.Connector {
    internal interface IMA : IMb, IMW, IQz {
        IQP Wc();
    }
}
