/*
 * Code-behind for a card control that adds an IsPinnedView dependency property, false by default,
 * for bindings and styles to read. The constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace RealtimeExtension.Views
{
    /// <summary>
    /// Interaction logic for CardView.xaml
    /// </summary>
    public partial class CardView : UserControl
    {
        /// <summary>
        /// Registered with CardView as owner, so it is separate from EmployeeCardView's property of
        /// the same name.
        /// </summary>
        public static readonly DependencyProperty IsPinnedViewProperty = DependencyProperty.Register(nameof(IsPinnedView),
           typeof(bool), typeof(CardView), new(false));

        public bool IsPinnedView
        {
            get { return (bool)GetValue(IsPinnedViewProperty); }
            set { SetValue(IsPinnedViewProperty, value); }
        }



        public CardView()
        {
            InitializeComponent();
        }
    }
}
