/*
 * Wraps an AccountCode in a display node with a caption, two selection flags and optional child
 * nodes, so contexts nest into a tree. The caption, account code and children are fixed by the
 * constructor through private setters, while both selection flags stay writable. Identifier is
 * derived from the account code's ID on each read, and ToString shows the caption.
 */
using Ignite.Extensibility.Models;
using jaltaRen.Configuration.BusinessObjects;
using System.Collections.Generic;

namespace MultimediaExtension.Models
{
    public class AccountCodeContext : ImplNotifyPropertyChanged
    {
        private string mCaption;
        private IEnumerable<AccountCodeContext> mSubAccountCodeItems;
        /// <summary>
        /// The two selection flags are independent; nothing in this class keeps them in step.
        /// </summary>
        private bool mIsSelected;
        private bool mIsSelectedInSideBar;

        public AccountCode AccountCode { get; private set; }

        public string Caption
        {
            get
            {
                return mCaption;
            }
            private set
            {
                SetPropertyValue(value, ref mCaption, nameof(Caption));
            }
        }

        public string Identifier
        {
            get
            {
                // A context without an account code yields an empty string rather than null or an
                // exception.
                if (AccountCode == null)
                    return "";

                // The ID's own text form is returned, so an ID of 42 gives "42".
                return AccountCode.ID.ToString();
            }
        }

        public bool IsSelected
        {
            get { return mIsSelected; }
            set { SetPropertyValue(value, ref mIsSelected, nameof(IsSelected)); }
        }

        public bool IsSelectedInSideBar
        {
            get { return mIsSelectedInSideBar; }
            set { SetPropertyValue(value, ref mIsSelectedInSideBar, nameof(IsSelectedInSideBar)); }
        }

        public IEnumerable<AccountCodeContext> SubAccountCodeItems
        {
            get
            {
                return mSubAccountCodeItems;
            }
            private set
            {
                SetPropertyValue(value, ref mSubAccountCodeItems, nameof(SubAccountCodeItems));
            }
        }

        /// <summary>
        /// Children default to null, so a leaf's SubAccountCodeItems is null rather than empty and
        /// callers walking the tree must check for null.
        /// </summary>
        public AccountCodeContext(string caption, AccountCode accountCode, IEnumerable<AccountCodeContext> subAccountCodeItems = null)
        {
            Caption = caption;
            AccountCode = accountCode;
            SubAccountCodeItems = subAccountCodeItems;
        }

        /// <summary>
        /// Returns the caption as given, which is null if the constructor received null.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }
}
