/*
 * Passes the given enum type and this assembly's resource manager to the ResourceEnumConverter
 * base.
 */
using System;
using jaltaRen.Common;
using jaltaRen.Monitoring.Client.Properties;

namespace jaltaRen.Monitoring.Client
{
  internal class LocalizedEnumConverter : ResourceEnumConverter
  {
    public LocalizedEnumConverter(Type aType)
      : base(aType, Properties.Resources.ResourceManager)
    {
    }
  }
}
