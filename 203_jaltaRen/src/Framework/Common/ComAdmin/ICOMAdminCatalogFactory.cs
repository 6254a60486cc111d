/*
 * Factory that supplies an ICOMAdminCatalog through Create.
 */
namespace jaltaRen.Framework.Common.ComAdmin
{
    public interface ICOMAdminCatalogFactory
    {
        ComAdminStrong.ICOMAdminCatalog Create();
    }
}
