using System.Data;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Brings a 5.6 Beta 2 (or older, already stepped to the 5.5 layout) backup to the 5.6 Beta 3
    /// layout. TransformFactory hands it the Beta 3 schema; loading that schema and merging the
    /// backup into it (TransformerBase) is the whole step, as Beta 3's own changes follow in
    /// Version5_6Beta3Transformer.
    /// </summary>
    internal class Version5_6Beta2Transformer : TransformerBase
    {
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
        }
    }
}
