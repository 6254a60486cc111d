using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// The licensing tab of the employee page and the employee quick setup: the licences an
    /// employee takes (voice, multimedia, screen pop, workforce scheduling, supervisor, telephony
    /// end point), bound by the pages to the employee's properties. RefreshLicenses offers only the
    /// licences that the licence tracker's answer holds; with no answer none is offered. What an
    /// employee uses is counted by the licence tracker when it is saved.
    /// </summary>
    public class EmployeeLicenseOptions : UserControl
    {
        private readonly TableLayoutPanel mLayout;
        private readonly Label mSupervisorLabel;
        private readonly Label mTelephonyEndpointLabel;

        public EmployeeLicenseOptions()
        {
            VoiceLicense = new CheckBox { Text = "Voice", AutoSize = true };
            MultimediaLicense = new CheckBox { Text = "Multimedia", AutoSize = true };
            ScreenPopLicense = new CheckBox { Text = "Screen pop", AutoSize = true };
            WorkforceSchedulingLicense = new CheckBox { Text = "Workforce scheduling", AutoSize = true };
            SupervisorLicense = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            SupervisorLicense.Items.AddRange(new object[] { EmployeeSupervisorLicenseType.None, EmployeeSupervisorLicenseType.Advanced, EmployeeSupervisorLicenseType.Premium });
            TelephonyEndpointLicense = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            TelephonyEndpointLicense.Items.AddRange(new object[] { TelephonyEndPointType.DeskPhone, TelephonyEndPointType.Softphone });
            mSupervisorLabel = new Label { Text = "Supervisor", AutoSize = true, Anchor = AnchorStyles.Left };
            mTelephonyEndpointLabel = new Label { Text = "Telephony end point", AutoSize = true, Anchor = AnchorStyles.Left };

            mLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            mLayout.Controls.Add(VoiceLicense, 0, 0);
            mLayout.Controls.Add(MultimediaLicense, 1, 0);
            mLayout.Controls.Add(ScreenPopLicense, 0, 1);
            mLayout.Controls.Add(WorkforceSchedulingLicense, 1, 1);
            mLayout.Controls.Add(mSupervisorLabel, 0, 2);
            mLayout.Controls.Add(SupervisorLicense, 1, 2);
            mLayout.Controls.Add(mTelephonyEndpointLabel, 0, 3);
            mLayout.Controls.Add(TelephonyEndpointLicense, 1, 3);
            Controls.Add(mLayout);
            Size = new Size(360, 130);
            RefreshLicenses();
        }

        public CheckBox VoiceLicense { get; private set; }
        public CheckBox MultimediaLicense { get; private set; }
        public CheckBox ScreenPopLicense { get; private set; }
        public CheckBox WorkforceSchedulingLicense { get; private set; }
        public ComboBox SupervisorLicense { get; private set; }
        public ComboBox TelephonyEndpointLicense { get; private set; }

        /// <summary>
        /// Set (the quick setup): an option whose licence is not held stays in view, disabled;
        /// otherwise (the employee page) it is hidden.
        /// </summary>
        public bool DisableControlsOnLicenseChanges { get; set; }

        /// <summary>
        /// Reads the licence tracker's answer again and offers each option only where it holds that
        /// licence. No answer (no server, no licence) offers none.
        /// </summary>
        public void RefreshLicenses()
        {
            LicenseInformation license = null;
            try
            {
                license = LicenseTracker.Get().GetLicenseInformation();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "EmployeeLicenseOptions.RefreshLicenses: no licence information. {0}", e.Message);
            }

            bool held = license != null && license.IsLicensed;
            Offer(VoiceLicense, held && license.IsLicensedForVoice);
            Offer(MultimediaLicense, held && license.TotalMccEmployeeLicenses > 0);
            Offer(ScreenPopLicense, held && license.TotalBEContactCenterScreenPopLicenses > 0);
            Offer(WorkforceSchedulingLicense, held && license.IsLicensedForWorkforceScheduling);
            Offer(SupervisorLicense, held && license.TotalCCPremiumSupervisorLicenses > 0);
            Offer(TelephonyEndpointLicense, held && license.TotalCCSoftphoneLicenses > 0);
            mSupervisorLabel.Visible = SupervisorLicense.Visible;
            mTelephonyEndpointLabel.Visible = TelephonyEndpointLicense.Visible;
        }

        private void Offer(Control aOption, bool aLicenceHeld)
        {
            aOption.Enabled = aLicenceHeld;
            aOption.Visible = aLicenceHeld || DisableControlsOnLicenseChanges;
        }
    }
}
