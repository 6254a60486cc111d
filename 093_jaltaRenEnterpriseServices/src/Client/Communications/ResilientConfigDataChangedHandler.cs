/*
 * Handler for a change to resilient config data; it gets only the args and no sender.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    public delegate void ResilientConfigDataChangedHandler(ResilientConfigDataChangedArgs aArgs);
}
