/*
 * License counts kept as plain data, mostly one used and one remaining integer per license kind;
 * nothing here computes one from the other or checks that they agree.
 */
namespace Elderix.DralelioConfig.Models
{
    public class LicenseAllocationModel : ModelBase
    {
        /// <summary>
        /// The properties are not declared in used/remaining pairs, so a count's partner may sit
        /// far away, as with RemainingMccNodeLicenses and UsedMccNodeLicenses.
        /// </summary>
        public int RemainingMccNodeLicenses { get; set; }

        public int RemainingOpenMediaNodeLicenses { get; set; }

        public int UsedChatNodeLicenses { get; set; }

        public int RemainingChatNodeLicenses { get; set; }

        public int UsedSMSNodeLicenses { get; set; }

        public int RemainingSMSNodeLicenses { get; set; }

        /// <summary>
        /// UsedIVRPortLicenses pairs with RemainingIVRPortLicenses, which is declared further down.
        /// </summary>
        public int UsedIVRPortLicenses { get; set; }

        public int UsedIVRServerLicenses { get; set; }

        public int RemainingIVRServerLicenses { get; set; }

        public int UsedOpenMediaNodeLicenses { get; set; }

        public int UsedVoiceEmployeeLicenses { get; set; }

        public int RemainingVoiceEmployeeLicenses { get; set; }

        /// <summary>
        /// Every field is a plain int, so a count that is never set reads as 0, the same as a real
        /// zero.
        /// </summary>
        public int UsedEmployeeLicenses { get; set; }

        public int RemainingEmployeeLicenses { get; set; }

        public int UsedCallAccountingExtensionLicenses { get; set; }

        public int RemainingCallAccountingExtensionLicenses { get; set; }

        public int RemainingIVRPortLicenses { get; set; }

        public int UsedMccNodeLicenses { get; set; }

        public int RemainingContactCentreSchedulingEmployeeLicenses { get; set; }

        public int RemainingEmailNodeLicenses { get; set; }

        /// <summary>
        /// Nothing bounds these values, so this model does not reject negative numbers.
        /// </summary>
        public int UsedCCSoftphoneLicenses { get; set; }

        public int RemainingCCSoftphoneLicenses { get; set; }

        public int UsedCCPremiumSupervisorLicenses { get; set; }

        public int RemainingCCPremiumSupervisorLicenses { get; set; }

        public int UsedMCCEmployeeLicenses { get; set; }

        public int RemainingMCCEmployeeLicenses { get; set; }

        public int UsedContactCenterScreenPopLicenses { get; set; }

        public int RemainingContactCenterScreenPopLicenses { get; set; }

        public int UsedVoiceEnterpriseNodeLicenses { get; set; }

        public int RemainingVoiceEnterpriseNodeLicenses { get; set; }

        public int UsedCallAccountingMediaServerLicenses { get; set; }

        public int RemainingCallAccountingMediaServerLicenses { get; set; }

        public int UsedSIPCCNodeLicenses { get; set; }

        public int RemainingSIPCCNodeLicenses { get; set; }

        /// <summary>
        /// UsedEmailNodeLicenses and UsedContactCentreSchedulingEmployeeLicenses pair with
        /// remaining counts declared above.
        /// </summary>
        public int UsedEmailNodeLicenses { get; set; }

        public int UsedContactCentreSchedulingEmployeeLicenses { get; set; }

    }
}
