/*
 * Code-behind for a window that edits a case's agents. The constructor hands the case id, creation
 * date, index controller and search client to the view model held in DataContext. On closing, the
 * window asks before it discards unsaved edits.
 */
using System;
using System.ComponentModel;
using System.Windows;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Nest;
using System.Windows.Controls;
using jaltaRen.MCC.Server.Common.Models;
using System.Windows.Forms;
namespace Mi.GridComponent
{
  /// <summary>
  /// Interaction logic for AgentsView.xaml
  /// </summary>
  public partial class AgentsView : Window
  {
    public AgentsView(string caseId, DateTime? dateCreated, ICaseIndexController controller, IDralelioElasticClient elasticClient)
    {
      // The casts below assume DataContext is already an EditAgentsViewModel once this call
      // returns; any other type throws InvalidCastException.
      this.InitializeComponent();

      ((EditAgentsViewModel)DataContext).CaseId = caseId;
      ((EditAgentsViewModel)DataContext).DateCreated = dateCreated;
      ((EditAgentsViewModel)DataContext).ElasticClient = elasticClient;
      ((EditAgentsViewModel)DataContext).Controller = controller;
    }

    private void FormUpdateAgents_OnClosing(object sender, CancelEventArgs e)
    {
      if (((EditAgentsViewModel)DataContext).SavePending == false) return;

      var result = System.Windows.Forms.MessageBox.Show("Discard changes in Agent?", "Edit Agents", MessageBoxButtons.YesNo);

      // Answering No cancels the close; Yes lets the window close and the pending edits are lost.
      if (result == System.Windows.Forms.DialogResult.No) e.Cancel = true;
    }
  }
}
