/*
 * Hosts a WPF login view inside a borderless WinForms window and carries the application from
 * login to its main window. The constructor wires the view model's login-finished, exit and
 * minimize events, the login helper's success event and the application's start event to handlers
 * here. When login finishes, the access flags on ObjectModel.App are cleared and then rebuilt from
 * the current identity's permission rows. If all five no-access flags end up set, the login is
 * turned into AccessDenied. On success the settings are saved, profile data is loaded, MainForm is
 * created and shown as this form's owner, and this form closes; otherwise the helper logs out and
 * shows a failure message.
 */
using System;
using EnterpriseManagementTypes = jaltaRen.Configuration.EnterpriseServices.Management.Types;
using ProfileLookups = jaltaRen.Lookup;

using System.Linq;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.CustomControls.CommonLogin;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Collections;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.Login;

namespace YourSiteExplorer
{
  /// <summary>
  /// Login form
  /// </summary>
  public class SplashForm : jaltaRen.CustomControls.DraggableForm
  {
    #region Fields

    /// <summary>
    /// Holds the WPF LoginView; InitializeComponent sets its Child to null, and the constructor
    /// then assigns the view.
    /// </summary>
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    /// <summary>
    /// Assigned once in the constructor; its loginViewModel raises the events handled here and
    /// receives every status message.
    /// </summary>
    private readonly LoginView mLoginView;
    private System.Windows.Forms.Panel panel1;
    private System.ComponentModel.IContainer components;

    #endregion

    #region Constructors

    public SplashForm()
    {
      // Must run first, because elementHost1 is created here and receives the view below.
      InitializeComponent();

      // MvvmLight captures the current thread's dispatcher here, so it is done on the UI thread
      // before the WPF view is built.
      GalaSoft.MvvmLight.Threading.DispatcherHelper.Initialize();

      // App_ApplicationStart writes through mLoginView, which is only assigned a few lines below.
      ObjectModel.App.ApplicationStart += App_ApplicationStart;

      // Create Login View and add it to the host
      mLoginView = new LoginView();
      elementHost1.Child = mLoginView;
      // Registers the hosted view with the DraggableForm base, since the form itself has no
      // border.
      AddControlForDragging(mLoginView);
      mLoginView.SetProperties(Properties.Resources.YourSiteExplorer, "YourSite", null, "YSE", Properties.Resources.YSELogo48x48);
      // OnLoginFormExitApplication removes this with a new delegate for the same static method,
      // which works because delegate equality compares method and target.
      mLoginView.loginViewModel.CommonLoginHelper.SuccessfulLogin += new Action<LoginHelper>(PrefetchSlowLoadingFunctions);

      // All of these subscriptions are undone in OnLoginFormExitApplication.
      mLoginView.loginViewModel.LoginFinished += OnLoginCompleted;
      mLoginView.loginViewModel.ExitApplication += OnLoginFormExitApplication;
      mLoginView.loginViewModel.MinimizeApplication += OnLoginFormMinimizeApplication;
    }

    #endregion
    #region Methods
    #region Windows Designer 

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
        this.panel1 = new System.Windows.Forms.Panel();
        this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.BackColor = System.Drawing.Color.SteelBlue;
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.elementHost1);
        this.panel1.Name = "panel1";
        // 
        // elementHost1
        // 
        resources.ApplyResources(this.elementHost1, "elementHost1");
        this.elementHost1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
        this.elementHost1.Name = "elementHost1";
        this.elementHost1.Child = null;
        // 
        // SplashForm
        // 
        resources.ApplyResources(this, "$this");
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "SplashForm";
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      // InitializeComponent never assigns components, so here it stays null and only the base
      // dispose runs.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Handle the callback from the application class to show the
    /// splash form as soon as possible.
    /// </summary>
    private void App_ApplicationStart(object sender, ObjectModel.Types.ApplicationStartEventArgs args)
    {
      ShowStatus(Properties.Resources.LoadingComponents);
    }

