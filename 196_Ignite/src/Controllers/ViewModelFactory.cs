/*
 * A WPF DependencyObject that lets markup set a view model type name and optional data, then read
 * ViewModel to get the matching instance from ApplicationStateController.
 */
using System.Windows;

namespace Ignite.Controllers
{
    /// <summary>
    /// This class is used to populat the view model framework with the individual
    /// viewmodel and factory threads.
    /// </summary>
    internal class ViewModelFactory : DependencyObject
    {
        #region Dependency Properties
        /// <summary>
        /// Defaults to an empty string, which matches no factory case, so ViewModel is null until a
        /// type name is set.
        /// </summary>
        public static readonly DependencyProperty ViewModelTypeProperty =
            DependencyProperty.Register("ViewModelType", typeof(string), typeof(ViewModelFactory),
                new UIPropertyMetadata(""));

        public string ViewModelType
        {
            get => (string) GetValue(ViewModelTypeProperty);
            set => SetValue(ViewModelTypeProperty, value);
        }

        public static readonly DependencyProperty ViewModelDataProperty =
            DependencyProperty.Register("ViewModelData", typeof(object),
                typeof(ViewModelFactory), new UIPropertyMetadata(null));

        public object ViewModelData
        {
            get => GetValue(ViewModelDataProperty);
            set => SetValue(ViewModelDataProperty, value);
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Evaluated on every read with no change notification; for "FloatingViewModel" each read
        /// creates and tracks a new view model, while "DashboardViewModel" returns the shared one.
        /// </summary>
        public object ViewModel => ApplicationStateController.Instance
            .CreateViewModel(ViewModelType, ViewModelData);
        #endregion

    }
}
