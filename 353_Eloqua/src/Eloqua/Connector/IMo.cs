/*
 * Joins IMb, IMI and IQz and adds Wr, which returns an IQP.
 */
namespace Eloqua.Connector {
    internal interface IMo : IMb, IMI, IQz {
        IQP Wr();
    }
}
