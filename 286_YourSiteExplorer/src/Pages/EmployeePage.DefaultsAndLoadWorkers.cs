/*
 * Covers several parts of the employee page: default values for a new employee, clearing of
 * real-time flags on assigned devices, enabling of workforce scheduling controls, background
 * loading of lookups and assigned members, the time span editors for work hours, and moving
 * overtime types between two list boxes. Background loading runs InitializeMediaServerAssociation
 * and then LoadAssociatedMembers, each step gated by CheckNotCanceledAndDo, and signals
 * mResetEvent when done. OnBackgroundWorkerLoadWorkerCompleted then reports any error, rebuilds
 * the assigned lists and validates the data source. The overtime handlers change every employee in
 * DataSourceContainer and then move the selected items between the two list boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using System.ComponentModel;
using System.Collections.Generic;
using Csla;
using YourSiteExplorer.Controls;
using System.Drawing;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System.ServiceModel;
using System.Net.Sockets;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        /// <summary>
        /// Clears IsRealTime and IsMitaiEnabled on assigned agents and extensions that the employee
        /// no longer qualifies for. Devices that are already not real-time are never touched, and
        /// agents whose server type is in neither node list are left as they are.
        /// </summary>
        private void ChangeRealTimeMitaiOptionForAssosiatedDevices()
        {
            var employee = DataSource;
            foreach( Agent agent in employee.AssignedAgents.Cast<Agent>() )
            {
                // When the employee is still real-time, a voice-node agent fails this test and
                // falls through to the MCC branch, which acts only if its type is also listed
                // there.
                if( agent.IsRealTime && MediaServerCollection.VoiceNodeTypes.Contains( agent.MediaServerType ) && !employee.IsRealTime() )
                {
                    // The chained assignment sets both flags to false in one statement.
                    agent.IsRealTime = agent.IsMitaiEnabled = false;
                }
                else if(agent.IsRealTime && MediaServerCollection.MCCNodeTypes.Contains(agent.MediaServerType))
                {
                    // Example: a real-time MCC-node agent whose employee is real-time but has no
                    // MCC licence has both flags cleared.
                    if(!employee.HasLicenseForMCC || !employee.IsRealTime() )
                    {
                        agent.IsRealTime = agent.IsMitaiEnabled = false;
                    }
                }
            }

            // Extensions depend only on the employee's real-time state, with no server type or
            // licence test.
            foreach( Extension extension in DataSource.AssignedExtensions.Cast<Extension>() )
            {
                if( extension.IsRealTime && !employee.IsRealTime() )
                {
                    extension.IsRealTime = extension.IsMitaiEnabled = false;
                }
            }
        }

        /// <summary>
        /// isScheduled is the requested state; it is narrowed below and then written to the
        /// scheduling controls in tabWFS.
        /// </summary>
        private void EnableDisableSchedulingControls( bool isScheduled )
        {
            // Ability to enable scheduling requires a valid license, and only applies to a single employee.
            isScheduled = isScheduled && DataSourceContainer.DataSource.Count < 2;

            // Without the scheduling licence, nothing here runs and every control keeps its
            // Enabled state. Example: with two employees loaded, Count is 2, so isScheduled
            // becomes false and the controls are disabled even when scheduling was requested.
            if( App.LicenseInfo.IsLicensedForContactCentreScheduling )
            {
                foreach( Control tabControl in tabWFS.Controls )
                {
                    foreach( Control control in tabControl.Controls )
                    {
                        // tabCCSGeneral itself is never disabled. Only its children are set, so
                        // the supervisor group box can be handled control by control.
                        if( control == tabCCSGeneral )
                        {
                            foreach( Control groupBoxSupervisor in tabCCSGeneral.Controls )
                            {
                                if( groupBoxSupervisor == mWorkforceSchedulingSupervisorGroupBox )
                                {
                                    // Each control in the group box is set, along with its direct
                                    // children. Controls nested more deeply are not visited.
                                    foreach( Control schedulingControl in mWorkforceSchedulingSupervisorGroupBox.Controls )
                                    {
                                        // Supervisor checkbox specifically handles its own 'enabled' logic based on
                                        // the supervisor _assignment_, so we don't want to override its state.
                                        if( schedulingControl != mIsSupervisorCheckBox )
                                        {
                                            schedulingControl.Enabled = isScheduled;
                                            if( schedulingControl.Controls.Count > 0 )

                                            {
                                                foreach( Control control1 in schedulingControl.Controls )
                                                {
                                                    control1.Enabled = isScheduled;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Other children of tabCCSGeneral are set as a whole. In
                                    // Windows Forms, a disabled parent also makes its children
                                    // unusable.
                                    groupBoxSupervisor.Enabled = isScheduled;
                                }
                            }
                        }
                        else
                        {
                            // Every other control on the pages of tabWFS is set directly.
                            control.Enabled = isScheduled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first workload flagged IsDefault, or null when none is flagged. The caller
        /// assigns a workload only when the result is non-null.
        /// </summary>
        private static WorkLoad GetDefaultWorkload()
        {
            WorkLoad defaultWorkload = LookUpManager.WorkLoadAll.FirstOrDefault(workLoad => workLoad.IsDefault);
            return defaultWorkload;
        }

        /// <summary>
        /// Guid.Empty in MisyncDefaultSecurityRoleId means no default role is configured.
        /// </summary>
        private static SecurityRole GetDefaultSecurityRole()
        {
            SecurityRole defaultRole = null;

            Enterprise enterprise = LookUpManager.Enterprise;
            SecurityRoleCollection roles = LookUpManager.SecurityRoles;

            // With an empty role collection the result is null, whatever default is configured.
            if( roles.Any() )
            {
                // A configured default role that matches no role yields null. It does not fall
                // back to the ZENVAFEN search.
                if( enterprise.MisyncDefaultSecurityRoleId != Guid.Empty )
                {
                    defaultRole = roles.FirstOrDefault( role => role.ID == enterprise.MisyncDefaultSecurityRoleId );
                }
                else
                {
                    // Without a configured default, the first non-system role of the ZENVAFEN type is
                    // used. Both enums are compared through their integer values.
                    defaultRole = roles.FirstOrDefault( role => role.IsSystem == false && (int)role.RoleType == (int)SecurityRoleType.ZENVAFEN );
                }
            }

            return defaultRole;
        }

        /// <summary>
        /// Picks the site for a new employee. Example: with exactly one site, that site is returned
        /// even if the configured default names another ID. With several sites and no configured
        /// default, the result is null.
        /// </summary>
        private static Sites GetDefaultSite()
        {
            Enterprise enterprise = LookUpManager.Enterprise;
            SiteCollection sites = LookUpManager.Sites;
            Sites defaultSite = null;

            if( sites.Count == 1 )
            {
                defaultSite = sites.First();
            }
            else if( enterprise.MisyncDefaultSiteId != Guid.Empty )
            {
                // A configured ID that matches no site gives null, as does any configured ID when
                // there are no sites.
                defaultSite = sites.FirstOrDefault( site1 => site1.ID == enterprise.MisyncDefaultSiteId );
            }

            return defaultSite;
        }

        /// <summary>
        /// Shows or hides the site controls and sets their read-only state. For a new employee it
        /// also fills in the defaults. Defaults are applied even when the site control is hidden.
        /// </summary>
        private void InitializeSiteSelectionControl()
        {
            // Don't display the Site Selection control if Site Based Security is enabled.
            if( LookUpManager.Enterprise.UseSiteBasedSecurity )
            {
                ucSite.Visible = false;
                lblSite.Visible = false;
            }
            else
            {
                // Set Read Only state.
                ucSite.Enabled = ucSecurityRoles.Enabled = !App.DeviceReadOnlyEnabled;
                // The chained assignment gives all six clear and launch button flags the same
                // value.
                ucSite.ShowClearButton = ucSecurityRoles.ShowClearButton = ucSecurityRoles.ShowLaunchButton = ucSite.ShowLaunchButton = ucSupervisor.ShowClearButton = ucSupervisor.ShowLaunchButton = !App.DeviceReadOnlyEnabled;
            }

            // Assign the default site as a convenience when this screen is in 'new' mode.
            if( DataSource.IsNew )
            {
                Sites defaultSite = GetDefaultSite();

                if( defaultSite != null )
                {
                    // Choosing the default site also sets the employee's language from that site's
                    // LanguageRefId.
                    DataSource.SiteRefId = defaultSite.ID;
                    DataSource.Language = defaultSite.LanguageRefId;
                }

                // Set the Default Security role for a new Employee.
                SecurityRole defaultRole = GetDefaultSecurityRole();
                if( defaultRole != null )
                {
                    DataSource.SecurityRoleRefId = defaultRole.ID;
                }

                // Set the Default Workload for a new Employee
                WorkLoad defaultWorkload = GetDefaultWorkload();
                if(defaultWorkload != null)
                {
                    DataSource.WorkLoadID = defaultWorkload.ID;
                }
            }
        }

        /// <summary>
        /// Forwards the licence refresh event to RefreshLicenses and ignores the event arguments.
        /// </summary>
        private void LicensesRefreshed( object sender, EventArgs e )
        {
            RefreshLicenses();
        }

        /// <summary>
        /// Handles the end of the background load. An error is reported, but the lists are still
        /// rebuilt from whatever was loaded.
        /// </summary>
        private void OnBackgroundWorkerLoadWorkerCompleted( RunWorkerCompletedEventArgs e )
        {
            try
            {
                // Returning here still reaches the finally block, so the loading progress is
                // always hidden.
                if( e.Cancelled || IsClosing || IsDisposed )
                {
                    return;
                }

                if( e.Error != null )
                {
                    Exception exception = e.Error;
                    var errorMessageSb = new System.Text.StringBuilder();

                    // Communication failures, including CSLA data portal exceptions, get the
                    // communication message. Any other exception gets the unknown-error message.
                    // Both are followed by the exception text.
                    if( exception is EndpointNotFoundException
                        || exception is SocketException
                        || exception is DataPortalException )
                    {
                        errorMessageSb.AppendLine( Resources.ErrorCommunication );
                    }
                    else
                    {
                        errorMessageSb.AppendLine( Resources.ErrorUnknown );
                    }

                    errorMessageSb.AppendLine( exception.Message );
                    Logger.Log( Level.Exception, "RunWorkerCompleted. {0}", exception );
                    MessageBox.Show( errorMessageSb.ToString(), Resources.ErrorMessageTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Error );
                }

                // This runs after an error too, so lists that loaded partly are still shown and
                // validated.
                if( DataSource != null )
                {
                    UpdateAssignedAgentLists();
                    UpdateAssignedExtensionList();
                    UpdateAssignedAccountCodeList();
                    DataSource.Validate();
                }
            }
            finally
            {
                App.HideLoadingProgress( this, new HideLoadingProgressEventArgs() );
            }
        }

        /// <summary>
        /// Runs the action only if the worker has no pending cancellation, DataSource is non-null
        /// and the form is not disposing. It returns whether the action ran, so a &amp;&amp; chain
        /// of calls stops at the first false.
        /// </summary>
        private bool CheckNotCanceledAndDo( BackgroundWorker backgroundWorker, Action action )
        {
            bool notCancel = !backgroundWorker.CancellationPending && DataSource != null && !Disposing;
            if( notCancel )
            {
                action();
            }
            return notCancel;
        }

        /// <summary>
        /// Fills five media server lookups in a fixed order: voice, chat, email, open media and
        /// SMS.
        /// </summary>
        private void InitializeMediaServerAssociation( object sender, DoWorkEventArgs doWorkEventArgs )
        {
            var backgroundWorker = sender as BackgroundWorker;

            // When DataSource is null or the sender is not a BackgroundWorker, the method returns
            // without setting Cancel.
            if( DataSource == null || backgroundWorker == null )
            {
                return;
            }

            // Example: if cancellation is requested after the voice lookup, the chat check returns
            // false. The email, open media and SMS lookups are then skipped and Cancel is set.
            bool notCancel =
                  CheckNotCanceledAndDo( backgroundWorker, () => LookUpManager.MediaServerVoiceOnly.GetWhereInfos() ) &&
                  CheckNotCanceledAndDo( backgroundWorker, () => LookUpManager.ChatMediaServerOnly.GetWhereInfos() ) &&
                  CheckNotCanceledAndDo( backgroundWorker, () => LookUpManager.EmailMediaServerOnly.GetWhereInfos() ) &&
                  CheckNotCanceledAndDo( backgroundWorker, () => LookUpManager.OpenMediaMediaServerOnly.GetWhereInfos() ) &&
                  CheckNotCanceledAndDo( backgroundWorker, () => LookUpManager.SmsMediaServerOnly.GetWhereInfos()  )
                ;

            if( !notCancel )
            {
                doWorkEventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// LoadAssociatedMembers is called even after the first step sets Cancel. Its own early
        /// return and CheckNotCanceledAndDo checks then decide whether anything loads.
        /// </summary>
        private void InitializeAssociatedDeviceList( object sender, DoWorkEventArgs doWorkEventArgs )
        {
            try
            {
                InitializeMediaServerAssociation( sender, doWorkEventArgs );
                LoadAssociatedMembers( sender, doWorkEventArgs );
            }
            finally
            {
                // The event is set in finally, so a thread waiting on mResetEvent is released even
                // when a step throws or is cancelled.
                mResetEvent.Set();
            }
        }

        /// <summary>
        /// Loads assigned agents, then extensions, then account codes.
        /// </summary>
        private void LoadAssociatedMembers( object sender, DoWorkEventArgs doWorkEventArgs )
        {
            try
            {
                var backgroundWorker = sender as BackgroundWorker;
                // A dirty DataSource is skipped entirely, so nothing is reloaded over its current
                // state and Cancel stays false.
                if (backgroundWorker == null || DataSource == null || DataSource.IsDirty)
                {
                    return;
                }

                bool notCancel =
                        CheckNotCanceledAndDo( backgroundWorker, () => DataSource.LoadAssignedAgents() )
                        && CheckNotCanceledAndDo( backgroundWorker, () => DataSource.LoadAssignedExtensions() )
                        && CheckNotCanceledAndDo( backgroundWorker, () => DataSource.LoadAssignedAccountCodes() )
                        ;

                if( !notCancel )
                {
                    doWorkEventArgs.Cancel = true;
                }
            }
            catch
            {
                // Cancel is marked before the exception is rethrown to the worker.
                doWorkEventArgs.Cancel = true;
                throw;
            }
        }

        /// <summary>
        /// When scheduling is unchecked while binding is active, the user is asked to confirm. Any
        /// answer other than Yes re-checks the box. When binding is suspended, unchecking passes
        /// without a prompt.
        /// </summary>
        private void OnWorkforceSchedulingLicenseChange( object aSender, EventArgs aArgs )
        {
            CheckBox isChecked = mLicenseOptions.WorkforceSchedulingLicense;

            if( !BindingSuspended && !isChecked.Checked )
            {
                // If Scheduling was _disabled_, and clearing of schedule info is required, then prompt whether it's ok.
                if( MessageBox.Show( Resources.WarningRemovingSchedulingInfo, Resources.YourSiteExplorer, MessageBoxButtons.YesNo, MessageBoxIcon.Warning )
                    != DialogResult.Yes )
                {
                    isChecked.Checked = true;
                }
            }
        }

        /// <summary>
        /// TimeSpan.MinValue is a sentinel that sets the editor to null. Any other negative value
        /// is clamped to zero, but only while binding is not suspended. Example: a user entry of -1
        /// hour becomes 0, while -1 hour arriving during suspended binding stays.
        /// </summary>
        private void OnMinimumDailyTimeSpanEditValueChanged( object sender, EventArgs e )
        {
            if( minimumDailyTimeSpanEdit.Value == TimeSpan.MinValue )
            {
                minimumDailyTimeSpanEdit.IsNull = true;
            }
            else if( !BindingSuspended && minimumDailyTimeSpanEdit.Value < TimeSpan.Zero )
            {
                minimumDailyTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Uses the same sentinel and clamping rule as the daily minimum editor.
        /// </summary>
        private void OnMaximumDailyTimeSpanEditValueChanged( object sender, EventArgs e )
        {
            if( maximumDailyTimeSpanEdit.Value == TimeSpan.MinValue )
            {
                maximumDailyTimeSpanEdit.IsNull = true;
            }
            else if( !BindingSuspended && maximumDailyTimeSpanEdit.Value < TimeSpan.Zero )
            {
                maximumDailyTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Weekly minimum, with the same MinValue sentinel and clamp to zero.
        /// </summary>
        private void OnMinimumWeeklyTimeSpanEditValueChanged( object sender, EventArgs e )
        {
            if( minimumWeeklyTimeSpanEdit.Value == TimeSpan.MinValue )
            {
                minimumWeeklyTimeSpanEdit.IsNull = true;
            }
            else if( !BindingSuspended && minimumWeeklyTimeSpanEdit.Value < TimeSpan.Zero )
            {
                minimumWeeklyTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        private void OnMaximumWeeklyTimeSpanEditValueChanged( object sender, EventArgs e )
        {
            if( maximumWeeklyTimeSpanEdit.Value == TimeSpan.MinValue )
            {
                maximumWeeklyTimeSpanEdit.IsNull = true;
            }
            else if( !BindingSuspended && maximumWeeklyTimeSpanEdit.Value < TimeSpan.Zero )
            {
                maximumWeeklyTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Yearly minimum, with the same MinValue sentinel and clamp to zero.
        /// </summary>
        private void OnMinimumYearlyTimeSpanEditValueChanged( object sender, EventArgs e )
        {
            if( minimumYearlyTimeSpanEdit.Value == TimeSpan.MinValue )
            {
                minimumYearlyTimeSpanEdit.IsNull = true;
            }
            else if( !BindingSuspended && minimumYearlyTimeSpanEdit.Value < TimeSpan.Zero )
            {
                minimumYearlyTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        private void OnMaximumYearlyTimeSpanEditValueChanged( object sender, EventArgs e )
        {
            if( maximumYearlyTimeSpanEdit.Value == TimeSpan.MinValue )
            {
                maximumYearlyTimeSpanEdit.IsNull = true;
            }
            else if( !BindingSuspended && maximumYearlyTimeSpanEdit.Value < TimeSpan.Zero )
            {
                maximumYearlyTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Writes the MinValue sentinel to all six work-hour editors. The ValueChanged handlers in
        /// this class treat that value as empty. The time-between-shifts editor is not cleared
        /// here.
        /// </summary>
        private void OnClearWorkHoursButtonClick( object sender, EventArgs e )
        {
            minimumDailyTimeSpanEdit.Value = TimeSpan.MinValue;
            maximumDailyTimeSpanEdit.Value = TimeSpan.MinValue;
            minimumWeeklyTimeSpanEdit.Value = TimeSpan.MinValue;
            maximumWeeklyTimeSpanEdit.Value = TimeSpan.MinValue;
            minimumYearlyTimeSpanEdit.Value = TimeSpan.MinValue;
            maximumYearlyTimeSpanEdit.Value = TimeSpan.MinValue;
        }

        private void OnMinimumTimeBetweenShiftsTimeSpanEditControlValueChanged( object sender, EventArgs e )
        {
            if( minimumTimeBetweenShiftsTimeSpanEditControl.Value == TimeSpan.MinValue )
            {
                minimumTimeBetweenShiftsTimeSpanEditControl.IsNull = true;
            }
            else if( !BindingSuspended && minimumTimeBetweenShiftsTimeSpanEditControl.Value < TimeSpan.Zero )
            {
                // A negative value other than the null sentinel is clamped to zero, as the
                // work-hour fields are.
                minimumTimeBetweenShiftsTimeSpanEditControl.Value =
                    TimeSpan.Zero;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so the assign button is enabled only while
        /// an available item is selected.
        /// </summary>
        private void OnAvailableOvertimeListBoxSelectedIndexChanged( object sender, EventArgs e )
        {
            assignOvertimeButton.Enabled = availableOvertimeListBox.SelectedIndex > -1;
        }

        /// <summary>
        /// The unassign button likewise follows the selection in the assigned list.
        /// </summary>
        private void OnAssignedOvertimeListBoxSelectedIndexChanged( object sender, EventArgs e )
        {
            unassignOvertimeButton.Enabled = assignedOvertimeListBox.SelectedIndex > -1;
        }

        /// <summary>
        /// Owner-draws the available list. Items marked IsPartial are drawn gray, or light gray
        /// when selected; all other items use the default foreground colour.
        /// </summary>
        private void OnAvailableOvertimeListBoxDrawItem( object sender, DrawItemEventArgs e )
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index is -1 when the list has no item to draw. Only the background and focus
            // rectangle are painted then.
            if( e.Index > -1 )
            {
                var overtimeTypeData = (TypeData)availableOvertimeListBox.Items[ e.Index ];
                Color color = overtimeTypeData.IsPartial ?
                    ( e.State & DrawItemState.Selected ) == DrawItemState.Selected ? Color.LightGray : Color.Gray
                    : e.ForeColor;

                using( var brush = new SolidBrush( color ) )
                {
                    e.Graphics.DrawString( overtimeTypeData.Name, Font, brush, e.Bounds );
                }
            }
        }

        /// <summary>
        /// Draws the assigned list with the same colour rule for partial items.
        /// </summary>
        private void OnAssignedOvertimeListBoxDrawItem( object sender, DrawItemEventArgs e )
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            if( e.Index > -1 )
            {
                var overtimeTypeData = (TypeData)assignedOvertimeListBox.Items[ e.Index ];
                Color color = overtimeTypeData.IsPartial ?
                    (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.LightGray : Color.Gray
                    : e.ForeColor;

                using( var brush = new SolidBrush( color ) )
                {
                    e.Graphics.DrawString( overtimeTypeData.Name, Font, brush, e.Bounds );
                }
            }
        }

        /// <summary>
        /// For each selected available type, adds a clone from mFullOvertimeList to every employee
        /// in the container that does not already have it. It then moves the type to the assigned
        /// list.
        /// </summary>
        private void OnAssignOvertimeButtonClick( object sender, EventArgs e )
        {
            // List of items that have been successfully assigned to move from the available to the assigned list.
            var assignedList = new List<TypeData>();

            foreach( TypeData overtimeTypeData in availableOvertimeListBox.SelectedItems )
            {
                foreach( Employee employee in DataSourceContainer.DataSource )
                {
                    // Skip if the overtime type is already associated.
                    if( employee.AssignedOvertime.Find( overtime => overtime.ID == overtimeTypeData.ID ) != null )
                    {
                        continue;
                    }

                    // Create a clone of the overtime type from the full list.
                    Overtime overtimeToBeAdd = ( ( Overtime ) mFullOvertimeList.Find( overtime => overtime.ID == overtimeTypeData.ID ) ).Clone();

                    // Add the cloned overtime type to the assigned overtime types for the
                    // employee, mark it as a child and mark it as dirty
                    employee.AssignedOvertime.Add( overtimeToBeAdd );
                    // Through CSLA, the clone is marked as a child and as dirty, so it is saved as
                    // part of its employee. FireOvertimeChanged then signals the change.
                    overtimeToBeAdd.MarkAsChild();
                    overtimeToBeAdd.MarkDirty();
                    employee.FireOvertimeChanged();
                }

                // The type is collected even when every employee already had it, so it still
                // moves.
                assignedList.Add( overtimeTypeData );
            }

            // Move items from available list to assigned list.
            foreach( TypeData overtimeTypeData in assignedList )
            {
                availableOvertimeListBox.Items.Remove( overtimeTypeData );

                // A partial item already in the assigned list is not added twice. Its IsPartial is
                // cleared, and the list is repainted so the item draws in the normal colour.
                if( assignedOvertimeListBox.Items.Contains( overtimeTypeData ) )
                {
                    overtimeTypeData.IsPartial = false;
                    assignedOvertimeListBox.Invalidate();
                }
                else
                {
                    assignedOvertimeListBox.Items.Add( overtimeTypeData );
                }
            }
        }

        /// <summary>
        /// Removes each selected overtime type from every employee that has it, skipping employees
        /// that don't, and then moves the type back to the available list.
        /// </summary>
        private void OnUnassignOvertimeButtonClick( object sender, EventArgs e )
        {
            // List of items that have been successfully unassigned to move from the assigned to the available list.
            var unassignedList = new List<TypeData>();
            foreach( TypeData overtimeTypeData in assignedOvertimeListBox.SelectedItems )
            {
                foreach( Employee employee in DataSourceContainer.DataSource )
                {
                    Overtime overtime =
                        employee.AssignedOvertime.Find(
                            overtimeItem => overtimeItem.ID == overtimeTypeData.ID );

                    if( overtime != null )
                    {
                        employee.AssignedOvertime.Remove( overtime );
                        employee.FireOvertimeChanged();
                    }
                }

                unassignedList.Add( overtimeTypeData );
            }

            // move items from assigned list to available list
            foreach( TypeData overtimeTypeData in unassignedList )
            {
                assignedOvertimeListBox.Items.Remove( overtimeTypeData );

                // As with assigning, an item already in the target list is repainted as no longer
                // partial instead of being added a second time.
                if( availableOvertimeListBox.Items.Contains( overtimeTypeData ) )
                {
                    overtimeTypeData.IsPartial = false;
                    availableOvertimeListBox.Invalidate();
                }
                else
                {
                    availableOvertimeListBox.Items.Add( overtimeTypeData );
                }
            }
        }
    }
}
