/*
 * A detail form that edits a single ScoringStopTerm, whose only field is its name in textBoxName.
 * LoadState suspends binding and registers the text box binding before base.LoadState runs.
 * ResetState clears the box.
 */
namespace YourSiteExplorer.Pages
{
    using System.Windows.Forms;

    using jaltaRen.Configuration.BusinessObjects;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;


    /// <summary>
    /// Represents the ScoringStopTerm form.
    /// </summary>
    public partial class ScoringStopTermPage : DataPageBase
    {
        public ScoringStopTermPage()
        {
            this.InitializeComponent();
        }

        #region Method Overrides
        
        public override void ResetState()
        {
            base.ResetState();
            this.textBoxName.Text = string.Empty;
        }


        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }


        public override void LoadState()
        {
            BindingSuspended = true;            

            // The label is passed with the text box, and the property name comes from
            // ScoringStopTerm's property metadata.
            AddBoundControl(new BindingInfo(this.textBoxName, ScoringStopTerm.Properties.Name.Name, false, true, this.labelName));

            base.LoadState();
        }
        #endregion

        public jaltaRen.Configuration.BusinessObjects.ScoringStopTerm DataSource
        {
            // The "as" cast gives null when the bound object is not a ScoringStopTerm.
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.ScoringStopTerm; }
        }
    }
}
