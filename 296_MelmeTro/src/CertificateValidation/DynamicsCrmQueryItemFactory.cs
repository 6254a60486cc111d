/*
 * Supplies a factory whose CreateItem builds a new DynamicsCRMQueryItem on every call and returns
 * it typed as QueryItemBase.
 */
#region
using MelmeTro;
using MelmeTro.DynamicscrmadoOps;
#endregion
namespace CertificateValidation
{
    internal sealed class DynamicsCrmQueryItemFactory : ItemFactoryBase
    {
        public override QueryItemBase CreateItem()
        {
            QueryItemBase item = new DynamicsCRMQueryItem();
            return item;
        }
    }
}
