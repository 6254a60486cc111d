/*
 * A WPF user control that exposes a bool IsChecked dependency property, false by default, for
 * binding; its CLR setter also raises PropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    /// Interaction logic for SliderUserControl.xaml
    /// </summary>
    public partial class SliderUserControl : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(SliderUserControl), new FrameworkPropertyMetadata { DefaultValue = false });

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set
            {
                SetValue(IsCheckedProperty, value);
                // Bindings and styles write the dependency property through SetValue and bypass
                // this setter, so this notification fires only when code assigns IsChecked
                // directly.
                NotifyPropertyChanged("IsChecked");
            }
        }

        public SliderUserControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
