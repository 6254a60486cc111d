/*
 * Abstracts data set work: one method writes a DataSet back, and the other fills a DSIQ from a
 * GetIQDataRequest.
 */
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
  public interface IDataSetExecutor
  {
    void PerformUpdateDataSetExecution(DataSet aDataSet);

    DSIQ PerformFillDataSetExecution(GetIQDataRequest aRequest);
  }
}
