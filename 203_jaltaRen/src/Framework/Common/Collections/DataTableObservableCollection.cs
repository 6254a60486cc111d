using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Generic concrete implementation of an <see cref="ObservableCollectionBase{T}"/> which allows a <see cref="DataView"/> to function
    /// as a backing data source for items provided for external consumption.
    /// </summary>
    /// <typeparam name="T">Type of object within the collection.</typeparam>
    /// <remarks>
    /// <typeparamref name="T"/> must implement <see cref="INotifyPropertyChanged"/> for change notification and must have a public, parameterless
    /// constructor for instantiation by an instance of <see cref="DataTableObservableCollection{T}"/>.
    /// </remarks>
    public class DataTableObservableCollection<T> : ObservableCollectionBase<T>
        where T : class, INotifyPropertyChanged, new()
    {
        private readonly DataView mView;
        /// <summary>
        /// Column-to-property map used for every row conversion, both at construction and on later
        /// changes.
        /// </summary>
        private readonly IDictionary<DataColumn, PropertyInfo> mPropertyMap;

        /// <summary>
        /// Constructs an <see cref="ObservableCollectionBase{T}"/> backing data source as the current, default view of <paramref name="table"/>.
        /// </summary>
        /// <param name="table">Table to supply for synchronization.</param>
        /// <param name="propertyMap">Mapping of table columns to class properties.</param>
        /// <param name="context">UI Dispatcher <see cref="SynchronizationContext"/> used to marshal changes over to the UI.  May be null,
        /// in which no marshalling will occur.</param>
        public DataTableObservableCollection(DataTable table, IDictionary<DataColumn, PropertyInfo> propertyMap, SynchronizationContext context = null)
            : this(table.DefaultView, propertyMap, context)
        {
        }

        /// <summary>
        /// Constructs an <see cref="ObservableCollectionBase{T}"/> wired with the supplied <paramref name="view"/> as its data source.
        /// </summary>
        /// <param name="view">View to supply for synchronization.</param>
        /// <param name="propertyMap">Mapping of table columns to class properties.</param>
        /// <param name="context">UI Dispatcher <see cref="SynchronizationContext"/> used to marshal changes over to the UI.  May be null,
        /// in which no marshalling will occur.</param>
        public DataTableObservableCollection(DataView view, IDictionary<DataColumn, PropertyInfo> propertyMap, SynchronizationContext context = null)
            : base(ConvertViewToList(view, propertyMap), context)
        {
            // Fields are set after the base constructor has already converted the view with the
            // same map.
            mView = view;
            mPropertyMap = propertyMap;

            // Dispose removes this handler. Without that, the view keeps raising into this
            // collection.
            view.ListChanged += OnViewChanged;
        }

        public override void Dispose()
        {
            mView.ListChanged -= OnViewChanged;
            base.Dispose();
        }

        protected override IList<T> GetSynchronizingList()
        {
            // Each call creates new T instances for every row in the view.
            return ConvertViewToList(mView, mPropertyMap);
        }

        private static IList<T> ConvertViewToList(DataView view, IEnumerable<KeyValuePair<DataColumn, PropertyInfo>> properties)
        {
            // One new instance per row view, in view order, so list positions match view indices.
            return view.Cast<DataRowView>()
                       .Select(row => ConvertRowViewToObject(row, properties))
                       .ToList();
        }

        private T ConvertRowViewToObject(DataRowView rowView)
        {
            return ConvertRowViewToObject(rowView, mPropertyMap);
        }

        private static T ConvertRowViewToObject(DataRowView rowView, IEnumerable<KeyValuePair<DataColumn, PropertyInfo>> properties)
        {
            var instance = new T();

            SetPropertyValues(rowView, instance, properties);

            return instance;
        }

        private static void SetPropertyValues(DataRowView source, T destination, IEnumerable<KeyValuePair<DataColumn, PropertyInfo>> properties)
        {
            // Every mapped property is set, and a null column gives the column type's default.
            properties.ForEach(pair => pair.Value.SetValue(destination, GetRowValue(source, pair), null));
        }

        private static object GetRowValue(DataRowView source, KeyValuePair<DataColumn, PropertyInfo> pair)
        {
            // Extract the row
            var row = source.Row;

            // Deleted rows will have the original values, so reflect such a state in the call to access the data for the row.
            var rowVersion = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;

            // If the value is null within the column, it must be reflected by supplying the default value for the type of column
            var value = row.IsNull(pair.Key, rowVersion)
                            ? TypeUtil.Default(pair.Key.DataType)
                            : row[pair.Key, rowVersion];

            // Convert the value from Data Table type --> object type
            return TypeUtil.ConvertValue(value, pair.Value.PropertyType);
        }

        /// <summary>
        /// Translates DataView notifications into the base class's synchronizing operations.
        /// </summary>
        private void OnViewChanged(object sender, ListChangedEventArgs args)
        {
            // Switch on the notification type and take the appropriate action to synchronize the contents
            switch (args.ListChangedType)
            {
                case ListChangedType.Reset:
                    OnResetOccurred();
                    break;
                case ListChangedType.ItemAdded:
                    // The added instance becomes the collection's item, so it must not be
                    // disposed.
                    OperateOnRow(args, OnAddOccurred, false);
                    break;
                case ListChangedType.ItemDeleted:
                    // The row is no longer at NewIndex in the view, so no object is built. Removal
                    // is by index only.
                    OperateOnRow(args, OnRemoveOccurred);
                    break;
                case ListChangedType.ItemMoved:
                    OnMoveOccurred(args.OldIndex, args.NewIndex);
                    break;
                case ListChangedType.ItemChanged:
                    // Only a temporary object for comparison and copying, disposed afterwards.
                    OperateOnRow(args, OnEditOccurred);
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    // Column schema changes need no change to the items.
                    break;
                default:
                    // Any other ListChangedType aborts the handler with an exception.
                    throw new ArgumentOutOfRangeException(string.Format("Unknown value encountered for ListChangeType:  {0}", args.ListChangedType));
            }
        }

        private void OperateOnRow(ListChangedEventArgs args, Action<T, int> operation, bool disposeCompareObject = true)
        {
            // Deleted rows get null because mView[NewIndex] no longer refers to the removed row.
            var compareObject = args.ListChangedType == ListChangedType.ItemDeleted ? default(T) : ConvertRowViewToObject(mView[args.NewIndex]);
            operation(compareObject, args.NewIndex);

            // Dispose the item we had to create in order to properly call the required operation
            var disposableItem = compareObject as IDisposable;
            if (disposableItem != null)
            {
                // Objects passed to OnAddOccurred are kept, so they are excluded from disposal.
                if (disposeCompareObject)
                {
                    disposableItem.Dispose();
                }
            }
        }
    }
}
