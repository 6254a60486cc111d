/*
 * Unknown takes implicit value 0, so an unset field reads as Unknown.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
  public enum ConnectionSettingType
  {
    Unknown,
    SMDR,
    ACD,
    Traffic,
    OAI
  }
}