    /// <summary>
    /// Show the indicated text in the splash form to let the user know what's going on
    /// while they wait.
    /// </summary>
    private void ShowStatus(string statusMessage)
    {
      mLoginView.loginViewModel.StatusMessage = statusMessage;
      // Pumps the message loop so the new status text paints while the UI thread is busy, which
      // also lets other queued events run in the middle of these handlers.
      Application.DoEvents();
    }

    /// <summary>
    /// Login was completed, close the form.
    /// </summary>
    private void OnLoginCompleted(object sender, jaltaRen.CustomControls.CommonLogin.LoginHelpers.LoginEventArgs e)
    {
      LoginHelper helper;

      helper = e.LoginHelper;
      if (helper.LoginStatus == EnterpriseManagementTypes.LoginStatus.Success)
      {
        // SetAccessSettings only turns the per-area flags on, so they are cleared first; otherwise
        // flags left over from an earlier login would carry into this one.
        ResetAllSettings();
        SetAccessSettings();

        // Login is refused only when every one of these five areas is no-access; a single readable
        // or writable area lets it through, and the WFS flag takes no part.
        if (
          ObjectModel.App.DeviceNoAccessEnabled
          && ObjectModel.App.EnterpriseNoAccessEnabled
          && ObjectModel.App.VwmDeviceNoAccessEnabled
          && ObjectModel.App.VwmPortCallflowDeviceNoAccessEnabled
          && ObjectModel.App.VwmPromptDeviceNoAccessEnabled
          )
        {
          helper.LoginStatus = EnterpriseManagementTypes.LoginStatus.AccessDenied;
          mLoginView.loginViewModel.SecurityRoleAccessDeniedCommand.Execute(Properties.Resources.LoginAccessDeniedSecurity);
        }
      }
      // Checked again because the block above may have changed the status to AccessDenied.
      if (helper.LoginStatus == EnterpriseManagementTypes.LoginStatus.Success)
      {
        // OnLoginSuccessful shows the main form and closes this one, so client configuration and
        // the LoggedIn call run after this form has closed.
        OnLoginSuccessful(helper);
        ClientContext.Configure(helper.Settings.EnterpriseAddress, null);
        ObjectModel.App.LoggedIn();
      }
      else
      {
        // Also reached when the block above changed a success into AccessDenied.
        helper.LogoutAndShowFailureMessage(this);
      }
    }

    private void OnLoginFormExitApplication(object sender)
    {
      mLoginView.loginViewModel.CommonLoginHelper.SuccessfulLogin -= new Action<LoginHelper>(PrefetchSlowLoadingFunctions);
      mLoginView.loginViewModel.LoginFinished -= OnLoginCompleted;
      mLoginView.loginViewModel.ExitApplication -= OnLoginFormExitApplication;
      mLoginView.loginViewModel.MinimizeApplication -= OnLoginFormMinimizeApplication;
      ObjectModel.App.ApplicationStart -= App_ApplicationStart;

      // After a successful login an exit request only detaches the handlers; the application exits
      // only when no one is logged in.
      if (!mLoginView.loginViewModel.IsLoggedIn)
      {
        ObjectModel.App.LoggedOut();
        Application.Exit();
      }
    }

    private void OnLoginFormMinimizeApplication(object sender)
    {
      this.WindowState = FormWindowState.Minimized;
    }

    /// <summary>
    /// reset all access settings
    /// </summary>
    private static void ResetAllSettings()
    {
      // Clears eleven flags; LoggingControlEnabled and EmployeeLicenseSupervisorType are not reset
      // here and are only assigned by SetAccessSettings.
      ObjectModel.App.EnterpriseNoAccessEnabled = false;
      ObjectModel.App.EnterpriseReadOnlyEnabled = false;
      ObjectModel.App.DeviceNoAccessEnabled = false;
      ObjectModel.App.DeviceReadOnlyEnabled = false;
      ObjectModel.App.VwmDeviceNoAccessEnabled = false;
      ObjectModel.App.VwmDeviceReadOnlyEnabled = false;
      ObjectModel.App.VwmPortCallflowDeviceNoAccessEnabled = false;
      ObjectModel.App.VwmPortCallflowDeviceReadOnlyEnabled = false;
      ObjectModel.App.VwmPromptDeviceNoAccessEnabled = false;
      ObjectModel.App.VwmPromptDeviceReadOnlyEnabled = false;
      ObjectModel.App.WfsNoAccessEnabled = false;
    }

