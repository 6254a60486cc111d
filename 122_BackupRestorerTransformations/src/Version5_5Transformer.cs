/*
 * Loads a backup, through its XML form, into a target DataSet built from an XML schema file and
 * runs only the shared base steps, with no data fixes of its own.
 */
using System.Data;
using System.IO;
using BackupRestorer.Properties;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Class to transform a version 5.5.x backup to a 5.5 backup.
    /// </summary>
    public class Version5_5Transformer : Version5TransformerBase
    {
        #region Public Methods

        /// <summary>
        /// Transforms the backup to a new version.
        /// </summary>
        /// <returns>A migrated dataset.</returns>
        public override DataSet Transform()
        {
            if (mBackup == null)
            {
                throw new System.ArgumentException("Backup is null.");
            }

            m_v5Target = new DataSet { EnforceConstraints = false };

            try
            {
                if (!string.IsNullOrEmpty(m_schemaFilePath))
                {
                    m_v5Target.ReadXmlSchema(m_schemaFilePath);

                    HandleNewConfigFields();
                }

                // Rows load while constraints are off; re-enabling them afterwards validates
                // everything, and a failure is rethrown with the target's row errors.
                m_v5Target.ReadXml(new StringReader(Backup.GetXml()), XmlReadMode.Auto);

                base.Transform();
                
                m_v5Target.EnforceConstraints = true;
            }
            catch (System.Exception lException)
            {
                throw new System.Exception(
                    string.Format(
                        "{0}\n{1}\n\n{2}", Properties.Resources.Transform5Failed, lException,
                        Version5TransformerBase.GetDataSetErrors(m_v5Target)));
            }

            return m_v5Target;
        } 
        #endregion 
    }
}
