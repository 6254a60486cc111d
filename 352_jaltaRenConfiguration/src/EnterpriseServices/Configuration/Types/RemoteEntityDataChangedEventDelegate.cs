/*
 * Handler signature taking a sender and EntityDataChangedEventArgs.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
  public delegate void RemoteEntityDataChangedEventDelegate(object sender, EntityDataChangedEventArgs e);
}
