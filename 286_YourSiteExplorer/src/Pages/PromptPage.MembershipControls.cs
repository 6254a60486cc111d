/*
 * Sets up five dual-grid membership controls on the prompt page: system prompts, custom prompts,
 * queue statistics, call variables and text files. Each method works on one control at a time. It
 * first sets which membership buttons are shown and enabled. It then clears the non-member grid's
 * columns and builds them again, and registers the first column for filtering and as one that
 * cannot be grouped. In four of the methods, enabling follows the inverse of
 * App.VwmPromptDeviceReadOnlyEnabled, while the text control enables its buttons with literal
 * values. None of the methods calls another, and each one reads its control field directly, so
 * that field must already be created when the method runs.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Runtime.CompilerServices;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;
using jaltaRen.CustomControls;
using static jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable;
using Elderix.Routing.Workflow.Common;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class PromptPage : DataPageBase
    {

        /// <summary>
        /// Sets up the system prompt control: the non-member grid shows one read-only Name column
        /// and a play button, and the remove buttons are hidden.
        /// </summary>
        private void createSystemPromptMembershipControl()
        {
            // Add-all is hidden, but its enabled state still follows the read-only flag. If it is
            // made visible later, it will already respect that flag.
            this.dualGridMembershipControlSystemPrompt.AddAllButtonVisible = false;
            this.dualGridMembershipControlSystemPrompt.AddAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlSystemPrompt.ShowAddButton = true;
            // Every enable setting below is the negation of the flag. When
            // VwmPromptDeviceReadOnlyEnabled is true, add, remove, up and down are all disabled,
            // so the membership list cannot be changed.
            this.dualGridMembershipControlSystemPrompt.EnableAddButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlSystemPrompt.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlSystemPrompt.RemoveAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            // The remove button is hidden here, even though its enabled state is still set from
            // the flag.
            this.dualGridMembershipControlSystemPrompt.ShowRemoveButton = false;
            this.dualGridMembershipControlSystemPrompt.EnableRemoveButton = !App.VwmPromptDeviceReadOnlyEnabled;

            // The up and down buttons stay visible so members can be reordered, but they are
            // disabled in read-only mode.
            this.dualGridMembershipControlSystemPrompt.UpDownButtonVisible = true;
            this.dualGridMembershipControlSystemPrompt.UpButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlSystemPrompt.DownButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;


            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowPlayButton = true;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowSearchToolBar = true;
            // Turns off the Syncfusion grid's binding to the WinForms currency manager, and stops
            // it from building nested tables for related collections on the records.
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.AutoPopulateRelations = false;

            // Removes any columns already in the table descriptor, so the grid shows only the
            // column defined below.
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            GridColumnDescriptor descriptor = new GridColumnDescriptor();
            // MappingName binds the column to the record property called "Name". The descriptor's
            // own Name reuses the same string.
            descriptor.MappingName = "Name";
            descriptor.Name = descriptor.MappingName;
            descriptor.HeaderText = Resources.Name;
            descriptor.ReadOnly = true;
            descriptor.Width = -1;

            this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.TableDescriptor.Columns.Add(descriptor);
            // The same descriptor instance goes into the column list, the no-group-by list and the
            // filter list. A copy with equal settings would be a different object.
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(descriptor);
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(descriptor);
            this.dualGridMembershipControlSystemPrompt.GridNonMembers.ShowCheckBoxesForEachRecord = false;
        }

        /// <summary>
        /// Sets up the custom prompt control. It differs from the system prompt setup because its
        /// Name column can be edited in a TextBox cell, and the non-member grid has its own add and
        /// delete buttons.
        /// </summary>
        private void createCustomPromptMembershipControl()
        {
            this.dualGridMembershipControlCustomPrompt.AddAllButtonVisible = false;
            this.dualGridMembershipControlCustomPrompt.AddAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlCustomPrompt.ShowAddButton = true;
            this.dualGridMembershipControlCustomPrompt.EnableAddButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlCustomPrompt.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlCustomPrompt.RemoveAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlCustomPrompt.ShowRemoveButton = false;
            this.dualGridMembershipControlCustomPrompt.EnableRemoveButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlCustomPrompt.UpDownButtonVisible = true;
            this.dualGridMembershipControlCustomPrompt.UpButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlCustomPrompt.DownButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.AutoPopulateRelations = false;
            // Here the flag controls whether the grid's own add and delete buttons are shown at
            // all, not whether they are enabled. In read-only mode they disappear.
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowAddButton = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowDeleteButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowPlayButton = true;

            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            GridColumnDescriptor NameDescriptor = new GridColumnDescriptor();
            NameDescriptor.MappingName = "Name";
            NameDescriptor.Name = NameDescriptor.MappingName;
            NameDescriptor.HeaderText = Resources.Name;
            // Setting the cell type to TextBox while ReadOnly is false lets users edit prompt
            // names in place in the non-member grid.
            NameDescriptor.Appearance.AnyRecordFieldCell.CellType = "TextBox";
            NameDescriptor.ReadOnly = false;
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.TableDescriptor.Columns.Add(NameDescriptor);
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameDescriptor);
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(NameDescriptor);
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.ShowCheckBoxesForEachRecord = false;
        }

        /// <summary>
        /// Sets up the queue statistics control. Its membership buttons follow the read-only flag
        /// in the same way as the system prompt control, but this method does not set the play
        /// button.
        /// </summary>
        private void createQueuePromptMembershipControl()
        {
            this.dualGridMembershipControlQueuestats.AddAllButtonVisible = false;
            this.dualGridMembershipControlQueuestats.AddAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlQueuestats.ShowAddButton = true;
            this.dualGridMembershipControlQueuestats.EnableAddButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlQueuestats.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlQueuestats.RemoveAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlQueuestats.ShowRemoveButton = false;
            this.dualGridMembershipControlQueuestats.EnableRemoveButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlQueuestats.UpDownButtonVisible = true;
            this.dualGridMembershipControlQueuestats.UpButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlQueuestats.DownButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipControlQueuestats.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            GridColumnDescriptor NameDescriptor = new GridColumnDescriptor();
            // The column is bound to the records' "Value" property, while its header uses the Name
            // resource. The column titled with the name string therefore shows each record's
            // Value.
            NameDescriptor.MappingName = "Value";
            NameDescriptor.Name = NameDescriptor.MappingName;
            NameDescriptor.HeaderText = Resources.Name;
            NameDescriptor.ReadOnly = true;
            this.dualGridMembershipControlQueuestats.GridNonMembers.Grid.TableDescriptor.Columns.Add(NameDescriptor);
            this.dualGridMembershipControlQueuestats.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(NameDescriptor);
            this.dualGridMembershipControlQueuestats.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(NameDescriptor);
            this.dualGridMembershipControlQueuestats.GridNonMembers.ShowCheckBoxesForEachRecord = false;
        }

        /// <summary>
        /// Sets up the call variable control with three read-only columns: display name, variable
        /// type and category. The mapping names come from the CallVariable.Properties descriptors
        /// and are not written as literals.
        /// </summary>
        private void createVariablePromptMembershipControl()
        {
            this.dualGridMembershipControlVariablePrompt.AddAllButtonVisible = false;
            this.dualGridMembershipControlVariablePrompt.AddAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlVariablePrompt.ShowAddButton = true;
            this.dualGridMembershipControlVariablePrompt.EnableAddButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlVariablePrompt.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlVariablePrompt.RemoveAllButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlVariablePrompt.ShowRemoveButton = false;
            this.dualGridMembershipControlVariablePrompt.EnableRemoveButton = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlVariablePrompt.UpDownButtonVisible = true;
            this.dualGridMembershipControlVariablePrompt.UpButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;
            this.dualGridMembershipControlVariablePrompt.DownButtonEnable = !App.VwmPromptDeviceReadOnlyEnabled;

            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowSearchToolBar = true;
            // The non-member grid's add button is hidden for variables. This method does not set
            // the grid's delete button.
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            GridColumnDescriptor nameDescriptor = new GridColumnDescriptor();
            nameDescriptor.MappingName = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.DisplayName.Name;
            nameDescriptor.Name = nameDescriptor.MappingName;
            nameDescriptor.HeaderText = Resources.Name;
            nameDescriptor.ReadOnly = true;
            // The type descriptor is created before the cell model is registered. Its cell type is
            // assigned only after registration, further down.
            GridColumnDescriptor variableTypeDescriptor = new GridColumnDescriptor();
            // The "VariableTypeLookup" cell model must be registered on the non-member grid before
            // any column uses that cell type. The model is built with the non-member grid's table
            // model and the workflow resource manager, which supplies the localized enum names.
            GridHelper.InitializeCellModel(this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid, "VariableTypeLookup", new LocalizedEnumCellModel<Elderix.Routing.Workflow.Common.Variable.VariableType>(this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.TableModel, Elderix.Routing.Workflow.Common.Properties.Resource.ResourceManager));
            variableTypeDescriptor.MappingName = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.VariableType.Name;
            variableTypeDescriptor.Name = variableTypeDescriptor.MappingName;
            variableTypeDescriptor.HeaderText = Resources.VariableType;
            variableTypeDescriptor.ReadOnly = true;
            // This string must match the name registered with GridHelper.InitializeCellModel
            // above. Each type value is then displayed through the localized enum cell model
            // instead of as a raw value.
            variableTypeDescriptor.Appearance.AnyRecordFieldCell.CellType = "VariableTypeLookup";
            GridColumnDescriptor categoryDescriptor = new GridColumnDescriptor();
            categoryDescriptor.MappingName = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.Category.Name;
            categoryDescriptor.Name = categoryDescriptor.MappingName;
            categoryDescriptor.HeaderText = Resources.Category;
            categoryDescriptor.ReadOnly = true;

            // AddRange sets the column order to name, type, category. Only the name column is
            // added to the no-group-by and filter lists; type and category are left out of both.
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameDescriptor, variableTypeDescriptor, categoryDescriptor });
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameDescriptor);
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameDescriptor);
            this.dualGridMembershipControlVariablePrompt.GridNonMembers.ShowCheckBoxesForEachRecord = false;
        }

        /// <summary>
        /// Sets up the text file control. Unlike the other four controls, every button is set with
        /// literal true or false values, so the read-only flag has no effect here.
        /// </summary>
        private void createTextPromptMembershipControl()
        {
            // Add-all is visible and enabled only on this control; the other four methods hide it.
            this.dualGridMembershipControlText.AddAllButtonVisible = true;
            this.dualGridMembershipControlText.AddAllButtonEnable = true;
            this.dualGridMembershipControlText.ShowAddButton = true;
            this.dualGridMembershipControlText.EnableAddButton = true;

            // Both remove buttons are hidden and disabled, so on this control items leave the
            // member list only through controls not set in this method.
            this.dualGridMembershipControlText.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlText.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlText.ShowRemoveButton = false;
            this.dualGridMembershipControlText.EnableRemoveButton = false;

            this.dualGridMembershipControlText.UpDownButtonVisible = true;
            this.dualGridMembershipControlText.UpButtonEnable = true;
            this.dualGridMembershipControlText.DownButtonEnable = true;

            // The grid's own add and delete buttons are always shown here, with no read-only
            // check. The play button is hidden.
            this.dualGridMembershipControlText.GridNonMembers.ShowAddButton = true;
            this.dualGridMembershipControlText.GridNonMembers.ShowDeleteButton = true;
            this.dualGridMembershipControlText.GridNonMembers.ShowPlayButton = false;

            this.dualGridMembershipControlText.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControlText.GridNonMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControlText.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControlText.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipControlText.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            GridColumnDescriptor descriptor = new GridColumnDescriptor();
            descriptor.MappingName = "Name";
            descriptor.Name = descriptor.MappingName;
            // The header uses the FileName resource, while the column is still bound to the
            // records' "Name" property.
            descriptor.HeaderText = Resources.FileName;
            descriptor.ReadOnly = true;
            descriptor.Width = -1;

            this.dualGridMembershipControlText.GridNonMembers.Grid.TableDescriptor.Columns.Add(descriptor);
            this.dualGridMembershipControlText.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(descriptor);
            this.dualGridMembershipControlText.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(descriptor);
            // Per-record check boxes are turned off, as in the other four controls.
            this.dualGridMembershipControlText.GridNonMembers.ShowCheckBoxesForEachRecord = false;
        }
    }
}
