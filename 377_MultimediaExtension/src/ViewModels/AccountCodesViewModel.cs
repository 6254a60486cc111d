using Csla.Core;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using pFConfiguration = jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using MultimediaExtension.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using Ignite.Extensibility.UI;

namespace MultimediaExtension.ViewModels
{
    /// <summary>
    /// View model for the account and classification code list of one media view, and for the brief
    /// custom background shown after a code is entered.
    /// </summary>
    public class AccountCodesViewModel : ViewModelBase
    {
        /// <summary>
        /// Pending two-second timer that turns the custom background off again; null when none is
        /// running.
        /// </summary>
        private IDisposable mTimer;
        private readonly object mTimerLock = new object();

        public IConfigProvider ConfigProvider { get; private set; }
        public IRealtimeServer RealTimeServer { get; private set; }
        public IEmployeeAssistant EmployeeAssistant { get; private set; }
        public MediaViewModel HostViewModel { get; private set; }

        public IObservableCollection<AccountCode> AccountCodes
        {
            get { return EmployeeAssistant == null ? null : EmployeeAssistant.AccountCodes; }
        }

        IEnumerable<AccountCodeContext> mAccountCodeItems;
        public IEnumerable<AccountCodeContext> AccountCodeItems
        {
            get { return mAccountCodeItems; }
            set
            {
                mAccountCodeItems = value;
                OnPropertyChanged("AccountCodeItems");
            }
        }
        public AccountCodesViewModel(MediaViewModel mediaViewModel, Ignite.Extensibility.Extensions.IExtension extension)
            : base(false)
        {
            HostViewModel = mediaViewModel;
            EmployeeAssistant = extension.EmployeeAssistant;
            ConfigProvider = extension.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>(null);
            RealTimeServer = extension.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>(null);
            // Built on the thread pool; null entries from invalid or system reason codes are
            // dropped, and so are leaves without a reporting identifier, but categories or groups
            // with children stay.
            Extension.ExecuteOnThreadPool = () =>
            {
                AccountCodeItems = BuildAccountCodes()
                    // If a code does not have a reporting code, do not display it (unless it has subchildren)
                    .Where(item => item != null && (!item.Identifier.IsNullOrEmpty() || (item.SubAccountCodeItems != null && item.SubAccountCodeItems.Any())));
            };

            // Subscribed only when the model raises change notifications; OnDispose removes the
            // same handler, so both must test the same cast.
            var iNotifyProperty = HostViewModel.Model as INotifyPropertyChanged;
            if (iNotifyProperty != null)
            {
                iNotifyProperty.PropertyChanged += NotifyingModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// On a voice conversation that reaches the in-work state the list is rebuilt from
        /// classification codes only, replacing the list built in the constructor.
        /// </summary>
        private void NotifyingModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // If media state (agent state) is In Work, and if the media is a voice media (either in inbound or internal voice), user can enter classification code
            // Re-render the account codes list if the conversation is an inbound voice and is already in the Media State In Work
            if ((e.PropertyName == "MediaState") 
                && HostViewModel.Model.MediaServerType.IsVoiceServer() 
                && HostViewModel.Model.ConversationState == Ignite.Extensibility.UI.UniversalResources.MediaMetaState.Intrawork)
            {
                Extension.ExecuteOnThreadPool = () =>
                {
                    AccountCodeItems = BuildClassificationCodesForVoiceInWorkTimer()
                    // If a code does not have a reporting code, do not display it (unless it has subchildren)
                    .Where(item => item != null && (!item.Identifier.IsNullOrEmpty() || (item.SubAccountCodeItems != null && item.SubAccountCodeItems.Any())));
                };
            }
        }

        protected override void OnDispose()
        {
            var iNotifyProperty = HostViewModel.Model as INotifyPropertyChanged;
            if (iNotifyProperty != null)
            {
                iNotifyProperty.PropertyChanged -= NotifyingModelOnPropertyChanged;
            }
            // Cleared after unsubscribing, since the unsubscribe step still reads
            // HostViewModel.Model.
            HostViewModel = null;
            base.OnDispose();
        }

        /// <summary>
        /// Called when the <see cref="ViewModelBase" /> should be persisted
        /// </summary>
        /// <returns>List of PropertyNames used for persisting</returns>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// Returns an empty list, never null, when configuration, enterprise or codes are missing
        /// or building throws, so the Where filter in the callers always has a sequence.
        /// </summary>
        IEnumerable<AccountCodeContext> BuildAccountCodes()
        {
            try
            {
                if (ConfigProvider != null && ConfigProvider.GetEnterprise() != null && AccountCodes != null)
                {                    
                    // The enterprise setting picks the tree shape: code categories, or the
                    // configured account code groups as parents.
                    return ConfigProvider.GetEnterprise().DisplayAccountCodesInCategories
                        ? pFConfiguration.AccountCodeCategoryFactory.BuildUnrootTree(
                            GetEmployeeAccountCodes(),
                            (category, childItems) => CreateAccountCodeContext(category, childItems),
                            account => CreateAccountCodeContext(account))
                        : pFConfiguration.AccountCodeCategoryFactory.BuildUnrootTree(ConfigProvider.GetAccountCodeGroups().ToSafeList(), GetEmployeeAccountCodes(),
                            (group, childItems) => CreateAccountCodeContext(group, childItems),
                            account => CreateAccountCodeContext(account));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "Unable to load account codes: {0}", ex.Message);
            }
            return new List<AccountCodeContext>();
        }

        /// <summary>
        /// Same tree building as BuildAccountCodes, but limited to codes with classification
        /// enabled and independent of conversation direction.
        /// </summary>
        IEnumerable<AccountCodeContext> BuildClassificationCodesForVoiceInWorkTimer()
        {
            try
            {
                if (ConfigProvider != null && ConfigProvider.GetEnterprise() != null && AccountCodes != null)
                {
                    return ConfigProvider.GetEnterprise().DisplayAccountCodesInCategories
                        ? pFConfiguration.AccountCodeCategoryFactory.BuildUnrootTree(
                            AccountCodes.ToSafeList().Where(x => x.IsClassificationCodeEnabled),
                            (category, childItems) => CreateAccountCodeContext(category, childItems),
                            account => CreateAccountCodeContext(account))
                        : pFConfiguration.AccountCodeCategoryFactory.BuildUnrootTree(ConfigProvider.GetAccountCodeGroups().ToSafeList(), AccountCodes.ToSafeList().Where(x => x.IsClassificationCodeEnabled),
                            (group, childItems) => CreateAccountCodeContext(group, childItems),
                            account => CreateAccountCodeContext(account));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "Unable to load classification codes: {0}", ex.Message);
            }

            return new List<AccountCodeContext>();
        }

        /// <summary>
        /// All account codes will be applicable to be entered *unless* the agent is on an inbound voice conversation.
        /// </summary>
        IEnumerable<AccountCode> GetEmployeeAccountCodes()
        {
            // For non-voice (email, chat etc.), 
            // return all account codes that are not classification codes
            if (!HostViewModel.Model.MediaServerType.IsVoiceServer())
            {
                // Non-voice media never offer classification codes.
                return AccountCodes.ToSafeList().Where(x => !x.IsClassificationCodeEnabled);
            }

            // For voice conversations, user can only enter account codes if the conversation is not Inbound
            if (!EmployeeAssistant.AcdConversations.Query(x => x.Any(conv =>
                    conv.ConversationId == HostViewModel.Model.ConversationId &&
                    conv.ConversationType == ConversationType.Inbound)))
            {
                // Voice conversations not found as inbound ACD conversations for this conversation
                // ID also exclude classification codes.
                return AccountCodes.ToSafeList().Where(x => !x.IsClassificationCodeEnabled);
            }

            // Inbound voice conversations can use all codes, classification codes included
            return AccountCodes.ToSafeList();
        }

        #region UI Methods

        public void EnterAccountCode(AccountCodeContext accountCodeContext)
        {
            if (accountCodeContext == null)
            {
                return;
            }

            // Do not process code that is already selected
            if (accountCodeContext.IsSelected)
	        {
		        return;
	        }

            // If there's a timer for normal media background color for account codes dialog, dispose it first
            lock (mTimerLock)
            {
                if (mTimer != null)
                {
                    mTimer.Dispose();
                    mTimer = null;
                }
            }

            // Only allow voice conversation to select an code
            var acdConversation = HostViewModel.Model.Source as AcdConversation;
            if (acdConversation != null)
            {
                // Handle classification codes
                if (accountCodeContext.AccountCode.IsClassificationCodeEnabled)
                {
                    RealTimeServer.EnterClassificationCode(acdConversation, accountCodeContext.AccountCode.ID);
                }
                else 
                {
                    RealTimeServer.EnterAccountCode(acdConversation, accountCodeContext.AccountCode.ID);    
                }

                // The code stays selected after entry until it is removed.
                accountCodeContext.IsSelected = true;
            }

            // after user selected an account code (or classification code) after the conversation left Inbound or after EnterDigits for an inbound voice, 
            // briefly switch the multimedia to speaking background
            try
            {
                // The agent control feature is reached by reflection; any missing method or
                // property throws and only a warning is logged, while the code entry above has
                // already happened.
                var pFAgentControlFeature = System.Windows.Application.Current.GetType().GetMethod("GetAgentControlFeature").Invoke(System.Windows.Application.Current, null);
                var setAccountCodeAction = pFAgentControlFeature.GetType().GetProperty("SetAccountCodeAction").GetValue(pFAgentControlFeature);
                setAccountCodeAction.GetType().GetProperty("ShowCustomBackground").SetValue(setAccountCodeAction, true);

                // after two seconds, show normal media background
                IDisposable timer = null;
                lock (mTimerLock)
                {
                    mTimer = timer = Observable.Timer(TimeSpan.FromSeconds(2))
                       .Subscribe(t =>
                       {
                           setAccountCodeAction.GetType().GetProperty("ShowCustomBackground").SetValue(setAccountCodeAction, false);
                           // The timer disposes itself after firing, leaving mTimer null for the next
                           // entry, unless a later entry has already replaced it.
                           lock (mTimerLock)
                           {
                               if (mTimer == timer)
                               {
                                   mTimer.Dispose();
                                   mTimer = null;
                               }
                           }
                       });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "Error showing custom background in account codes multimedia view: {0}", ex);
            }
        }

        public void RemoveAccountCode(AccountCodeContext accountCodeContext)
        {
            if (accountCodeContext == null)
            {
                return;
            }

            // Only allow voice conversation to remove an code
            if (HostViewModel.Model.Source is AcdConversation)
            {
                accountCodeContext.IsSelected = false;
            }
        }

        #endregion UI Methods

        #region Helpers
        /// <summary>
        /// Returns null for invalid or system reason codes; callers filter these nulls out.
        /// </summary>
        private static AccountCodeContext CreateAccountCodeContext(jaltaRen.Configuration.BusinessObjects.AccountCode accountCode)
        {
            accountCode.Validate();
            if (!accountCode.IsValid || accountCode.IsSystemReasonCode())
            {
                return null;
            }

            // Display text is the reporting value then the name, e.g. "12 - Sales".
            return new AccountCodeContext(String.Format("{0} - {1}", accountCode.Reporting, accountCode.Name), accountCode, null);
        }

        /// <summary>
        /// Categories and groups carry no account code, only a name and child items.
        /// </summary>
        private static AccountCodeContext CreateAccountCodeContext(jaltaRen.Configuration.BusinessObjects.AccountCodeCategories.AccountCodeCategory category, IEnumerable<AccountCodeContext> childItems)
        {
            return new AccountCodeContext(category.Name, null, childItems);
        }

        private static AccountCodeContext CreateAccountCodeContext(AccountCodeGroup accountCodeGroup, IEnumerable<AccountCodeContext> aChildItems)
        {
            return new AccountCodeContext(accountCodeGroup.Name, null, aChildItems);
        }
        #endregion
    }
}