    /// <summary>
    /// Login was successful, keep in touch with the Enterprise Server
    /// </summary>
    private void OnLoginSuccessful(LoginHelper helper)
    {
      // Blocks further login attempts while the main UI is being built.
      mLoginView.loginViewModel.UpdateLoginAllowed(false);

      // Save the settings and current culture and finalize the login
      helper.Settings.Save(false);
      PersistedLoginSettings.SaveCurrentCulture();
      Thread.CurrentThread.Name = "MainUIThread";

      // Set up the rest of the main UI
      ShowStatus(Properties.Resources.CreatingGUI);

      ShowStatus(Properties.Resources.LoadingProfileData);
      // Profile data is loaded before MainForm is constructed.
      ObjectModel.App.LoadProfileData();

      // Show the main UI after all the background initialization is completed.
      ObjectModel.App.ApplicationContext.MainForm = new MainForm();

      // Capture the main form and hang on to it for hosting
      this.Owner = ObjectModel.App.ApplicationContext.MainForm;

      // The main form becomes this form's owner first, so after Show this form stays above it and
      // BringToFront keeps it visible while LoadProfile runs.
      ShowStatus(Properties.Resources.LaunchingGUI);
      ObjectModel.App.ApplicationContext.MainForm.Show();
      ObjectModel.App.IsLoggingIn = false;
      this.BringToFront();

      // Load the rest of all the background initialization data that's not
      // needed for the main app to load
      ObjectModel.App.LoadProfile();
      // Close the login form now that we're loaded
      this.Close();
    }

