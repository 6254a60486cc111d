using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// Extension methods that wrap an entity collection in an EntityDataReader&lt;T&gt; or load it
    /// into a DataTable. The collection is enumerated lazily by the reader, not when these methods
    /// are called.
    /// </summary>
    public static class EntityDataReaderExtensions
    {
        /// <summary>
        ///  Returns an implementation of IDataReader over a collection of POCO entities.
        /// </summary>
        /// <typeparam name="T">The type of the POCO.</typeparam>
        /// <param name="collection">A collection of POCO entities.</param>
        /// <returns>The <see cref="IDataReader"/> implementation over the <paramref name="collection"/>.</returns>
        /// <remarks>See <see cref="EntityDataReader{T}"/>.</remarks>
        public static IDataReader AsDataReader<T>(this IEnumerable<T> collection)
        {
            // Anonymous types get their related objects flattened, without column prefixes.

            if (typeof(T).IsDefined(typeof(CompilerGeneratedAttribute), false))
            {
                // The options are adjusted here, before the reader is built, because the reader
                // takes them at construction time.
                EntityDataReaderOptions options = EntityDataReaderOptions.Default;
                options.FlattenRelatedObjects = true;
                options.PrefixRelatedObjectColumns = false;

                return new EntityDataReader<T>(collection, options);
            }

            return new EntityDataReader<T>(collection);
        }

        /// <summary>
        /// No object context is passed, so nothing is resolved through one. The last two option
        /// flags are fixed here, whatever the caller wants.
        /// </summary>
        public static IDataReader AsDataReader<T>(this IEnumerable<T> collection, bool exposeNullableColumns, bool flattenRelatedObjects)
        {
            var opts = new EntityDataReaderOptions(exposeNullableColumns, flattenRelatedObjects, true, false);

            return new EntityDataReader<T>(collection, opts, null);
        }

        public static DataTable ToDataTable<T>(this IEnumerable<T> collection)
        {
            // The table is named after the entity type, so a collection of EventTrackingRecord
            // gives a table called "EventTrackingRecord".
            var dataTable = new DataTable() { Locale = CultureInfo.CurrentCulture, TableName = typeof(T).Name };

            EntityDataReaderOptions options = EntityDataReaderOptions.Default;
            options.ExposeNullableTypes = false;
            EntityDataReader<T> reader = new EntityDataReader<T>(collection, options);

            // DataTable.Load recreates the columns from the reader and drops their nullability,
            // so the reader does not expose nullable types here.
            dataTable.Load(reader);
            return dataTable;
        }

        /// <summary>
        ///  Returns an implementation of IDataReader over a collection of POCO entities.
        /// </summary>
        /// <typeparam name="T">The type of the POCO.</typeparam>
        /// <param name="collection">A collection of POCO entities with related entity references</param>
        /// <param name="context">The object context used to resolve the related entities.</param>
        /// <returns>The <see cref="IDataReader"/> implementation over the <paramref name="collection"/>.</returns>
        /// <remarks>See <see cref="EntityDataReader{T}"/>.</remarks>
        public static IDataReader AsDataReader<T>(this IEnumerable<T> collection, ObjectContext context) where T : EntityObject
        {
            // If it's a collection of Entity Framework-generated entities with potential related
            // object references we'll need to use the associated context to resolve these
            // relationships.

            EntityDataReaderOptions options = EntityDataReaderOptions.Default;
            // This only has an effect together with the context passed to the reader below.
            options.RecreateForeignKeysForEntityFrameworkEntities = true;

            return new EntityDataReader<T>(collection, options, context);
        }

        public static IDataReader AsDataReader<T>(this IEnumerable<T> collection, ObjectContext context, bool detachObjects, bool prefixRelatedObjectColumns) where T : EntityObject
        {
            // If it's a collection of Entity Framework-generated entities with potential related
            // object references we'll need to use the associated context to resolve these
            // relationships.

            EntityDataReaderOptions options = EntityDataReaderOptions.Default;
            options.RecreateForeignKeysForEntityFrameworkEntities = true;
            options.PrefixRelatedObjectColumns = prefixRelatedObjectColumns;

            // DetachAllFrom is an iterator, so each entity is detached only when the reader
            // reaches it. If the reader is never read, nothing is detached. The same context is
            // still handed to the reader.
            return detachObjects ? new EntityDataReader<T>(collection.DetachAllFrom(context), options, context) : new EntityDataReader<T>(collection, options, context);
        }

        /// <summary>
        /// Detaches each entity just before yielding it. This is deferred, so it runs once per
        /// enumeration.
        /// </summary>
        static IEnumerable<T> DetachAllFrom<T>(this IEnumerable<T> col, ObjectContext cx)
        {
            foreach (var entity in col)
            {
                cx.Detach(entity);
                yield return entity;
            }
        }

        /// <summary>
        /// The options are Default except for foreign-key recreation, which needs the context
        /// below.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> collection, ObjectContext context) where T : EntityObject
        {
            var dataTable = new DataTable { Locale = CultureInfo.CurrentCulture, TableName = typeof(T).Name };

            EntityDataReaderOptions options = EntityDataReaderOptions.Default;
            options.RecreateForeignKeysForEntityFrameworkEntities = true;
            EntityDataReader<T> reader = new EntityDataReader<T>(collection, options, context);

            // Load reads the reader to the end, so the collection is enumerated fully here.
            dataTable.Load(reader);

            return dataTable;
        }
    }
}
