/*
 * Entry point: it widens the permitted TLS versions, starts the singleton, then sleeps in
 * ten-second steps forever. Stop is never called.
 */
namespace jaltaRen.WFM.Controller.Impact360.RealTime
{
  internal class Program
  {
    private static void Main(string[] args)
    {
      System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 |
                                                        System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
      Impact360RealTimeAgentAdherence.Instance.Start(args);
      // Without this loop, Main would return and end the process.
      while (true)
      {
        System.Threading.Thread.Sleep(10000);
      }
    }
  }
}
