/*
 * WPF window that passes a case's ID, creation date, index controller and Elasticsearch client
 * into its EditNotesViewModel data context, and asks before closing with unsaved note changes.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;
using System.ComponentModel;
using System.Windows;
using WinForms = System.Windows.Forms;

namespace Mi.GridComponent
{
   
    public partial class NotesView : Window
    {
        public NotesView(string caseId, DateTime? dateCreated, ICaseIndexController controller, 
            IDralelioElasticClient elasticClient)
        {
            // Must run before the casts below, which need the DataContext to already be an
            // EditNotesViewModel.
            InitializeComponent();
            ((EditNotesViewModel)this.DataContext).CaseId = caseId;
            ((EditNotesViewModel)this.DataContext).DateCreated = dateCreated;
            ((EditNotesViewModel)this.DataContext).Controller = controller;
            ((EditNotesViewModel)this.DataContext).ElasticClient = elasticClient;
        }

        private void FormUpdateNotes_OnClosing(object sender, CancelEventArgs e)
        {
            // With nothing unsaved, the window closes without a prompt.
            if (!((EditNotesViewModel)this.DataContext).SavePending) return;

            if(System.Windows.Forms.MessageBox.Show("Discard changes in note?", "Edit Notes",
                WinForms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                // Answering No cancels the close, so the edits stay in the window.
                e.Cancel = true;
            }
        }
    }

    
}
