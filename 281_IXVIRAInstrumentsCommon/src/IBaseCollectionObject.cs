/*
 * Ties a collection item to its owning control and collection.
 */
namespace IXVIRA.Instruments.Common {
    public interface IBaseCollectionObject {
        void Initialize( IBaseControl basecontrol, BaseCollection collection );
    }
}
