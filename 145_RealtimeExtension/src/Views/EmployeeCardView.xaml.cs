/*
 * Code-behind for an employee card control that adds an IsPinnedView dependency property, false by
 * default, for bindings and styles to read. The constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace RealtimeExtension.Views
{
    /// <summary>
    /// Interaction logic for EmployeeCardView.xaml
    /// </summary>
    public partial class EmployeeCardView : UserControl
    {
        public static readonly DependencyProperty IsPinnedViewProperty = DependencyProperty.Register(nameof(IsPinnedView),
           typeof(bool), typeof(EmployeeCardView), new(false));

        public bool IsPinnedView
        {
            get { return (bool)GetValue(IsPinnedViewProperty); }
            set { SetValue(IsPinnedViewProperty, value); }
        }

        public EmployeeCardView()
        {
            InitializeComponent();
        }
    }
}
