using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using System.Xaml;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Toolbox;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Validation;
using System.Activities.Presentation.Model;
using System.Activities.XamlIntegration;

using GalaSoft.MvvmLight.CommandWpf;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.Lookup;

using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

using Timer = System.Threading.Timer;

using Csla;

using EO.WebBrowser;


namespace YourSiteExplorer.Workflow.Definitions
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Helper class for the definition attributes
    /// </summary>
    public static class ActivityDefinitionHelper
    {
        /// <summary>
        /// Editor templates for the property grid, loaded from a XAML resource compiled into this
        /// assembly. The field is static and readonly, so every caller shares the one dictionary
        /// that the static constructor builds.
        /// </summary>
        public static readonly ResourceDictionary EditorSource;
        /// <summary>
        /// Designer definition shared by every caller. It is built once in the static constructor
        /// from a list that holds only this class's assembly.
        /// </summary>
        public static readonly WorkflowDesignerDefinition DesignerDefinition;

        /// <summary>
        /// Runs once, before the first access to any member of this class. If the pack URI cannot
        /// be resolved while Source is being set, the type initializer fails and every later use of
        /// the class throws TypeInitializationException.
        /// </summary>
        static ActivityDefinitionHelper()
        {
            EditorSource = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/YourSiteExplorer;component/Workflow/PropertyGridEditors.xaml")
            };
            // The definition receives a list with a single entry, this class's own assembly. No
            // other assembly is passed to it here.
            var assemblies = new List<System.Reflection.Assembly>();
            assemblies.Add(typeof(ActivityDefinitionHelper).Assembly);
            DesignerDefinition = new WorkflowDesignerDefinition(assemblies);
        }

        /// <summary>
        /// Get a service that is injected to the workflow designer
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <returns></returns>
        public static T GetContextService<T>(DependencyObject target)
        {
            // Precondition: target must be a WorkflowViewElement. The as-cast yields null for any
            // other DependencyObject, and the following member access then throws
            // NullReferenceException. The service comes from the Services collection of the
            // designer's editing context.
            return (target as WorkflowViewElement).Context.Services.GetService<T>();
        }

        /// <summary>
        /// Gets a context item that was set in the workflow designer
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <returns></returns>
        public static T GetContextItem<T>(DependencyObject target)
            where T : System.Activities.Presentation.ContextItem
        {
            // Same precondition as GetContextService: target must be a WorkflowViewElement.
            // Context.Items.GetValue returns the item stored for T in the editing context, and the
            // designer's item manager hands back a default instance of T when none has been set.
            return (target as WorkflowViewElement).Context.Items.GetValue<T>();
        }

        /// <summary>
        /// Sets the display name of the activity based on the type of activity being 
        /// added to the graph and the workflow context
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <param name="activity"></param>
        public static void SetDisplayName<T>(DependencyObject target, T activity) where T : Activity
        {
            // The workflow type is stored untyped in the WorkflowDataSource context item under the
            // key "Type". The boxed value must unbox to WorkflowType, or the cast throws
            // InvalidCastException.
            var wfType = (WorkflowType)(target as WorkflowViewElement).Context.Items.GetValue<WorkflowDataSource>()["Type"];
            // Looks up the definition object registered for T, reads the DefinitionAttribute
            // instances declared on that object's own type (inherit: false), and keeps the first
            // one that has no SupportedWorkflowTypes or lists the current workflow type. With no
            // attributes at all, DefaultIfEmpty yields a single null, which the activityDef !=
            // null test removes, so the result is null rather than an exception.
            var defAttribute = (from activityDef in (target as WorkflowViewElement).Context.Items.GetValue<WorkflowDesignerDefinition>().ActivityDefinitions[typeof(T)].GetType().GetCustomAttributes(typeof(Elderix.Routing.Workflow.Presentation.Attributes.DefinitionAttribute), false).OfType<Elderix.Routing.Workflow.Presentation.Attributes.DefinitionAttribute>().DefaultIfEmpty()
                                where activityDef != null && (activityDef.SupportedWorkflowTypes.Length == 0 || activityDef.SupportedWorkflowTypes.Contains(wfType))
                                select activityDef).FirstOrDefault();

            // A null attribute means no definition applies to this workflow type. In that case the
            // CLR type name is used as the display name below.
            if (defAttribute != null)
            {
                // Branch conditions are named from their condition text, not from the definition's
                // localized name. This requires Condition and ConditionName to be non-null,
                // because Length is read directly.
                if (typeof(BranchCondition).IsAssignableFrom(typeof(T)))
                {
                    var displayName = (activity as BranchCondition).Condition.ConditionName;

                    // Names longer than 20 characters are cut and given an ellipsis. A
                    // 24-character ConditionName becomes its first 20 characters plus "..." (23 in
                    // all). A name of exactly 20 characters is kept unchanged.
                    if (displayName.Length > 20)
                    {
                        displayName = displayName.Substring(0, 20);
                        activity.DisplayName = string.Format("{0}...", displayName);
                    }
                    else
                    {
                        activity.DisplayName = displayName;
                    }
                }
                else if (activity is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.LanguageActivity)
                {
                    // Language activities pass their Language value as text to
                    // GetLocalizedDisplayName. This lets the localized name include the selected
                    // language.
                    activity.DisplayName = defAttribute.GetLocalizedDisplayName((activity as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.LanguageActivity).Language.ToString());
                }
                else
                {
                    // Any other activity type takes the definition's localized display name with
                    // no argument.
                    activity.DisplayName = defAttribute.GetLocalizedDisplayName();
                }
            }
            else
            {
                // Fallback when no definition applies: the short CLR name of T, e.g.
                // "MenuActivity", without its namespace.
                activity.DisplayName = typeof(T).Name;
            }
        }

        /// <summary>
        /// Updates the display name of the model item with the new header value
        /// </summary>
        /// <param name="newHeaderDisplayValue"></param>
        /// <param name="branchDisplayName"></param>
        /// <param name="previousDisplayName"></param>
        /// <param name="mi"></param>
        public static void SetSmartHeaderValueNoDialogName(string newHeaderDisplayValue, string branchDisplayName, string previousDisplayName, ModelItem mi)
        {
            // Reads DisplayName through GetDisplayName, which calls ToString on ComputedValue. An
            // item whose DisplayName is null therefore throws here.
            var currentDisplayName = GetDisplayName(mi);
            var isDefaultBranchName = currentDisplayName == branchDisplayName;
            var hasPreviousSelection = !string.IsNullOrEmpty(previousDisplayName);
            // Together these flags skip the rename only when the current name differs from the
            // default, a previous name was given, and that previous name equals the current one.
            // Example: current "Sales exit", default "1,2", previous "Sales exit" leaves the name
            // alone. Current "1,2" with the same default is replaced.
            var previousMatchesCurrent = previousDisplayName == currentDisplayName;

            // If it is still the default name, the previous name differs from the current one
            // or there is no previous selection
            if (isDefaultBranchName || !previousMatchesCurrent || !hasPreviousSelection)
            {
                // An empty or null header is never written, so the activity keeps its current
                // DisplayName even when the gate above passed.
                if (!string.IsNullOrEmpty(newHeaderDisplayValue))
                {
                    // Written through the ModelItem property so the designer tracks the change,
                    // rather than assigning to the activity object.
                    mi.Properties["DisplayName"].SetValue(newHeaderDisplayValue);
                }

            }
        }
        /// <summary>
        /// Updates the display name of the model item with the branch name or the new header value
        /// </summary>
        /// <param name="newHeaderDisplayValue"></param>
        /// <param name="branchDisplayName"></param>
        /// <param name="previousDisplayName"></param>
        /// <param name="mi"></param>
        public static void SetSmartHeaderValue(string newHeaderDisplayValue, string branchDisplayName, string previousDisplayName, ModelItem mi)
        {
            // Same inputs as SetSmartHeaderValueNoDialogName, but the gate and the result differ.
            // This version can write branchDisplayName itself instead of the header when the two
            // names differ after truncation.
            var currentDisplayName = GetDisplayName(mi);
            var isDefaultBranchName = currentDisplayName == branchDisplayName;
            var previousMatchesCurrent = previousDisplayName == currentDisplayName;
            // The update is skipped only when the current name equals branchDisplayName, a
            // previous name was given, and that previous name differs from the current one. Any
            // other combination continues.
            var hasPreviousSelection = !string.IsNullOrEmpty(previousDisplayName);

            // If the current name differs from the branch name, the previous name matches the current one
            // or there is no previous selection
            if (!isDefaultBranchName || previousMatchesCurrent || !hasPreviousSelection)
            {
                if (!string.IsNullOrEmpty(newHeaderDisplayValue))
                {
                    // Both names are cut to 20 characters before comparison, so names that differ
                    // only after the 20th character count as equal. branchDisplayName must be
                    // non-null here, because Length is read directly.
                    var truncDefault = currentDisplayName.Length > 20 ? currentDisplayName.Substring(0, 20) : currentDisplayName;
                    var truncName = branchDisplayName.Length > 20 ? branchDisplayName.Substring(0, 20) : branchDisplayName;

                    // When the truncated names differ and a branch name exists, the branch name
                    // wins and the header value is ignored. Example: current "Branch 1", branch
                    // "Premium callers" writes "Premium callers".
                    if (truncDefault != truncName && !string.IsNullOrEmpty(branchDisplayName))
                    {
                        mi.Properties["DisplayName"].SetValue(branchDisplayName);
                        return;
                    }
                    // Reached when the truncated names match or branchDisplayName is empty.
                    // LaunchVariableCompareDialog reaches this line: the new item's current name
                    // equals the branch name, so the condition's smart header title is written.
                    mi.Properties["DisplayName"].SetValue(newHeaderDisplayValue);
                }
            }
        }

        /// <summary>
        /// Gets the entity to which the call variable is assigned previously
        /// </summary>
        /// <param name="callVariableID"></param>
        /// <param name="entityGuid"></param>
        /// <returns></returns>
        public static IEntity GetCallVariableAssignedEntity(Guid callVariableID, Guid entityGuid)
        {
            // Result stays null for Dialed and Loop variables, for any variable type without a
            // case below, and when any lookup throws.
            IEntity variableEntity = null;
            try
            {
                // Loads the call variable first, because its VariableType decides which entity
                // table entityGuid refers to.
                var callVar = CallVariable.GetByID(callVariableID);
                switch (callVar.VariableType)
                {
                    case VariableType.Extension:
                        // An extension-type variable may point at either an extension or an agent.
                        // The agent lookup runs only when the extension lookup returns null. The
                        // IEntity cast gives both operands of ?? a common type.
                        variableEntity = Extension.GetByID(entityGuid) ?? (IEntity)Agent.GetByID(entityGuid);
                        break;
                    case VariableType.Queue:
                        // Queues, prompts and hunt groups are loaded through the generic
                        // membership loader, each with its own member and member-collection types.
                        variableEntity = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(entityGuid);
                        break;
                    case VariableType.PromptEntity:
                        variableEntity = EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(entityGuid);
                        break;
                    case VariableType.HuntGroup:
                        variableEntity = EntityMembership<HuntGroup, HuntGroupMember, HuntGroupMemberCollection>.GetByID(entityGuid);
                        break;
                    case VariableType.Subroutine:
                        variableEntity = Subroutine.GetByID(entityGuid);
                        break;
                    case VariableType.Dialed:
                    case VariableType.Loop:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so callers receive null both when nothing
                // matches and when loading fails.
                Logger.Log(ex);
            }
            return variableEntity;
        }

        /// <summary>
        /// Serialize a given object into a Xaml
        /// </summary>
        /// <param name="objectToSerialize"></param>
        /// <returns></returns>
        public static String SerializeAsXaml(object objectToSerialize)
        {
            StringBuilder sb = new StringBuilder();
            // The XmlWriter writes indented XML into the StringBuilder and omits the XML
            // declaration. The three writers are nested so that objects saved through the builder
            // writer pass through the workflow XAML writer before reaching the XML text.
            using (XmlWriter xmlWriter = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            using (XamlWriter xamlWriter = new jaltaRen.Xml.Utilities.Workflow.WorkflowXamlWriter(xmlWriter, new XamlSchemaContext()))
            using (System.Xaml.XamlWriter builderWriter = ActivityXamlServices.CreateBuilderWriter(xamlWriter))
            {
                // The builder writer from ActivityXamlServices lets an ActivityBuilder graph be
                // written in its x:Class form. Other objects are saved through the same chain.
                XamlServices.Save(builderWriter, objectToSerialize);
            }
            // The text is read only after all three using blocks have disposed their writers.
            // Disposing them flushes any buffered output into the StringBuilder, so reading
            // earlier could return incomplete XAML.
            return sb.ToString();
        }

        /// <summary>
        /// Deserializes an Xaml to an object
        /// </summary>
        /// <param name="objectToDeserialize"></param>
        /// <returns></returns>
        public static Object DeserializeAsXaml(string objectToDeserialize)
        {
            // The string is turned into UTF-8 bytes, so text produced by SerializeAsXaml, which
            // has no declaration, can be loaded back. The concrete type returned is whatever the
            // XAML root element names.
            MemoryStream mem = new MemoryStream(Encoding.UTF8.GetBytes(objectToDeserialize));
            return XamlServices.Load(mem);
        }

        /// <summary>
        /// Launches the Condition Editor dialog for the variable compare.
        /// </summary>
        /// <param name="mp"></param>
        public static void LaunchVariableCompareDialog(ModelProperty mp, CallVariable fixedCallVariable, string defaultBranchName)
        {
            // The dialog receives the parent activity's editing context and an optional fixed
            // variable. It starts from a fresh variable-compare condition named defaultBranchName,
            // and its Target is the branch collection property mp.
            var conditionEditorForm = new ConditionEditorDialog(mp.Parent.GetEditingContext(), fixedCallVariable)
                {
                    Title = mp.Parent.Properties["DisplayName"].ComputedValue as string,
                    ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                    Target = mp,
                    Condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare()
                    {
                        ConditionName = defaultBranchName
                    },
                    AllowRename = true,
                    AddValueGenerator = (cond) =>
                    {
                        // Generator the dialog calls to build extra branches itself. Each branch
                        // gets the condition's name as DisplayName and the result of Clone, not
                        // the dialog's own condition instance.
                        var bvc = new BranchVariableCompare();
                        bvc.DisplayName = cond.ConditionName;
                        bvc.Condition = (cond as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare).Clone() as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare;

                        return bvc;
                    }
                };

            var formResult = conditionEditorForm.ShowDialog();
            // ShowDialog returns bool?. Only an explicit true adds a branch; false and null both
            // leave the collection untouched.
            if (formResult.HasValue && formResult.Value)
            {
                string dn = string.Empty;
                // The branch for the main condition is built the same way as in the generator,
                // using a clone of the dialog's final condition.
                var bvc = new BranchVariableCompare
                {
                    DisplayName = conditionEditorForm.Condition.ConditionName,
                    Condition = (conditionEditorForm.Condition as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare).Clone() as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare
                };

                // The branch is added through the ModelProperty collection, so the designer
                // creates a ModelItem for it. That item is found again below by reference
                // comparison.
                mp.Collection.Add(bvc);

                dn = bvc.DisplayName;
                // IsChecked is bool?. Value throws InvalidOperationException if the check box is
                // left in its indeterminate state.
                bvc.IsReportable = conditionEditorForm.IsReportable.IsChecked.Value;

                // previousDisplayName is passed as empty, so the gate inside SetSmartHeaderValue
                // always passes. SingleOrDefault finds the ModelItem whose current value is this
                // exact bvc instance. Because that item's DisplayName equals dn, the condition's
                // smart header title becomes the final name.
                ActivityDefinitionHelper.SetSmartHeaderValue(
                    (conditionEditorForm.Condition as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare).GetSmartHeaderTitle(null),
                    dn,
                    string.Empty,
                    mp.Collection.SingleOrDefault(mi => (mi.GetCurrentValue() == bvc))
                    );
            }
        }

        public static void OpenSubroutineSelectionDialog(ModelProperty mp, object sender, GlobalEventEventArgs e)
        {
            // e.Data is used as input here, as text holding a Guid. Anything else, including null,
            // becomes Guid.Empty. The same e.Data is overwritten with the selection at the end of
            // the method.
            string s = e.Data == null ? string.Empty : e.Data.ToString();
            Guid parentCallflow = jaltaRen.Framework.Common.Utils.Helper.IsGuid(s) ? new Guid(s) : Guid.Empty;
            // Two tab titles, listed in the same order as the collections added to eCSource below:
            // subroutines first, then call variables.
            var nameList = new string[] { Resources.Subroutines, Resources.CallVariable };

            if (mp == null) { throw new ArgumentNullException("Unable to show Subroutine Dialog. ModelProperty was not assigned"); }

            // The starting set is subroutines whose EnableValidationRule is true. The narrowing
            // below depends on the workflow type and on the page in the active tab.
            SubroutineCollection eC = new SubroutineCollection().Where(Subroutine.Properties.EnableValidationRule, true);
            var wfType = GetWorkflowType(mp);
            // Management and IQ media workflows see only subroutines of their own type. For other
            // types, the active tab's page decides: a WorkflowBasePage or CallflowPage whose data
            // source is an IqUnifyActivity narrows to that type. Any other combination adds no
            // type filter here.
            if (wfType == WorkflowType.ManagementActivity
                || wfType == WorkflowType.IqMediaActivity)
            {
                eC = eC.Where(Subroutine.Properties.Type, wfType);
            }
            else if (App.ActiveTab.Page is WorkflowBasePage)
            {
                if ((App.ActiveTab.Page as WorkflowBasePage).DataSource.Type == WorkflowType.IqUnifyActivity)
                    eC = eC.Where(Subroutine.Properties.Type, (App.ActiveTab.Page as WorkflowBasePage).DataSource.Type);
            }
            else if (App.ActiveTab.Page is CallflowPage && (App.ActiveTab.Page as CallflowPage).DataSource.Type == WorkflowType.IqUnifyActivity)
                eC = eC.Where(Subroutine.Properties.Type, (App.ActiveTab.Page as CallflowPage).DataSource.Type);

            // Management's subroutine list must contain only outbound (WorkflowType 2) subroutines
            if (mp.Parent.GetCurrentValue() is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ManagementActivity)
            {
                // Added on top of the filters above, based on the parent activity itself rather
                // than the workflow type.
                eC = eC.Where(Subroutine.Properties.Type, WorkflowType.ManagementActivity);
            }

            // Outbound IQ media workflows are limited to outbound subroutines. Otherwise a request
            // whose event name is "Inqueue" is limited to in-queue subroutines. Other event names
            // add nothing.
            if (wfType == WorkflowType.IqMediaOutbound)
            {
                eC = eC.Where(Subroutine.Properties.Type, WorkflowType.IqMediaOutbound);
            }
            else if (e.Name == "Inqueue" && wfType != WorkflowType.IqMediaOutbound)
            {
                eC = eC.Where(Subroutine.Properties.Type, WorkflowType.IqUnifyInqueue);
            }


            // Users can embed subroutines or reference subroutines from the existing ones, but not
            // both of them at the same time. When existing subroutines list is passed as parameter to
            // this method, we are enforcing the user to referencing the subroutines from
            // the existing ones. New subroutines will not be shown and cannot be created.
            if (sender != null
                && sender is SubroutineCollection)
            {
                // The assignment replaces the whole query built above, so none of the
                // EnableValidationRule or type filters apply to a collection passed in as sender.
                eC = sender as SubroutineCollection;
            }

            // Load runs the subroutine query now, while the dictionary is built, before the dialog
            // opens. The dialog member lists subroutines by Name and uses a new Subroutine as its
            // template entity.
            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {eC.Load(), new BrowseDualEntityCollectionDialogMember(new String[]{Subroutine.Properties.Name.Name}, typeof(Subroutine), Subroutine.New(), false)},
                };

            // We only need to add call variable as subroutine when the node is used in prompter
            if (e.Name != "Callback")
            {
                // The variable tab lists only call variables of the Subroutine type. The Filter
                // carries that same type to the dialog, and this member passes true where the
                // subroutine member passes false.
                eCSource.Add(new CallVariableCollection().WhereIsSpecificType(VariableType.Subroutine), new BrowseDualEntityCollectionDialogMember(new String[] { CallVariable.Properties.DisplayName.Name }, typeof(CallVariable), CallVariable.New(),
                    true,
                    new Filter(() => VariableType.Subroutine)));
            }

            BrowseDualEntityCollectionDialog bDec = new BrowseDualEntityCollectionDialog(Resources.SelectSubroutineOrVariable, nameList, eCSource, parentCallflow);
            // The selection goes back to the caller through e.Data: the chosen record on OK, null
            // on any other result.
            e.Data = bDec.ShowDialog() == DialogResult.OK ? bDec.GetSelectedRecord() : null;
        }

        public static void OpenSubroutinePage(object sender, GlobalEventEventArgs e)
        {
            // e.Data must hold a boxed Guid here. Any other content makes the unboxing cast throw.
            Guid subroutineId = (Guid)e.Data;
            BusinessObjectContainer dPB;

            // A container already open for this ID is reused, so a second request shows the
            // existing one instead of loading the entity again.
            dPB = App.BusinessObjectContainers.FindByID(subroutineId) as BusinessObjectContainer;

            if (dPB == null)
            {
                Subroutine sub = Subroutine.GetByID(subroutineId);
                // A Subroutine that is not found is recognised by an empty ID, not by a null
                // reference. In that case the ID is tried as a call variable instead.
                if (sub.ID != Guid.Empty)
                {
                    dPB = new BusinessObjectContainer(sub);
                }
                else
                {
                    CallVariable cVar = Entity<CallVariable>.GetByID(subroutineId);
                    // The call variable lookup is checked for both null and an empty ID. If
                    // neither entity matches, an error box is shown and nothing is opened.
                    if (cVar != null && cVar.ID != Guid.Empty)
                    {
                        dPB = new BusinessObjectContainer(cVar);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.Error_NotFoundSubroutine, Resources.ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            dPB.Show();
        }

        public static void ConfigureRules(ModelProperty mp)
        {
            // The property must hold a List<Guid>. Any other value makes rules null, and the
            // foreach below throws.
            var rules = mp.ComputedValue as List<Guid>;
            List<Guid> rulesFound = new List<Guid>();
            List<Guid> rulesNotFound = new List<Guid>();

            foreach (var rule in rules)
            {
                // Each stored rule ID is checked against the lookup cache. IDs missing from
                // RulesAll are collected and logged one by one.
                if (LookUpManager.RulesAll.Contains(rule))
                {
                    rulesFound.Add(rule);
                }
                else
                {
                    rulesNotFound.Add(rule);
                    Logger.Log(Level.Error, "Error: LookUpManager returned a NULL object for Rule Guid = {0}", rule.ToString());
                }
            }

            if (rulesNotFound.Count > 0)
            {
                // Missing rules are removed from the property before the dialog opens. The cleanup
                // is therefore kept even if the user later cancels the rule selection.
                mp.SetValue(rulesFound);
                System.Windows.Forms.MessageBox.Show(Resources.NULLRuleRemovedNotification,
                    Resources.ErrorNULLRuleReferences, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            RulesCollection availableRules = new RulesCollection();
            foreach (var rule in rulesFound)
            {
                availableRules.Add(LookUpManager.RulesAll[rule]);
            }

            // The collection is named after the activity, and the selection form is told the
            // canvas's workflow type. This requires the model root's Content to be a
            // WorkflowCanvasBase.
            availableRules.Name = mp.Parent.Properties["DisplayName"].ComputedValue.ToString();
            RulesSelectionForm rf = new RulesSelectionForm(availableRules, ((mp.Parent.Root.Content.ComputedValue as WorkflowCanvasBase).Type));
            if (rf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                availableRules = rf.AssignedRules;
                // On OK the activity's DisplayName takes whatever name the form left on the
                // returned collection.
                mp.Parent.Properties["DisplayName"].SetValue(availableRules.Name);
                String rulesName;
                // Summary of the assigned rules. Rules "Sales", "Support", "Billing" give
                // "Sales,Support,...", and exactly two rules also get the trailing ",...". One
                // rule gives just its name. The form must return at least one rule, or
                // availableRules[0] throws.
                if (availableRules.Count > 1)
                {
                    rulesName = String.Format("{0},{1},...", availableRules[0].Name, availableRules[1].Name);
                }
                else
                {
                    rulesName = availableRules[0].Name;
                }
                mp.Parent.Properties["RulesName"].SetValue(rulesName);
                // update RuleIds.
                List<Guid> ruleIds = new List<Guid>();
                // RuleIds is rebuilt from the assigned rules in the form's order, replacing the
                // list stored earlier.
                foreach (Rules item in availableRules)
                {
                    ruleIds.Add(item.ID);
                }
                mp.Parent.Properties["RuleIds"].SetValue(ruleIds);
            }
        }

        public static void EditDigits(ModelProperty mp)
        {
            // Only AddDialOutOfQueueOptionActivity is handled. For any other parent type the
            // method does nothing.
            if (mp.Parent.GetCurrentValue() is Elderix.Routing.Workflow.Activities.Media.AddDialOutOfQueueOptionActivity)
            {
                var activity = mp.Parent.GetCurrentValue() as Elderix.Routing.Workflow.Activities.Media.AddDialOutOfQueueOptionActivity;
                var headerTitle = YourSiteExplorer.Properties.Resources.Digits;

                var previousDisplayName = string.Empty;
                if (mp.Parent.Properties["Digits"].Value != null)
                {
                    // The current comma-separated digit string, e.g. "1,2". It is later passed as
                    // the default name that the header logic compares with the activity's
                    // DisplayName.
                    previousDisplayName = mp.Parent.Properties["Digits"].Value.ToString();
                }

                using (var form = new PatternForm(headerTitle, headerTitle, mp.Parent, null
                    , ReportingLevel.HideAll
                    , true
                    , false
                    , true
                    , false
                    , false
                    )
                {
                    ShowSearchBox = false,
                    AddEachConditionSeparately = false,
                })
                {
                    // Digits are stored as one comma-joined string. Splitting "1,2,3" gives the
                    // patterns "1", "2", "3", which seed the form. With no digits the form starts
                    // from an empty list.
                    if (activity.Digits != null)
                    {
                        Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern existingPattern =
                            new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern(activity.Digits.Split(',').ToList());

                        form.Tag = existingPattern.Patterns;
                    }
                    else
                    {
                        form.Tag = new List<string>();
                    }
                    form.AllowAddBranch = false;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // After OK the form's Tag holds a PatternContainer in place of the list it
                        // was given. Its Items become the new condition.
                        var cond = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern((form.Tag as PatternContainer).Items);
                        var headerDisplayValue = cond.ToString();
                        // The header text is capped at 20 characters plus "...", the same rule
                        // used for branch names in SetDisplayName.
                        if (headerDisplayValue.Length > 20)
                        {
                            headerDisplayValue = string.Format("{0}...", headerDisplayValue.Substring(0, 20));
                        }
                        // The patterns are saved back in the same comma-joined form that was split
                        // above.
                        var patternsProperty = string.Join(",", cond.Patterns);
                        mp.Parent.Properties["Digits"].SetValue(patternsProperty);
                        // The old digits string serves as the default name and the current
                        // DisplayName as the previous name. So the name changes only when it still
                        // equals the old digits or is empty. Example: DisplayName "1,2" with old
                        // digits "1,2" becomes the new header; DisplayName "Operator exit" is
                        // kept.
                        ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName(headerDisplayValue, previousDisplayName, ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
                    }
                }
            }
        }

        public static void EditPatterns(ModelProperty mp)
        {
            // Only BranchPattern items are handled. Any other parent does nothing.
            if (mp.Parent.GetCurrentValue() is BranchPattern)
            {
                var menuPattern = mp.Parent.GetCurrentValue() as BranchPattern;
                // Three levels above the property's item is the activity that owns this branch.
                // Its type chooses the dialog title and options below.
                var parent = mp.Parent.Parent.Parent.GetCurrentValue();
                var parentView = mp.Parent.Parent.Parent.View;
                var headerTitle = string.Empty;
                var consolidateBranchInList = false;
                var reportingLevel = ReportingLevel.ShowAll;
                var allowStartsWith = true;
                var allowEndsWith = true;
                var allowContains = true;
                var usePromptBrowseWindow = true;
                // Defaults used for any owner type not listed below: empty header title, no
                // comparison variable, every match mode allowed.
                var allowsYandN = App.LicenseInfo.IsLicensedForASR;  // Scrolling list of yes and no is only used for ASR
                var variableToCompare = "";

                // ANI, DNIS and hunt-group owners disallow "contains" matching. Each owner sets
                // the merge variable the new condition will be compared against.
                if (parent is Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ANIDigitPatternCompare)
                {
                    headerTitle = Resources.Ani;
                    allowContains = false;
                    variableToCompare = "<<ANI>>";
                }
                else if (parent is Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.DNISDigitPatternCompare)
                {
                    headerTitle = Resources.DNIS;
                    allowContains = false;
                    variableToCompare = "<<DNIS>>";
                }
                else if (parent is Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.RedirectDigitPatternCompare)
                {
                    headerTitle = Resources.Redirect;
                    variableToCompare = "<<Redirect>>";
                }
                else if (parent is Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.MenuActivity
                         || parent is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.RecordActivity)
                {
                    // Menu and record owners consolidate branches, which also hides the search
                    // box, and always allow the yes/no list whatever the license says.
                    headerTitle = Resources.ActivityMenu;
                    consolidateBranchInList = true;
                    allowsYandN = true; // we will use ASR so this should be fine.
                    reportingLevel = ReportingLevel.ShowAll;
                    variableToCompare = "<<LastMenuCollectedDigits>>";
                }
                else if (parent is Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.HuntGroupDigitPatternCompare)
                {
                    headerTitle = Resources.HuntGroup;
                    allowContains = false;
                    variableToCompare = "<<HuntGroup>>";
                }

                // Text of the current condition, cut to 20 characters plus "...". It is the
                // default name the header logic compares the activity's DisplayName with.
                var displayName = mp.Parent.Properties["Condition"].Value.ToString();
                if (displayName.Length > 20)
                {
                    displayName = displayName.Substring(0, 20);
                    displayName = string.Format("{0}...", displayName);
                }

                // The owner must be a RoutingActivity, because the as-cast result is dereferenced
                // for the title.
                using (var form = new PatternForm((parent as RoutingActivity).DisplayName, headerTitle, mp.Parent, null
                    , reportingLevel
                    , allowStartsWith
                    , allowEndsWith
                    , allowContains
                    , usePromptBrowseWindow
                    , allowsYandN
                    ))
                {
                    form.ShowSearchBox = !consolidateBranchInList;
                    if (menuPattern.Condition != null)
                    {
                        // Existing patterns seed the form only when a condition is set. That
                        // condition must be a ConditionDigitPattern, or the as-cast yields null
                        // and reading Patterns throws.
                        form.Tag = ((((BranchCondition)menuPattern).Condition as
                                    Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern).Patterns);
                    }
                    form.AllowAddBranch = false;

                    if (form.ShowDialog() == DialogResult.OK)
                    {

                        Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern cond =
                            new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionDigitPattern((form.Tag as PatternContainer).Items);
                        // The comparison variable chosen from the owner type is stored on the new
                        // condition. An unlisted owner type stores an empty string.
                        cond.VariableToCompareAgainst = variableToCompare;

                        var headerDisplayValue = cond.ToString();
                        if (headerDisplayValue.Length > 20)
                        {
                            headerDisplayValue = string.Format("{0}...", headerDisplayValue.Substring(0, 20));
                        }

                        // Condition and IsReportable are written through the model before the
                        // header logic runs.
                        mp.Parent.Properties["Condition"].SetValue(cond);
                        mp.Parent.Properties["IsReportable"].SetValue((form.Tag as PatternContainer).IsReportable);
                        // The branch is renamed only while its DisplayName still equals the
                        // truncated old condition text, or is empty. Example: old condition "1",
                        // branch named "1", new patterns "1,2": the branch becomes "1,2".
                        ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName(headerDisplayValue,
                            displayName,
                            ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
                    }
                }
            }
        }

        public static void EditConfirmSpeech(ModelProperty mp)
        {
            if (mp.Parent.GetCurrentValue() is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CollectDigitsActivity)
            {
                // The current confirmation entries are copied into a new list, so the form edits
                // the copy and the activity's own list stays as it was if the user cancels.
                var activity = mp.Parent.GetCurrentValue() as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CollectDigitsActivity;
                var orgVariables = new List<string>();
                activity.ConfirmSpeech.ForEach(
                    (c) => orgVariables.Add(c.Clone() as string));

                var headerTitle = Resources.ConfirmSpeech_Text;
                var reportingLevel = ReportingLevel.HideAll;
                var allowStartsWith = false;
                var allowEndsWith = false;
                var allowContains = false;
                var usePromptBrowseWindow = false;
                // Confirmation speech allows only plain entries plus the yes/no list: no prefix,
                // suffix or contains matching, and no prompt browsing.
                var allowsYandN = true;

                using (var form = new PatternForm(activity.DisplayName, headerTitle, mp.Parent, null
                    , reportingLevel
                    , allowStartsWith
                    , allowEndsWith
                    , allowContains
                    , usePromptBrowseWindow
                    , allowsYandN
                    ))
                {
                    form.ShowSearchBox = false;
                    form.ShowUtilitiesBox = false;
                    form.ShowInstructionsBox = false;

                    if (orgVariables != null)
                    {
                        form.Tag = orgVariables;
                    }
                    form.AllowAddBranch = false;
                    // OK is allowed with an empty list, so the user can clear every confirmation
                    // entry.
                    form.AllowOKOnEmptyList = true;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the form's PatternContainer items are copied into a new list and
                        // written through the model. Cancel writes nothing.
                        List<string> confirmSpeech = new List<string>((form.Tag as PatternContainer).Items);

                        mp.Parent.Properties["ConfirmSpeech"].SetValue(confirmSpeech);
                    }
                }
            }
        }

        public static void EditCollectDigits(ModelProperty mp)
        {
            if (mp.Parent.GetCurrentValue() is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CollectDigitsActivity)
            {
                var activity = mp.Parent.GetCurrentValue() as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CollectDigitsActivity;
                // Clones of each setting are taken before the form opens, because the form's list
                // holds the activity's own setting objects.
                var orgVariables = new List<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting>();

                activity.CollectedDataSettings.ToList().ForEach(
                    c => orgVariables.Add(c.Clone() as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting));

                // ToList gives the BindingList a new list of the same setting objects, not copies.
                // Edits the form makes to those objects reach the activity directly.
                using (CollectDigitsForm cdp = new CollectDigitsForm(
                    new BindingList<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting>(activity.CollectedDataSettings.ToList()),
                    App.LicenseInfo.IsLicensedForASR))
                {
                    if (cdp.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the edited settings are written through the model property.
                        mp.Parent.Properties["CollectedDataSettings"].SetValue(cdp.CollectionSettings.ToList());
                    }
                    else
                    {
                        // On cancel the clones taken above are put back directly on the activity
                        // object, not through the model.
                        activity.CollectedDataSettings = orgVariables;
                    }
                }
            }
        }

        public static void OpenMultipleDeviceSelectionDialog(ModelProperty mp)
        {
            // Only CallbackRequestActivity is handled. For any other parent type the method does
            // nothing.
            if (mp.Parent.GetCurrentValue() is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CallbackRequestActivity)
            {
                Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CallbackRequestActivity activity
                    = mp.Parent.GetCurrentValue() as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.CallbackRequestActivity;

                // The current destination ID becomes the dialog's last argument when it parses as
                // a Guid, and Guid.Empty otherwise.
                string s = activity.DestinationRefId.ToString();
                var parentCallflow = jaltaRen.Framework.Common.Utils.Helper.IsGuid(s) ? new Guid(s) : Guid.Empty;
                // Tab titles listed in the order the collections are added below. Extensions are
                // added as a fifth tab only when the license is not SIPCC.
                var nameList = new List<string> { Resources.Queue, Resources.QueueGroup, Resources.CallVariable, Resources.Agent };
                if (!App.LicenseInfo.IsLicensedForSIPCC)
                {
                    nameList.Add(Resources.Extensions);
                }

                var qg = Entity<QueueGroup>.New();
                // Template entity for the queue-group tab, marked virtual to match the virtual
                // queue groups listed there.
                qg.IsVirtual = true;

                // With a SIPCC license only SIP queues are listed; otherwise voice-path queues.
                // Either way only real-time, active queues appear. Agents are limited to those on
                // voice-only media servers; their server IDs are loaded now, each time this method
                // runs.
                Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {App.LicenseInfo.IsLicensedForSIPCC ? new QueueCollection().WhereSIPQueuesOnly().WhereIsRealTime().WhereIsActive() : new QueueCollection().WhereVoicePathsOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name},
                            typeof(VoiceQueue), VoiceQueue.New(), 
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},

                    {new CallVariableCollection(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New()
                            )},

                    {new AgentCollection().Where(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.MediaServerRefId, 
                                                 MediaServerCollection.GetAll().WhereIsVoiceOnly().Load().Select(ms => ms.ID),
                                                 CriteriaOperator.In, 
                                                 jaltaRen.Common.CombinationOperator.And), 
                        new BrowseDualEntityCollectionDialogMember(new String[] { jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Name.Name, 
                                                                                     jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Reporting.Name }, 
                            typeof(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent), Entity<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>.New(),
                            false) }
                };

                if (!App.LicenseInfo.IsLicensedForSIPCC)
                {
                    eCSource.Add(new ExtensionCollection(), new BrowseDualEntityCollectionDialogMember(new String[]
                        {jaltaRen.Configuration.BusinessObjects.Extension.Properties.Name.Name, jaltaRen.Configuration.BusinessObjects.Extension.Properties.Reporting.Name}, 
                        typeof(jaltaRen.Configuration.BusinessObjects.Extension), Entity<jaltaRen.Configuration.BusinessObjects.Extension>.New()));
                }

                // Titles and sources are passed in matching order. The current destination ID, or
                // Guid.Empty, is passed as the last argument.
                BrowseDualEntityCollectionDialog bDec = new BrowseDualEntityCollectionDialog(Resources.SelectDeviceTitle, nameList.ToArray(), eCSource, parentCallflow);
                var rec = bDec.ShowDialog() == DialogResult.OK ? bDec.GetSelectedRecord() : null;
                if (rec != null)
                {
                    // Reference ID, display name and destination kind are written together, so the
                    // three properties describe the same selection.
                    mp.Parent.Properties["DestinationRefId"].SetValue(rec.ID);
                    mp.Parent.Properties["Destination"].SetValue(rec.Name);
                    mp.Parent.Properties["DestinationType"].SetValue(FindDestinationType(rec));
                }
            }
        }

        /// <summary>
        /// Find the Destination type based on the current selection
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static Elderix.Routing.Workflow.Common.eCallbackDestinationType FindDestinationType(jaltaRen.Configuration.BusinessObjects.IEntity entity)
        {
            // Null maps to NULL. Otherwise the first matching check wins, and an entity of none of
            // these kinds also maps to NULL.
            if (entity == null) { return Elderix.Routing.Workflow.Common.eCallbackDestinationType.NULL; }

            if (entity is CallVariable) { return Elderix.Routing.Workflow.Common.eCallbackDestinationType.Variable; }
            if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase) { return Elderix.Routing.Workflow.Common.eCallbackDestinationType.Queue; }
            if (entity is jaltaRen.Configuration.BusinessObjects.Extension) { return Elderix.Routing.Workflow.Common.eCallbackDestinationType.Extension; }
            if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent) { return Elderix.Routing.Workflow.Common.eCallbackDestinationType.Agent; }
            if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup) { return Elderix.Routing.Workflow.Common.eCallbackDestinationType.QueueGroup; }
            return Elderix.Routing.Workflow.Common.eCallbackDestinationType.NULL;
        }


        /// <summary>
        /// The property must hold a Guid or text that parses as one; new Guid throws
        /// FormatException otherwise. The previous entity is captured before the value changes, for
        /// the header logic.
        /// </summary>
        public static void AddNewPromptConfigurationForm(ModelProperty mp)
        {
            var previousPrompt = GetPreviousEntity(new Guid(mp.ComputedValue.ToString()));

            using (PropertyForm propertyForm = new PropertyForm(Resources.Prompt, new PromptPage(), Prompt.New()))
            {
                if (propertyForm.ShowDialog() == DialogResult.OK)
                {
                    Prompt prompt = propertyForm.PropertyControl.DataSource as Prompt;
                    // The new prompt is saved before its ID is written to the property.
                    prompt.ForceSave();
                    mp.SetValue(prompt.ID);

                    // Only PlayMessageActivity items are renamed after the prompt. The ItemType
                    // test is an exact type match, so derived types are not renamed.
                    if (mp.Parent.ItemType == typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity))
                    {
                        SetPromptDisplayName(prompt, previousPrompt, mp);
                    }
                }
            }
        }

        public static void AddQuickAddPromptConfigurationForm(ModelProperty mp)
        {
            var previousPrompt = GetPreviousEntity(new Guid(mp.ComputedValue.ToString()));
            // The language defaults to English (United States) unless a site exists. In that case
            // the first site's language is used.
            Languages language = Languages.English_UnitedStates;

            Sites site = LookUpManager.Sites.FirstOrDefault();
            if (site != null)
            {
                language = site.LanguageRefId;
            }

            List<PromptRecording> recordings = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, language);

            // When no recordings come back (null or empty), the method ends without opening a form
            // or changing the property.
            if (recordings != null && recordings.Count > 0)
            {
                Prompt prompt = Entity<Prompt>.New();
                // The new prompt is named after the first recording. The recordings are added both
                // to its member group and to its custom recording collection.
                prompt.Name = recordings[0].Name;

                //Blend all prompt recordings from Wave files with WmaFiles from import wave form.
                prompt.AddToGroup(recordings.ToArray());
                prompt.GetCustomRecordingCollection().AddRange(recordings);
                using (PropertyForm propertyForm = new PropertyForm(Resources.Prompt, new PromptPage(), prompt))
                {
                    if (propertyForm.ShowDialog() == DialogResult.OK)
                    {
                        BusinessObjectContainer co = new BusinessObjectContainer(prompt);
                        // The prompt is saved through a BusinessObjectContainer, which is then
                        // disposed with the property, before the ID is written.
                        co.Save();
                        co.Dispose(mp);

                        mp.SetValue(propertyForm.PropertyControl.DataSource.ID);

                        if (mp.Parent.ItemType == typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity))
                        {
                            SetPromptDisplayName(propertyForm.PropertyControl.DataSource, previousPrompt, mp);
                        }
                    }
                }
            }
        }
        public static void AddSelectExistingPromptConfigurationForm(ModelProperty mp)
        {
            // Same capture of the previous prompt or variable as in the other prompt editors. It
            // feeds the default-name comparison in SetPromptDisplayName.
            var previousPrompt = GetPreviousEntity(new Guid(mp.ComputedValue.ToString()));

            using (BrowseEntityCollectionDialog bSFec = new BrowseEntityCollectionDialog(
                Resources.SelectPromptTitle, new string[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName }, true, true, new PromptPage()))
            {
                // Lists prompts by name, category and description, one selection at a time.
                bSFec.SetDataSource<PromptCollection, Prompt>(Prompt.New());
                bSFec.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                bSFec.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (bSFec.ShowDialog() == DialogResult.OK)
                {
                    mp.SetValue(bSFec.GetSelectedRecord().ID);

                    if (mp.Parent.ItemType == typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity))
                    {
                        // GetSelectedRecord is read a second time here to rename a
                        // PlayMessageActivity after the chosen prompt.
                        SetPromptDisplayName(bSFec.GetSelectedRecord(), previousPrompt, mp);
                    }
                }
            }
        }

        public static void AddVarPromptConfigurationForm(ModelProperty mp)
        {
            var previousPrompt = GetPreviousEntity(new Guid(mp.ComputedValue.ToString()));
            // The call variable page is restricted to PromptEntity variables, so only variables
            // that can stand for a prompt are offered.
            List<VariableType> cVType = new List<VariableType> { VariableType.PromptEntity };
            using (BrowseEntityCollectionDialog bSCvec = new BrowseEntityCollectionDialog(
                Resources.AddVariableToPrompt_Text, new string[] { CallVariable.Properties.Name.FieldName, CallVariable.Properties.DisplayName.Name }, true, false, new CallVariablePage(cVType)))
            {
                bSCvec.SetDataSource<CallVariableCollection, CallVariable>(CallVariable.New(), new CallVariableCollection());
                bSCvec.GroupingFilteredpagedList.AllowMultiSelect = false;
                // The Name column is removed, so variables are shown by DisplayName alone.
                bSCvec.GroupingFilteredpagedList.TableDescriptor.Columns.Remove(CallVariable.Properties.Name.FieldName);
                if (bSCvec.ShowDialog() == DialogResult.OK)
                {
                    mp.SetValue(bSCvec.GetSelectedRecord().ID);

                    if (mp.Parent.ItemType == typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity))
                    {
                        SetPromptDisplayName(bSCvec.GetSelectedRecord(), previousPrompt, mp);
                    }
                }
            }
        }

        public static void AddTextToPrompt(ModelProperty mp)
        {
            // Previous value of the property, either a prompt or a call variable. A call variable
            // ID does not load as a Prompt below, so in that case a new prompt is created.
            var previousPrompt = GetPreviousEntity(new Guid(mp.ComputedValue.ToString()));

            // Add "Add Text to Prompt" to existing prompt if user has selected one
            Prompt prompt = null;
            var textPromptName = string.Empty;

            if (previousPrompt != null)
            {
                prompt = EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(previousPrompt.ID);
                if (prompt != null)
                {
                    prompt.LoadMembers();
                    // When the current prompt already has a text-to-speech member, its text seeds
                    // the editor and this prompt is reused. A prompt without such a member is
                    // replaced by a new prompt below.
                    var member = prompt.Members.FirstOrDefault(n => n.PromptType == Elderix.Routing.Workflow.Common.Prompt.PromptTypes.TextToSpeech);
                    if (member != null)
                    {
                        textPromptName = member.ValueMember;
                    }
                }
            }

            // In all other cases, create a new Prompt
            if (textPromptName == string.Empty)
            {
                prompt = Entity<Prompt>.New();
            }
            
            var selectedLanguage = Languages.English_UnitedStates;

            var site = LookUpManager.Sites.FirstOrDefault();
            if (site != null)
            {
                selectedLanguage = site.LanguageRefId;
            }

            // The language is chosen the same way as in the quick-add editor. The existing text,
            // or an empty string, is passed to the text prompt editor.
            List<IEntity> textPromptMember = PromptPage.CreateTextPromptMember(selectedLanguage, textPromptName);

            // Nothing is changed unless the editor returns at least one member. Only the first
            // member is saved through a container and names the prompt.
            if (textPromptMember != null && textPromptMember.Count > 0)
            {
                IEntity tmCreated = textPromptMember.First();

                BusinessObjectContainer boc = new BusinessObjectContainer(tmCreated);
                boc.Save();

                // Display only optimized prompt name for SSML prompt in property grid text box.
                if (tmCreated.Name.ToLowerInvariant().EndsWith(".ssml") && File.Exists(tmCreated.Name))
                {
                    // For an .ssml file that exists on disk, only the file name becomes the prompt
                    // name. Example: a member named "C:\\prompts\\greeting.ssml" gives
                    // "greeting.ssml". The extension test ignores case.
                    prompt.Name = new FileInfo(tmCreated.Name).Name;
                }
                else
                {
                    prompt.Name = tmCreated.Name;
                }

                // The first existing text-to-speech member is removed before the new members are
                // added.
                var member = prompt.Members.FirstOrDefault(n => n.PromptType == Elderix.Routing.Workflow.Common.Prompt.PromptTypes.TextToSpeech);
                if (member != null)
                {
                    prompt.RemoveFromGroup(member);
                }

                prompt.AddToGroup(textPromptMember.ToArray());
                try
                {
                    prompt.Save();
                }
                catch (Exception ex)
                {
                    // A name clash is reported in a message box, and execution then continues to
                    // the assignment below. Any other exception is rethrown with its original
                    // stack.
                    if (ex is UniqueConstraintException)
                    {
                        System.Windows.Forms.MessageBox.Show(
                            String.Format("{0} {1}, {2}",
                                          Resources.ErrorUniqueConstraint,
                                          Prompt.Properties.Name.Name,
                                          Resources.Site),
                            Resources.UniqueConstraint_Caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        throw;
                    }
                }

                // The prompt's ID is written to the property and, for play-message activities, the
                // activity name follows the prompt name.
                mp.SetValue(prompt.ID);

                if (mp.Parent.ItemType == typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity))
                {
                    SetPromptDisplayName(prompt, previousPrompt, mp);
                }
            }
        }

        public static void OpenCallVariableSelectionDialog(ModelProperty mp, String variableName, String variableID)
        {
            using (BrowseEntityCollectionDialog bSCvec = new BrowseEntityCollectionDialog(
                Resources.SelectVariable, new String[] { CallVariable.Properties.DisplayName.Name }))
            {
                bSCvec.SetDataSource<CallVariableCollection, CallVariable>(CallVariable.New(), new CallVariableCollection());
                bSCvec.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (bSCvec.ShowDialog() == DialogResult.OK)
                {
                    var cv = bSCvec.GetSelectedRecord();
                    // The caller names the two target properties. The variable's Name goes into
                    // the first and its ID into the second.
                    mp.Parent.Properties[variableName].SetValue(cv.Name);
                    mp.Parent.Properties[variableID].SetValue(cv.ID);
                }
            }
        }


        /// <summary>
        /// Find the Destination type based on the current selection
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static Elderix.Routing.Workflow.Common.TransferDestinationType GetDestinationType(jaltaRen.Configuration.BusinessObjects.IEntity entity)
        {
            // Unlike FindDestinationType there is no agent mapping. A null entity fails every
            // is-test and returns NULL, as does an agent.
            if (entity is CallVariable) { return Elderix.Routing.Workflow.Common.TransferDestinationType.Variable; }
            if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase) { return Elderix.Routing.Workflow.Common.TransferDestinationType.Queue; }
            // Queue groups map to VirtualQueue here, not to a separate queue-group value.
            if (entity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup) { return Elderix.Routing.Workflow.Common.TransferDestinationType.VirtualQueue; }
            if (entity is jaltaRen.Configuration.BusinessObjects.Extension) { return Elderix.Routing.Workflow.Common.TransferDestinationType.Extension; }
            return Elderix.Routing.Workflow.Common.TransferDestinationType.NULL;
        }

        /// <summary>
        /// Gets worrkflow type from the present workflow
        /// </summary>
        /// <param name="mp"></param>
        /// <returns></returns>
        public static WorkflowType GetWorkflowType(ModelProperty mp)
        {
            return GetWorkflowType(mp.Parent.GetEditingContext());
        }

        /// <summary>
        /// Gets worrkflow type from the present workflow
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static WorkflowType GetWorkflowType(EditingContext context)
        {
            // The workflow type sits untyped in the WorkflowDataSource context item under "Type".
            // The boxed value must unbox to WorkflowType, or the cast throws.
            return (WorkflowType)context.Items.GetValue<WorkflowDataSource>()["Type"];
        }

        /// <summary>
        /// Gets the platform type from the current WorkflowDataSoure
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public static PlatformType GetPlatformType(ModelItem mi)
        {
            return GetPlatformType(mi.GetEditingContext());
        }

        /// <summary>
        /// Gets the platform type from the current WorkflowDataSource
        /// </summary>
        /// <param name="mp"></param>
        /// <returns></returns>
        public static PlatformType GetPlatformType(ModelProperty mp)
        {
            return GetPlatformType(mp.Parent.GetEditingContext());
        }

        /// <summary>
        /// Gets the platform type from the current WorkflowDataSource
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static PlatformType GetPlatformType(EditingContext context)
        {
            // The platform is read from a designer requirement item in the context, not from the
            // data source's indexer.
            return context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
        }

        /// <summary>
        /// Gets the call server media server type from the current workflow data source
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static Type GetMediaServerType(EditingContext context)
        {
            // Gives the runtime type of the configured media server, or null when none is set.
            // SelectDestination compares this with typeof(ICP3300MediaServer) by equality, so a
            // derived server type does not match.
            var sourceType = context.Items.GetValue<WorkflowDesignerRequirement<IMediaServer>>().DataSource;
            if (sourceType != null)
            {
                return sourceType.GetType();
            }
            return null;
        }

        public static IvrLicenseType GetLicenseType(LicenseInformation info)
        {
            IvrLicenseType type = IvrLicenseType.None;
            // Workgroup and contact-centre flags are mutually exclusive: exactly one of them is
            // always set.
            if (info.IsWorkgroupEdition)
            {
                type = type | IvrLicenseType.Workgroup;
            }
            else
            {
                type = type | IvrLicenseType.ContactCentre;
            }

            // Premium IVR ports take precedence: standard ports only add MessagingAndRouting when
            // there are no premium ports. Example: premium 4, voice employee licenses 0,
            // multimedia licenses 2, not workgroup gives ContactCentre|Ivr|Standalone|Multimedia.
            if (info.TotalIVRPremiumPorts > 0)
            {
                type = type | IvrLicenseType.Ivr;
                if (info.TotalVoiceEmployeeLicenses == 0)
                {
                    type = type | IvrLicenseType.Standalone;
                }
            }
            else if (info.TotalIVRStandardPorts > 0)
            {
                type = type | IvrLicenseType.MessagingAndRouting;
            }

            if (info.TotalMccEmployeeLicenses > 0)
            {
                type = type | IvrLicenseType.Multimedia;
            }

            return type;
        }

        /// <summary>
        /// Determines if the site contains a PBX under the defined Nitro minimum version
        /// This is to determine whether to show the "Digits Collected for Confirmation" merge variable
        /// 
        /// Nitro 3.0 is the minimum version to support CollectDigits digitsCollectedForConfirmation
        /// </summary>
        /// <returns></returns>
        public static bool IsHPiQCompatible()
        {
            int[] minPbxVersion = { 20, 1, 1, 29 };  // Nitro 3.0 version
            // The minimum is held as four numeric parts and compared part by part with each
            // server's version string.
            var mediaServers = new MediaServerCollection().WhereIsElderix().Load();
            foreach (MediaServerBase item in mediaServers)
            {
                // Every server returned by WhereIsElderix is cast with "as", so a server that is
                // not an ICP3300MediaServer throws a NullReferenceException here instead of being
                // skipped.
                var pbxVersion = (item as ICP3300MediaServer).PbxVersion;
                // Returns true as soon as one server meets the minimum. With no servers, or none
                // that qualify, the result is false.
                if (IsVersionNewerOrEqual(minPbxVersion, pbxVersion)) return true;
            }
            return false;
        }

        private static bool IsVersionNewerOrEqual(int[] minimumVersion, string pbxVersion)
        {
            // Each dot-separated part must parse as an int, or FormatException is thrown. Parts
            // after the fourth are ignored.
            int[] v2 = pbxVersion.Split('.').Select(v => int.Parse(v)).ToArray();
            bool isNewer = false;

            if (v2[0] > minimumVersion[0]) isNewer = true;
            else if (v2[0] == minimumVersion[0])
            {
                if (v2[1] > minimumVersion[1]) isNewer = true;
                else if (v2[1] == minimumVersion[1])
                {
                    if (v2[2] > minimumVersion[2]) isNewer = true;
                    else if (v2[2] == minimumVersion[2]
                        && v2[3] >= minimumVersion[3]) isNewer = true;
                }
            }

            return isNewer;
        }

        private static void SetPromptDisplayName(IEntity selectedRecord, IEntity previousPrompt, ModelProperty mp)
        {
            string rName = selectedRecord.Name;
            // With no previous prompt, the default name is the standard prompt display text. So an
            // activity still named that default, or after the previous prompt, is renamed to the
            // new selection, and a custom name is kept.
            string prName = Elderix.Routing.Workflow.Common.Properties.Resource.Prompt_DisplayText;
            if (previousPrompt != null)
            {
                prName = previousPrompt.Name;
            }
            ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName(rName, prName, ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
        }


        /// <summary>
        /// Return Guid by the dialable
        /// </summary>
        /// <param name="dialable"></param>
        /// <returns></returns>
        private static Guid GetDeviceID(int dialable)
        {
            Guid ret = Guid.Empty;
            try
            {
                // -1 means "no number". A failed TryParse in SelectDestination gives 0, and that
                // caller only calls here for values above 0.
                if (dialable != -1)
                {
                    // Searches voice queues by Dialable, then virtual unified queue groups by
                    // Reporting, then real-time extensions by Reporting. The first match wins.
                    // Each step loads the whole collection and compares text, e.g. 4100 against
                    // "4100".
                    var dev = new QueueCollection().WhereVoiceQueuesOnly().WhereIsRealTime().WhereIsActive().Load().Where(q => q.Dialable == dialable.ToString()).FirstOrDefault();
                    if (dev != null)
                    {
                        ret = dev.ID;
                    }
                    else
                    {
                        var qg = new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup().Load().Where(g => g.Reporting == dialable.ToString()).FirstOrDefault();
                        if (qg != null)
                        {
                            ret = qg.ID;
                        }
                        else
                        {
                            var ext = new ExtensionCollection().WhereIsRealTime().Load().Where(x => x.Reporting == dialable.ToString()).FirstOrDefault();
                            if (ext != null)
                            {
                                ret = ext.ID;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The result is then Guid.Empty, the same as when
                // nothing matches.
                Logger.Log(ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns the type of entity based on the ID
        /// </summary>
        /// <param name="promptID"></param>
        /// <returns></returns>
        private static IEntity GetPreviousEntity(Guid promptID)
        {
            IEntity previousPrompt = null;
            if (promptID != Guid.Empty)
            {
                // An empty ID returns null. Otherwise the ID is tried as a prompt first and then
                // as a call variable.
                previousPrompt = EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(promptID) ??
                                              (IEntity)Entity<CallVariable>.GetByID(promptID);
            }
            return previousPrompt;
        }


        /// <summary>
        /// Browse Destination
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="defaultName"></param>
        internal static void SelectDestination(ModelProperty mp, string defaultName)
        {
            // Uses the standard property names DestinationRefId, Destination and DestinationType.
            SelectDestination(mp, defaultName, "DestinationRefId", "Destination", "DestinationType");
        }

        /// <summary>
        /// Browse Destination
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="defaultName"></param>
        /// <param name="propertyNameRefID"></param>
        /// <param name="propertyNameDisplay"></param>
        /// <param name="propertyNameType"></param>
        internal static void SelectDestination(ModelProperty mp, string defaultName, string propertyNameRefID, string propertyNameDisplay, string propertyNameType)
        {
            // Get Property
            string s = mp.Parent.Properties[propertyNameRefID].Value.ToString();
            // The reference property's Value must be non-null, because ToString is called on it.
            // Text that is not a Guid leaves currRefId as Guid.Empty.
            var currRefId = jaltaRen.Framework.Common.Utils.Helper.IsGuid(s) ? new Guid(s) : Guid.Empty;

            var dialable = -1;

            var workFlowType = GetWorkflowType(mp);
            var displayName = mp.Parent.Properties[propertyNameDisplay].ComputedValue;
            // The current display text of the destination. It serves both as a possible dialable
            // number and as part of the default name used for the header.
            string prevDesName = displayName == null ? string.Empty : displayName.ToString();

            var qg = Entity<QueueGroup>.New();

            // For an ICP3300MediaServer the queue-group template is virtual, and the display text
            // is read as a number. A failed TryParse sets dialable to 0; other servers keep -1 and
            // mark the template unified.
            if (ActivityDefinitionHelper.GetMediaServerType(mp.Parent.GetEditingContext()) == typeof(ICP3300MediaServer))
            {
                qg.IsVirtual = true;
                int.TryParse(prevDesName, out dialable);
            }
            else
            {
                qg.IsUnified = true;
            }


            // A destination with a number in its display text but no reference ID is resolved by
            // number. Example: display "4100" with an empty ref preselects the matching device.
            if (dialable > 0 && currRefId == Guid.Empty)
            {
                currRefId = GetDeviceID(dialable);
            }

            // Default tab titles. Only the MSSES voice branch below replaces them, adding an
            // extensions tab in front.
            var nameList = new String[] { Resources.Queue, Resources.QueueGroup, Resources.CallVariable };
            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> eCSource = null;

            // Email/Chat Workflow Types
            if (workFlowType ==  WorkflowType.UnifyEmail)
            {
                // Each media-type branch builds the same three tabs from different sources: that
                // media's real-time active queues, unified queue groups, and that media's call
                // variables. Variable tabs carry a Filter listing the allowed variable types.
                eCSource =
                    new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereEmailQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(EmailQueue), EmailQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereEmailInboundVariables(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            } )
                            )}
                };
            }
            else if (workFlowType == WorkflowType.UnifyEmailInqueue)
            {
                // Same as the email case, except in-queue variables are listed and the variable
                // mapped to "<<DestinationQueues>>" is left out by ID.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereEmailQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(EmailQueue), EmailQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereInqueueVariables().Where(CallVariable.Properties.ID,
                                                                              EmailVariableConstants.CallVariableMapping["<<DestinationQueues>>"],
                                                                              CriteriaOperator.NotEqual,
                                                                              jaltaRen.Common.CombinationOperator.And),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            })
                            )}
                };
            }
            else if (workFlowType == WorkflowType.UnifyIm)
            {
                // Chat in-queue workflows list chat queues and in-queue variables.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereChatQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(ChatQueue), ChatQueue.New(), 
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereInqueueVariables(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            } )
                            )}
                };
            }
            else if (workFlowType == WorkflowType.UnifyImInbound)
            {
                // Chat inbound workflows use chat inbound variables and also leave out the
                // "<<DestinationQueues>>" variable by ID.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereChatQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(ChatQueue), ChatQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereChatInboundVariables().Where(CallVariable.Properties.ID,
                                                                                  EmailVariableConstants.CallVariableMapping["<<DestinationQueues>>"],
                                                                                  CriteriaOperator.NotEqual,
                                                                                  jaltaRen.Common.CombinationOperator.And),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            })
                            )}
                };
            }
            else if (workFlowType == WorkflowType.UnifyIqMediaInbound)
            {
                // IQ media inbound workflows list open-media queues with in-queue variables.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereOpenMediaQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(OpenMediaQueue), OpenMediaQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereInqueueVariables(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            })
                            )}
                };
            }
            else if (workFlowType == WorkflowType.UnifyOpenMediaInbound)
            {
                // Open-media inbound workflows list open-media queues with open-media inbound
                // variables.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereOpenMediaQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(OpenMediaQueue), OpenMediaQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereOpenMediaInboundVariables(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            })
                            )}
                };
            }
            // SMS outbound workflow types
            else if (workFlowType == WorkflowType.UnifySmsOutbound)
            {
                // SMS outbound workflows list SMS queues with in-queue variables.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereSmsQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(SMSQueue), SMSQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereInqueueVariables(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            })
                            )}
                };
            }
            // SMS inbound workflow types
            else if (workFlowType == WorkflowType.UnifySmsInbound)
            {
                // SMS inbound workflows list SMS queues with SMS inbound variables.
                eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                {
                    {new QueueCollection().WhereSmsQueuesOnly().WhereIsRealTime().WhereIsActive(),
                        new BrowseDualEntityCollectionDialogMember(
                            new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                            typeof(SMSQueue), SMSQueue.New(),
                            true,
                            new Filter(() => false)
                            )},
                    {new QueueGroupCollection().WhereIsUnifiedQueueGroup(),
                        new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},
                    {new CallVariableCollection().WhereSMSInboundVariables(), 
                        new BrowseDualEntityCollectionDialogMember(
                            new String[] { CallVariable.Properties.DisplayName.Name }, 
                            typeof(CallVariable), 
                            CallVariable.New(),
                            true,
                            new Filter(() => new List<VariableType>()
                            {
                                VariableType.Queue,
                                VariableType.Dialed,
                                VariableType.Extension,
                                VariableType.HuntGroup,
                                VariableType.Loop,
                                VariableType.Agent,
                            })
                            )}
                };
            }
            else
            {
               
                // Voice workflows: MSSES adds a real-time extensions tab before the usual three.
                // Every other platform gets voice queues, virtual unified queue groups and voice
                // variables.
                var platformType = GetPlatformType(mp.Parent.GetEditingContext());
                if (platformType == PlatformType.MSSES)
                {
                    nameList = new String[] { Resources.Extension, Resources.Queue, Resources.QueueGroup, Resources.CallVariable };
                    eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                    { 
                        {new ExtensionCollection().WhereIsRealTime(), 
                            new BrowseDualEntityCollectionDialogMember(new String[]
                            {jaltaRen.Configuration.BusinessObjects.Extension.Properties.Name.Name, jaltaRen.Configuration.BusinessObjects.Extension.Properties.Reporting.Name, jaltaRen.Configuration.BusinessObjects.Extension.Properties.MediaServerRefId.Name}, 
                            typeof(jaltaRen.Configuration.BusinessObjects.Extension), Entity<jaltaRen.Configuration.BusinessObjects.Extension>.New())},
                        
                        {new QueueCollection().WhereVoiceQueuesOnly().WhereIsRealTime().WhereIsActive(),
                            new BrowseDualEntityCollectionDialogMember(
                                new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                                typeof(VoiceQueue), VoiceQueue.New(),
                                true,
                                new Filter(() => false)
                                )},

                        {new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup(),
                            new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},

                        {new CallVariableCollection().WhereVoiceVariables(), 
                            new BrowseDualEntityCollectionDialogMember(
                                new String[] { CallVariable.Properties.DisplayName.Name }, 
                                typeof(CallVariable), 
                                CallVariable.New(),
                                true,
                                new Filter(() => new List<VariableType>()
                                {
                                    VariableType.Queue,
                                    VariableType.Dialed,
                                    VariableType.Extension,
                                    VariableType.HuntGroup,
                                    VariableType.Loop,
                                    VariableType.Agent,
                                })
                                )}
                    };
                }
                else
                {
                    eCSource = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
                    {
                        {new QueueCollection().WhereVoiceQueuesOnly().WhereIsRealTime().WhereIsActive(),
                            new BrowseDualEntityCollectionDialogMember(
                                new String[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name},
                                typeof(VoiceQueue), VoiceQueue.New(),
                                true,
                                new Filter(() => false)
                                )},

                        {new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup(),
                            new BrowseDualEntityCollectionDialogMember(new String[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name}, typeof(QueueGroup), qg)},

                        {new CallVariableCollection().WhereVoiceVariables(), 
                            new BrowseDualEntityCollectionDialogMember(
                                new String[] { CallVariable.Properties.DisplayName.Name }, 
                                typeof(CallVariable), 
                                CallVariable.New(),
                                true,
                                new Filter(() => new List<VariableType>()
                                {
                                    VariableType.Queue,
                                    VariableType.Dialed,
                                    VariableType.Extension,
                                    VariableType.HuntGroup,
                                    VariableType.Loop,
                                    VariableType.Agent,
                                })
                                )}
                    };
                }
            }

            // The dialog opens with currRefId, either the stored destination or the device found
            // by number, and a fixed size.
            using (BrowseDualEntityCollectionDialog bDec = new BrowseDualEntityCollectionDialog(Resources.SelectDeviceTitle, nameList, eCSource, currRefId))
            {
                bDec.Size = new System.Drawing.Size(715, 600);
                var rec = bDec.ShowDialog() == DialogResult.OK ? bDec.GetSelectedRecord() : null;
                if (rec != null)
                {
                    mp.Parent.Properties[propertyNameDisplay].SetValue(rec.Name);
                    mp.Parent.Properties[propertyNameRefID].SetValue(rec.ID);
                    // The destination kind comes from GetDestinationType, so an agent record would
                    // be stored as NULL.
                    mp.Parent.Properties[propertyNameType].SetValue(GetDestinationType(rec));
                    // Picking a destination here clears ExternalTransfer. Transfer activities are
                    // matched by exact ItemType, route activities by an is-test that also accepts
                    // derived types.
                    if (mp.Parent.ItemType == typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.TransferActivity)
                        || mp.Parent.GetCurrentValue() is Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.RouteActivity)
                    {
                        mp.Parent.Properties["ExternalTransfer"].SetValue(false);
                    }

                    // Example: defaultName "Transfer", previous destination "Sales", new
                    // "Support". An activity still named "Transfer - Sales", or plain "Transfer"
                    // when there was no previous destination, becomes "Transfer - Support". A
                    // custom name is kept.
                    string newDisplayName = string.Format("{0} - {1}", defaultName, rec.Name);
                    string defaultDisplayName = string.IsNullOrEmpty(prevDesName) ?
                        defaultName : string.Format("{0} - {1}", defaultName, prevDesName);

                    ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName(newDisplayName, defaultDisplayName, ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
                }
            }
        }

        internal static string GetDisplayName(ModelItem mi)
        {
            // DisplayName must be non-null, because ToString is called on ComputedValue directly.
            return mi.Properties["DisplayName"].ComputedValue.ToString();
        }
    }
}
