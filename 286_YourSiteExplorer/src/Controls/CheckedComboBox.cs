using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// A drop-down list whose items can each be checked. Its value, as the data pages bind it, is
    /// the indexes of the checked items joined by the first character of ValueSeparator.
    /// </summary>
    public class CheckedComboBox : ComboBox
    {
        private readonly HashSet<int> mChecked = new HashSet<int>();

        public CheckedComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            ValueSeparator = ",";
        }

        public string ValueSeparator { get; set; }

        public void SetItemChecked(int index, bool isChecked)
        {
            if (index < 0 || index >= Items.Count)
                throw new ArgumentOutOfRangeException("index");
            if (isChecked) mChecked.Add(index); else mChecked.Remove(index);
            Text = string.Join(ValueSeparator, mChecked.OrderBy(i => i).Select(i => GetItemText(Items[i])));
        }

        public bool GetItemChecked(int index)
        {
            return mChecked.Contains(index);
        }

        public string GetCheckedItemValues()
        {
            return string.Join(ValueSeparator.Substring(0, 1), mChecked.OrderBy(i => i));
        }

        // Picking an item in the list toggles its check.
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (SelectedIndex >= 0)
                SetItemChecked(SelectedIndex, !mChecked.Contains(SelectedIndex));
            base.OnSelectionChangeCommitted(e);
        }
    }
}
