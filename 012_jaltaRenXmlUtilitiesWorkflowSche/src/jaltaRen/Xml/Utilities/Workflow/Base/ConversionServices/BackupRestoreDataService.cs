/*
 * Holds two data sets for a conversion, the raw data and the transformed data; the transformed set
 * is passed to ExternalDataSetService as its Data. The named accessors return the transformed
 * set's call-variable, queue, queue-group and prompt tables. Each returns null when the set has no
 * table of that name, so callers must check before use.
 */
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using System;
using System.Linq;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public class BackupRestoreDataService : ExternalDataSetService
    {
        public const String ID = "Pkey";
        public const String CallVariableTable = "tblConfig_VWM_Variables";
        public const String QueueTable = "tblConfig_Queue";
        public const String QueueGroupTable = "tblConfig_QueueGroup";
        public const String PromptTable = "tblConfig_VWM_Prompts";

        /// <summary>
        /// Another name for the base Data, so both refer to the same DataSet instance.
        /// </summary>
        public System.Data.DataSet TransformData
        {
            get
            {
                return this.Data;
            }
        }

        /// <summary>
        /// Kept alongside the transformed set; none of the table accessors here read from it.
        /// </summary>
        public System.Data.DataSet RawData { get; private set; }

        public System.Data.DataTable CallVariables
        {
            get
            {
                if (this.TransformData.Tables.Contains(BackupRestoreDataService.CallVariableTable))
                {
                    return this.TransformData.Tables[BackupRestoreDataService.CallVariableTable];
                }
                return null;
            }
        }

        public System.Data.DataTable Queues
        {
            get
            {
                if (this.TransformData.Tables.Contains(BackupRestoreDataService.QueueTable))
                {
                    return this.TransformData.Tables[BackupRestoreDataService.QueueTable];
                }
                return null;
            }
        }

        public System.Data.DataTable QueueGroups
        {
            get
            {
                if (this.TransformData.Tables.Contains(BackupRestoreDataService.QueueGroupTable))
                {
                    return this.TransformData.Tables[BackupRestoreDataService.QueueGroupTable];
                }
                return null;
            }
        }

        public System.Data.DataTable Prompts
        {
            get
            {
                if (TransformData.Tables.Contains(BackupRestoreDataService.PromptTable))
                {
                    return TransformData.Tables[BackupRestoreDataService.PromptTable];
                }
                return null;
            }
        }

        public BackupRestoreDataService(System.Data.DataSet aRawData, System.Data.DataSet aTransformData) : base(aTransformData)
        {
            this.RawData = aRawData;
        }

        /// <summary>
        /// DataSet.Clone copies the schema (tables, columns, relations and constraints) but no
        /// rows. The copy has the same named tables, all of them empty.
        /// </summary>
        public override object Clone()
        {
            return new BackupRestoreDataService(this.RawData.Clone(), this.TransformData.Clone());
        }
    }
}
