/*
 * Builds the list of account codes for the signed-in employee, optionally grouped under category
 * or group branches, for a sidebar popover, and sends the chosen code to the realtime server
 * against the ACD conversation in context. The constructor registers the view model as a host
 * observer, creates the Apply, Clear and Cancel actions, and assigns Extension.ExecuteOnThreadPool
 * a delegate that builds AccountCodeItems. Each built node reports sidebar selection through
 * PropertyChanged, which AccountCode_OnPropertyChanged turns into SelectedItem; that in turn
 * enables or disables Apply. Apply sends the code, sets a custom background on the feature's
 * set-account-code action and starts a two-second timer that clears it again, with mTimer shared
 * between callers and the timer callback under mTimerLock.
 */
namespace AgentControlExtension.ViewModels;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using System.Windows.Media;
using AgentControlExtension.Models;
using AgentControlExtension.Properties;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Models;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Csla.Core;
using Extension = global::AgentControlExtension.Extension;


internal class AccountCodesViewModel : ViewModelBase, IEnterpriseStatusObserver, ISidebarPopoverContent
{
    /// <summary>
    /// Returned by the GetAutoUpdatePropertyNames override; TimeInState is the only entry.
    /// </summary>
    private static readonly List<string> mAutoUpdatePropertyNames =
    [
        nameof (TimeInState)
    ];
    private List<IContentAction> mActions;
    private readonly IExtensionHost mExtensionHost;
    private readonly IRealtimeServer mRealtimeServer;
    private AccountCodeContext mSelectedItem;
    private IEnumerable<AccountCodeContext> mAccountCodeItems;
    private ICommand mApplyCode;
    /// <summary>
    /// Subscription of the latest two-second timer that clears the action background; read and
    /// written only inside mTimerLock, and each Apply disposes the previous one before sending.
    /// </summary>
    private IDisposable mTimer;
    private readonly object mTimerLock = new object();

    public event Action<ISidebarPopoverContent> DismissPopoverContent;

    public Ignite.Extensibility.Extensions.IFeature Feature
    {
        get { return Extension.Instance.Feature; }
    }

    public IEmployeeAssistant EmployeeAssistant { get; private set; }

    public AccountCodeContext OriginalAccountCode { get; protected set; }

    public bool AllowMultipleSelection
    {
        get { return false; }
    }

    public ICollectionView ContentView { get; private set; }

    public string SelectedItemTitle
    {
        get
        {
            // SelectedItem is typed as object, so the cast yields null for anything else and the
            // title becomes empty.
            var selectedItem = SelectedItem as AccountCodeContext;
            return selectedItem == null ? string.Empty : selectedItem.Caption;
        }
    }

    public TimeSpan TimeInState
    {
        get
        {
            return EmployeeAssistant == null ? TimeSpan.Zero : EmployeeAssistant.EmployeeStateDuration;
        }
    }

    public object Items
    {
        get { return AccountCodeItems; }
    }

    public string Title { get; set; }

    public Geometry Glyph { get; set; }

    public IContentAction ApplyAction { get; private set; }

    public IContentAction ClearAction { get; private set; }

    public IContentAction CancelAction { get; private set; }

    public string PopoverInformation
    {
        get; set;
    }

    public bool ContentHasChanged
    {
        get { return false; }
    }

    public object SelectedItem
    {
        get
        {
            return mSelectedItem;
        }
        set
        {
            // Values that are not AccountCodeContext are stored as null through the cast.
            SetPropertyValue(value as AccountCodeContext, ref mSelectedItem, nameof(SelectedItem), nameof(SelectedItemTitle));
            if (ApplyAction != null)
            {
                // Apply is enabled only while the selection differs from OriginalAccountCode.
                ApplyAction.Enabled = mSelectedItem != OriginalAccountCode;
            }
        }
    }

    public List<IContentAction> Actions
    {
        // Created lazily with only ClearAction, which the constructor makes invisible; Apply and
        // Cancel are exposed through their own properties.
        get { return mActions ?? (mActions = new List<IContentAction> { ClearAction }); }
    }

    public Guid AgentId { get; set; }

    public bool IsHelpRequestPopOver { get { return false; } }

    public bool IsAccountsCodePopOver { get { return true; } }

    public IEnumerable<AccountCodeContext> AccountCodeItems
    {
        get => mAccountCodeItems;
        set
        {
         SetPropertyValue(value, ref mAccountCodeItems, nameof(AccountCodeItems), nameof(Items));
        }
    }

    public IConfigProvider ConfigProvider { get; private set; }

    public IObservableCollection<AccountCode> EmployeeAccountCodes
    {
        get
        {
            if (EmployeeAssistant == null)
            {
                return null;
            }
            return EmployeeAssistant.AccountCodes;
        }
    }

    public ICommand ApplyCode
    {
        get { return mApplyCode ?? (mApplyCode = new DelegateCommand(ApplyAccountCode)); }
    }

