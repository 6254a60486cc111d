/*
 * A button that carries a NavDirection value and raises change notification for it. The button is
 * its own DataContext, so bindings in its markup that have no explicit source resolve against this
 * instance.
 */
using RealtimeExtension.Models;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RealtimeExtension.Controls
{
    /// <summary>
    /// Interaction logic for NavButton.xaml
    /// </summary>
    public partial class NavButton : Button, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties
        // Define the NavDirection property.
        private NavigateDirection _NavDirection;
        /// <summary>
        /// Every assignment raises PropertyChanged, even when the value does not change.
        /// </summary>
        public NavigateDirection NavDirection { get => _NavDirection; set { this._NavDirection = value; OnPropertyChanged("NavDirection"); } }
        #endregion

        public NavButton()
        {
            this.DataContext = this;
            InitializeComponent();
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
