/*
 * Code-behind for the media type editing window. It hands the case id, creation date, controller
 * and Elasticsearch client to the view model serving as its DataContext, and asks before closing
 * with unsaved changes.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;
using System.Windows;

namespace Mi.GridComponent
{
    /// <summary>
    /// Interaction logic for MediaTypesView.xaml
    /// </summary>
    public partial class MediaTypesView : Window
    {
        #region Constructors

        public MediaTypesView(string caseId, DateTime? dateCreated, ICaseIndexController controller, IDralelioElasticClient elasticClient)
        {
            // DataContext must be an EditMediaTypesViewModel once InitializeComponent returns;
            // otherwise the as casts yield null and the assignments throw.
            InitializeComponent();
            (DataContext as EditMediaTypesViewModel).CaseId = caseId;
            (DataContext as EditMediaTypesViewModel).DateCreated = dateCreated;
            (DataContext as EditMediaTypesViewModel).ElasticClient = elasticClient;
            (DataContext as EditMediaTypesViewModel).Controller = controller;
        }

        #endregion

        private void FormUpdateMediaTypes_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing goes ahead unless SavePending is set and the user answers No.
            if (((EditMediaTypesViewModel)DataContext).SavePending)
            {
                if (System.Windows.Forms.MessageBox.Show("Discard changes in MediaType?", "Edit MediaTypes", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
