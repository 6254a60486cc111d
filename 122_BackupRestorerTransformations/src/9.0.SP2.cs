/*
 * Provides a transformer step for its schema version whose Transform leaves both data sets
 * unchanged. A private helper checks a XAML string by loading it as a workflow activity. Any load
 * error passes straight to the caller.
 */
using System.Activities;
using System.Activities.XamlIntegration;
using System.Data;
using System.IO;
using System.Text;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Security;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transformer for 9.0 SP2.
    /// Encapsulates all transformations for 9.0 SP2 DB Schema changes once these are stable.
    /// </summary>
    class Version9_0SP2Transformer : TransformerBase
    {
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {

        }

        private static void Validate(string xaml)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
            {
                // A MemoryStream built over a byte array already starts at position 0, so this
                // line only makes the read position explicit.
                ms.Seek(0, SeekOrigin.Begin);
                ActivityXamlServices.Load(ms);
            }
        }
    }
}
