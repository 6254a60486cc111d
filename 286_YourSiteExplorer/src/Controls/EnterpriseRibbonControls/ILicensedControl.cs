using System.Windows.Forms;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    /// <summary>
    /// Ribbon controls implement this so licensing can hide them entirely or trim them.
    /// </summary>
    public interface ILicensedControl
    {
        //must return true if all conditions are met, false if the entire control needs to be 
        //hidden
        bool isLicensingRequirementMet(LicenseInformation info);

        //applies a set of changes based the information available. As a rule, 
        //should not need to worry about changes covered under requirements met
        void applyLicensingRestrictions(LicenseInformation info);
    }
}
