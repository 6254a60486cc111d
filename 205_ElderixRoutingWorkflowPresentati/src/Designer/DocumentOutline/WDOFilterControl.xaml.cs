/*
 * Turns the text typed into the filter box into a predicate over outline nodes. Each edit raises a
 * Filter change notification so that a bound outline can query it again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline
{
    /// <summary>
    /// Interaction logic for WDOFilterControl.xaml
    /// </summary>
    public partial class WDOFilterControl : UserControl, INotifyPropertyChanged
    {
        #region Properties
        public string BasicFilter
        {
            get { return m_BasicFilter; }
            // Notifies "Filter" rather than "BasicFilter", because Filter is the value derived
            // from this text.
            set { m_BasicFilter = value; NotifyPropertyChanged("Filter"); }
        }
        private string m_BasicFilter = string.Empty;

        public Func<ModelObjectWrapper, bool> Filter
        {
            get
            {
                // Empty text gives null, which the node Filter methods treat as no filtering.
                // Otherwise matching is a case-sensitive prefix test on ItemName, so "Seq" matches
                // "Sequence1" but not "sequence".
                if (BasicFilter != string.Empty)
                {
                    return amiw => amiw.ItemName.StartsWith(BasicFilter);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion



        #region Constructor
        public WDOFilterControl()
        {
            InitializeComponent();
            txtFilter.TextChanged += new TextChangedEventHandler(txtFilter_TextChanged);
        }

        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasicFilter = txtFilter.Text;
        }
        #endregion



        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion
    }
}
