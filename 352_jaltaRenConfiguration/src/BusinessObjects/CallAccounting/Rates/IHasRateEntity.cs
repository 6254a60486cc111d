/*
 * Marks an entity that can produce its call-accounting Rate through GetRate.
 */
namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates
{
    public interface IHasRateEntity : IEntity
    {
        Rate GetRate();
    }
}
