using System.Activities;
using System.Activities.XamlIntegration;
using System.Data;
using System.IO;
using System.Text;
using Elderix.Routing.Workflow.Activities.Common;
using Elderix.Routing.Workflow.Activities.Messages.Voice;
using jaltaRen.BAL.DataInterfaces.Services;
using jaltaRen.BAL.DataStructures;
using jaltaRen.BAL.Entity.Framework;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Data.Utilities.BackupRestorer;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Monitoring.V2;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.Config;
using jaltaRen.Configuration.BusinessObjects.SessionState;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transformer for 9.0 SP2.
    /// Encapsulates all transformations for 9.0 SP2 DB Schema changes once these are stable.
    /// </summary>
    class Version9_0SP2Transformer : TransformerBase
    {
        /// <summary>
        /// No data changes are needed for 9.0 SP2.
        /// </summary>
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {

        }

        /// <summary>
        /// Loads the XAML as a workflow activity, so XAML that does not parse throws from
        /// ActivityXamlServices.Load.
        /// </summary>
        private static void Validate(string xaml)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
            {
                // The stream is moved back to the start before loading.
                ms.Seek(0, SeekOrigin.Begin);
                ActivityXamlServices.Load(ms);
            }
        }
    }
}
