/*
 * Values after Enterprise = 0 double at each step from 2 to 512, skipping 1; text conversion goes
 * through LocalizedEnumConverter<AppType>.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<AppType>))]
  public enum AppType
  {
    Enterprise = 0,
    Routing = 2,
    Collector = 4,
    Exchange = 8,
    RemoteServer = 16,
    MainServer = 32,
    Main = 64,
    SecondaryServer = 128,
    FileSync = 256,
    WindowsVoice = 512,
  }
}
