using System;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    /// <summary>
    /// A text box that shows its PlaceHolderText while it is empty and has no focus (written for
    /// this build from its callers, the snapshot and index archive forms, which set the hint as the
    /// box's own Text and test Text against it).
    /// </summary>
    public class PlaceHolderTextBox : TextBox
    {
        public string PlaceHolderText { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            if (!string.IsNullOrEmpty(PlaceHolderText) && Text == PlaceHolderText)
            {
                Text = string.Empty;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
            {
                Text = PlaceHolderText;
            }
            base.OnLeave(e);
        }
    }
}
