/*
 * Holds one sort choice: a title, a list of option strings, the selected option and a direction. A
 * parenthesised Resources.None entry stands for no sort; the constructor puts it first in the list
 * if absent and selects it, and ClearOption returns to it. EnableSortDirection and IsClear are
 * derived from the selection, so the SelectedOption setter raises change notices for them as well.
 */
using System.Collections.Generic;
using Ignite.Extensibility.UI;

namespace MultimediaExtension.ViewModels
{
    using MultimediaExtension.Properties;
    public class AdvancedSortOptionViewModel : ViewModelBase
    {
        private bool mIsAscending;
        private string mSelectedOption;

        /// <summary>
        /// Matched by string value, so a list that already holds this exact text keeps its own
        /// entry and gets no duplicate.
        /// </summary>
        private readonly string mClearOptionValue = "(" + Resources.None + ")";

        public string Title { get; private set; }
        public List<string> Options { get; private set; }

        public bool IsAscending
        {
            get { return mIsAscending; }
            set
            {
                SetPropertyValue(value, ref mIsAscending, new[] { "IsAscending" });
            }
        }

        public string SelectedOption
        {
            get { return mSelectedOption; }
            set
            {
                SetPropertyValue(value, ref mSelectedOption, new[] { "SelectedOption", "EnableSortDirection", "IsClear" });
            }
        }

        public bool EnableSortDirection
        {
            get { return SelectedOption != mClearOptionValue; }
        }

        public bool IsClear
        {
            get { return SelectedOption == mClearOptionValue; }
        }

        internal AdvancedSortOptionViewModel(string title, List<string> options)
            : base(false)
        {
            Title = title;
            Options = options;
            IsAscending = true;

            // make sure there is a (none) option so that the sort options can be cleared            
            if (!Options.Contains(mClearOptionValue))
            {
                // Inserts into the caller's list itself, since Options refers to the same list
                // passed in.
                Options.Insert(0, mClearOptionValue);
            }

            SelectedOption = mClearOptionValue;
        }

        internal void ClearOption()
        {
            SelectedOption = mClearOptionValue;
            IsAscending = true;
        }

        internal bool IsDifferentFrom(bool isAscending, string selectedOption)
        {
            // True when either value differs, e.g. stored (true, "A") against (false, "A") gives
            // true.
            return IsAscending != isAscending || SelectedOption != selectedOption;
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
    }
}
