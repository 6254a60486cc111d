/*
 * Tests SAP connectivity by connecting through the base class and calling connect directly if the
 * client still reports no connection; only RSBException is translated, and the client is closed in
 * the finally block.
 */
using MelmeTro;
using Lookups;


namespace MelmeTro.SapOps
{
	public class TestSapConnection : SapClientBase, RSBOperation
	{
		public string Info() 
		{
			return "<rsb:info desc='Tests the connection.'>"+SapBase.NS+SapBase.CONNECTION+SapBase.IN_PROXY+SapBase.IN_FIREWALL+InputNameConstants.AUTHSCHEMA+InputNameConstants.AUTHPARAMLIST+COMMON_INPUTS+"</rsb:info>";
		}

		public void Exec(RSBContext ctx) 
		{
			try {
				base.Connect(ctx);
                if (!SapClient1.isConnected())
                {
                    SapClient1.connect();
                }
			} catch (RSBException esx)
			{
				if (hasError == true && !Conversions.IsEmpty(ctx.GetInput("rfcurl")))
				{
					throw new OperationException("ERROR[" + errorCode + "]" + errorMsg);
				}
				else
				{
					throw esx;
				}
			} finally {
                SapClient1.close();
			}
		}
	}
}
