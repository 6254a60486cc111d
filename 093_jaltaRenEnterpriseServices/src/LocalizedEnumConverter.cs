/*
 * Builds a ResourceEnumConverter for the given enum type, bound to this assembly's
 * ResourceManager.
 */
namespace jaltaRen.EnterpriseServices {
  using System;
  using jaltaRen.Common;
  

  public class LocalizedEnumConverter : ResourceEnumConverter {
    public LocalizedEnumConverter(Type type) : base(type, jaltaRen.EnterpriseServices.Properties.Resources.ResourceManager) {
    }
  }
}
