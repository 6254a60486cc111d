/*
 * Builds the soft phone's account-code context menu as lazily produced ContextMenuItemDefinition
 * items, either as a category tree or as account-code groups followed by the codes that belong to
 * no group. GetAccountCodeMenus stores the phone state and the classification setter in fields
 * that later item building and click handlers read, so those fields must stay set while the menu
 * is in use. In the group layout, each group's child enumerator fills mGroupedAccountCode as it
 * runs, and the ungrouped list is filtered against that shared list. Every account-code row passes
 * through the row-based CreateMenuItemFrom, which drops invalid and system reason codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
using jaltaRen.WinForms.SoftPhone;

namespace jaltaRen.WinForms.SoftPhone
{
    public class AccountCodeMenuItemsHelper: IDisposable
    {
        #region Private Data Members

        /// <summary>
        /// Account-code rows found in a group so far; filled only as group child enumerators are
        /// advanced, and read when the ungrouped codes are filtered.
        /// </summary>
        private List<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow> mGroupedAccountCode;
        private SoftPhoneState mPhoneState;
        /// <summary>
        /// Called with the row's Reporting value when a classification-enabled code is clicked.
        /// </summary>
        private Action<string> mSetClassificationCode;
        /// <summary>
        /// Key of the placeholder item shown when the category layout produces no items.
        /// </summary>
        private const string mNoCategoriesMenuItemKey = "NoCategoriesConfiguredMenuItem";
        #endregion

        #region Public Methods

        public AccountCodeMenuItemsHelper()
        {
            mGroupedAccountCode = new List<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow>();
        }

        /// <summary>
        /// As an iterator, nothing here runs, not even the Clear, until the caller first calls
        /// MoveNext on the returned enumerator; each call rebuilds everything with the new state
        /// and setter.
        /// </summary>
        public IEnumerator<ContextMenuItemDefinition> GetAccountCodeMenus(SoftPhoneState phoneState, Action<string> classificationCodeSetter)
        {
            mGroupedAccountCode.Clear();
            mPhoneState = phoneState;
            mSetClassificationCode = classificationCodeSetter;

            // The enterprise setting picks between the category tree and the group-then-ungrouped
            // layout.
            if (mPhoneState.GetCccDataAdapter().Data.GetEnterprise().DisplayAccountCodesInCategories)
            {
                IEnumerable<ContextMenuItemDefinition> accountCodeMenu = BuildAccountCodeMenus();
                // An empty tree still yields one item, the placeholder with no click handler, so
                // this layout never gives an empty menu.
                if (!accountCodeMenu.Any())
                {
                    accountCodeMenu = new List<ContextMenuItemDefinition>()
                        {
                            new ContextMenuItemDefinition(mNoCategoriesMenuItemKey, MyResources.AccountCodeNoCategoriesMenuItemText, null)
                        };
                }
                foreach (ContextMenuItemDefinition childItem in accountCodeMenu)
                {
                    yield return childItem;
                }
            }
            else
            {
                foreach ( Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeGroupRow aAccountCodeGroupRow in mPhoneState.GetAvailableAccountCodeGroups() )
                {
                    // The key is the group's Pkey as text and the label is "Reporting - Name"; the
                    // children come from a lazy enumerator, so a group's codes are looked up only
                    // when a consumer enumerates it.
                    yield return new ContextMenuItemDefinition(string.Format("{0}", aAccountCodeGroupRow.Pkey), MakeMenuNameFormatting(aAccountCodeGroupRow.Reporting, aAccountCodeGroupRow.Name), null, GetAccountcodesByGroup(aAccountCodeGroupRow.Pkey));
                }

                // Where is lazy and checks mGroupedAccountCode row by row as it is enumerated, so
                // a code is left out only if its group's child enumerator has already run by then.
                IEnumerable<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow> ungroupedAccountCode = mPhoneState.GetAvailableAccountCodes().Where(aRow => !mGroupedAccountCode.Contains(aRow));
                foreach ( Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow childItem in ungroupedAccountCode )
                {
                    ContextMenuItemDefinition createdChildItem = CreateMenuItemFrom(childItem);
                    // Null means the row was invalid or a system reason code, so it gets no menu
                    // entry.
                    if ( createdChildItem != null )
                    {
                        yield return createdChildItem;
                    }
                }
            }
        }

        /// <summary>
        /// Only drops the references; click handlers built earlier read these fields when invoked,
        /// not when built.
        /// </summary>
        public void Dispose()
        {
            mPhoneState = null;
            mSetClassificationCode = null;
        }
        #endregion Public Methods

        #region Internal methods

        /// <summary>
        /// For example, Reporting "100" and Name "Sales" give "100 - Sales".
        /// </summary>
        internal static string MakeMenuNameFormatting( string sReporting, string sName )
        {
            return string.Format( "{0} - {1}", sReporting, sName );
        }
        #endregion Internal methods

        #region Private methods

        private IEnumerator<ContextMenuItemDefinition> GetAccountcodesByGroup(Guid GroupPKey)
        {
            List<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow> AccountCodeInThisGroup = new List<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow>();
            EnterpriseDataHelper enterpriseData = mPhoneState.GetEnterpriseData();


            // Selects the member rows whose group foreign key equals GroupPKey through a filter
            // expression of the form "Column = 'guid'"; a null or empty result makes this
            // enumerator yield nothing.
            Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeGroupMembersRow[] accountCodeIDsForGroup = enterpriseData.Data.tblConfig_AccountCodeGroupMembers.Select(
                 String.Format("{0} = '{1}'", enterpriseData.Data.tblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn, GroupPKey))
                as Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeGroupMembersRow[];

            if (accountCodeIDsForGroup != null && accountCodeIDsForGroup.Length > 0)
            {

                foreach (var childItem in accountCodeIDsForGroup)
                {
                    Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow accountCodeRow = enterpriseData.Data.tblConfig_AccountCode.FindByPkey(((Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeGroupMembersRow)childItem).FKAccountCode);

                    // add the ones we need to the group tracker
                    if ( !mGroupedAccountCode.Contains( accountCodeRow ) )
                    {
                        // The Contains check keeps a code once in the tracker even when it sits in
                        // several groups, while it is still listed under each of those groups.
                        mGroupedAccountCode.Add( accountCodeRow );
                    }
                    AccountCodeInThisGroup.Add(accountCodeRow);
                }

                // sort the lists
                mGroupedAccountCode.Sort(new Comparison<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow>(mPhoneState.compareAcctCodeRows));
                // Both lists are ordered with the phone state's account-code comparison, so the
                // entries inside a group follow that order.
                AccountCodeInThisGroup.Sort(new Comparison<Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow>(mPhoneState.compareAcctCodeRows));

                foreach (Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow childItem in AccountCodeInThisGroup)
                {
                    ContextMenuItemDefinition createdChildItem = CreateMenuItemFrom(childItem);
                    if ( createdChildItem != null )
                    {
                        yield return createdChildItem;
                    }
                }
            }
        }

        private IEnumerable<ContextMenuItemDefinition> BuildAccountCodeMenus()
        {
            // Hands the loaded account codes to the factory with two builders: one for category
            // nodes together with their built children, and one for single codes.
            return AccountCodeCategoryFactory.BuildUnrootTree<ContextMenuItemDefinition>(
                new AccountCodeCollection().Load(),
                CreateMenuItemFrom,
                CreateMenuItemFrom);
        }

        private ContextMenuItemDefinition CreateMenuItemFrom(AccountCodeCategory aCategory,
            IEnumerable<ContextMenuItemDefinition> aChildItems)
        {
            // The key is Path and Name joined with no separator; there is no click handler, since
            // a category only opens its children.
            return new ContextMenuItemDefinition(
                aCategory.Path + aCategory.Name,
                aCategory.Name,
                null,
                aChildItems.GetEnumerator());
        }

        private ContextMenuItemDefinition CreateMenuItemFrom(AccountCode aAccountCode)
        {
            // Maps the category model's code back to its configuration row by ID, so both layouts
            // share the row-based builder.
            return CreateMenuItemFrom(mPhoneState.GetCccDataAdapter().Data.tblConfig_AccountCode.FindByPkey(aAccountCode.ID));
        }

        private ContextMenuItemDefinition CreateMenuItemFrom(Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow aAccountCodeRow)
        {
            AccountCode menuitem = AccountCode.GetByID(aAccountCodeRow.Pkey);
            menuitem.Validate();

			// Validate runs first so that IsValid reflects this code; codes that fail return null,
			// which the group paths skip.
			if ( ( !menuitem.IsValid ) ||
				menuitem.IsSystemReasonCode()  )
			{
                return null;
			}
            // Both handlers pass the row's Reporting value; the flag only picks whether the
            // classification setter or the device controller receives it.
            return new ContextMenuItemDefinition(
              aAccountCodeRow.Pkey.ToString(),
                string.Format("{0} - {1}", aAccountCodeRow.Reporting, aAccountCodeRow.Name),
                // Note: Granted the below `if` does look a little silly, however it's done that way
                // so that the system doesn't need to evaluate the value of isClassificationCode
                //   every time a user wants to select this account code.
                aAccountCodeRow.IsClassificationCodeEnabled
                    ? new EventHandler( ( aSender, aArgs ) => mSetClassificationCode.Invoke( aAccountCodeRow.Reporting ) )
                    : new EventHandler( ( aSender, aArgs ) => mPhoneState.DeviceState.Controller.PerformSetAccountCode( aAccountCodeRow.Reporting ) ));
            }
		#endregion Private methods
    }
}
