/*
 * Contract for filterable event args: a settable filter expression and a read-only flag that
 * reports whether the args match it.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    public interface IFilteredEventArgs
    {
        string FilterExpression { get; set; }
        bool IsMatch { get; }
    }
}
