using System.Data;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// Transforms the Backup Data from Version 6.0 SP2 FP2 to the latest version.
	/// </summary>
	class Version6_0SP2FP2Transformer : TransformerBase
	{
		/// <summary>
		/// Nothing changes between this version's format and its successor, so the method stays
		/// empty on purpose.
		/// </summary>
		protected override void Transform(DataSet aRawData, DataSet aTransformedData)
		{
        }
    }
}
