/*
 * Delegate for resilient configuration data changes; it passes only the args, with no sender.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
  public delegate void ResilientConfigDataChangedHandler(ResilientConfigDataChangedArgs aArgs);
}
