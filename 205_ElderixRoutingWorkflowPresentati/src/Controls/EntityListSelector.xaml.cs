/*
 * A user control that exposes a bindable DataSource, an observable collection of IEntity items. It
 * also has a helper that creates a GridViewColumn for a reflected property.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Presentation.Controls
{
    public partial class EntityListSelector : UserControl
    {
        #region Fields

        /// <summary>
        /// The registered change callback is OnDataSourceChanged, which takes no action on the
        /// control.
        /// </summary>
        public static DependencyProperty DataSourceProperty =
            DependencyProperty.Register(
                "DataSource",
                typeof(ObservableCollection<IEntity>),
                typeof(EntityListSelector),
                new PropertyMetadata(OnDataSourceChanged));

        #region DataSource Property

        public ObservableCollection<IEntity> DataSource
        {
            get { return GetValue(DataSourceProperty) as ObservableCollection<IEntity>; }
            set { SetValue(DataSourceProperty, value); }
        }

        #endregion

        #endregion

        #region Constructors

        public EntityListSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private static GridViewColumn GenerateColumn(PropertyInfo property)
        {
            // The property argument is not read; the returned column has default settings.
            GridViewColumn column = new GridViewColumn();
            return column;
        }

        public static void OnDataSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args) { }
        #endregion
    }
}