    /// <summary>
    /// Set access settings for profile pages
    /// </summary>
    private static void SetAccessSettings()
    {
      // Device and enterprise roles start as null, but the VWM roles start as the text of None. So
      // a user with no DeviceConfiguration row gets neither device flag, while a user with no
      // VWMDeviceConfiguration row ends up with VWM device no-access.
      string deviceSecurityRole = null;
      string enterpriseSecurityRole = null;
      string vwmDeviceSecurityRole = ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString();
      string vwmPortCallflowSecurityRole = ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString();
      string vwmPromptSecurityRole = ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString();

      EnterpriseManagementTypes.UserIdentity oIdentity;
      oIdentity = (EnterpriseManagementTypes.UserIdentity)Authentication.Instance.CurrentIdentity;
      EnterpriseManagementTypes.DSAuthorization dsAuth = oIdentity.AuthorizationData;

      // The license type is taken straight from the identity, with no permission row involved.
      ObjectModel.App.EmployeeLicenseSupervisorType = (EmployeeSupervisorLicenseType)oIdentity.EmployeeSupervisorLicense;

      // Only rows for application "YSE" count; if a subsection appears twice, the last row sets
      // the role, but a read-only flag that was set stays set.
      dsAuth.tblApplicationPermissions.Cast<EnterpriseManagementTypes.DSAuthorization.tblApplicationPermissionsRow>()
      .Where(aRow => aRow.Application.Equals("YSE"))
      .ForEach(aRow =>
      {
        if (aRow.SubSection == "DeviceConfiguration")
        {
          deviceSecurityRole = aRow.Permission.ToString();

          if (deviceSecurityRole == ((int)ProfileLookups.SecurityPermission.Read).ToString())
          {
            ObjectModel.App.DeviceReadOnlyEnabled = true;
          }
        }

        else if (aRow.SubSection == "EnterpriseConfiguration")
        {
          enterpriseSecurityRole = aRow.Permission.ToString();
          if (enterpriseSecurityRole == ((int)ProfileLookups.SecurityPermission.Read).ToString())
          {
            ObjectModel.App.EnterpriseReadOnlyEnabled = true;
          }
        }

      });

      // If no Device-scope row named maymanagelogins exists, LoggingControlEnabled keeps its
      // previous value.
      dsAuth.tblSecurityOperations.Cast<EnterpriseManagementTypes.DSAuthorization.tblSecurityOperationsRow>()
      .Where(aRow => aRow.FKScope.Equals("Device"))
      .ForEach(aRow =>
      {
        if (aRow.Name == "uuid://OPERATION/maymanagelogins")
        {
          ObjectModel.App.LoggingControlEnabled = (aRow.View == true);
        }
      });


      // Same pattern as the YSE rows, over the three VWM subsections.
      dsAuth.tblApplicationPermissions.Cast<EnterpriseManagementTypes.DSAuthorization.tblApplicationPermissionsRow>()
     .Where(aRow => aRow.Application.Equals("VWM"))
     .ForEach(aRow =>
     {
       if (aRow.SubSection == "VWMDeviceConfiguration")
       {
         vwmDeviceSecurityRole = aRow.Permission.ToString();
         if (vwmDeviceSecurityRole == ((int)ProfileLookups.SecurityPermission.Read).ToString())
         {
           ObjectModel.App.VwmDeviceReadOnlyEnabled = true;
         }
       }

       else if (aRow.SubSection == "VWMPortCallflowDeviceConfiguration")
       {
         vwmPortCallflowSecurityRole = aRow.Permission.ToString();
         if (vwmPortCallflowSecurityRole == ((int)ProfileLookups.SecurityPermission.Read).ToString())
         {
           ObjectModel.App.VwmPortCallflowDeviceReadOnlyEnabled = true;
         }
       }

       else if (aRow.SubSection == "VWMPromptDeviceConfiguration")
       {
         vwmPromptSecurityRole = aRow.Permission.ToString();
         if (vwmPromptSecurityRole == ((int)ProfileLookups.SecurityPermission.Read).ToString())
         {
           ObjectModel.App.VwmPromptDeviceReadOnlyEnabled = true;
         }
       }

     });

      var principal = Authentication.Instance.CurrentPrincipal;
      // The operation parameter is set on the shared principal before CheckAccess, and a failed
      // check sets WfsNoAccessEnabled to true.
      principal.AuthorizationParameters["operation"] = "uuid://OPERATION/maymanagewfs";
      ObjectModel.App.WfsNoAccessEnabled = !principal.CheckAccess(new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(true, true, true, true));

      // No access implies read-only as well. A permission equal to None sets both flags, a
      // permission equal to Read sets only read-only, and a missing device row (null) sets
      // neither.
      if (deviceSecurityRole == ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString())
      {
        ObjectModel.App.DeviceNoAccessEnabled = true;
        ObjectModel.App.DeviceReadOnlyEnabled = true;
      }

      if (enterpriseSecurityRole == ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString())
      {
        ObjectModel.App.EnterpriseNoAccessEnabled = true;
        ObjectModel.App.EnterpriseReadOnlyEnabled = true;
      }

      if (vwmDeviceSecurityRole == ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString())
      {
        ObjectModel.App.VwmDeviceNoAccessEnabled = true;
        ObjectModel.App.VwmDeviceReadOnlyEnabled = true;
      }

      if (vwmPromptSecurityRole == ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString())
      {
        ObjectModel.App.VwmPromptDeviceNoAccessEnabled = true;
        ObjectModel.App.VwmPromptDeviceReadOnlyEnabled = true;
      }

      if (vwmPortCallflowSecurityRole == ((ProfileLookups.SecurityPermission)(ProfileLookups.SecurityPermission.None)).GetHashCode().ToString())
      {
        ObjectModel.App.VwmPortCallflowDeviceNoAccessEnabled = true;
        ObjectModel.App.VwmPortCallflowDeviceReadOnlyEnabled = true;
      }
    }
    /// <summary>
    /// Fetch stuff we know takes some time to initialize with login actions
    /// </summary>
    /// <param name="helper"></param>
    private static void PrefetchSlowLoadingFunctions(LoginHelper helper)
    {
      // Force the configuration lookups service to initiailze so it's not
      // as slow later on when we want access to the lookups

      var CfgService = ServiceFactory.Configuration;

      // Runs whenever CommonLoginHelper raises SuccessfulLogin; it is static and touches no form
      // state, so it does not depend on the view.
      LicenseTracker.Get();
    }

    #endregion

  }

}
