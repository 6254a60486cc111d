using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.Configuration.BusinessObjects.Licensing
{
    /// <summary>
    /// The licence-relevant state of the entities that <see cref="LicenseTracker"/> counts: one table per entity type,
    /// one row per registered entity (keyed by its ID), one column per registered property. The row follows the
    /// entity's edits (its current version) and keeps the values last accepted (its original version), so the tracker
    /// can move allocations from the old values to the new ones, and back when the edits are rejected.
    /// </summary>
    internal class LicenseTrackingData : DataSet
    {
        private const string EntityIdColumn = "EntityID";

        /// <summary>The entities whose properties the tracker's consumption criteria test.</summary>
        public static bool IsSupported(IEntity entity)
        {
            return entity is Employee || entity is Extension || entity is MediaServerBase;
        }

        public DataRow AddEntityRow(IEntity entity)
        {
            var table = Tables[entity.GetType().FullName] ?? CreateTable(entity);
            var row = table.NewRow();
            row[EntityIdColumn] = entity.ID;
            foreach (DataColumn column in table.Columns)
            {
                if (column.ColumnName != EntityIdColumn)
                    row[column] = ReadValue(entity, column.ColumnName) ?? DBNull.Value;
            }
            table.Rows.Add(row);

            // Subscribed before the tracker's own handler, so the row holds the new value when the tracker reads it.
            entity.PropertyChanged += (sender, args) =>
            {
                if (row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted && args.PropertyName != null && table.Columns.Contains(args.PropertyName))
                    row[args.PropertyName] = ReadValue(entity, args.PropertyName) ?? DBNull.Value;
            };
            return row;
        }

        public DataRow FindEntityRow(IEntity entity)
        {
            var table = Tables[entity.GetType().FullName];
            return table == null ? null : table.Rows.Find(entity.ID);
        }

        /// <summary>The row's property values by name: those last accepted when <paramref name="original"/> is set, else the current ones.</summary>
        public static IDictionary<string, object> GetPropertyValuesMap(DataRow row, bool original = false)
        {
            var version = original && row.HasVersion(DataRowVersion.Original) ? DataRowVersion.Original : DataRowVersion.Current;
            return row.Table.Columns.Cast<DataColumn>()
                .Where(column => column.ColumnName != EntityIdColumn)
                .ToDictionary(column => column.ColumnName, column => row[column, version] is DBNull ? null : row[column, version]);
        }

        internal static object ReadValue(IEntity entity, string propertyName)
        {
            return entity.GetType().GetProperty(propertyName) == null ? null : entity.GetPropertyValue(propertyName);
        }

        private DataTable CreateTable(IEntity entity)
        {
            var table = new DataTable(entity.GetType().FullName);
            table.Columns.Add(EntityIdColumn, typeof(Guid));
            foreach (var name in entity.GetAllPropertyInfos().Keys)
            {
                if (name != EntityIdColumn)
                    table.Columns.Add(name, typeof(object));
            }
            table.PrimaryKey = new[] { table.Columns[EntityIdColumn] };
            Tables.Add(table);
            return table;
        }
    }

    internal static class LicenseConsumptionCriteriaExtensions
    {
        /// <summary>The entity's current values of the properties the criteria test.</summary>
        public static IDictionary<string, object> GetPropertyMap(this LicenseConsumptionCriteria criteria, IEntity entity)
        {
            return criteria.PropertyNames.ToDictionary(name => name, name => LicenseTrackingData.ReadValue(entity, name));
        }
    }

    public partial class LicenseTracker
    {
        private static IDictionary<string, object> GetTrackedAllocationInfo(DataRow entityRow)
        {
            return LicenseTrackingData.GetPropertyValuesMap(entityRow);
        }
    }
}
