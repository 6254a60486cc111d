/*
 * Implements an operation that closes the SAP client connections named by one or more
 * connectionguid inputs. Each closed connection is removed from the connection table that is
 * static in SapClientBase and so shared by all operations.
 */
using nsoftware.InERP;
using Lookups;

namespace MelmeTro.SapOps {
  /**
   * The class that implements the SapOps:CloseConnection operation.
   */
  public class CloseConnection : SapClientBase, RSBOperation {
    public string Info() {
      return "<rsb:info desc='Get columns and data from a table.'>" + SapBase.NS + SapBase.CONNECTION + SapBase.IN_PROXY + SapBase.IN_FIREWALL + SapClientBase.COMMON_INPUTS + "<input name='connectionguid#'    desc='A unique guid used to identify an individual connection to QuickBooks.'/>" + "</rsb:info>";
    }

    public void Exec(RSBContext ctx) {
      // Retrive all the connectionguids the user entered

      int inputItemCount = ctx.GetInputCount("connectionguid");
      for (int itemIndex = 0; itemIndex < inputItemCount; itemIndex++) {

        // Find the connection to close
        string connectionguid = ctx.GetInput("connectionguid", itemIndex);

        // Unknown guids are skipped silently. A repeated guid finds its entry already removed by
        // the first close, so it also causes no error.
        if (connectionTable.ContainsKey(connectionguid)) {
          ESapClient client = (ESapClient)connectionTable.Db(connectionguid);
          CloseConnection(client, connectionguid);
        }
      }
    }
  }
}
