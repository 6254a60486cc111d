/*
 * Window whose constructor builds the XAML content and then hands the record id, creation date,
 * search client and grid type to the DirectoryViewModel found in DataContext.
 */
using System;
using System.Windows;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Mi.GridComponent
{
    /// <summary>
    /// Interaction logic for DirectoryView.xaml
    /// </summary>
    public partial class DirectoryView : Window
    {
        public DirectoryView( string recordId, DateTime? dateCreated, IDralelioElasticClient elasticClient, GridType gridType)
        {
            // This must run first, because DataContext is read right after it. If DataContext is
            // not a DirectoryViewModel, each cast yields null and the assignment throws.
            InitializeComponent();
            (DataContext as DirectoryViewModel).RecordId = recordId;
            (DataContext as DirectoryViewModel).DateCreated = dateCreated;
            (DataContext as DirectoryViewModel).ElasticClient = elasticClient;
            (DataContext as DirectoryViewModel).GridType = gridType;
        }
    }
}
