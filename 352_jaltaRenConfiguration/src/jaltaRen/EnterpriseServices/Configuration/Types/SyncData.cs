/*
 * Declares SyncData, a public type with no members or behavior.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Types
{
  using System.Net.NetworkInformation;

  public class SyncData
  {
  }
}
