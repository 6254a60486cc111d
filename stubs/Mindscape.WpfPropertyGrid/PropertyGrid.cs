// Stand-in for the Mindscape WPF property grid: a WPF control that lists the properties of its
// SelectedObject (one Node a property, read through the object's type descriptor) in a two-column
// list (name, value), grouped and sorted through its BindingView, and edits each value with the
// template of the first editor in Editors that can edit the node, else in a text box.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Mindscape.WpfPropertyGrid
{
    /// <summary>One property of the selected object.</summary>
    public class Node : INotifyPropertyChanged
    {
        public Node(object source, PropertyDescriptor property)
        {
            Source = source;
            Property = property;
            PropertyInfo = source == null ? null : source.GetType().GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Source { get; private set; }
        public PropertyDescriptor Property { get; private set; }
        public PropertyInfo PropertyInfo { get; private set; }
        public string Name { get { return Property.Name; } }
        public string DisplayName { get { return Property.DisplayName; } }
        public Type PropertyType { get { return Property.PropertyType; } }
        public bool IsReadOnly { get { return Property.IsReadOnly; } }

        /// <summary>The property's value; setting it writes through the descriptor (converting text).</summary>
        public object Value
        {
            get { return Property.GetValue(Source); }
            set
            {
                object converted = value;
                if (value != null && !PropertyType.IsInstanceOfType(value) && Property.Converter != null && Property.Converter.CanConvertFrom(value.GetType()))
                    converted = Property.Converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
                Property.SetValue(Source, converted);
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }

    /// <summary>A row of the grid.</summary>
    public class PropertyGridRow
    {
        public PropertyGridRow(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    /// <summary>Says which nodes it edits and with which template.</summary>
    public class PropertyEditor
    {
        public Type DeclaringType { get; set; }
        public string PropertyName { get; set; }
        public DataTemplate EditorTemplate { get; set; }
        /// <summary>Whether the row of an edited property may expand into its child properties.</summary>
        public bool AllowExpand { get; set; }

        /// <summary>True for the node of the property named PropertyName (on DeclaringType, when set).</summary>
        public virtual bool CanEdit(Node node)
        {
            return node != null && node.Name == PropertyName
                && (DeclaringType == null || node.Property.ComponentType.IsAssignableFrom(DeclaringType) || DeclaringType.IsAssignableFrom(node.Property.ComponentType));
        }

        public virtual DataTemplate BuildTemplate(Node node)
        {
            return EditorTemplate;
        }
    }

    /// <summary>The grid's rows as a view that can be grouped and sorted.</summary>
    public class PropertyGridBindingView
    {
        internal PropertyGridBindingView(ObservableCollection<PropertyGridRow> rows)
        {
            DefaultView = new ListCollectionView(rows);
        }

        public ICollectionView DefaultView { get; private set; }
    }

    /// <summary>A list of rows with columns.</summary>
    public class TreeListView : ListView
    {
        public TreeListView()
        {
            View = new GridView();
        }

        public GridViewColumnCollection Columns { get { return ((GridView)View).Columns; } }
    }

    public class PropertyGrid : Control
    {
        public static readonly DependencyProperty SelectedObjectProperty =
            DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).Rebuild()));

        private readonly ObservableCollection<PropertyGridRow> m_rows = new ObservableCollection<PropertyGridRow>();
        private bool m_initializing;

        public PropertyGrid()
        {
            Editors = new ObservableCollection<PropertyEditor>();
            BindingView = new PropertyGridBindingView(m_rows);
            Template = BuildControlTemplate();
        }

        public ObservableCollection<PropertyEditor> Editors { get; private set; }
        public PropertyGridBindingView BindingView { get; private set; }
        public object SelectedGridItem { get; set; }

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        public override void BeginInit()
        {
            base.BeginInit();
            m_initializing = true;
        }

        public override void EndInit()
        {
            base.EndInit();
            m_initializing = false;
            Rebuild();
        }

        /// <summary>One row for each browsable property of the selected object.</summary>
        private void Rebuild()
        {
            if (m_initializing)
                return;
            m_rows.Clear();
            object selected = SelectedObject;
            if (selected == null)
                return;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(selected).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
                m_rows.Add(new PropertyGridRow(new Node(selected, property)));
        }

        /// <summary>The value cell's template: the first editor that can edit the node, else a text box.</summary>
        internal DataTemplate SelectTemplate(Node node)
        {
            PropertyEditor editor = Editors.FirstOrDefault(e => e.CanEdit(node));
            DataTemplate template = editor == null ? null : editor.BuildTemplate(node);
            return template ?? s_textTemplate;
        }

        private static readonly DataTemplate s_textTemplate = BuildTextTemplate();

        private static DataTemplate BuildTextTemplate()
        {
            FrameworkElementFactory box = new FrameworkElementFactory(typeof(TextBox));
            box.SetBinding(TextBox.TextProperty, new Binding("Node.Value") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
            box.SetBinding(TextBox.IsReadOnlyProperty, new Binding("Node.IsReadOnly") { Mode = BindingMode.OneWay });
            return new DataTemplate { VisualTree = box };
        }

        private ControlTemplate BuildControlTemplate()
        {
            FrameworkElementFactory list = new FrameworkElementFactory(typeof(TreeListView), "PART_Grid");
            list.SetValue(ItemsControl.ItemsSourceProperty, BindingView.DefaultView);
            return new ControlTemplate(typeof(PropertyGrid)) { VisualTree = list };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            TreeListView grid = Template.FindName("PART_Grid", this) as TreeListView;
            if (grid == null || grid.Columns.Count > 0)
                return;
            grid.Columns.Add(new GridViewColumn { Header = "Name", DisplayMemberBinding = new Binding("Node.DisplayName"), Width = 140 });
            grid.Columns.Add(new GridViewColumn { Header = "Value", CellTemplateSelector = new EditorSelector(this), Width = 200 });
        }

        private sealed class EditorSelector : DataTemplateSelector
        {
            private readonly PropertyGrid m_grid;

            public EditorSelector(PropertyGrid grid) { m_grid = grid; }

            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                PropertyGridRow row = item as PropertyGridRow;
                return row == null ? null : m_grid.SelectTemplate(row.Node);
            }
        }
    }
}