    public AccountCodesViewModel(IExtensionHost extensionHost, IEmployeeAssistant employeeAssistant)
        : base(false)
    {
        mExtensionHost = extensionHost;
        this.EmployeeAssistant = employeeAssistant;
        // Both services come from the Extension singleton's host rather than from the
        // extensionHost argument.
        ConfigProvider = Extension.Instance.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>(null);
        mRealtimeServer = Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>(null);

        mExtensionHost.AddObserver (observer: this );

        ApplyAction = new AgentCommandItem(ActionName.Apply, ExecutePopoverAction) { Title = Resources.Apply };
        ClearAction = new AgentCommandItem(ActionName.Clear, ExecutePopoverAction) { Visible = false };
        CancelAction = new AgentCommandItem(ActionName.Cancel, ExecutePopoverAction) { Title = Resources.Cancel };

        // At this point SelectedItem and OriginalAccountCode are both null, so Apply starts
        // disabled.
        ApplyAction.Enabled = this.SelectedItem != OriginalAccountCode;
        OnPropertyChanged (propertyName: nameof (SelectedItemTitle));

        Extension.ExecuteOnThreadPool = () =>
        {
            // Drops nulls, which CreateAccountCodeContext returns for invalid or system reason
            // codes, keeping leaves with a non-empty Identifier and branches with at least one
            // child.
            AccountCodeItems = BuildAccountCodes().Where(predicate: item => (item != null) && ((!item.Identifier.IsNullOrEmpty()) || (item.SubAccountCodeItems != null && item.SubAccountCodeItems.Any ())));
        };
    }

    private IEnumerable<AccountCodeContext> BuildAccountCodes()
    {
        try
        {
            // Without config, enterprise or employee codes the method falls through to an empty
            // list.
            if (ConfigProvider != null && ConfigProvider.GetEnterprise () != null && EmployeeAccountCodes != null)
            {
                // The overloaded CreateAccountCodeContext method group resolves per delegate type:
                // category or group overloads for branches, the AccountCode overload for leaves;
                // only the non-category branch pulls account code groups from config.
                return ConfigProvider.GetEnterprise().DisplayAccountCodesInCategories 
                    ? AccountCodeCategoryFactory.BuildUnrootTree (accountCodes: GetEmployeeAccountCodes (), branchCreator: this.CreateAccountCodeContext, leafCreator: this.CreateAccountCodeContext) 
                    : AccountCodeCategoryFactory.BuildUnrootTree (accountCodeGroups: ConfigProvider.GetAccountCodeGroups ().ToSafeList (), accountCodes: GetEmployeeAccountCodes (), branchCreator: this.CreateAccountCodeContext, leafCreator: this.CreateAccountCodeContext);
            }
        }
        catch (Exception exception)
        {
            // Only the exception message is logged; the caller then gets the empty list below.
            Logger.Log (obj: this, eventLevel: Level.Error, messageFormat: "Unable to load account codes: {0}", messageParams: [exception.Message]);
        }

        return new List<AccountCodeContext>();
    }

    public override List<string> GetAutoUpdatePropertyNames()
    {
        return mAutoUpdatePropertyNames;
    }


    /// <summary>
    /// Bound via ApplyCode; does nothing when no item is selected.
    /// </summary>
    public void ApplyAccountCode()
    {
        if (SelectedItem != null)
        {
            Apply();
        }
    }

    /// <summary>
    /// Selects and applies in one step; null or non-AccountCodeContext data is ignored.
    /// </summary>
    public void SelectItem(object itemData)
    {
        if (itemData != null && itemData is AccountCodeContext context)
        {
            SelectedItem = itemData;
            Apply ();
        }
    }

    public void Remove()
    {

    }

    /// <summary>
    /// Clears the selection and asks the host to close the popover without sending anything.
    /// </summary>
    public void Cancel()
    {
        SelectedItem = null;
        DismissPopoverContent?.Invoke (obj: this);
    }

