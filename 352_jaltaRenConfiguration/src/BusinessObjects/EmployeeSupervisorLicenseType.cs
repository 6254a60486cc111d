using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<EmployeeSupervisorLicenseType>))]
  public enum EmployeeSupervisorLicenseType
  {
    None,
    Advanced,
    Premium
  }
}
