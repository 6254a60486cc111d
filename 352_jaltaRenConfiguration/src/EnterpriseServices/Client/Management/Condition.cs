/*
 * Enum of And and Or, with implicit values 0 and 1.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
  public enum Condition
  {
    And,
    Or
  }
}
