/*
 * License levels converted to and from text through
 * LocalizedEnumConverter<EmployeeSupervisorLicenseType>; None is 0.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<EmployeeSupervisorLicenseType>))]
  public enum EmployeeSupervisorLicenseType
  {
    None,
    Advanced,
    Premium,
    /// <summary>
    /// Explicit values continue the implicit 0 to 2 above without a gap, up to mmPlus = 16.
    /// </summary>
    ExtensionOnly = 3,
    CCSupervisor = 4,
    VoiceWorkflowsManager = 5,
    AllServerActivity = 6,
    UsersOnlyActivity = 7,
    Full = 8,
    Supervisor = 9,
    Omni_Channel_Wall_Board = 10,
    Enterprise = 11,
    EnterpriseAdministrator = 12,
    Group = 13,
    mmNone = 14,
    mmSupervisor = 15,
    mmPlus = 16,
  }
}
