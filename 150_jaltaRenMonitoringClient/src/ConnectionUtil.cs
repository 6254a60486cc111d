/*
 * Builds the addresses the client uses. TCP endpoints for the alarm dispatcher and service monitor
 * are made by appending a contract type's name to a base URI. There is an MSMQ base for the alarm
 * data receiver, plain HTTP bases on port 8000, and the web alarm feed URL, whose scheme comes
 * from a registry value unless a settings override replaces the whole URL.
 */
using System;
using System.ServiceModel;
using Microsoft.Win32;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Monitoring.Client
{
  public static class ConnectionUtil
  {
    private const int cBasePort = 8000;
    private const string cNamespaceBaseFormat = "http://jaltaRen.com/";
    public const string cAlarmNamespace = "http://jaltaRen.com/Alarms/";
    internal const string cServiceMonitoringNamespace = "http://jaltaRen.com/ServiceMonitoring/";

    public static Uri CreateAlarmDispatcherBaseUri(string aAddress)
    {
      // The alarm dispatcher listens on TCP port 8001, and the service monitor on port 8002.
      return ConnectionUtil.CreateTcpBaseUri(aAddress, 8001);
    }

    public static Uri CreateWebAlarmFeedUri(string aAddress)
    {
      return new Uri(!string.IsNullOrWhiteSpace(Properties.Settings.Default.OverrideFeedAddress) ? Properties.Settings.Default.OverrideFeedAddress : string.Format("http{1}://{0}/EnterpriseServicesWeb/ActiveAlarms.ashx", (object) aAddress, object.Equals((object) 1, ConnectionUtil.ReadSslValue()) ? (object) "s" : (object) string.Empty));
    }

    private static object ReadSslValue()
    {
      using (var key = Registry.LocalMachine.OpenSubKey32Bit("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common", false))
      {
        // A missing SSL value falls back to 0, which selects http.
        return key.GetValue("SSL", (object) 0);
      }
    }

    public static Uri CreateWebAlarmDispatcherBaseUri(string aAddress)
    {
      return new Uri(string.Format("http://{0}:{1}/", (object) aAddress, (object) 8000));
    }

    public static EndpointAddress CreateAlarmDispatcherConnectionUri<T>(string aAddress)
    {
      return ConnectionUtil.CreateConnectionUri<T>(ConnectionUtil.CreateAlarmDispatcherBaseUri(aAddress));
    }

    public static Uri CreateAlarmDataReceiverBaseUri()
    {
      return new Uri("net.msmq://localhost/private/");
    }

    public static EndpointAddress CreateAlarmDataReceiverConnectionUri<T>()
    {
      return ConnectionUtil.CreateConnectionUri<T>(ConnectionUtil.CreateAlarmDataReceiverBaseUri());
    }

    public static Uri CreateServiceMonitorBaseUri(string aAddress)
    {
      return ConnectionUtil.CreateTcpBaseUri(aAddress, 8002);
    }

    public static EndpointAddress CreateServiceMonitorConnectionUri<T>(string aAddress)
    {
      return ConnectionUtil.CreateConnectionUri<T>(ConnectionUtil.CreateServiceMonitorBaseUri(aAddress));
    }

    public static string GetServiceName<T>()
    {
      return typeof (T).Name;
    }

    private static EndpointAddress CreateConnectionUri<T>(Uri aBaseUri)
    {
      return new EndpointAddress(new Uri(aBaseUri.AbsoluteUri + ConnectionUtil.GetServiceName<T>()));
    }

    private static Uri CreateTcpBaseUri(string aAddress, int aPort)
    {
      return new Uri(string.Format("net.tcp://{0}:{1}/", (object) aAddress, (object) aPort));
    }
  }
}
