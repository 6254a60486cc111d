using System.Web.Services;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
  /// <remarks/>
  [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
  public delegate void GetClientHistoryCompletedEventHandler(object sender, GetClientHistoryCompletedEventArgs e);

}