    #region IEnterpriseStatusObserver Methods
    void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, Ignite.Extensibility.Services.IAuthenticationDetails credentials)
    {
    }

    void IEnterpriseStatusObserver.OnApplicationPreSignOut()
    {
    }

    void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, Ignite.Extensibility.Services.IAuthenticationDetails credentials)
    {
    }

    void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
    {
    }

    void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
    {
    }

    void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
    {
        // Later reads of EmployeeAccountCodes, TimeInState and Apply use the new assistant; the
        // already built AccountCodeItems stay as they are.
        this.EmployeeAssistant = assistant;
    }
    #endregion IEnterpriseStatusObserver Methods

    protected override void OnDispose()
    {
        base.OnDispose();
        // Unregisters from the host so the disposed instance stops receiving enterprise status
        // calls.
        mExtensionHost.RemoveObserver (observer: this);
        this.SelectedItem = null;
    }

    private IEnumerable<AccountCode> GetEmployeeAccountCodes()
    {
        // Example: a voice conversation on a voice media server returns every code; a chat
        // conversation, or no conversation, returns only codes with IsClassificationCodeEnabled
        // false.
        var conversation = EmployeeAssistant.AcdConversationInContext;
        if (conversation != null && conversation.MediaServerType.IsVoiceServer() && conversation.ConversationType == ConversationType.Voice)
        {
            return EmployeeAccountCodes.ToSafeList();
        }
        else
        {
            return EmployeeAccountCodes.ToSafeList().Where(x => !x.IsClassificationCodeEnabled);
        }
    }

    private AccountCodeContext CreateAccountCodeContext (AccountCodeCategory category, IEnumerable<AccountCodeContext> childItems)
    {
        // Branch nodes carry no AccountCode, only children; subscribing lets a sidebar click on
        // any node reach AccountCode_OnPropertyChanged.
        var accountCodeContext = new AccountCodeContext (caption: category.Name, accountCode: null, subAccountCodeItems: childItems);
        accountCodeContext.PropertyChanged += this.AccountCode_OnPropertyChanged;
        return accountCodeContext;
    }

    private AccountCodeContext CreateAccountCodeContext (AccountCodeGroup accountCodeGroup, IEnumerable<AccountCodeContext> aChildItems)
    {
        var accountCodeContext = new AccountCodeContext (caption: accountCodeGroup.Name, accountCode: null, subAccountCodeItems: aChildItems);
        accountCodeContext.PropertyChanged += this.AccountCode_OnPropertyChanged;
        return accountCodeContext;
    }

    private void AccountCode_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any change of IsSelectedInSideBar, selecting or deselecting, first clears the selection.
        if (e.PropertyName.Equals (value: nameof(AccountCodeContext.IsSelectedInSideBar)))
        {
            this.SelectedItem = null;
            var accountCodeContext = sender as AccountCodeContext;
            // Only leaves (SubAccountCodeItems null) become selected, so clicking a branch leaves
            // nothing selected; Apply dereferences item.AccountCode and depends on this.
            if (accountCodeContext != null && accountCodeContext.SubAccountCodeItems == null)
            {
                this.SelectedItem = accountCodeContext;
            }
        }
    }

    private AccountCodeContext CreateAccountCodeContext(AccountCode accountCode)
    {
        // Validate runs before IsValid is read; invalid or system reason codes yield null.
        accountCode.Validate();

        if (!accountCode.IsValid || accountCode.IsSystemReasonCode())
        {
            return null;
        }

        // Caption example: Reporting "101" and Name "Sales" give "101 - Sales".
        var value = new AccountCodeContext($"{accountCode.Reporting} - {accountCode.Name}", accountCode, null);
        value.PropertyChanged += this.AccountCode_OnPropertyChanged;
        return value;
    }

    private void ExecutePopoverAction(IContentAction action)
    {
        // Any other key, such as Clear, does nothing here.
        if (action.Key == ActionName.Apply)
        {
            Apply();
        }
        else if (action.Key == ActionName.Cancel)
        {
            Cancel();
        }
    }

    private void Apply()
    {
        AccountCodeContext item = this.SelectedItem as AccountCodeContext;

        // Without a conversation the method logs and returns without dismissing the popover.
        if (EmployeeAssistant.AcdConversationInContext == null)
        {
            Logger.Log(this, Level.Error, "ACD conversation in context is null. Conversation is not selected");
            return;
        }

        if (item != null)
        {
            // Disposing the earlier timer here means its callback no longer runs, so a new send
            // starts with a fresh two-second highlight.
            lock (mTimerLock)
            {
                if (this.mTimer != null)
                { 
                    this.mTimer.Dispose();
                    this.mTimer = null;
                }
            }

            try
            {
                // The code's own flag chooses between the classification-code and account-code
                // calls; both send its ID.
                if (item.AccountCode.IsClassificationCodeEnabled)
                {
                    mRealtimeServer.EnterClassificationCode(EmployeeAssistant.AcdConversationInContext, item.AccountCode.ID);
                }
                else
                {
                    mRealtimeServer.EnterAccountCode(EmployeeAssistant.AcdConversationInContext, item.AccountCode.ID);
                }

                Feature agentControlFeature = (Feature) this.Feature;
                agentControlFeature.SetAccountCodeAction.ShowCustomBackground = true;
                IDisposable timer = null;
                // timer is declared before Subscribe so the callback captures the variable;
                // comparing it with mTimer lets only the latest timer clear the background.
                timer = Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe (t =>
                {
                    lock (mTimerLock)
                    {
                        if (this.mTimer != timer)
                        {
                            return;
                        }
                        agentControlFeature.SetAccountCodeAction.ShowCustomBackground = false;
                        this.mTimer.Dispose();
                        this.mTimer = null;
                    }
                });
                lock (mTimerLock)
                {
                    this.mTimer = timer;
                }
            }
            catch (Exception exception)
            {
                // A failed send is logged and the popover is still dismissed below.
                Logger.Log(this, Level.Error, exception.Message);
            }

        }

        // Also runs when nothing is selected, closing the popover without a send.
        DismissPopoverContent?.Invoke(this);
    }
}
