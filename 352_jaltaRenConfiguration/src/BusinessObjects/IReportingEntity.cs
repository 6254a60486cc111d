/*
 * An IEntity that also carries a settable Reporting string.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    public interface IReportingEntity : IEntity
    {
        string Reporting { get; set; }
    }
}
