using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace jaltaRen.WinForms.Controls
{
    /// <summary>
    /// The editor that RepositoryItemCustomTextEdit registers under "CustomTextEdit": a text edit
    /// whose properties are that repository item, so a count of seconds shows as hh:mm:ss.
    /// </summary>
    public class CustomTextEdit : TextEdit
    {
        static CustomTextEdit()
        {
            RepositoryItemCustomTextEdit.RegisterCustomRepositoryTextEdit();
        }

        public new RepositoryItemCustomTextEdit Properties
        {
            get { return (RepositoryItemCustomTextEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCustomTextEdit();
        }
    }
}
