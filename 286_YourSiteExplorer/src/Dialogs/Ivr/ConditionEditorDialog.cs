/*
 * Provides a WPF dialog for editing a single branch condition (a variable comparison, a queue
 * condition or a schedule) and, optionally, for adding it to a workflow as a new branch. Setting
 * Condition drives the dialog: its change callback picks the designer, testing and instruction
 * content from the window's resources by the condition's runtime type, reapplies the theme and
 * revalidates. The Windows Forms editors hosted in those templates receive Condition as their data
 * source. They report DataSource and DisplayValue changes back, which revalidates the condition
 * and keeps the name and expression text in step. IsValid enables the Add, OK and Run Test
 * buttons. Add wraps the condition in a branch inside a model editing scope, then swaps in a blank
 * condition of the same kind. Queue targets are picked through a browse dialog whose lists depend
 * on the workflow's media type.
 */
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.EntityReferences;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Windows.Markup;
using System.Windows.Media;
using YourSiteExplorer.Dialogs.Ivr.ConditionEditor;
using YourSiteExplorer.NestedDesignerHost;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Hosts;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs.Ivr
{
	public partial class ConditionEditorDialog : Window, IThemedObject, IDisposable
	{
		public static DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof(EditingContext), typeof(ConditionEditorDialog), new PropertyMetadata(OnContextPropertyChanged));

		/// <summary>
		/// Changes to ConditionTarget are written into the current ConditionQueue's QueueEntity and
		/// trigger revalidation.
		/// </summary>
		public static DependencyProperty ConditionTargetProperty = DependencyProperty.Register("ConditionTarget", typeof(object), typeof(ConditionEditorDialog), new PropertyMetadata(OnConditionTargetPropertyChanged));

		/// <summary>
		/// No change callback; the private constructor sets GetQueueEntity as the default, and
		/// callers may replace it.
		/// </summary>
		public static DependencyProperty GetReferenceProperty = DependencyProperty.Register("GetReference", typeof(Func<EditingContext, IEntityReference>), typeof(ConditionEditorDialog));

		public static DependencyProperty ConditionProperty = DependencyProperty.Register("Condition", typeof(ConditionBase), typeof(ConditionEditorDialog), new PropertyMetadata(OnConditionPropertyChanged));

		public static DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(ModelProperty), typeof(ConditionEditorDialog), new PropertyMetadata(OnTargetPropertyChanged));

		/// <summary>
		/// Add is visible only while a generator delegate is set.
		/// </summary>
		public static DependencyProperty AddValueGeneratorProperty = DependencyProperty.Register("AddValueGenerator", typeof(Func<ConditionBase, object>), typeof(ConditionEditorDialog), new PropertyMetadata(null, OnAddValueGeneratorChanged));

		public static DependencyProperty AllowRenameProperty = DependencyProperty.Register("AllowRename", typeof(bool), typeof(ConditionEditorDialog), new PropertyMetadata(false, OnAllowRenamePropertyChanged));

		public static DependencyProperty TestParametersProperty = DependencyProperty.Register("TestParameters", typeof(ITestParameterSource), typeof(ConditionEditorDialog));

		/// <summary>
		/// Defaults to false, so OK, Add and Run Test start disabled until a condition validates.
		/// </summary>
		public static DependencyProperty IsValidProperty = DependencyProperty.Register("IsValid", typeof(bool), typeof(ConditionEditorDialog), new PropertyMetadata(false, OnIsValidPropertyChanged));

		public static DependencyProperty ActiveThemeProperty = DependencyProperty.Register("ActiveTheme", typeof(WorkflowTheme), typeof(ConditionEditorDialog), new PropertyMetadata(OnActiveThemeChanged));

		/// <summary>
		/// Defaults to ThemeContext.Window.
		/// </summary>
		public static DependencyProperty ThemeContextProperty = DependencyProperty.Register("ThemeContext", typeof(ThemeContext), typeof(ConditionEditorDialog), new PropertyMetadata(ThemeContext.Window, OnThemeContextChanged));

		/// <summary>
		/// Extra constructor arguments. host_Loaded reads the first CallVariable from them, and the
		/// constructor checks them to choose the single-variable designer template.
		/// </summary>
		private object[] mCtorParams;

		public EditingContext Context
		{
			get
			{
				return (EditingContext)GetValue(ContextProperty);
			}
			set
			{
				SetValue(ContextProperty, value);
			}
		}

		public ConditionBase Condition
		{
			get
			{
				return (ConditionBase)GetValue(ConditionProperty);
			}
			set
			{
				SetValue(ConditionProperty, value);
			}
		}

		public ModelProperty Target
		{
			get
			{
				return (ModelProperty)GetValue(TargetProperty);
			}
			set
			{
				SetValue(TargetProperty, value);
			}
		}

		public ITestParameterSource TestParameters
		{
			get
			{
				return (ITestParameterSource)GetValue(TestParametersProperty);
			}
			set
			{
				SetValue(TestParametersProperty, value);
			}
		}

		public Func<ConditionBase, object> AddValueGenerator
		{
			get
			{
				return (Func<ConditionBase, object>)GetValue(AddValueGeneratorProperty);
			}
			set
			{
				SetValue(AddValueGeneratorProperty, value);
			}
		}

		public object ConditionTarget
		{
			get
			{
				return GetValue(ConditionTargetProperty);
			}
			set
			{
				SetValue(ConditionTargetProperty, value);
			}
		}

		public Func<EditingContext, IEntityReference> GetReference
		{
			get
			{
				return (Func<EditingContext, IEntityReference>)GetValue(GetReferenceProperty);
			}
			set
			{
				SetValue(GetReferenceProperty, value);
			}
		}

		public bool AllowRename
		{
			get
			{
				return (bool)GetValue(AllowRenameProperty);
			}
			set
			{
				SetValue(AllowRenameProperty, value);
			}
		}

		public bool IsValid
		{
			get
			{
				return (bool)GetValue(IsValidProperty);
			}
			set
			{
				SetValue(IsValidProperty, value);
			}
		}

		private ConditionEditorDialog()
		{
			InitializeComponent();
			// The title follows the condition name one way. The name text box below writes back on
			// every keystroke, so the title updates while the user types.
			SetBinding(TitleProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath("Condition.ConditionName"),
				Mode = BindingMode.OneWay
			});
			TextBoxName.SetBinding(TextBox.TextProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath("Condition.ConditionName"),
				Mode = BindingMode.TwoWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
			});
			// Add, OK and Run Test are bound to IsValid, so an invalid condition cannot be saved,
			// added or tested.
			Add.SetBinding(Button.IsEnabledProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath(IsValidProperty)
			});
			Ok.SetBinding(Button.IsEnabledProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath(IsValidProperty)
			});
			RunTest.SetBinding(Button.IsEnabledProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath(IsValidProperty)
			});
			Testing.SetBinding(ContentControl.ContentProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath(TestParametersProperty)
			});
			Add.Click += Add_MouseDown;
			Ok.Click += Ok_MouseDown;
			Cancel.Click += Cancel_MouseDown;
			RunTest.Click += RunTest_PreviewMouseDown;
			Closing += OnWindowClosing;
			// The default reference picker opens the queue browse dialog; a caller can replace it
			// through the GetReference property.
			TestResult.Text = string.Empty;
			GetReference = GetQueueEntity;
		}

		public ConditionEditorDialog(EditingContext context)
			: this()
		{
			Context = context;
			// Without an editing context there is no workflow to add to, so the name, Add button
			// and reportable group are hidden.
			if (Context == null)
			{
				TextBoxName.Visibility = Visibility.Collapsed;
				LabelName.Visibility = Visibility.Collapsed;
				Add.Visibility = Visibility.Hidden;
				GBReportable.Visibility = Visibility.Collapsed;
			}
		}

		public ConditionEditorDialog(EditingContext context, params object[] parameters)
			: this(context)
		{
			mCtorParams = parameters;
			// If exactly one CallVariable is supplied, the single-variable template replaces the
			// normal one under the same key. This must happen before Condition is set, because
			// GetDesignerTemplate reads that key when Condition changes.
			if (mCtorParams.ToList().OfType<CallVariable>().Count() == 1)
			{
				base.Resources["Template_Designer_VariableCompare"] = base.Resources["Template_Designer_VariableCompare_Single"];
			}
		}

		/// <summary>
		/// Sets IsValid according to the runtime type of the condition. Any other type, including
		/// null, leaves IsValid as it was.
		/// </summary>
		private void ValidateCondtion(object condition)
		{
			if (condition is ConditionVariableCompare)
			{
				SetValue(IsValidProperty, ((ConditionVariableCompare)condition).Expression.Validate() && AreAllVarCompareConditionMembersSet(condition as ConditionVariableCompare));
			}
			else if (condition is ConditionQueue)
			{
				// A queue condition needs a valid expression, a chosen queue entity and every
				// queue member filled in.
				SetValue(IsValidProperty, ((ConditionQueue)condition).Expression.Validate() && ((ConditionQueue)condition).QueueEntity != null && AreAllQueueConditionMembersSet(condition as ConditionQueue));
			}
			else if (condition is ConditionSchedule)
			{
				// Schedule conditions are checked by their members only; there is no expression to
				// validate.
				SetValue(IsValidProperty, ValidateScheduleEntries(condition as ConditionSchedule));
			}
		}

		/// <summary>
		/// Returns false for a null condition or an empty member list. Otherwise each member must
		/// have a non-empty QueueConditionId and a ValueToEvaluate that is neither null nor the
		/// text form of Guid.Empty. The first member that fails stops the loop.
		/// </summary>
		private static bool AreAllQueueConditionMembersSet(ConditionQueue condition)
		{
			bool result = true;
			if (condition != null && condition.QueueConditions != null && condition.QueueConditions.Count > 0)
			{
				foreach (QueueCondition queueCondition in condition.QueueConditions)
				{
					// Members that pass both checks skip to the next one; every other path falls
					// through to the failure below.
					if (queueCondition.QueueConditionId != Guid.Empty && queueCondition.ValueToEvaluate != null)
					{
						string valueToEvaluate = queueCondition.ValueToEvaluate;
						if (valueToEvaluate != Guid.Empty.ToString())
						{
							continue;
						}
					}
					result = false;
					break;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Follows the same rule as AreAllQueueConditionMembersSet, applied to variable comparison
		/// members. An empty list counts as invalid.
		/// </summary>
		private static bool AreAllVarCompareConditionMembersSet(ConditionVariableCompare condition)
		{
			bool result = true;
			if (condition != null && condition.VariableCompareConditions != null && condition.VariableCompareConditions.Count > 0)
			{
				foreach (VariableCompareCondition variableCompareCondition in condition.VariableCompareConditions)
				{
					if (variableCompareCondition.Variable != Guid.Empty && variableCompareCondition.ValueToEvaluate != null)
					{
						string valueToEvaluate = variableCompareCondition.ValueToEvaluate;
						if (valueToEvaluate != Guid.Empty.ToString())
						{
							continue;
						}
					}
					result = false;
					break;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Starts true only if there is at least one member, because Convert.ToBoolean maps a count
		/// of 0 to false and any other count to true. Each member can then only clear the flag.
		/// Example: two members, a schedule reference with a name and a relative weekday with no
		/// days, give true &amp; true &amp; false, which is false.
		/// </summary>
		private static bool ValidateScheduleEntries(ConditionSchedule condition)
		{
			bool flag = Convert.ToBoolean(condition.Members.Count());
			foreach (ConditionScheduleMember member in condition.Members)
			{
				// Member types not listed here add no condition and leave the flag as it is.
				switch (member.ScheduleMemberType)
				{
				case ScheduleConditionType.RELATIVE_WEEKDAY:
					flag &= ((IEnumerable<DayOfWeek>)member.DaysOfWeek).Count() > 0;
					break;
				case ScheduleConditionType.SCHEDULE_REFERENCE:
					flag &= member.Name != null && !member.Name.Equals(string.Empty);
					break;
				}
			}
			return flag;
		}

		/// <summary>
		/// Picks the editor template by condition type. The variable comparison key may point at
		/// the single-variable template because of the constructor swap.
		/// </summary>
		private DataTemplate GetDesignerTemplate(object condition)
		{
			if (condition is ConditionVariableCompare)
			{
				return base.Resources["Template_Designer_VariableCompare"] as DataTemplate;
			}
			if (condition is ConditionQueue)
			{
				return base.Resources["Template_Designer_Queue"] as DataTemplate;
			}
			if (condition is ConditionSchedule)
			{
				return base.Resources["Template_Designer_Schedule"] as DataTemplate;
			}
			return null;
		}

		/// <summary>
		/// Variable comparisons have no test template, so the testing group is collapsed for them.
		/// </summary>
		private DataTemplate GetTestingTemplate(object condition)
		{
			if (condition is ConditionVariableCompare)
			{
				return null;
			}
			if (condition is ConditionQueue)
			{
				return base.Resources["Template_Testing_Queue"] as DataTemplate;
			}
			if (condition is ConditionSchedule)
			{
				return base.Resources["Template_Testing_Schedule"] as DataTemplate;
			}
			return null;
		}

		/// <summary>
		/// Each call returns a fresh parameter source, so changing the condition discards any
		/// values entered earlier.
		/// </summary>
		private ITestParameterSource GetTestingParameters(object condition)
		{
			if (condition is ConditionVariableCompare)
			{
				return null;
			}
			if (condition is ConditionQueue)
			{
				return new QueueConditionTest();
			}
			if (condition is ConditionSchedule)
			{
				return new ScheduleConditionTest();
			}
			return null;
		}

		private object GetInstructions(object condition)
		{
			if (condition is ConditionVariableCompare)
			{
				return base.Resources["Instructions_VariableCompare"];
			}
			if (condition is ConditionQueue)
			{
				return base.Resources["Instructions_Queue"];
			}
			if (condition is ConditionSchedule)
			{
				return base.Resources["Instructions_Schedule"];
			}
			return null;
		}

		/// <summary>
		/// Opens a modal browse dialog that lists queues, queue groups and call variables, then
		/// maps the selected record to a reference. A QueueBase becomes a QueueReference, a
		/// QueueGroup a QueueFromGroupReference and a CallVariable a QueueFromVariableReference.
		/// Cancel, or any other record type, returns null. The two halves differ only in how the
		/// lists are filtered.
		/// </summary>
		private IEntityReference GetQueueEntity(EditingContext context)
		{
			if (context != null)
			{
				// These three captions name the collections that the dialog lists.
				string[] array = new string[3]
				{
					YourSiteExplorer.Properties.Resources.Queue,
					YourSiteExplorer.Properties.Resources.QueueGroup,
					YourSiteExplorer.Properties.Resources.CallVariable
				};
				Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> dictionary = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();
				// The workflow type comes from the context's WorkflowDataSource. If it has no
				// "Type" entry, only the call variable list is added below and no queue or queue
				// group list appears.
				WorkflowDataSource workflowDataSource = context.Items.GetValue<WorkflowDataSource>();
				object obj = workflowDataSource["Type"];
				if (obj != null)
				{
					WorkflowType type = (WorkflowType)obj;
					// Multimedia workflows list only queues of their own media type. A multimedia
					// type that matches none of the four checks gets no queue list at all.
					if (WorkflowTypeHelper.IsMultimediaType(type))
					{
						if (WorkflowTypeHelper.IsEmailType(type))
						{
							dictionary.Add(new QueueCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[3]
							{
								QueueBase.Properties.Reporting.Name,
								QueueBase.Properties.Name.Name,
								QueueBase.Properties.MediaServerRefId.Name
							}, typeof(EmailQueue), EmailQueue.New(), true, new YourSiteExplorer.Controls.Filter(() => false)));
						}
						else if (WorkflowTypeHelper.IsChatType(type))
						{
							dictionary.Add(new QueueCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[3]
							{
								QueueBase.Properties.Reporting.Name,
								QueueBase.Properties.Name.Name,
								QueueBase.Properties.MediaServerRefId.Name
							}, typeof(ChatQueue), ChatQueue.New(), true, new YourSiteExplorer.Controls.Filter(() => false)));
						}
						else if (WorkflowTypeHelper.IsOpenMediaType(type))
						{
							dictionary.Add(new QueueCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[3]
							{
								QueueBase.Properties.Reporting.Name,
								QueueBase.Properties.Name.Name,
								QueueBase.Properties.MediaServerRefId.Name
							}, typeof(OpenMediaQueue), OpenMediaQueue.New(), true, new YourSiteExplorer.Controls.Filter(() => false)));
						}
						else if (WorkflowTypeHelper.IsSMSType(type))
						{
							dictionary.Add(new QueueCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[3]
							{
								QueueBase.Properties.Reporting.Name,
								QueueBase.Properties.Name.Name,
								QueueBase.Properties.MediaServerRefId.Name
							}, typeof(SMSQueue), SMSQueue.New(), true, new YourSiteExplorer.Controls.Filter(() => false)));
						}
					}
					else
					{
						// Non-multimedia workflows list voice queues.
						dictionary.Add(new QueueCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[3]
						{
							QueueBase.Properties.Reporting.Name,
							QueueBase.Properties.Name.Name,
							QueueBase.Properties.MediaServerRefId.Name
						}, typeof(QueueBase), VoiceQueue.New(), true, new YourSiteExplorer.Controls.Filter(() => false)));
					}
					// Queue groups are narrowed to reporting, virtual ones here; the context-free
					// branch below lists every queue group.
					dictionary.Add(new QueueGroupCollection().WhereIsReportingQueueGroup().WhereIsVirtualQueue(), new BrowseDualEntityCollectionDialogMember(new string[2]
					{
						QueueGroup.Properties.Reporting.Name,
						QueueGroup.Properties.Name.Name
					}, typeof(QueueGroup), Entity<QueueGroup>.New()));
				}
				// Only call variables of the four listed types can serve as a queue source.
				dictionary.Add(new CallVariableCollection().WhereIsSpecificTypes(new List<VariableType>
				{
					VariableType.BOOL,
					VariableType.Integer,
					VariableType.String,
					VariableType.VARBINARY
				}), new BrowseDualEntityCollectionDialogMember(new string[1]
				{
					CallVariable.Properties.DisplayName.Name
				}, typeof(CallVariable), CallVariable.New()));
				Guid guid = Guid.Empty;
				// When the current queue condition already has a referenced entity, its ID is
				// passed to the dialog so that entry starts out as the current one.
				if (Condition is ConditionQueue && (Condition as ConditionQueue).QueueEntity is IEntityReference)
				{
					guid = ((IEntityReference)((ConditionQueue)Condition).QueueEntity).Reference;
				}
				BrowseDualEntityCollectionDialog browseDualEntityCollectionDialog = new BrowseDualEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectQueueOrQueueGroupTitle, array, dictionary, guid);
				// The result is compared with the Windows Forms DialogResult, so the browse dialog
				// is a Windows Forms form rather than a WPF window.
				if (browseDualEntityCollectionDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					IEntity selectedRecord = browseDualEntityCollectionDialog.GetSelectedRecord();
					if (selectedRecord is QueueBase)
					{
						return new QueueReference(selectedRecord.ID);
					}
					if (selectedRecord is QueueGroup)
					{
						return new QueueFromGroupReference(selectedRecord.ID);
					}
					if (selectedRecord is CallVariable)
					{
						return new QueueFromVariableReference(selectedRecord.ID);
					}
					return null;
				}
				return null;
			}
			// Without a context the workflow type is unknown, so voice queues, unfiltered queue
			// groups and call variables are offered.
			string[] array2 = new string[3]
			{
				YourSiteExplorer.Properties.Resources.Queue,
				YourSiteExplorer.Properties.Resources.QueueGroup,
				YourSiteExplorer.Properties.Resources.CallVariable
			};
			Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> dictionary2 = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();
			dictionary2.Add(new QueueCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[3]
			{
				QueueBase.Properties.Reporting.Name,
				QueueBase.Properties.Name.Name,
				QueueBase.Properties.MediaServerRefId.Name
			}, typeof(QueueBase), VoiceQueue.New(), true, new YourSiteExplorer.Controls.Filter(() => false)));
			dictionary2.Add(new QueueGroupCollection(), new BrowseDualEntityCollectionDialogMember(new string[2]
			{
				QueueGroup.Properties.Reporting.Name,
				QueueGroup.Properties.Name.Name
			}, typeof(QueueGroup), Entity<QueueGroup>.New()));
			dictionary2.Add(new CallVariableCollection().WhereIsSpecificTypes(new List<VariableType>
			{
				VariableType.BOOL,
				VariableType.Integer,
				VariableType.String,
				VariableType.VARBINARY
			}), new BrowseDualEntityCollectionDialogMember(new string[1]
			{
				CallVariable.Properties.DisplayName.Name
			}, typeof(CallVariable), CallVariable.New()));
			Guid guid2 = Guid.Empty;
			if (Condition is ConditionQueue && (Condition as ConditionQueue).QueueEntity is IEntityReference)
			{
				guid2 = ((IEntityReference)((ConditionQueue)Condition).QueueEntity).Reference;
			}
			BrowseDualEntityCollectionDialog browseDualEntityCollectionDialog2 = new BrowseDualEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectQueueOrQueueGroupTitle, array2, dictionary2, guid2);
			if (browseDualEntityCollectionDialog2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				IEntity selectedRecord2 = browseDualEntityCollectionDialog2.GetSelectedRecord();
				if (selectedRecord2 is QueueBase)
				{
					return new QueueReference(selectedRecord2.ID);
				}
				if (selectedRecord2 is QueueGroup)
				{
					return new QueueFromGroupReference(selectedRecord2.ID);
				}
				if (selectedRecord2 is CallVariable)
				{
					return new QueueFromVariableReference(selectedRecord2.ID);
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Runs whenever Condition changes and rebuilds the type-specific UI in this order:
		/// resource, designer template, testing parameters, testing template, instructions, queue
		/// target, theme, validation. The "Condition" resource is published first so the templates
		/// can reach the new object. A null value collapses the testing and instructions groups,
		/// and ApplyTheme and ValidateCondtion then do nothing.
		/// </summary>
		private static void OnConditionPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			(source as ConditionEditorDialog).Resources["Condition"] = e.NewValue;
			(source as ConditionEditorDialog).Designer.ContentTemplate = (source as ConditionEditorDialog).GetDesignerTemplate(e.NewValue);
			// The test group's visibility is set here and then set again from the testing template
			// below, so the later step decides it. Queue and schedule conditions have both, and
			// variable comparisons have neither.
			ITestParameterSource testingParameters = (source as ConditionEditorDialog).GetTestingParameters(e.NewValue);
			if (testingParameters != null)
			{
				(source as ConditionEditorDialog).GBTesting.Visibility = Visibility.Visible;
				(source as ConditionEditorDialog).TestParameters = testingParameters;
			}
			else
			{
				(source as ConditionEditorDialog).GBTesting.Visibility = Visibility.Collapsed;
			}
			DataTemplate testingTemplate = (source as ConditionEditorDialog).GetTestingTemplate(e.NewValue);
			if (testingTemplate != null)
			{
				(source as ConditionEditorDialog).GBTesting.Visibility = Visibility.Visible;
				(source as ConditionEditorDialog).Testing.ContentTemplate = testingTemplate;
			}
			else
			{
				(source as ConditionEditorDialog).GBTesting.Visibility = Visibility.Collapsed;
			}
			object instructions = (source as ConditionEditorDialog).GetInstructions(e.NewValue);
			// Instructions are shown only when the resource is a non-empty string.
			if (instructions is string && !string.IsNullOrEmpty(instructions as string))
			{
				(source as ConditionEditorDialog).GBInstructions.Visibility = Visibility.Visible;
				(source as ConditionEditorDialog).Instructions.Text = (instructions as string);
			}
			else
			{
				(source as ConditionEditorDialog).GBInstructions.Visibility = Visibility.Collapsed;
			}
			// Copying QueueEntity into ConditionTarget keeps the queue type selector in step with
			// the new condition.
			if (e.NewValue is ConditionQueue)
			{
				(source as ConditionEditorDialog).ConditionTarget = (e.NewValue as ConditionQueue).QueueEntity;
			}
			(source as ConditionEditorDialog).ApplyTheme((source as ConditionEditorDialog).ActiveTheme, (source as ConditionEditorDialog).ThemeContext);
			(source as ConditionEditorDialog).ValidateCondtion(e.NewValue);
		}

		/// <summary>
		/// Sets Add's visibility and the reportable check box from the model property being edited.
		/// When the property is not part of a collection, the check box is read from the parent's
		/// "IsReportable" property. That value is converted with ToString and Convert.ToBoolean, so
		/// it must print as "True" or "False".
		/// </summary>
		private static void OnTargetPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is ModelProperty)
			{
				ModelProperty modelProperty = e.NewValue as ModelProperty;
				if (!modelProperty.IsCollection)
				{
					if (typeof(ConditionBase).IsAssignableFrom(modelProperty.PropertyType))
					{
						(source as ConditionEditorDialog).Add.Visibility = Visibility.Collapsed;
					}
					else if (typeof(Branch).IsAssignableFrom(modelProperty.PropertyType))
					{
						(source as ConditionEditorDialog).Add.Visibility = Visibility.Collapsed;
					}
					else
					{
						(source as ConditionEditorDialog).Add.Visibility = Visibility.Collapsed;
					}
				}
				// For a property inside a collection the check box starts cleared, and the
				// IsReportable of a new branch is taken from it in Add_MouseDown.
				if (modelProperty.Collection == null)
				{
					(source as ConditionEditorDialog).IsReportable.IsChecked = Convert.ToBoolean(modelProperty.Value.Parent.Properties["IsReportable"].Value.ToString());
					(source as ConditionEditorDialog).Add.Visibility = Visibility.Collapsed;
				}
				else
				{
					(source as ConditionEditorDialog).IsReportable.IsChecked = false;
				}
			}
			else
			{
				(source as ConditionEditorDialog).Add.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Creates the variable comparison editor from the workflow's root SequenceActivity type
		/// and an item type. When Target's parent is itself a BranchVariableCompare, the item type
		/// is taken three levels further up the model tree instead.
		/// </summary>
		private void host_LoadVariableCompare(object source, RoutedEventArgs e)
		{
			WindowsFormsHost windowsFormsHost = source as WindowsFormsHost;
			if (Target.Parent.ItemType == typeof(BranchVariableCompare))
			{
				windowsFormsHost.Child = new NDHVariableCompare((Target.Parent.Root.Content.ComputedValue as SequenceActivity).Type, Target.Parent.Parent.Parent.ItemType);
			}
			else
			{
				windowsFormsHost.Child = new NDHVariableCompare((Target.Parent.Root.Content.ComputedValue as SequenceActivity).Type, Target.Parent.ItemType);
			}
			(windowsFormsHost.Child as NDHVariableCompare).PropertyChanged += host_PropertyChanged;
		}

		/// <summary>
		/// Builds the editor for the single-variable template from the first CallVariable in
		/// mCtorParams. First() throws if there is none.
		/// </summary>
		private void host_Loaded(object source, RoutedEventArgs e)
		{
			WindowsFormsHost windowsFormsHost = source as WindowsFormsHost;
			windowsFormsHost.Child = new NDHVariableCompare(mCtorParams.ToList().OfType<CallVariable>().First());
			(windowsFormsHost.Child as NDHVariableCompare).PropertyChanged += host_PropertyChanged;
		}

		/// <summary>
		/// Runs when a hosted editor is attached and hands it the current Condition as its data
		/// source. The queue editor also receives the workflow type from the context, which falls
		/// back to Voice when there is no context or the stored type is not a WorkflowType.
		/// </summary>
		private void host_ChildChanged(object source, ChildChangedEventArgs e)
		{
			WindowsFormsHost windowsFormsHost = source as WindowsFormsHost;
			if (windowsFormsHost.Child is NDHConditionQueue)
			{
				(windowsFormsHost.Child as NDHConditionQueue).WorkflowType = ((Context != null) ? ((Context.Items.GetValue<WorkflowDataSource>()["Type"] as WorkflowType?) ?? WorkflowType.Voice) : WorkflowType.Voice);
				(windowsFormsHost.Child as NDHostBase).DataSource = Condition;
			}
			else if (windowsFormsHost.Child is NDHVariableCompare)
			{
				(windowsFormsHost.Child as NDHostBase).DataSource = Condition;
				// The expression text is seeded from the editor's display value so the name logic
				// in host_PropertyChanged has a value to compare against.
				Expression.Text = (windowsFormsHost.Child as NDHVariableCompare).DisplayValue;
			}
			else
			{
				(windowsFormsHost.Child as NDHostBase).DataSource = Condition;
			}
		}

		/// <summary>
		/// Handles change notifications from the hosted editors. A DataSource change revalidates
		/// the editor's data source. A DisplayValue change refreshes the expression text.
		/// </summary>
		private void host_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "DataSource")
			{
				ValidateCondtion((sender as NDHostBase).DataSource);
			}
			else if (e.PropertyName == "DisplayValue")
			{
				// The name follows the expression while it is empty or still equal to the previous
				// expression. For example, an empty name becomes the new display value, while a
				// name the user typed that differs from the old expression is kept. This
				// comparison must run before Expression.Text is overwritten.
				if (string.IsNullOrEmpty(TextBoxName.Text) || TextBoxName.Text == Expression.Text)
				{
					TextBoxName.Text = (sender as NDHostBase).DisplayValue;
				}
				Expression.Text = (sender as NDHostBase).DisplayValue;
			}
		}

		/// <summary>
		/// Sets Add and OK directly as well as through the bindings made in the constructor.
		/// </summary>
		private static void OnIsValidPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			(source as ConditionEditorDialog).Add.IsEnabled = (bool)e.NewValue;
			(source as ConditionEditorDialog).Ok.IsEnabled = (bool)e.NewValue;
		}

		private static void OnAddValueGeneratorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is Func<ConditionBase, object>)
			{
				(source as ConditionEditorDialog).Add.Visibility = Visibility.Visible;
			}
			else
			{
				(source as ConditionEditorDialog).Add.Visibility = Visibility.Collapsed;
			}
		}

		private static void OnAllowRenamePropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			// Shows or hides the name label and text box together. The callback fires only when
			// the value changes, so the default of false leaves their initial visibility as it is.
			ConditionEditorDialog dialog = source as ConditionEditorDialog;
			if ((bool)e.NewValue)
			{
				dialog.LabelName.Visibility = Visibility.Visible;
				dialog.TextBoxName.Visibility = Visibility.Visible;
			}
			else
			{
				dialog.LabelName.Visibility = Visibility.Collapsed;
				dialog.TextBoxName.Visibility = Visibility.Collapsed;
			}
		}

		private static void OnActiveThemeChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			(source as ConditionEditorDialog).ApplyTheme((source as ConditionEditorDialog).ActiveTheme, (source as ConditionEditorDialog).ThemeContext);
		}

		private static void OnThemeContextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			(source as ConditionEditorDialog).ApplyTheme((source as ConditionEditorDialog).ActiveTheme, (source as ConditionEditorDialog).ThemeContext);
		}

		private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
		}

		/// <summary>
		/// Requires Condition to be a ConditionQueue. With any other condition the cast yields null
		/// and the assignment throws. Setting the target to null makes the queue condition invalid,
		/// because validation requires a QueueEntity.
		/// </summary>
		private static void OnConditionTargetPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			ConditionEditorDialog conditionEditorDialog = sender as ConditionEditorDialog;
			(conditionEditorDialog.Condition as ConditionQueue).QueueEntity = args.NewValue;
			conditionEditorDialog.ValidateCondtion(conditionEditorDialog.Condition);
		}

		private void Cancel_MouseDown(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
			Close();
		}

		private void Ok_MouseDown(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
			Close();
		}

		/// <summary>
		/// Does nothing unless Target is a collection property. Otherwise it wraps the current
		/// condition in the matching branch type and adds it to the parent's "ChildBranches". All
		/// of this happens in one editing scope on Target.Parent, so the addition is applied as a
		/// single edit.
		/// </summary>
		private void Add_MouseDown(object sender, RoutedEventArgs e)
		{
			if (!Target.IsCollection)
			{
				return;
			}
			using (ModelEditingScope modelEditingScope = Target.Parent.BeginEdit())
			{
				BranchCondition branchCondition = null;
				if (Condition is ConditionVariableCompare)
				{
					branchCondition = new BranchVariableCompare
					{
						Condition = (ConditionVariableCompare)Condition,
						DisplayName = ((ConditionVariableCompare)Condition).GetSmartHeaderTitle(null)
					};
				}
				else if (Condition is ConditionQueue)
				{
					branchCondition = new BranchQueue
					{
						Condition = (ConditionQueue)Condition,
						DisplayName = ((ConditionQueue)Condition).GetSmartHeaderTitle()
					};
				}
				else if (Condition is ConditionSchedule)
				{
					branchCondition = new BranchSchedule
					{
						Condition = (ConditionSchedule)Condition,
						DisplayName = Condition.ToString()
					};
				}
				if (branchCondition != null)
				{
					// IsChecked.Value assumes the check box is in a checked or unchecked state,
					// not an indeterminate one.
					branchCondition.IsReportable = IsReportable.IsChecked.Value;
					ModelProperty modelProperty = Target.Parent.Properties["ChildBranches"];
					modelProperty.Collection.Add(branchCondition);
				}
				// The scope is completed before the reset, so the branch keeps the condition
				// instance that was just added.
				modelEditingScope.Complete();
				// Swaps in a fresh condition so further edits in the dialog do not change the
				// branch that was just added.
				ResetCondition();
			}
		}

		/// <summary>
		/// Disposes each hosted Windows Forms control named "VCHost" in the visual tree when the
		/// window closes.
		/// </summary>
		private void OnWindowClosing(object sender, CancelEventArgs e)
		{
			foreach (WindowsFormsHost item in FindVisualChildren<WindowsFormsHost>(this))
			{
				if (item.Name == "VCHost")
				{
					item.Dispose();
				}
			}
		}

		/// <summary>
		/// Replaces Condition with an empty condition of the same kind and carries over the typed
		/// name. Setting null first makes the change callback clear the templates, so the UI is
		/// rebuilt for the new instance. IsValid is then forced to false because the new condition
		/// has no members.
		/// </summary>
		private void ResetCondition()
		{
			string text = TextBoxName.Text;
			if (Condition is ConditionVariableCompare)
			{
				Condition = null;
				Condition = new ConditionVariableCompare(new VariableCompareConditionCollection(), new GuidGroupingContainer(), text);
			}
			else if (Condition is ConditionQueue)
			{
				Condition = null;
				Condition = new ConditionQueue
				{
					ConditionName = text,
					Groupings = new GuidGroupingContainer(),
					QueueConditions = new List<QueueCondition>(),
					Expression = new QueueExpression(string.Empty)
				};
			}
			else if (Condition is ConditionSchedule)
			{
				Condition = null;
				Condition = new ConditionSchedule(text, new List<ConditionScheduleMember>());
			}
			IsValid = false;
		}

		/// <summary>
		/// Evaluates the current condition against the values entered in the testing panel and
		/// shows pass in green or fail in red. Conditions of other types do nothing.
		/// </summary>
		private void RunTest_PreviewMouseDown(object sender, RoutedEventArgs e)
		{
			if (Condition is ConditionQueue)
			{
				QueueExpressionTestParameters queueExpressionTestParameters = new QueueExpressionTestParameters();
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.agents_assigned, TestParameters[eQueueStatType.agents_assigned]);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.calls_in_queue, TestParameters[eQueueStatType.calls_in_queue]);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.calls_on_queue, TestParameters[eQueueStatType.calls_on_queue]);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.calls_on_hold, TestParameters[eQueueStatType.calls_on_hold]);
				// TimeSpan statistics are passed as tick counts; for example, one minute becomes
				// 600,000,000 ticks. available_time and workcode_time are passed as text, and the
				// remaining statistics are passed as entered.
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.calls_waiting, ((TimeSpan)TestParameters[eQueueStatType.calls_waiting]).Ticks);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.calls_waiting_max_sec, ((TimeSpan)TestParameters[eQueueStatType.calls_waiting_max_sec]).Ticks);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.longest_answer_time, ((TimeSpan)TestParameters[eQueueStatType.longest_answer_time]).Ticks);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.longest_waiting_time, ((TimeSpan)TestParameters[eQueueStatType.longest_waiting_time]).Ticks);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.available_time, TestParameters[eQueueStatType.available_time].ToString());
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.bafetimer, TestParameters[eQueueStatType.bafetimer]);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.AGENTS_AVAILABLE, TestParameters[eQueueStatType.AGENTS_AVAILABLE]);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.total_time_available, ((TimeSpan)TestParameters[eQueueStatType.total_time_available]).Ticks);
				queueExpressionTestParameters.AddTestParameter(eQueueStatType.workcode_time, TestParameters[eQueueStatType.workcode_time].ToString());
				// The test expression is built from the condition and trimmed before
				// QueueExpression evaluates it.
				string expression = QueueConditionTest.CreateTestExpression(Condition as ConditionQueue).Trim();
				bool flag = QueueExpression.TestQueueExpression(expression, queueExpressionTestParameters);
				TestResult.Text = (flag ? YourSiteExplorer.Properties.Resources.TestPass : YourSiteExplorer.Properties.Resources.TestFail);
				TestResult.Foreground = (flag ? Brushes.Green : Brushes.Red);
			}
			else if (Condition is ConditionSchedule)
			{
				// The time zone keeps this initial value when there is no Target or no enclosing
				// ScheduleActivity is found.
				TimeZoneRegionWF timeZoneRegionWF = (TimeZoneRegionWF)(-1);
				if (Target != null)
				{
					ModelItem parent = Target.Parent;
					int i = 0;
					// Walks up from Target's parent to the nearest ScheduleActivity. After 21
					// steps upward without finding one it logs an error and gives up, and the
					// check below then leaves the initial time zone in place.
					while (!(parent.GetCurrentValue() is ScheduleActivity))
					{
						parent = parent.Parent;
						i++;
						if (i > 20)
						{
							Logger.Log(Level.Error, "Could not find scheduleActivity");
							break;
						}
					}
					if (i <= 20)
					{
						timeZoneRegionWF = (parent.GetCurrentValue() as ScheduleActivity).TimezoneReason;
					}
				}
				// Combines the date part of "Date" with the hours, minutes and seconds of "Time"
				// as local time, so milliseconds are dropped. For example, a time of 13:45:30.5 is
				// evaluated as 13:45:30 on the chosen day.
				bool flag2 = (Condition as ConditionSchedule).Evaluate(new DateTime(((DateTime)TestParameters["Date"]).Year, ((DateTime)TestParameters["Date"]).Month, ((DateTime)TestParameters["Date"]).Day, ((TimeSpan)TestParameters["Time"]).Hours, ((TimeSpan)TestParameters["Time"]).Minutes, ((TimeSpan)TestParameters["Time"]).Seconds, DateTimeKind.Local), null, "YSE", new Token(string.Empty), null, null, null, timeZoneRegionWF);
				TestResult.Text = (flag2 ? YourSiteExplorer.Properties.Resources.TestPass : YourSiteExplorer.Properties.Resources.TestFail);
				TestResult.Foreground = (flag2 ? Brushes.Green : Brushes.Red);
			}
		}

		public WorkflowTheme ActiveTheme
		{
			get
			{
				return (WorkflowTheme)GetValue(ActiveThemeProperty);
			}
			set
			{
				SetValue(ActiveThemeProperty, value);
			}
		}

		public ThemeContext ThemeContext
		{
			get
			{
				return (ThemeContext)GetValue(ThemeContextProperty);
			}
			set
			{
				SetValue(ThemeContextProperty, value);
			}
		}

		/// <summary>
		/// Does nothing until both a theme and a condition exist. The dialog icon is looked up by
		/// the condition's runtime type, so it is reapplied whenever Condition changes.
		/// </summary>
		public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
		{
			if (theme != null && Condition != null)
			{
				base.Background = theme[ThemeBrush.WindowBrush];
				base.Resources["DialogIcon"] = theme[Condition.GetType()];
				base.Resources["CancelIcon"] = theme[ThemeDrawing.Cancel];
			}
		}

		/// <summary>
		/// Validation does not read the check box; this handler only re-runs it for the current
		/// condition.
		/// </summary>
		private void IsReportable_Checked(object sender, RoutedEventArgs e)
		{
			ValidateCondtion(Condition);
		}

		/// <summary>
		/// Walks the visual tree depth-first and yields every descendant of type T. It also
		/// descends into each match, so nested matches are returned too. A null root yields
		/// nothing.
		/// </summary>
		private IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
		{
			if (depObj != null)
			{
				int count = VisualTreeHelper.GetChildrenCount(depObj);
				for (int i = 0; i < count; i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
					if (child != null && child is T)
					{
						yield return (T)child;
					}
					foreach (T child2 in FindVisualChildren<T>(child))
					{
						yield return child2;
					}
				}
			}
		}

		/// <summary>
		/// Clears the editing context and target property so the dialog no longer holds those model
		/// references.
		/// </summary>
		public void Dispose()
		{
			Context = null;
			Target = null;
		}

		/// <summary>
		/// Index 1 stands for a text target and index 0 for an entity reference. The combo box
		/// starts on whichever kind the current target is, and on 0 when there is no target.
		/// </summary>
		private void QueueType_Loaded(object sender, RoutedEventArgs e)
		{
			ComboBox comboBox = e.Source as ComboBox;
			if (ConditionTarget is string)
			{
				comboBox.SelectedIndex = 1;
			}
			else
			{
				comboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// When the user switches to the other kind of target, the current target is cleared. That
		/// clears the condition's QueueEntity and makes the queue condition invalid until a new
		/// target is chosen.
		/// </summary>
		private void QueueType_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBox comboBox = e.Source as ComboBox;
			if (ConditionTarget is string && comboBox.SelectedIndex != 1)
			{
				ConditionTarget = null;
			}
			else if (ConditionTarget is IEntityReference && comboBox.SelectedIndex != 0)
			{
				ConditionTarget = null;
			}
		}
	}
}
