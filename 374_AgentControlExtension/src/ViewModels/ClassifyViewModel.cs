/*
 * View model behind a sidebar popover where an agent picks an account code from a tree and applies
 * it as the classification code of their active voice conversation. The constructor registers the
 * instance as an enterprise status observer, wires the Apply, Clear and Cancel actions, and hands
 * Extension.ExecuteOnThreadPool a delegate that fills AccountCodeItems from BuildAccountCodes.
 * Every tree node is built with AccountCode_OnPropertyChanged attached, so marking a leaf selected
 * in the sidebar becomes SelectedItem. Apply sends that code to the realtime server and then
 * raises DismissPopoverContent; OnDispose removes the observer registration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using AgentControlExtension.Models;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Models;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
namespace AgentControlExtension.ViewModels
{
	internal class ClassifyViewModel : ViewModelBase, IEnterpriseStatusObserver, ISidebarPopoverContent, IContentLabelModel, IDisposable
	{
		//implements IEnterpriseStatusObserver, ISidebarPopoverContent

		private static readonly List<string> mAutoUpdatePropertyNames = new List<string> { "TimeInState" };
		private List<IContentAction> mActions;
		private readonly IExtensionHost mExtensionHost;
		private readonly IRealtimeServer mRealtimeServer;
		private AccountCodeContext mSelectedItem;
		private IEnumerable<AccountCodeContext> mAccountCodeItems;
		private ICommand mApplyCode;
		public event Action<ISidebarPopoverContent> DismissPopoverContent;

		public IFeature Feature => Extension.Instance.Feature;
		public IEmployeeAssistant EmployeeAssistant { get; private set; }
		public AccountCodeContext OriginalAccountCode { get; protected set; }
		public IEnumerable<AccountCodeContext> AccountCodeItems
		{
			get => mAccountCodeItems;
			// Items exposes the same collection, so listeners bound to either name are notified.
			set => SetPropertyValue(value, ref mAccountCodeItems, "AccountCodeItems", "Items");
		}

		public string SelectedItemTitle
		{
			get
			{
				if (SelectedItem is AccountCodeContext accountCodeItem)
				{
					return accountCodeItem.Caption;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Zero until an employee assistant is present.
		/// </summary>
		public TimeSpan TimeInState
		{
			get
			{
				if (EmployeeAssistant == null)
				{
					return TimeSpan.Zero;
				}
				return EmployeeAssistant.EmployeeStateDuration;
			}
		}

		public object Items => AccountCodeItems;
		public string Title { get; set; }
		public Geometry Glyph { get; set; }
		public IContentAction ApplyAction { get; private set; }
		public IContentAction ClearAction { get; private set; }
		public IContentAction CancelAction { get; private set; }
		public string PopoverInformation { get; set; }

		public bool ContentHasChanged => false;

		

		public object SelectedItem
		{
			get
			{
				return mSelectedItem;
			}
			set
			{
				// Any value that is not an AccountCodeContext is stored as null, and
				// SelectedItemTitle is notified with it.
				SetPropertyValue(value as AccountCodeContext, ref mSelectedItem, "SelectedItem", "SelectedItemTitle");
				if (ApplyAction != null)
				{
					// Apply is re-enabled or disabled on every selection change, depending on
					// whether the selection differs from OriginalAccountCode.
					ApplyAction.Enabled = mSelectedItem != OriginalAccountCode;
				}
			}
		}

		/// <summary>
		/// Built lazily and holds only ClearAction, which is created hidden; Apply and Cancel are
		/// exposed through their own properties.
		/// </summary>
		public List<IContentAction> Actions => mActions ?? (mActions = new List<IContentAction> { ClearAction });

		public Guid AgentId { get; set; }
		public bool IsHelpRequestPopOver => false;
		public bool IsAccountsCodePopOver => true;

		/// <summary>
		/// Null while no employee assistant is set, which makes BuildAccountCodes return an empty
		/// list.
		/// </summary>
		public IObservableCollection<AccountCode> EmployeeAccountCodes => EmployeeAssistant?.AccountCodes;
		public Ignite.Extensibility.Enterprise.IConfigProvider ConfigProvider { get;private set; }

		public ClassifyViewModel(IExtensionHost extensionHost, IEmployeeAssistant employeeAssistant)
            : base(false)
        {
			mExtensionHost = extensionHost;
			EmployeeAssistant = employeeAssistant;
			// Both services come from the shared Extension.Instance host, not from the
			// extensionHost argument.
			ConfigProvider = Extension.Instance.ExtensionHost.ServerDataFactory.Encapsulate<Ignite.Extensibility.Enterprise.IConfigProvider>();
			mRealtimeServer = Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>();
			mExtensionHost.AddObserver(this);
			ApplyAction = new AgentCommandItem(ActionName.Apply, ExecutePopoverAction)
			{
				Title = Properties.Resources.Apply
			};
			ClearAction = new AgentCommandItem(ActionName.Clear, ExecutePopoverAction)
			{
				Visible = false
			};
			CancelAction = new AgentCommandItem(ActionName.Cancel, ExecutePopoverAction)
			{
				Title = Properties.Resources.Cancel
			};
			// Neither SelectedItem nor OriginalAccountCode has been assigned yet; the SelectedItem
			// setter recomputes this later.
			ApplyAction.Enabled = SelectedItem != OriginalAccountCode;
			Extension.ExecuteOnThreadPool = (Action)delegate
			{

				// Nodes that CreateAccountCodeContext rejected arrive as null and are dropped, as
				// are nodes with no Identifier and no children. The Where is deferred, so it runs
				// again each time AccountCodeItems is enumerated.
				AccountCodeItems = from item in BuildAccountCodes()
								   where item != null && (!item.Identifier.IsNullOrEmpty() || (item.SubAccountCodeItems != null && item.SubAccountCodeItems.Any()))
								   select item;
			};
			OnPropertyChanged("SelectedItemTitle");
		}

		

		private IEnumerable<AccountCodeContext> BuildAccountCodes()
		{
            try
            {
				// If the config provider, its enterprise or the employee's codes are missing, the
				// method falls through to an empty list.
				if (ConfigProvider != null && ConfigProvider.GetEnterprise() != null && EmployeeAccountCodes != null)
				{
					// Only codes with classification enabled are offered.
					var aItems = EmployeeAccountCodes.ToSafeList().Where(x => x.IsClassificationCodeEnabled);
					// With the enterprise flag set, the tree is built from the codes alone;
					// otherwise the configured account code groups are also passed. The
					// CreateAccountCodeContext method group serves as both node factories, and
					// overload resolution picks the leaf and branch variants.
					if (ConfigProvider.GetEnterprise().DisplayAccountCodesInCategories)
					{
						return AccountCodeCategoryFactory.BuildUnrootTree(aItems, CreateAccountCodeContext, CreateAccountCodeContext);
					}
					else
					{
						return AccountCodeCategoryFactory.BuildUnrootTree(ConfigProvider.GetAccountCodeGroups().ToSafeList(),
							aItems, CreateAccountCodeContext, CreateAccountCodeContext);
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are logged and the caller gets an empty list instead of an exception.
				Logger.Log(this, Level.Error, "Unable to load account codes: {0}", ex.Message);
			}

			return new List<AccountCodeContext>();
		}

		public override List<string> GetAutoUpdatePropertyNames()
		{
			return mAutoUpdatePropertyNames;
		}

		/// <summary>
		/// Does nothing when nothing is selected.
		/// </summary>
		public void ApplyAccountCode()
		{
			if (SelectedItem != null)
			{
				Apply();
			}
		}

		/// <summary>
		/// Selecting through this entry point applies the code immediately.
		/// </summary>
		public void SelectItem(object itemData)
		{
			if (itemData != null && itemData is AccountCodeContext)
			{
				SelectedItem = itemData;
				Apply();
			}
		}

		public void Remove()
		{
		}

		/// <summary>
		/// Clearing the selection also disables Apply again through the setter before the popover
		/// is dismissed.
		/// </summary>
		public void Cancel()
		{
			SelectedItem = null;
			if (DismissPopoverContent != null)
			{
				DismissPopoverContent(this);
			}
		}

		public ICommand ApplyCode
		{
			get
			{
				// Created once on first access and reused.
				return mApplyCode ?? (mApplyCode = new DelegateCommand(ApplyAccountCode));
			}
		}

		void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
		{
		}

		void IEnterpriseStatusObserver.OnApplicationPreSignOut()
		{
		}

		void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
		{
		}

		void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
		{
			// Only the employee assistant is replaced; AccountCodeItems is not rebuilt here.
			EmployeeAssistant = assistant;
		}

		void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
		{
		}

		void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
		{
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			// Unregisters from the host, then clears the selection.
			mExtensionHost.RemoveObserver(this);
			SelectedItem = null;
		}

		

		private AccountCodeContext CreateAccountCodeContext(AccountCodeCategory category, IEnumerable<AccountCodeContext> childItems)
		{
            // Branch nodes carry no AccountCode, only a caption and their children.
            var accountCodeContext = new AccountCodeContext(category.Name, null, childItems);
			accountCodeContext.PropertyChanged += AccountCode_OnPropertyChanged;
			return accountCodeContext;
		}

		private AccountCodeContext CreateAccountCodeContext(AccountCodeGroup accountCodeGroup, IEnumerable<AccountCodeContext> aChildItems)
		{
			AccountCodeContext accountCodeContext = new AccountCodeContext(accountCodeGroup.Name, null, aChildItems);
			accountCodeContext.PropertyChanged += AccountCode_OnPropertyChanged;
			return accountCodeContext;
		}
		private void AccountCode_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The selection is first cleared, then set only when the sender is a leaf (no
			// SubAccountCodeItems), so choosing a category leaves nothing selected.
			if(e.PropertyName.Equals("IsSelectedInSideBar"))
            {
				SelectedItem = null;
				AccountCodeContext accountCode = (sender as AccountCodeContext);
                if (accountCode!=null && accountCode.SubAccountCodeItems ==null)
                {
					SelectedItem = accountCode;
				}

			}
			
		}

		private AccountCodeContext CreateAccountCodeContext(AccountCode accountCode)
		{
			// Validate runs before IsValid is read; invalid or system reason codes yield null,
			// which the constructor's filter removes.
			accountCode.Validate();
			if (!accountCode.IsValid || accountCode.IsSystemReasonCode())
			{
				return null;
			}
			// For example, Reporting "100" and Name "Break" give the caption "100 - Break".
			AccountCodeContext accountCodeContext = new AccountCodeContext($"{accountCode.Reporting} - {accountCode.Name}", accountCode, null);
			accountCodeContext.PropertyChanged += AccountCode_OnPropertyChanged;
			return accountCodeContext;
		}
		private void ExecutePopoverAction(IContentAction action)
		{
			// No branch handles ActionName.Clear, so that action does nothing here.
			if (action.Key == ActionName.Apply)
			{
				this.Apply();
			}
			else if (action.Key == ActionName.Cancel)
			{
				this.Cancel();
			}
		}

		private void Apply()
		{
			AccountCodeContext ctxt = SelectedItem as AccountCodeContext;
			if (ctxt != null)
			{
				try
				{
					AccountCode accountCode = ctxt.AccountCode;
					// Uses the first voice-server conversation in the Active state; if there is
					// none, nothing is sent. A missing assistant or a branch node without an
					// AccountCode throws here and is only logged.
					AcdConversation conversation = EmployeeAssistant.AcdConversations.Query<AcdConversation>(x => x.FirstOrDefault(y => y.MediaServerType.IsVoiceServer()&& y.ConversationState == jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Active));
                    if (conversation!=null)
                    {
						mRealtimeServer.EnterClassificationCode(conversation, accountCode.ID);

					}

				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, ex.Message);
				}
			}
			// The popover is dismissed whether or not a code was sent.
			if (DismissPopoverContent != null)
			{
				DismissPopoverContent(this);
			}
		}



	}
}
