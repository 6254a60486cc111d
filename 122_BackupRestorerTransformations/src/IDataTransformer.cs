using System;
using System.Data;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Contract for turning a backup DataSet from an older schema into one that fits
    /// RestoreVersion. Notes are reported through Warnings.
    /// </summary>
    public interface IDataTransformer
    {
        string SchemaFilePath { get; set; }

        string TransformConfigFileLocation { get; set; }

        DataSet Backup { get; set; }

        Version RestoreVersion { get; set; }

        string[] Warnings { get; }

        /// <summary>
        /// Reads all mapping configurations and calls Transforms based on relative mapping
        /// </summary>
        DataSet Transform();

        /// <summary>
        /// Allows db field mapping from old version to new version
        /// </summary>
        /// <param name="aDataSet">Data resulting from the tranformation</param>
        void PreTransform(DataSet aDataSet);

        ///<summary>
        /// Allows postprocessing edits after the transformations are complete
        ///</summary>
        /// <param name="dataSet"></param>
        void PostTransform(DataSet dataSet);
    }
}
