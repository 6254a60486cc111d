/*
 * ConnectionNative = 5 matches its implicit position; Simulation and EnterpriseManager follow as 6
 * and 7.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
  public enum ConnectionTypes
  {
    COM,
    TCP,
    FTP,
    File,
    VT100,
    ConnectionNative = 5,
    Simulation,
    EnterpriseManager,
  }
}
