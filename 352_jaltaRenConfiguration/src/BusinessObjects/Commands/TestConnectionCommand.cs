/*
 * Tests a connection to a media server with the given address and credentials through
 * MixmlConnectorFacade. The stored ID is used only to find out whether an existing ICP3300 server
 * is in GDM mode. An exception from the test itself does not propagate: it becomes a Failure
 * result and is kept in Exception, so callers read Result and Exception after executing.
 */
using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  [Serializable]
  public class TestConnectionCommand : CommandBase
  {
    private readonly string mIpAddress;
    private readonly string mUserName;
    private readonly string mPassword;
    private readonly Guid mId;

    private ConnectionTestResult mResult;
    private Exception mException;

    public TestConnectionCommand(string aIpAddress, string aUserName, string aPassword, Guid aId)
    {
      mIpAddress = aIpAddress;
      mUserName = aUserName;
      mPassword = aPassword;
      mId = aId;
    }

    public ConnectionTestResult Result
    {
      get { return mResult; }
    }

    public Exception Exception
    {
      get { return mException; }
    }

    protected override void DataPortal_Execute()
    {
      ICP3300MediaServer icp = MediaServerBase.GetByID(mId) as ICP3300MediaServer;
      // For any server that isn't an ICP3300MediaServer, the cast gives null and GDM mode is
      // false.
      var IsInGdmMode = icp == null ? false : icp.IsInGdmMode;

      using (var lMixmlFacade = new MixmlConnectorFacade(mIpAddress, mUserName, mPassword, IsInGdmMode))
      {
        try
        {
          mResult = lMixmlFacade.TestConnection();
        }
        catch (Exception e)
        {
          // Records Failure and keeps the exception instead of rethrowing, so the caller gets a
          // result either way.
          mResult = ConnectionTestResult.Failure;
          mException = e;
        }
      }
    }
  }
}
