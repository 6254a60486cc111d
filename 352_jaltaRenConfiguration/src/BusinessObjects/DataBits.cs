/*
 * DataBits7 is 0 and DataBits8 is 1, so the value is not the bit count.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
  public enum DataBits
  {
    DataBits7,
    DataBits8
  }
}
