/*
 * Presents a two-position slider whose position picks one of two bound values, with captions bound
 * through the two labels. When the slider moves, a value of exactly 1 puts RightOptionDataSource
 * into SelectedOption and any other value puts LeftOptionDataSource there, which is then also
 * announced through PropertyChanged. Changing IsChecked rewrites LeftOptionDisplay to the text On
 * or Off through the dependency property callback, so any left caption is replaced whenever
 * IsChecked changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    /// Interaction logic for TwoOptionSliderUserControl.xaml
    /// </summary>
    public partial class TwoOptionSliderUserControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Whether the switch is on,
        /// defaulted to false
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(TwoOptionSliderUserControl),
                new FrameworkPropertyMetadata(false, OnIsCheckedChanged));

        /// <summary>
        /// Raises PropertyChanged only when set through this wrapper; WPF bindings and SetValue
        /// callers bypass it, though OnIsCheckedChanged still runs for them.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set
            {
                SetValue(IsCheckedProperty,value);
                NotifyPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Value selected when the slider is on the left
        /// </summary>
        public static readonly DependencyProperty LeftOptionDataSourceProperty =
            DependencyProperty.Register("LeftOptionDataSource", typeof(object), typeof(TwoOptionSliderUserControl), new PropertyMetadata(null));

        public object LeftOptionDataSource
        {
            get { return GetValue(LeftOptionDataSourceProperty); }
            set { SetValue(LeftOptionDataSourceProperty, value); }
        }

        /// <summary>
        /// Value selected when the slider is on the right
        /// </summary>
        public static readonly DependencyProperty RightOptionDataSourceProperty =
            DependencyProperty.Register("RightOptionDataSource", typeof(object), typeof(TwoOptionSliderUserControl), new PropertyMetadata(null));
        
        public object RightOptionDataSource
        {
            get { return GetValue(RightOptionDataSourceProperty); }
            set { SetValue(RightOptionDataSourceProperty, value); }
        }

        /// <summary>
        /// Caption to display on the left of the slider
        /// </summary>
        public static readonly DependencyProperty LeftOptionDisplayProperty =
            DependencyProperty.Register("LeftOptionDisplay", typeof(object), typeof(TwoOptionSliderUserControl), new PropertyMetadata(null));

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds the On or Off text written by OnIsCheckedChanged once IsChecked changes.
        /// </summary>
        public object LeftOptionDisplay
        {
            get { return GetValue(LeftOptionDisplayProperty); }
            set { SetValue(LeftOptionDisplayProperty, value); }
        }

        /// <summary>
        /// Caption to display on the right of the slider
        /// </summary>
        public static readonly DependencyProperty RightOptionDisplayProperty =
            DependencyProperty.Register("RightOptionDisplay", typeof(string), typeof(TwoOptionSliderUserControl), new PropertyMetadata(null));

        public string RightOptionDisplay
        {
            get { return (string)GetValue(RightOptionDisplayProperty); }
            set { SetValue(RightOptionDisplayProperty, value); }
        }

        /// <summary>
        /// Value of the currently selected option
        /// </summary>
        public static readonly DependencyProperty SelectedOptionProperty =
            DependencyProperty.Register("SelectedOption", typeof(object), typeof(TwoOptionSliderUserControl), new PropertyMetadata(null));

        public object SelectedOption
        {
            get { return GetValue(SelectedOptionProperty); }
            set { SetValue(SelectedOptionProperty, value); }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public TwoOptionSliderUserControl()
        {
            InitializeComponent();
            // Only the two labels get this control as DataContext, so their bindings read the
            // caption properties while other elements keep their inherited context.
            labelleft.DataContext = this;
            labelright.DataContext = this;
        }

        public void NotifyPropertyChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs((string) prop));
        }

        private void SliderOnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The comparison is exact: a value of 1 picks the right option, while 0 or any
            // in-between value such as 0.5 picks the left one.
            SelectedOption = (slider.Value == 1) ? RightOptionDataSource : LeftOptionDataSource;

            // SetValue already updates dependency property bindings; this call also informs
            // INotifyPropertyChanged listeners.
            NotifyPropertyChanged("SelectedOption");
        }

        /// <summary>
        /// Fires only when IsChecked actually changes; true sets the left caption to On and false
        /// sets it to Off, overwriting any caption bound or set there.
        /// </summary>
        static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TwoOptionSliderUserControl) d).LeftOptionDisplay = (((bool) e.NewValue) ? "On" : "Off");
        }
    }
}
