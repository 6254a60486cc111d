/*
 * Runs the shared licensing upgrade in TransformUtil, but only for backups whose raw data contains
 * a tblConfig_QueueAnnouncement table; otherwise this transformer changes nothing.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    class Version5_12Transformer: TransformerBase
    {
        #region Protected Methods
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            UpgradeLicensing(aRawData, aTransformedData);
        }

        #endregion

        #region Private Methods
        private void UpgradeLicensing(DataSet aRawData, DataSet aTransformedData)
        {
            if (aRawData.Tables.Contains("tblConfig_QueueAnnouncement"))
            {
                TransformUtil.UpgradeLicensing(aRawData, aTransformedData);
            }
        }
        #endregion
    }
}
