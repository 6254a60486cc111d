/*
 * Builds on IMe, IMI, IQz and IMh and adds six methods, each returning an IQP.
 */
namespace Eloqua.Connector {
    internal interface IMQ : IMe, IMI, IQz, IMh {
        IQP Wj();
        IQP WW();
        IQP Wq();
        IQP Wd();
        IQP Wn();
        IQP WU();
    }
}
