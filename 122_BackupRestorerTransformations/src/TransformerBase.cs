/*
 * Builds the shared pipeline that turns a backup DataSet into a restorable one. Transform()
 * creates a target with constraints off, loads its schema from SchemaFilePath if one is given,
 * merges Backup into it, and lets the subclass rewrite it. It then regenerates enterprise sync
 * stamps, removes two named foreign-key constraints and passes the result to
 * DataSetUtil.EnforceConstraints. Backup must be set before any of the transform methods runs, and
 * PostTransform empties it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BackupRestorer.Transformations;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Data;

namespace BackupRestorer.Transformations
{
    internal abstract class TransformerBase : IDataTransformer
    {
        private readonly List<string> mWarnings;
        /// <summary>
        /// Subclasses get the raw Backup and the already merged target, and change the target in
        /// place.
        /// </summary>
        protected abstract void Transform(DataSet rawData, DataSet transformedData);

        protected TransformerBase()
        {
            this.mWarnings = new List<string>();
        }

        public string SchemaFilePath { get; set; }

        public string TransformConfigFileLocation { get; set; }

        /// <summary>
        /// ToArray returns a new array on each call, so callers cannot change the internal list.
        /// </summary>
        public string[] Warnings => mWarnings.ToArray();

        public DataSet Backup { get; set; }

        public Version RestoreVersion { get; set; }

        /// <summary>
        /// Works on Backup and ignores the dataSet argument.
        /// </summary>
        public virtual void PreTransform(DataSet dataSet)
        {
            TransformUtil.RemoveMCCDataTablesFromBackup(Backup);
        }

        public void PostTransform(DataSet dataSet)
        {
            Backup.Clear();
        }

        public DataSet Transform()
        {
            if (Backup == null)
            {
                throw new ArgumentException("Backup is null");
            }
            // Constraints stay off so that merged and rewritten rows may break them until the
            // final enforcement step.
            var transformedData = new DataSet { EnforceConstraints = false };
            if (!string.IsNullOrEmpty(this.SchemaFilePath))
            {
                transformedData.ReadXmlSchema(this.SchemaFilePath);
                ConfigUtil.AddDefaultsForModifiedOnAndCreatedOn(transformedData);
            }
            // MissingSchemaAction.Ignore copies only tables and columns that the target schema
            // already has.
            transformedData.Merge(Backup, false, MissingSchemaAction.Ignore);
            Transform(Backup, transformedData);
            RegenSyncStamp(transformedData);
            StripCaConstraints(transformedData);

            DataSetUtil.EnforceConstraints(transformedData);
            return transformedData;
        }

        /// <summary>
        /// Regens SyncStamp if the <see cref="DataTable"/> exists and contains the column
        /// </summary>
        private static void RegenSyncStamp(DataSet dataSet)
        {
            var enterpriseDataTable = dataSet.Tables["tblEnterpriseConfig_Enterprise"];
            if (enterpriseDataTable != null && enterpriseDataTable.Columns.Contains("SyncStamp"))
            {
                foreach (DataRow enterpriseDataRow in enterpriseDataTable.Rows)
                {
                    // Each row gets its own new Guid, so no restored stamp matches the backup's.
                    enterpriseDataRow["SyncStamp"] = Guid.NewGuid();
                }
            }
        }

        /// <summary>
        /// Strips constraint from tables if constraint is present
        /// </summary>
        private static void StripCaConstraints(DataSet data)
        {
            DataTable table = data.Tables["tblConfig_CityExchange"];

            // The Contains check is needed because ConstraintCollection.Remove throws on an
            // unknown name.
            if (table != null && table.Constraints.Contains("tblConfig_AreaCityCode_tblConfig_CityExchange_fk_constraint"))
            {
                table.Constraints.Remove("tblConfig_AreaCityCode_tblConfig_CityExchange_fk_constraint");
            }

            table = data.Tables["tblConfig_CA_PhoneNumberGroupMembers"];

            if (table != null && table.Constraints.Contains("tblConfig_CityExchange_tblConfig_CA_PhoneNumberGroupMembers_fk_constraint"))
            {
                table.Constraints.Remove("tblConfig_CityExchange_tblConfig_CA_PhoneNumberGroupMembers_fk_constraint");
            }
        }
    }
}
