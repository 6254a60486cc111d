using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Interfaces;

namespace jaltaRen.BAL.Client.ReportingServices
{
}
