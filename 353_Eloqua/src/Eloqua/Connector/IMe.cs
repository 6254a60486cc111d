/*
 * Adds WX, which returns an IQP, on top of IMI, IQz and IMh; IMQ extends it.
 */
namespace Eloqua.Connector {
    internal interface IMe : IMI, IQz, IMh {
        IQP WX();
    }
}
