using System.Web.Services.Protocols;
using System.CodeDom.Compiler;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
  /// <remarks/>
  [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
  public delegate void CreateSupportPackageCompletedEventHandler(object sender, CreateSupportPackageCompletedEventArgs e);
}
