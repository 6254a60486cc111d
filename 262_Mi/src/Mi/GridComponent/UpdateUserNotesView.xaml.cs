/*
 * A WPF window for editing a case's user notes. It passes the case id, creation date and three
 * Elasticsearch-related services to its EditUserNotesViewModel, then confirms with the user before
 * closing while a save is pending.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Mi.GridComponent
{
    /// <summary>
    /// Interaction logic for UpdateUserNotesView.xaml
    /// </summary>
    public partial class UserNotesView : Window
    {
        public UserNotesView(string caseId, DateTime? dateCreated, ICaseIndexController caseIndexController, IPopularityIndexController popularityIndexController, IDralelioElasticClient elasticClient)
        {
            // Must come first so the DataContext exists; each cast below throws if it is not an
            // EditUserNotesViewModel.
            InitializeComponent();
            ((EditUserNotesViewModel)DataContext).CaseId = caseId;
            ((EditUserNotesViewModel)DataContext).DateCreated = dateCreated;
            ((EditUserNotesViewModel)DataContext).CaseIndexController = caseIndexController;
            ((EditUserNotesViewModel)DataContext).PopularityIndexController = popularityIndexController;
            ((EditUserNotesViewModel)DataContext).ElasticClient = elasticClient;
        }

        private void FormUpdateUserNotes_OnClosing(object sender, CancelEventArgs e)
        {
            // When nothing is pending, the window closes without a prompt.
            if (!((EditUserNotesViewModel)DataContext).SavePending) return;
            if (System.Windows.Forms.MessageBox.Show("Discard changes in user note?", "Edit User Notes", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                // Answering No cancels the close, so the window stays open with its pending edit;
                // Yes lets the close proceed.
                e.Cancel = true;
            }
        }
    }
}
