using jaltaRen.Framework.Common.Logging;
using System.Data;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms data necessary for the upgrade from v10.0 to v10.1.
    /// </summary>
    internal class Version10_1Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 10.1.0.0");
        }
    }
}
