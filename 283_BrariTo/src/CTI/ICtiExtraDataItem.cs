/*
 * Contract for an item that supplies raw bytes and their length for CTI messages.
 */
namespace BrariTo.CTI
{
    public interface ICtiExtraDataItem
    {
        byte[] GetBytesForCti();

        int LengthForCti { get; }
    }
}
