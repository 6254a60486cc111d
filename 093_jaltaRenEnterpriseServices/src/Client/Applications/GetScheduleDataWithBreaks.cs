using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace jaltaRen.Configuration.EnterpriseServices.Client.Applications {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetScheduleDataCompletedEventHandler(object sender, GetScheduleDataCompletedEventArgs e);
}
