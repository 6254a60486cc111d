/*
 * Pairs a database field identifier with its encoded bytes and a length.
 */
namespace BrariTo.RAI
{
    public interface IRaiDatabaseField
    {
        RaiDatabaseField Field
        {
            get;
        }

        byte[] GetBytes();

        int Length { get; }
    }
}
