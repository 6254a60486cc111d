/*
 * Tells the workflow designer how to show, edit and create an Ask activity. It sets which editors
 * the property grid uses, what runs when the question text is edited or a branch is added, how a
 * new Ask is built with its default branches, and for which platform and workflow types it appears
 * in the toolbox. The reflected PropertyInfo fields key both settings dictionaries. Static
 * initializers run in textual order, so those fields are set before the configurations and
 * dictionaries that use them. The context menu names properties by string and uses the same
 * configuration keys as mPropertyConfigSettings, which ties each menu item to its configuration.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    public sealed class AskDefinition : ActivityDefinition<AskActivity>
    {
        /// <summary>
        /// Each property is looked up once by name on AskActivity, and these same objects are used
        /// as keys in the two settings dictionaries below.
        /// </summary>
        private static PropertyInfo Question = typeof(AskActivity).GetProperty("Question");
        private static PropertyInfo AttemptsInvalidDigit = typeof(AskActivity).GetProperty("AttemptsInvalidDigit");
        private static PropertyInfo AttemptsTimeout = typeof(AskActivity).GetProperty("AttemptsTimeout");
        private static PropertyInfo NoDigitTimeout = typeof(AskActivity).GetProperty("NoDigitTimeout");
        private static PropertyInfo ChildBranches = typeof(AskActivity).GetProperty("ChildBranches");

        /// <summary>
        /// The default action for Question opens a text editor seeded with the current value and
        /// writes the text back only when the dialog is accepted, so a cancel leaves the property
        /// unchanged.
        /// </summary>
        private static PropertyConfiguration ConfigureQuestion = PropertyConfiguration.BuildDefaultConfiguration(Question,
            mp =>
            {
                // The using block disposes the dialog after it closes, whether it was accepted or
                // not; a ComputedValue that is not a string seeds the editor with null.
                using (TextEditorDialog textEditor = new TextEditorDialog()
                {
                    Title = Properties.Resources.EnterAQuestion,
                    Context = mp.Parent.GetEditingContext(),
                    TextValue = mp.ComputedValue as string
                })
                {
                    // ShowDialog returns a nullable bool, so both null and false count as a
                    // cancel.
                    if (textEditor.ShowDialog() == true)
                    {
                        mp.SetValue(textEditor.TextValue);
                    }
                }
            }
        );

        /// <summary>
        /// Adding a branch builds a variable-compare condition, lets the user edit it against the
        /// last-data-collected call variable, and on OK appends a generated branch to
        /// ChildBranches.
        /// </summary>
        private static PropertyConfiguration AddBranchKey = new PropertyConfiguration(ChildBranches, Elderix.Routing.Workflow.Presentation.ActivityDesigners.AskDesigner.AddBranchKey, mp =>
        {
            // The parent's view is cast directly to MiActivityDesigner, so any other view type
            // throws here.
            MiActivityDesigner askDesign = (MiActivityDesigner)mp.Parent.View;

            // The condition starts out named after the activity's display name.
            ConditionVariableCompare cvc = new ConditionVariableCompare() { ConditionName = ActivityDefinitionHelper.GetDisplayName(mp.Parent) };
            ConditionEditorDialog dlg = new ConditionEditorDialog(mp.Parent.GetEditingContext(), new object[] { CallVariable.GetByID(Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.CallVariableMapping["<<LastDataCollected>>"]) })
            {
                Title = mp.Parent.Properties["DisplayName"].ComputedValue as string,
                ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                Target = mp,
                Condition = cvc,
                AllowRename = true,
                AddValueGenerator = c =>
                {
                    // The dialog can generate branches itself through the same generator used for
                    // the final branch, built from the current AskActivity and the edited
                    // condition.
                    return BranchVariableCompareDefinition.Generate<AskActivity>(askDesign, mp.Parent.GetCurrentValue() as AskActivity, c as ConditionVariableCompare);
                }
            };

            // A branch is added only when the dialog returns true.
            if (dlg.ShowDialog() == true)
            {
                var newBranch = BranchVariableCompareDefinition.Generate<AskActivity>(askDesign, mp.Parent.GetCurrentValue() as AskActivity, dlg.Condition as ConditionVariableCompare);
                // This is read after the dialog closes, from the condition object first passed to
                // it, and is passed on as the old header value.
                var oldHeaderValue = cvc.ConditionName;
                // The branch must be added before the header is set, because the model item passed
                // below is found in the collection by matching its current value to newBranch.
                // SingleOrDefault passes null when nothing matches and throws when more than one
                // item matches.
                mp.Collection.Add(newBranch);
                // IsChecked is a nullable bool, and .Value throws if it is null.
                newBranch.IsReportable = dlg.IsReportable.IsChecked.Value;
                ActivityDefinitionHelper.SetSmartHeaderValue(
                    (dlg.Condition as ConditionVariableCompare).GetSmartHeaderTitle(),
                    newBranch.Condition.ConditionName,
                    oldHeaderValue,
                    mp.Collection.SingleOrDefault(mi => mi.GetCurrentValue() == newBranch));
            }

        });

        /// <summary>
        /// Both overrides expose static dictionaries, so every AskDefinition instance shares the
        /// same settings.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        /// <summary>
        /// Question is read-only in the grid and is changed through ConfigureQuestion. Both attempt
        /// counts use a numeric up-down, and NoDigitTimeout uses an hours-minutes-seconds editor.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
        {
            [Question] = new ObjectEditorSettings(Question, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate),
            [AttemptsInvalidDigit] = new ObjectEditorSettings(AttemptsInvalidDigit, ActivityDefinitionHelper.EditorSource["NumericUpDownBasic"] as DataTemplate),
            [AttemptsTimeout] = new ObjectEditorSettings(AttemptsTimeout, ActivityDefinitionHelper.EditorSource["NumericUpDownBasic"] as DataTemplate),
            [NoDigitTimeout] = new ObjectEditorSettings(NoDigitTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)
        };

        /// <summary>
        /// Maps each property to its named actions. ChildBranches is keyed by the designer's
        /// AddBranchKey and Question by the default key, and these are the same keys the context
        /// menu uses.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
        {
            [ChildBranches] = new Dictionary<string, PropertyConfiguration>()
            {
                [Elderix.Routing.Workflow.Presentation.ActivityDesigners.AskDesigner.AddBranchKey] = AddBranchKey
            },
            [Question] = new Dictionary<string, PropertyConfiguration>()
            {
                [PropertyConfiguration.DefaultConfigKey] = ConfigureQuestion
            }
        };

        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is a Visual Basic expression that reads whatever is named MediaRecord in
            // the workflow's scope at run time.
            AskActivity ask = new AskActivity() { MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord") };
            ActivityDefinitionHelper.SetDisplayName(target, ask);
            ask.TimeoutBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.TimeoutBranch<AskActivity>(target, ask, WorkflowLocalizationHelper.Branches.Timeout);
            ask.NoMatchBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.NoMatchBranch<AskActivity>(target, ask, WorkflowLocalizationHelper.Branches.NoMatch);
            ask.InvalidBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.InvalidBranch<AskActivity>(target, ask, WorkflowLocalizationHelper.Branches.Invalid);
            ask.FailureBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.FailureBranch<AskActivity>(target, ask, WorkflowLocalizationHelper.Branches.Failure);

            // The Say comes from SayDefinition.Create, so it starts with that definition's
            // defaults before its display name and message are set.
            Activity sayTimeOutBranch = new SayDefinition().Create(target);
            sayTimeOutBranch.DisplayName = WorkflowLocalizationHelper.Branches.Timeout;
            (sayTimeOutBranch as SayActivity).Message = WorkflowLocalizationHelper.Branches.TimeoutSayMessage;

            (ask.TimeoutBranch.Handler as Branch).Activities.Add(sayTimeOutBranch);
            (ask.TimeoutBranch.Handler as Branch).Activities.Add(GoToDefinition.GoTo(target, ask));

            // The no-match Say and its handler are both labeled with the Invalid text. The Invalid
            // and Failure branches keep only what BranchDefinition gives them.
            Activity sayNoMatchBranch = new SayDefinition().Create(target);
            sayNoMatchBranch.DisplayName = WorkflowLocalizationHelper.Branches.Invalid;
            (sayNoMatchBranch as SayActivity).Message = WorkflowLocalizationHelper.Branches.NoMatchSayMessage;

            (ask.NoMatchBranch.Handler as Branch).Activities.Add(sayNoMatchBranch);
            (ask.NoMatchBranch.Handler as Branch).Activities.Add(GoToDefinition.GoTo(target, ask));
            (ask.NoMatchBranch.Handler as Branch).DisplayName = WorkflowLocalizationHelper.Branches.Invalid;

            // By default, the Timeout and NoMatch handlers each hold a Say followed by a GoTo
            // built from the same target and ask.
            return ask;
        }

        /// <summary>
        /// The toolbox entry is shown only for listed pairs of platform and workflow type. For
        /// example, Pbx with DirectPath returns true, SIP with DirectPath returns false, and any
        /// other platform returns false.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            // Both values come from requirement items stored in the editing context, each read
            // through its DataSource.
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflow = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;

            if (platform == PlatformType.SIP)
            {
                if (workflow == WorkflowType.SipIntelligentQueue || workflow == WorkflowType.SipOverflowQueue || workflow == WorkflowType.SipRemoteAgent)
                {
                    return true;
                }
                return false;
            }
            if (platform == PlatformType.Pbx)
            {
                if (workflow == WorkflowType.IntelligentQueue || workflow == WorkflowType.OverflowQueue || workflow == WorkflowType.RemoteAgent || workflow == WorkflowType.DirectPath)
                {
                    return true;
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// The string names must match AskActivity property names, and the keys must match
        /// mPropertyConfigSettings, so that the two menu items run ConfigureQuestion and
        /// AddBranchKey.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            return new List<IDynamicObject>()
            {
                new ModelPropertyMenuItem("Question", PropertyConfiguration.DefaultConfigKey)
                {
                    Header = Properties.Resources.Question
                }
                , new ModelPropertyMenuItem("ChildBranches", AskDesigner.AddBranchKey)
                {
                    Header = WorkflowLocalizationHelper.Menu.AddBranch
                }
            };
        }
    }
}
