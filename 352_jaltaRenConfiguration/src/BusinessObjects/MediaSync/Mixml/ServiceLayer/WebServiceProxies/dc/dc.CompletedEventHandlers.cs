using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.dc
{
    [GeneratedCode("wsdl", "2.0.50727.42")]
    public delegate void AddDCApplicationNameCompletedEventHandler(object sender, AddDCApplicationNameCompletedEventArgs e);

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [SoapType(Namespace = "https://www.elderix.com/MiXML/dc")]
    public enum ApplicationType
    {
        Desktop,
        Server
    }

    [GeneratedCode("wsdl", "2.0.50727.42")]
    public delegate void ClearAllDisplayCompletedEventHandler(object sender, ClearAllDisplayCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.42")]
    public delegate void ClearDisplayLineCompletedEventHandler(object sender, ClearDisplayLineCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.42")]
    public delegate void FreeOptionalResourceCompletedEventHandler(object sender, FreeOptionalResourceCompletedEventArgs e);
}
