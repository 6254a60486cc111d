/*
 * Drives the client shell's navigation and profile lifecycle. Navigation methods set NavigateValue
 * on the shared state and call Navigate, while profile methods load, create or save through the
 * current principal's ProfileProvider. After a profile changes, its name is recorded under the
 * "profileToLoad" state key, which StartMainTask and ShowMainFormAfterProfileChanged check before
 * restarting "MainTask". CloseApp gathers dirty flags from the shell state and from the
 * DockingState of docked views and control views, prompts to save, then suspends and closes them.
 * saveCurrentState writes ribbon and bar layout as Base64 into ShellState and persists docking
 * state; the remaining members handle window geometry, task-id lookups, permission checks and
 * profile shortcuts.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System.Windows.Forms;
using System.Collections.Specialized;
using SolnoVan.Configuration;
using System.Collections;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Syncfusion.Runtime.Serialization;
using System.IO;
using System.Reflection;
using Microsoft.WindowsAPICodePack.Shell;
using System.Drawing;
using System.Configuration;
using jaltaRen.Common;
using jaltaRen.BAL.Settings;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class ShellController : Microsoft.ApplicationBlocks.UIProcess.ControllerBase
    {

        /// <summary>
        /// Extension given to the open and save file dialogs, without a leading dot, as DefaultExt
        /// expects.
        /// </summary>
        private const string c_SHELLPROFILEEXTENSION = "spd";

        public ShellController(Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// Uses an `as` cast, so it is null when State is not a ShellState; every member below that
        /// reads ShellState would then throw NullReferenceException.
        /// </summary>
        public ShellState ShellState
        {
            get
            {       
                return this.State as ShellState;
            }
        }

        /// <summary>
        /// CloseApp sets this false on entry and back to true before each of its returns, so code
        /// reading ProcessInnerDialogClosing during its prompts and view closing sees false.
        /// </summary>
        bool m_processInnerDialogClosing = true;      

        public bool ProcessInnerDialogClosing
        {
            get
            {
                return m_processInnerDialogClosing;
            }
            set
            {
                m_processInnerDialogClosing = value;
            }
        }

        /// <summary>
        /// Shell-level dirty flag, stored on ShellState itself. CloseApp checks it first; the start
        /// and restart task methods set it, and saves or profile switches clear it.
        /// </summary>
        public bool StateIsDirty
        {
            get
            {
                return this.ShellState.IsDirty;
            }
            set
            {
                this.ShellState.IsDirty = value;
            }
        }

        /// <summary>
        /// Reads the live profile on the current principal, not the name recorded under the
        /// "profileToLoad" key.
        /// </summary>
        public string ProfileName
        {
            get
            {
                return Authentication.Instance.CurrentPrincipal.Profile.Name;
            }
        }   

        public void ShowLoginFromMainForm()
        {
            this.State.NavigateValue = "login";
            this.Navigate();
        }

        public void ShowMainForm()
        {
            this.State.NavigateValue = "mainpage";
            this.Navigate();
        }

        /// <summary>
        /// When the main page view exists for the shell task, it navigates there and runs CloseApp,
        /// which may prompt; the caller aborts on Cancel. With no main page it returns OK without
        /// any prompt, so callers may get OK, Yes or Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult CloseMainFormBeforeProfileChanged()
        {
            if (WindowsFormViewManager.GetCurrentViews(this.ShellState.TaskId)["MainPage"] != null)
            {
                this.State.NavigateValue = "mainpage";
                this.Navigate();
                return this.CloseApp();
            }

            return DialogResult.OK;            
        }

        /// <summary>
        /// Restarts "MainTask" inside the existing main page view only when a profile name is
        /// recorded and that view is open; in any other case it does nothing.
        /// </summary>
        public void ShowMainFormAfterProfileChanged()
        {                            
            // This key is set by LoadProfile, LoadProfileFromFile, LoadDefaultProfile,
            // CreateNewProfile and SaveProfileAs, and cleared by ShowSaveAs and ShowNewDialog. An
            // empty string counts the same as null here.
            object lProfileToLoad = this.ShellState[PROFILE_LOAD];
            
            if (lProfileToLoad != null && !(lProfileToLoad.Equals(string.Empty)))
            {
                object lView = WindowsFormViewManager.GetCurrentViews(this.ShellState.TaskId)["MainPage"];

                if (lView != null)
                {                    
                    // Cleared before each start of the main task.
                    this.ShellState.HasNotifiedFailedLoad = false;
                    UIPManager.StartNavigationTask(
                        "MainTask",
                        new ShellTask("MainTask"),
                        (WindowsFormRibbonView)lView);
                }
            }
        }

        /// <summary>
        /// Clears the provider's LocalFileName and the recorded profile name before navigating, and
        /// flags the new-profile dialog to act as Save As. ShowNewDialog reaches the same dialog
        /// with the flag false.
        /// </summary>
        public void ShowSaveAs()
        {
            Authentication.Instance.CurrentPrincipal.ProfileProvider.LocalFileName = null;
            this.ShellState[PROFILE_LOAD] = null;
            this.State.NavigateValue = "saveAs";
            this.ShellState.ShowNewProfileDialogAsSaveAs = true;
            this.Navigate();
        }

        public void ShowNewDialog()
        {            
            this.ShellState[PROFILE_LOAD] = null;
            this.State.NavigateValue = "newProfile";
            this.ShellState.ShowNewProfileDialogAsSaveAs = false;
            this.Navigate();
        }

        /// <summary>
        /// "openProfile" and "profileSelection" both set ShowProfileSelectionAsOpen, which tells
        /// the selection view which mode to use.
        /// </summary>
        public void ShowOpenProfile()
        {
            this.State.NavigateValue = "openProfile";
            this.ShellState.ShowProfileSelectionAsOpen = true;
            this.Navigate();
        }

        public void ShowProfileSelection()
        {
            this.State.NavigateValue = "profileSelection";
            this.ShellState.ShowProfileSelectionAsOpen = false;
            this.Navigate();               
        }

        /// <summary>
        /// There are three paths. If a profile is recorded and the main page is open, it saves
        /// state, runs CloseApp and stops on Cancel, otherwise it restarts MainTask in that view.
        /// If no profile is recorded or there is no main page, it completes the shell task, closes
        /// and starts a fresh MainTask.
        /// </summary>
        public void StartMainTask()
        {            
            object lProfileToLoad = this.ShellState[PROFILE_LOAD];
            if (lProfileToLoad != null && !(lProfileToLoad.Equals(string.Empty)))
            {
                object lView = WindowsFormViewManager.GetCurrentViews(this.ShellState.TaskId)["MainPage"];

                if (lView != null)
                {
                    // Save our current state
                    this.State.Save();

                    // The task is not restarted when the user cancels the save prompt.
                    if (this.CloseApp() == DialogResult.Cancel)
                    {
                        return;
                    }
                    
                    this.ShellState.HasNotifiedFailedLoad = false;                    
                    // If the view is not a WindowsFormView, the method ends here after CloseApp
                    // has run, and no task is started.
                    WindowsFormView windowsFormView = lView as WindowsFormView;
                    if (windowsFormView != null)
                    {
                        UIPManager.StartNavigationTask(
                            "MainTask",
                            new ShellTask("MainTask"),
                            lView as WindowsFormView);
                        return;
                    }
                }
                else
                {
                    // On this path CloseApp's result is discarded, so the new MainTask starts
                    // whichever button the user picks.
                    this.CompleteTask();
                    this.CloseApp();
                    this.ShellState.HasNotifiedFailedLoad = false;
                    UIPManager.StartNavigationTask(
                        "MainTask", new ShellTask("MainTask"));
                    return;
                }
            }
            else
            {
                this.CompleteTask();
                this.CloseApp();
                this.ShellState.HasNotifiedFailedLoad = false;
                UIPManager.StartNavigationTask(
                    "MainTask", new ShellTask("MainTask"));
            }             
        }               
        
        /// <summary>
        /// The dialog result is not read; FileName stays empty when the user cancels a fresh
        /// dialog, and the IsNullOrEmpty check relies on that. The main form is closed with its
        /// save prompt before the file loads, then MainTask is restarted on the new profile.
        /// </summary>
        public void ShowOpenFromFileDialog()
        {
            OpenFileDialog lOpenFileDlg = new OpenFileDialog();
            lOpenFileDlg.DefaultExt = c_SHELLPROFILEEXTENSION;
            lOpenFileDlg.Filter = Strings.ProfileFileFilter;
            
            // Disposes the dialog when the block ends.
            using (OpenFileDialog dialog = lOpenFileDlg)
            {
                dialog.ShowDialog();

                if (!string.IsNullOrEmpty(dialog.FileName))
                {
                    // The new profile is not loaded when the user cancels the save prompt.
                    if (this.CloseMainFormBeforeProfileChanged() == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.LoadProfileFromFile(dialog.FileName);
                    this.ShowMainFormAfterProfileChanged();
                }
            }
        }

        /// <summary>
        /// Points the provider at the chosen file for a single save, then resets LocalFileName to
        /// an empty string. IsDefaultProfile is not restored afterwards, so later SaveState calls
        /// also save directly.
        /// </summary>
        public void ShowSaveAsFileDialog()
        {
            SaveFileDialog lSaveAsFileDlg = new SaveFileDialog();
            lSaveAsFileDlg.DefaultExt = c_SHELLPROFILEEXTENSION;
            lSaveAsFileDlg.Filter = Strings.ProfileFileFilter;
           
            using (SaveFileDialog dialog = lSaveAsFileDlg)
            {
                dialog.ShowDialog();

                if (!string.IsNullOrEmpty(dialog.FileName))
                {
                    ProfileProvider lProfileProvider = Authentication.Instance.CurrentPrincipal.ProfileProvider;
                    lProfileProvider.LocalFileName = dialog.FileName;
                    // With IsDefaultProfile still true, SaveState would open the Save As view
                    // instead of writing the file.
                    lProfileProvider.CurrentProfile.IsDefaultProfile = false; // Setting this to false to force Save.
                    this.SaveState();
                    lProfileProvider.LocalFileName = string.Empty;                    
                }
            }
        }

        public void ShowOptionsForm()
        {
            Navigate("ShellOptions");
        }               
        
        public void ShowLogMonitor()
        {            
            // Starts the log viewer as its own task, with the shell's task id and navigation graph
            // as arguments and no parameters.
            UIPManager.StartNavigationTask(
                "LogViewerTask",
                new TaskArgumentsHolder(this.State.TaskId, this.State.NavigationGraph, null));            
        }

        public void ShowErrorMonitor()
        {            
            // Mirrors ShowLogMonitor for "ErrorViewerTask".
            CreateNewErrorMonitor();
        }

        /// <summary>
        /// Loads the provider's default profile and clears the shell dirty flag. The profile is
        /// marked as default, which makes SaveState route to the Save As view instead of
        /// overwriting it.
        /// </summary>
        public void LoadDefaultProfile()
        {
            Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadProfile();
            this.StateIsDirty = false;
            Authentication.Instance.CurrentPrincipal.Profile.IsDefaultProfile = true;
            this.State[PROFILE_LOAD] = Authentication.Instance.CurrentPrincipal.Profile.Name;
        }        
        /// <summary>
        /// Creates a profile through the provider, copying an existing one when
        /// aExistingProfileToBase is non-empty. The name is recorded so StartMainTask will load it.
        /// </summary>
        public void CreateNewProfile(string aProfileName, bool aIsPublic, string aExistingProfileToBase)
        {              
            ProfileProvider lProfileProvider = Authentication.Instance.CurrentPrincipal.ProfileProvider;
            Profile lCurrentProfile = lProfileProvider.CurrentProfile;
            // Changes made while on the default profile are discarded rather than prompted for,
            // because the shell flag is cleared before the switch. Dirty docked views can still
            // trigger a prompt in CloseApp.
            if (lCurrentProfile != null && lCurrentProfile.IsDefaultProfile)
            {
                this.StateIsDirty = false;
            }

            if (!string.IsNullOrEmpty(aExistingProfileToBase))
            {
                lProfileProvider.CreateNewProfile(aProfileName, aIsPublic, aExistingProfileToBase);
            }
            else
            {
                lProfileProvider.CreateNewProfile(aProfileName, aIsPublic);
            }

            this.ShellState[PROFILE_LOAD] = aProfileName;
        }

        /// <summary>
        /// Stamps sharing, the owning user and the site on the current profile before SaveAs writes
        /// it under the new name. The name is then recorded and the dirty flag cleared, so CloseApp
        /// does not prompt again for the save just made.
        /// </summary>
        public void SaveProfileAs(string aProfileName, bool aIsPublic)
        {
            Profile lProfile = Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile;
            lProfile.IsShared = aIsPublic;
            lProfile.UserID = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().UserID;

            // Set SiteRefId on CSAS install.
            if (WinForm_Applications.ClientShell.Configuration.App.UsingSiteBasedSecurity)
            {
                // Stores the site associated with this client when site-based security is on.
                lProfile.SiteRefId = ClientContext.AssociatedSite;
            }
            else
            {
                // Leave as empty GUID for cluster installs.
                lProfile.SiteRefId = System.Guid.Empty;
            }

            lProfile.SaveAs(aProfileName);

            this.ShellState[PROFILE_LOAD] = aProfileName;
            this.StateIsDirty = false; // We want the new profile name to use.
        }

        /// <summary>
        /// Shell state key holding the name of the profile that StartMainTask and
        /// ShowMainFormAfterProfileChanged should run under.
        /// </summary>
        const string PROFILE_LOAD = "profileToLoad";

        public void LoadProfile(string aProfileName)
        {
            // Times everything inside the using block, including the provider load.
            using (new DebugStopWatch(string.Format("Loading profile \"{0}\" took", (object)aProfileName), true))
            {
                ProfileProvider lProfileProvider = Authentication.Instance.CurrentPrincipal.ProfileProvider;
                Profile lCurrentProfile = lProfileProvider.CurrentProfile;
                if (lCurrentProfile != null && lCurrentProfile.IsDefaultProfile)
                {
                    this.StateIsDirty = false;
                }

                lProfileProvider.LoadProfile(aProfileName);
                this.State[PROFILE_LOAD] = aProfileName;
            }
        }

        /// <summary>
        /// The name is recorded from the loaded profile after the load, since the file name need
        /// not match the profile name. A default profile's shell dirty flag is cleared first, as in
        /// LoadProfile.
        /// </summary>
        public void LoadProfileFromFile(string aFileName)
        {
            Profile lProfile = Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile;
            if (lProfile != null && lProfile.IsDefaultProfile)
            {
                this.StateIsDirty = false;
            }

            Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadProfileFromFile(aFileName);
            this.State[PROFILE_LOAD] = Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile.Name;
        }

        public void RenameProfile(string aProfileName, string aNewName)
        {
            Authentication.Instance.CurrentPrincipal.ProfileProvider.RenameUserProfile(aProfileName, aNewName);
            
        }

        public void DeleteProfile(string aProfileName)
        {
            Authentication.Instance.CurrentPrincipal.ProfileProvider.DeleteUserProfile(aProfileName);
        }        

        /// <summary>
        /// With no current profile, it compares against an empty string. So IsCurrentProfile("")
        /// returns true in that case, and a null name never matches.
        /// </summary>
        public bool IsCurrentProfile(string aProfileName)
        {
            string lCurrentProfileName = string.Empty;

            Profile lCurrentProfile = Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile;
            if (lCurrentProfile != null)
            {
                lCurrentProfileName = lCurrentProfile.Name;
            }

            return lCurrentProfileName == aProfileName;
        }

        /// <summary>
        /// Writes the "operation" authorization parameter on the principal from App.GetPrincipal,
        /// then evaluates it. That parameter is shared on the principal and is overwritten by each
        /// of the Check methods.
        /// </summary>
        public bool CheckPersonalProfileManagement()
        {
            ExtendedPrincipal lPrincipal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
            lPrincipal.AuthorizationParameters["operation"] = new string[] { "uuid://OPERATION/managepersonalprofile" };
            return lPrincipal.CheckAccess(new RuleParameters(true, true, true, true));
        }

        public bool CheckSharedProfileManagement()
        {
            ExtendedPrincipal lPrincipal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
            lPrincipal.AuthorizationParameters["operation"] = new string[] { "uuid://OPERATION/manageglobalprofile" };
            return lPrincipal.CheckAccess(new RuleParameters(true, true, true, true));
        }

        /// <summary>
        /// Unlike the two profile checks, this uses Authentication.Instance.CurrentPrincipal, sets
        /// the operation as a plain string rather than an array, and calls CheckAccess with no rule
        /// parameters.
        /// </summary>
        public bool CheckUnrestrictedMonitorAccess()
        {
            ExtendedPrincipal lPrincipal = Authentication.Instance.CurrentPrincipal;
            lPrincipal.AuthorizationParameters["operation"] = "uuid://MONITOR/unrestricted"; 
            return lPrincipal.CheckAccess();
        }

        /// <summary>
        /// Returns false for an empty TaskId or a NavGraph equal to "", and false after logging
        /// when configuration lookup throws. A null NavGraph throws NullReferenceException from
        /// Equals, outside the try.
        /// </summary>
        public bool IsValidTask(TaskInfo aTaskInfo)
        {
            bool lRet = false;

            if (!aTaskInfo.TaskId.Equals(Guid.Empty) &&
                !aTaskInfo.NavGraph.Equals(string.Empty))
            {
                try
                {
                    lRet = new ClientUIConfigSettings().IsValidTask(aTaskInfo.NavGraph);                   
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "Failed to evalute UI security {0}", new object[] { ex });
                }
            }

            return lRet;
        }

        /// <summary>
        /// Same guards and logging as IsValidTask, but asks for the navigation graph's security
        /// demand instead.
        /// </summary>
        public bool CheckMonitorAccess(TaskInfo aTaskInfo)
        {
            bool lRet = false;

            if (!aTaskInfo.TaskId.Equals(Guid.Empty) &&
                !aTaskInfo.NavGraph.Equals(string.Empty))
            {
                try
                {
                    lRet = new ClientUIConfigSettings().CheckSecurityDemand(
                        aTaskInfo.NavGraph);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "Failed to evalute UI security {0}", new object[] { ex });
                }
            }

            return lRet;
        }

        /// <summary>
        /// Restarts the task under its existing id, using the parameters configured for that
        /// navigation graph. The restarted views' DockingState flags are then cleared and the shell
        /// flag set, so CloseApp still prompts on the shell flag.
        /// </summary>
        public void RestartTask(System.Guid aTaskId, string aNavGraph)
        {
            UIPManager.StartNavigationTask(
                aNavGraph,
                aTaskId,
                new TaskArgumentsHolder(this.State.TaskId, this.State.NavigationGraph,
                ClientUIConfigSettings.GetInstance().LoadTaskParametersCollection(aNavGraph)));

            Hashtable lViews = WindowsFormViewManager.GetCurrentViews(aTaskId);
            if (lViews != null && lViews.Count > 0)
            {
                // Hashtable values are copied into a typed array before filtering, so every value
                // must be a WindowsFormView or CopyTo throws.
                WindowsFormView[] lContorllers = new WindowsFormView[lViews.Count];
                lViews.Values.CopyTo(lContorllers, 0);

                foreach (WindowsFormView lView in lContorllers.Where(
                    lView => lView.Controller.State is DockingState))
                {
                    ((DockingState)lView.Controller.State).IsDirty = false;
                }                
            }

            this.StateIsDirty = true;
        }

        public void StartTaskByTaskName(string aTaskName)
        {
            this.StartTaskByTaskName(aTaskName, null);
        }

        /// <summary>
        /// Starts the named task with a new id and the given parameters, which may be null. It then
        /// marks the shell dirty so that CloseApp offers to save.
        /// </summary>
        public void StartTaskByTaskName(string aTaskName, StringDictionary aParameters)
        {
            UIPManager.StartNavigationTask(
                aTaskName,
                new TaskArgumentsHolder(this.State.TaskId, this.State.NavigationGraph, aParameters));

            this.StateIsDirty = true;
        }

        /// <summary>
        /// Control-task counterpart of RestartTask: it restarts inside aControl under aTaskId, then
        /// clears the DockingState dirty flags and sets the shell flag.
        /// </summary>
        public void RestartControlTask(WindowsFormControlView aControl, string aControlName, Guid aTaskId )
        {
            UIPManager.StartUserControlsTask(aControl,
                aControlName,
                aTaskId );

            Hashtable lControls = WindowsFormViewManager.GetCurrentControls(aTaskId);
            if (lControls != null && lControls.Count > 0)
            {
                WindowsFormControlView[] lContorllers = new WindowsFormControlView[lControls.Count];
                lControls.Values.CopyTo(lContorllers, 0);

                foreach (WindowsFormControlView lControl in lContorllers.Where(
                    lControl => lControl.Controller.State is DockingState))
                {
                    ((DockingState)lControl.Controller.State).IsDirty = false;
                }
            }

            this.StateIsDirty = true;
        }

        public void StartControlTaskByTaskName(WindowsFormControlView aControl, string aControlTaskName)
        {
            UIPManager.StartUserControlsTask(aControl, aControlTaskName);
            this.StateIsDirty = true;
        }

        public DialogResult CloseApp()
        {
            // Allows Cancel on the save prompt.
            return this.CloseApp(true);
        }

        /// <summary>
        /// Order matters: it first finds whether anything is dirty, then prompts, then suspends and
        /// closes docked views, suspends control views, hides floating bars and finally suspends
        /// the shell task. Cancel returns before anything is closed.
        /// </summary>
        public DialogResult CloseApp(bool aAllowCancel)
        {
            m_processInnerDialogClosing = false;

            // The checks run in order and each runs only while nothing is dirty yet: first the
            // shell flag, then docked views, then control views. For example, with a clean shell
            // flag and one docked view whose DockingState.IsDirty is true, Any stops there and the
            // prompt is shown.
            bool lProfileDirty = this.StateIsDirty;

            if (!lProfileDirty)
            {
                // For each active task, this collects its current views; a task with no view table
                // contributes nothing. Only views whose controller state is a DockingState are
                // tested.
                lProfileDirty = (from lInfo in
                                    this.ShellState.ActiveTasks.Cast<TaskInfo>().SelectMany( 
                                    (TaskInfo aInfo) =>
                                    {
                                        Hashtable lCurrentViews = WindowsFormViewManager.GetCurrentViews(aInfo.TaskId);
                                        if (lCurrentViews != null)
                                        {
                                            return lCurrentViews.Values.Cast<WindowsFormView>();
                                        }
                                        else
                                        {
                                            return new List<WindowsFormView>();
                                        }
                                    }
                                ).Select( (WindowsFormView aView) => aView.Controller.State )
                                select lInfo).OfType<DockingState>().Any( (DockingState aDockingState) => aDockingState.IsDirty ) ;
            }

            if (!lProfileDirty)
            {
                // ActiveControlTasks is read through its Values as task Guids, mapped to control
                // views the same way as above.
                lProfileDirty = (from lInfo in
                                    this.ShellState.ActiveControlTasks.Values.Cast<Guid>().SelectMany(
                                    (Guid aTaskId) =>
                                    {
                                        Hashtable lCurrentControls = WindowsFormViewManager.GetCurrentControls(aTaskId);
                                        if (lCurrentControls != null)
                                        {
                                            return lCurrentControls.Values.Cast<WindowsFormControlView>();
                                        }
                                        else
                                        {
                                            return new List<WindowsFormControlView>();
                                        }
                                    }
                                ).Select( (WindowsFormControlView aView) => aView.Controller.State )
                                select lInfo).OfType<DockingState>().Any( 
                                    (DockingState aDockingState) => aDockingState.IsDirty );
            }

            // CanSaveCurrentProfile picks between the save prompt and the OK/Cancel "can't save"
            // warning below.
            if (lProfileDirty)
            {
                // A user allowed to save gets Yes/No/Cancel, or Yes/No when aAllowCancel is false.
                // Any other user gets an OK/Cancel notice, or OK alone, that the profile cannot be
                // saved.
                if (this.CanSaveCurrentProfile())
                {
                    DialogResult lReturn = MessageBox.Show(WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm, Strings.ProfileModifiedWarning,
                        Strings.ProfileModifiedTitle,
                        aAllowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Yes saves and then continues closing. No skips the save and continues
                    // closing.
                    if (lReturn == DialogResult.Yes)
                    {//yes     
                        this.SaveState();
                    }
                    else if (lReturn == DialogResult.Cancel)
                    {//cancel
                        m_processInnerDialogClosing = true;
                        return lReturn;
                    }
                }
                else
                {
                    DialogResult lReturn = MessageBox.Show(Strings.ProfileModifiedCantSaveWarning, Strings.ProfileModifiedTitle,
                        aAllowCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (lReturn == DialogResult.Cancel)
                    {
                        m_processInnerDialogClosing = true;
                        return lReturn;
                    }
                }
            }

            // Iterates a snapshot copy, so changes made to ActiveTasks while views close cannot
            // break the enumeration.
            TaskInfo[] lTaskArray = new TaskInfo[this.ShellState.ActiveTasks.Count];
            this.ShellState.ActiveTasks.CopyTo(lTaskArray);
            foreach (TaskInfo lTask in lTaskArray)
            {
                Hashtable lViews = WindowsFormViewManager.GetCurrentViews(lTask.TaskId);
                if (lViews != null && lViews.Count > 0)
                {
                    WindowsFormView[] lContorllers = new WindowsFormView[lViews.Count];
                    lViews.Values.CopyTo(lContorllers, 0);

                    foreach (WindowsFormView lView in lContorllers)
                    {
                        // Only views whose state is a DockingState are suspended and closed; any
                        // other views of the task are left open. DoEvents pumps pending window
                        // messages before each one.
                        if (lView.Controller.State is DockingState)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            lView.Controller.CallSuspendTask();
                            lView.Close();
                        }
                    }
                }
            }

            Guid[] lCtrlTasks = new Guid[this.ShellState.ActiveControlTasks.Count];
            this.ShellState.ActiveControlTasks.Values.CopyTo(lCtrlTasks, 0);
            foreach (Guid lTaskId in lCtrlTasks)
            {
                Hashtable lControls = WindowsFormViewManager.GetCurrentControls(lTaskId);
                if (lControls != null && lControls.Count > 0)
                {
                    WindowsFormControlView[] lContorllers =
                        new WindowsFormControlView[lControls.Count];
                    lControls.Values.CopyTo(lContorllers, 0);

                    // Control views are suspended but not closed, whatever type their state is.
                    foreach (WindowsFormControlView lControl in lContorllers)
                    {
                        lControl.Controller.CallSuspendTask();
                    }
                }
            }

            // Hides every floating command bar and unchecks the item with the bar's name under the
            // "ViewItem" menu, so the menu matches the hidden bars.
            MainFrameBarManager mainForm = SolnoVanForm.GetBarManager();
            if (mainForm != null)
            {
                ParentBarItem lParentBarItem = mainForm.Items.Cast<BarItem>().Where(lBarItem => lBarItem.ID == "ViewItem").Select(lBarItem => lBarItem as ParentBarItem).
                FirstOrDefault();

                foreach (Syncfusion.Windows.Forms.Tools.CommandBar lBar in mainForm.DetachedCommandBars)
                {
                    lBar.Visible = false;
                    if (lParentBarItem != null)
                    {
                        foreach (BarItem lBarItem in lParentBarItem.Items)
                        {
                            if (lBarItem.ID == lBar.Name)
                            {
                                lBarItem.Checked = false;
                            }
                        }
                    }
                }
            }

            // The shell's own task is suspended last, after all child tasks.
            this.SuspendTask();

            // The flag is restored here on the full close path, and before each Cancel return
            // above.
            m_processInnerDialogClosing = true;
            // Yes is returned even when the user chose No, or when no prompt was shown. Callers
            // can only tell Cancel apart from everything else.
            return DialogResult.Yes;
        }

        /// <summary>
        /// A default profile is not overwritten: the Save As view opens instead. With no current
        /// profile, state is saved anyway. InvalidProfileContentException reaches the caller; every
        /// other exception is logged and swallowed, so callers cannot detect a failed save.
        /// </summary>
        public void SaveState()
        {
            try
            {
                ExtendedPrincipal lPrincipal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
                Profile lCurrentProfile = lPrincipal.ProfileProvider.CurrentProfile;
                if (lCurrentProfile != null)
                {
                    if (!lCurrentProfile.IsDefaultProfile)
                    {
                        this.SaveCurrentState();
                        this.State.Save();
                    }
                    else
                    {
                        this.ShowSaveAs();
                    }
                }
                else
                {
                    this.SaveCurrentState();
                    this.State.Save();
                }
            }
            catch (InvalidProfileContentException)
            {
                // Don't shove this one under the carpet .. if we get it rethrow it
                // as this exception is handled and the admin needs to do doesomething about it
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Severe, "{0} {1} {2}",
                    new object[] { ex.Message, ex.Source, ex.StackTrace });
            }
        }

        /// <summary>
        /// Captures the ribbon, bar and docking layout into ShellState. DockingStates are persisted
        /// and flags cleared only when aSaveToDatabase is true; the only caller shown,
        /// SaveCurrentState, passes true.
        /// </summary>
        public void saveCurrentState(bool aSaveToDatabase)
        {
            using (new DebugStopWatch(string.Format("Saving current profile took"), true))
            {
                SaveLoadProfileProgress lProgressDlg = null;
                try
                {
                    /* only show a progress bar when writing to the database, which takes a while */
                    if (aSaveToDatabase)
                    {
                        // The progress dialog is opened only for database saves and is closed in
                        // the finally block, even when saving throws.
                        lProgressDlg = SolnoVanForm.ShowProgressDialog(Strings.SaveProfileProgressCaption);
                    }
                    
                    // Extract the status bar settings here.
                    ShellState.BarVisibility["StatusBar"] = SolnoVanForm.IsStatusBarVisible;

                    // Ribbon state, then bar state, go through one serializer into the same memory
                    // stream. PersistNow writes them, and the bytes are read back from position 0.
                    MemoryStream lMemoryStream = new MemoryStream();
                    AppStateSerializer lSerializer = new AppStateSerializer(SerializeMode.BinaryFile,
                        lMemoryStream);
                    SolnoVanForm.GetRibbonControlAdv().SaveState(lSerializer);
                    SolnoVanForm.GetBarManager().SaveBarState(lSerializer);
                    lSerializer.PersistNow();

                    byte[] barByteArray = new byte[lMemoryStream.Length];
                    lMemoryStream.Position = 0;
                    lMemoryStream.Read(barByteArray, 0, (int)lMemoryStream.Length);

                    // The serialized layout is kept as a Base64 string on ShellState.
                    ShellState.BarState = System.Convert.ToBase64String(barByteArray);

                    ShellState.RibbonCollapsed = SolnoVanForm.GetRibbonControlAdv().MinimizePanel;

                    Dictionary<string, ShellState.CustomBarState> lCBarDictonary =
                        new Dictionary<string, ShellState.CustomBarState>();

                    ArrayList lFloatingBars = SolnoVanForm.GetBarManager().DetachedCommandBars;
                    foreach (Syncfusion.Windows.Forms.Tools.CommandBar lBar in lFloatingBars)
                    {
                        if (!lCBarDictonary.ContainsKey(lBar.Name))
                        {
                            ShellState.CustomBarState lNewState = new ShellState.CustomBarState()
                            {
                                IsCommandBar = true,
                                BarRow = lBar.RowIndex,
                                BarPosition = lBar.RowOffset,
                                BarName = lBar.Name,
                                DockState = lBar.DockState
                            };

                            lCBarDictonary.Add(lBar.Name, lNewState);
                        }
                    }

                    // Dictionary.Add throws ArgumentException if ActiveTasks holds two entries
                    // with the same TaskId.
                    Dictionary<Guid, TaskInfo> lTaskMap = new Dictionary<Guid, TaskInfo>();
                    List<Guid> lTaskIdList = new List<Guid>();
                    foreach (TaskInfo lTaskInfo in this.ShellState.ActiveTasks)
                    {
                        lTaskMap.Add(lTaskInfo.TaskId, lTaskInfo);
                        lTaskIdList.Add(lTaskInfo.TaskId);
                    }

                    PFDockingManager lDockingManager = SolnoVanForm.GetDockingManager();
                    // ActiveTasks is rebuilt from the views the docking manager returns, so a task
                    // with no returned view is dropped from the saved state. Contains skips
                    // repeats when one task owns several views. A returned view whose TaskId is
                    // not in the map throws KeyNotFoundException.
                    List<WindowsFormView> lWindowsFormView = lDockingManager.SaveDockStateForActiveTasks(lTaskIdList, aSaveToDatabase);                   
                    this.ShellState.ActiveTasks.Clear();
                    foreach (WindowsFormView lView in lWindowsFormView)
                    {
                        TaskInfo lTaskInfo = lTaskMap[lView.TaskId];
                        if (!this.ShellState.ActiveTasks.Contains(lTaskInfo))
                        {
                            this.ShellState.ActiveTasks.Add(lTaskInfo);
                        }
                    }

                    foreach (System.Guid lControllerTaskId in this.ShellState.ActiveControlTasks.Values)
                    {
                        Hashtable lControls = WindowsFormViewManager.GetCurrentControls(lControllerTaskId);
                        if (lControls != null)
                        {
                            // The `where aSaveToDatabase` clause filters out every state when
                            // saving is not to the database, so this loop then does nothing.
                            foreach (DockingState lState
                                in (from lControl in lControls.Values.Cast<WindowsFormControlView>()
                                    where lControl.Controller.State is DockingState
                                    select ((DockingState)lControl.Controller.State) into lDockingState
                                    where aSaveToDatabase
                                    select lDockingState))
                            {
                                lState.IsDirty = false;
                                lState.Save();
                            }
                        }
                    }
                }
                finally
                {
                    if (lProgressDlg != null)
                    {                        
                        SolnoVanForm.HideProgressDialog(lProgressDlg);
                    }
                }

                // Reached only when no exception escaped, so a failed save leaves the shell flag
                // set.
                if (aSaveToDatabase)
                {
                    this.StateIsDirty = false;
                }
            }
        }

        public void SetShellDockState(AppBarDockStyle aDockState)
        {            
            this.ShellState.ShellDockState = aDockState;            
        }

        public void MovedToNewLocation(Point aNewLocation)
        {
            this.ShellState.Location = aNewLocation;
        }

        public void ChangedWindowSize(System.Drawing.Size aNewSize, FormWindowState aNewFormState)
        {
            // A minimized window is ignored, so the stored size and state stay at the last normal
            // or maximized values.
            if (aNewFormState != FormWindowState.Minimized)
            {
                this.ShellState.Size = aNewSize;
                this.ShellState.WindowState = aNewFormState;
            }
        }

        /// <summary>
        /// The task id is read from the profile under "IDForTask" plus the task name, so "MainTask"
        /// uses the key "IDForTaskMainTask". A missing, empty or malformed value gives Guid.Empty;
        /// a malformed one is logged.
        /// </summary>
        public static Guid GetTaskIdFromTaskName(string aTaskName)
        {
            Guid lTaskId = Guid.Empty;

            string lIdString = Authentication.Instance.CurrentPrincipal.Profile.GetValue(ID_FOR_TASK_STRING + aTaskName);
            if (lIdString != null && !lIdString.Equals(String.Empty))
            {
                try
                {
                    lTaskId = new Guid(lIdString);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Severe, "Malformed guid received for task:  {0}",
                        new object[] { ex });
                }
            }

            return lTaskId;
        }

        /// <summary>
        /// Guid.ToString produces the default format, which the Guid constructor in
        /// GetTaskIdFromTaskName parses back.
        /// </summary>
        public static void SetTaskIdForTaskName(string aTaskName, Guid aTaskId)
        {
            Authentication.Instance.CurrentPrincipal.Profile.SetValue(
                ID_FOR_TASK_STRING + aTaskName, aTaskId.ToString());
        }

        /// <summary>
        /// Only files whose name contains the entry assembly's title past the first character are
        /// considered. Stripping " - Title.lnk" leaves the profile name; for a title "Shell",
        /// "Sales - Shell.lnk" gives "Sales". That name is then checked against the case-sensitive
        /// StringCollection.
        /// </summary>
        public void CleanUpProfileShortCuts(string aLocation, StringCollection aAllowedProfiles)
        {
            if (Directory.Exists(aLocation))
            {
                object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // Reads the first AssemblyTitleAttribute; with none present, indexing throws
                // IndexOutOfRangeException.
                string lTitle = ((AssemblyTitleAttribute)customAttributes[0]).Title;
                foreach (FileInfo lFile in new DirectoryInfo(aLocation).GetFiles())
                {
                    string lProfileName = lFile.Name;
                    if (lProfileName.IndexOf(lTitle) > 0)
                    {
                        // When the suffix does not match exactly, Replace changes nothing.
                        // DeleteProfileShortCut then looks for the full name plus the suffix,
                        // finds no such file and deletes nothing.
                        lProfileName = lProfileName.Replace(" - " + lTitle + ".lnk", "");
                        if (!aAllowedProfiles.Contains(lProfileName))
                        {
                            this.DeleteProfileShortCut(aLocation, lProfileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for a launcher executable one directory above the startup folder, choosing the
        /// sub-path by IsServer, and falls back to the running executable when that file is absent.
        /// The shortcut is named "Profile - Title" and passes /profileName:"Profile" so the
        /// launched client can open that profile.
        /// </summary>
        public void CreateProfileShortCut(string aLocation, string aProfileName)
        {
            string lTestBinaryLocation = new DirectoryInfo(System.Windows.Forms.Application.StartupPath).Parent.FullName;
            if (!lTestBinaryLocation.EndsWith("\\"))
            {
                lTestBinaryLocation += "\\";
            }

            // Test for test client binaries
            if (jaltaRen.BAL.Settings.Common.IsServer)
            {
                lTestBinaryLocation += "ContactCenterClient\\ContactCenterClient.exe";
            }
            else
            {
                lTestBinaryLocation += "AppStart\\CCCStart.exe";
            }
            
            string lBinaryLocation = File.Exists(lTestBinaryLocation)
                ? lTestBinaryLocation : System.Windows.Forms.Application.ExecutablePath;
            if (!Directory.Exists(aLocation))
            {
                // Creates the target folder first when it is missing.
                Directory.CreateDirectory(aLocation);
            }

            object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            string lTitle = string.Concat(aProfileName, " - ", ((AssemblyTitleAttribute)customAttributes[0]).Title);
            ShortCutFactory lFactory = new ShortCutFactory();
            lFactory.CreateShortCut(aLocation, lTitle, lBinaryLocation, System.Windows.Forms.Application.StartupPath, Assembly.GetExecutingAssembly().Location, "/profileName:\"" + aProfileName + "\"", false);
        }

        /// <summary>
        /// Existence is checked first, so deleting a shortcut that is not there is a no-op.
        /// </summary>
        public void DeleteProfileShortCut(string aLocation, string aProfileName)
        {
            if (this.DoesShortCutExist(aLocation, aProfileName))
            {
                object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                string lTitle = aProfileName + " - " +
                    ((AssemblyTitleAttribute)customAttributes[0]).Title;
                ShortCutFactory lFactory = new ShortCutFactory();
                lFactory.DeleteShortCut(aLocation, lTitle);
            }
        }

        /// <summary>
        /// Builds the same "Profile - Title.lnk" name that CreateProfileShortCut and
        /// DeleteProfileShortCut use, joined to aLocation with a backslash.
        /// </summary>
        public bool DoesShortCutExist(string aLocation, string aProfileName)
        {
            object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            string lFilePath = aProfileName + " - " + ((AssemblyTitleAttribute)customAttributes[0]).Title + ".lnk";
            return File.Exists(aLocation + @"\" + lFilePath);
        }

        /// <summary>
        /// A serializable value type pairing a task id with its navigation graph name. Being a
        /// struct, its default Equals compares both fields, which the ActiveTasks.Contains check in
        /// saveCurrentState relies on.
        /// </summary>
        [Serializable]
        public struct TaskInfo
        {
            public Guid TaskId;
            public string NavGraph;

            public TaskInfo(Guid taskId, string navGraph)
            {
                TaskId = taskId;
                NavGraph = navGraph;
            }

        }

        private void CreateNewErrorMonitor()
        {
            UIPManager.StartNavigationTask(
                "ErrorViewerTask",
                new TaskArgumentsHolder(this.State.TaskId, this.State.NavigationGraph, null));
        }

        private void SaveCurrentState()
        {
            // Always takes the database path, so docking states are saved, the progress dialog
            // shows and the shell dirty flag is cleared.
            this.saveCurrentState(true);
        }

        /// <summary>
        /// Returns false when there is no principal or profile. A shared profile needs the global
        /// profile permission, a personal one the personal permission. This reads
        /// lPrincipal.Profile rather than ProfileProvider.CurrentProfile.
        /// </summary>
        public bool CanSaveCurrentProfile()
        {
            bool lCanSaveProfile = false;
            ExtendedPrincipal lPrincipal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
            if (lPrincipal != null)
            {
                Profile lProfile = lPrincipal.Profile;
                if (lProfile != null)
                {
                    lCanSaveProfile = lProfile.IsShared ? 
                        this.CheckSharedProfileManagement() :
                        this.CheckPersonalProfileManagement();
                }
            }

            return lCanSaveProfile;
        }

        /// <summary>
        /// Prefix joined to a task name to form the profile key holding that task's id.
        /// </summary>
        const string ID_FOR_TASK_STRING = "IDForTask";
    }
}
