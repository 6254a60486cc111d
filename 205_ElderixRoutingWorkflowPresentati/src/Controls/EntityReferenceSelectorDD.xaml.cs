/*
 * Implements a drop-down selector for entity references in the workflow designer. A toggle button
 * opens a popup, and whatever wrapper ends up in SelectedItem is mirrored into SelectedValue and
 * shown in the display area. EntityReferenceWrapper holds one reference plus an editing context,
 * and computes its display name and icon on demand through an EntityReferenceConverter bound to
 * that same context. The toggle and popup are kept in step: checking the toggle opens the popup,
 * and closing the popup unchecks the toggle.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.ComponentModel;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Activity = System.Activities.Activity;

namespace Elderix.Routing.Workflow.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for EntityReferenceSelectorDD.xaml
    /// </summary>
    public partial class EntityReferenceSelectorDD : UserControl
    {
        public static DependencyProperty ModelItemProperty = DependencyProperty.Register("ModelItem", typeof(ModelItemAdapter), typeof(EntityReferenceSelectorDD),
            new PropertyMetadata(OnContextPropertyChanged));
        public static DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(IEntityReference), typeof(EntityReferenceSelectorDD),
            new PropertyMetadata(OnSelectedValueChanged)
        );

        /// <summary>
        /// SelectedItem is the driving property: its change handler writes SelectedValue, so
        /// callers normally set a wrapper here rather than setting SelectedValue directly.
        /// </summary>
        public static DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(EntityReferenceWrapper), typeof(EntityReferenceSelectorDD),
            new PropertyMetadata(OnSelectedItemChanged)
        );

        public static DependencyProperty SourceCollectionsProperty = DependencyProperty.Register("SourceCollections", typeof(ObservableCollection<IEntityCollection>), typeof(EntityReferenceSelectorDD),
            new PropertyMetadata(OnSourceCollectionsChanged)
        );

        public ModelItemAdapter ModelItem { get { return (ModelItemAdapter)GetValue(ModelItemProperty); } set { SetValue(ModelItemProperty, value); } }

        public EntityReferenceWrapper SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as EntityReferenceWrapper; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IEntityReference SelectedValue { get { return GetValue(SelectedValueProperty) as IEntityReference; } set { SetValue(SelectedValueProperty, value); } }
        public ObservableCollection<IEntityCollection> SourceCollections { get { return GetValue(SourceCollectionsProperty) as ObservableCollection<IEntityCollection>; } set { SetValue(SourceCollectionsProperty, value); } } 

        public EntityReferenceSelectorDD()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because Popup is only created there; this lets
            // the popup being dismissed by an outside click reset the toggle.
            Popup.Closed += new EventHandler(Popup_Closed);
        }

        void Popup_Closed(object sender, EventArgs e)
        {
            // Tests "not false" so both a checked (true) and an indeterminate (null) toggle are
            // reset, and the setter is skipped when the toggle is already unchecked.
            if (Root.IsChecked != false)
                Root.IsChecked = false;
        }

        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var propAdapter = args.NewValue as ModelItemAdapter;
            if (args.NewValue is ModelItemAdapter)
            {
                var context = propAdapter.ModelItem.GetEditingContext();
            }
        }

        private static void OnSourceCollectionsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as EntityReferenceSelectorDD;
            // A null or non-wrapper value clears SelectedValue, so SelectedValue is non-null only
            // while a wrapper is selected.
            if (e.NewValue is EntityReferenceWrapper)
                selector.SelectedValue = (e.NewValue as EntityReferenceWrapper).DataSource;
            else
                selector.SelectedValue = null;

            // The wrapper object itself becomes the content, so its ItemName and ItemIcon are what
            // the display template can bind to.
            selector.SelectionDisplay.Content = e.NewValue;
        }

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        #region Direct Controls Events

        private void Root_Checked_1(object sender, RoutedEventArgs e)
        {
            // A null IsChecked counts as false, so an indeterminate toggle keeps the popup closed.
            Popup.IsOpen = Root.IsChecked.GetValueOrDefault();
        }

        #endregion

        private void Popup_Closed_1(object sender, EventArgs e)
        {
            // Unlike Popup_Closed, this only resets a toggle that is exactly true, and leaves an
            // indeterminate one alone.
            if (Root.IsChecked == true)
                Root.IsChecked = false;
        }
    }

    /// <summary>
    /// Wraps one entity reference for display, resolving its name and icon through a converter that
    /// shares the wrapper's editing context.
    /// </summary>
    public class EntityReferenceWrapper : INotifyPropertyChanged
    {
        private EditingContext mContext;
        private IEntityReference mDataSource;

        private EntityReferenceConverter converter;

        public IEntityReference DataSource { 
            get { return mDataSource; } 
            set 
            { 
                mDataSource = value;
                // ItemIcon and ItemName are computed from DataSource, so they are announced
                // together with it for bound views to re-read all three.
                NotifyPropertyChanged("DataSource");
                NotifyPropertyChanged("ItemIcon");
                NotifyPropertyChanged("ItemName");
            } 
        }
        /// <summary>
        /// The converter in this file returns null for an ImageSource target, so this yields null
        /// unless a subclass overrides it.
        /// </summary>
        public virtual ImageSource ItemIcon { get { return converter.Convert(this.DataSource, typeof(ImageSource), null, null) as ImageSource; } }
        /// <summary>
        /// Resolves the name through the converter in the editing context; null when DataSource
        /// is null.
        /// </summary>
        public virtual string ItemName { get { return converter.Convert(this.DataSource, typeof(string), null, null) as string; } }

        public EntityReferenceWrapper(EditingContext context)
        {
            this.mContext = context;
            // The converter is built once, so the context given here is the one used for every
            // later name lookup.
            converter = new EntityReferenceConverter() { Context = context };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
    }

    /// <summary>
    /// Turns an entity reference into display values; only the string conversion does real work, by
    /// resolving the reference against Context.
    /// </summary>
    public class EntityReferenceConverter : System.Windows.Data.IValueConverter
    {
        public EditingContext Context { get; set; }

        public EntityReferenceConverter()
            : base()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is IEntityReference)
            {
                if (targetType == typeof(ImageSource))
                {
                    return null;
                }

                if(targetType == typeof(string)){
                    //we get the workflow record 
                    IEntity obj = (value as IEntityReference).ResolveToEntity(Context);
                    // An unresolvable reference shows the literal text "NULL" instead of an empty
                    // name, so it stays visible in the UI.
                    if (obj == null)
                        return "NULL";
                    return obj.Name;
                }
                // Any target type other than string or ImageSource produces null.
                return null;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion runs one way only; a two-way binding that pushes a value back through it
            // will throw.
            throw new NotImplementedException();
        }
    }
}
