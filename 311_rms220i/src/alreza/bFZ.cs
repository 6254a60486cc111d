/*
 * Runs a generic request. J sets up through Y, takes the read lock, logs in and calls
 * ExecuteRequest, which builds the request with tK and sends it through the tQ handler with this
 * object as receiver. Rows handed to vQ are collected and then emitted to the context. Subclasses
 * override tK to build their own request.
 */
using System.Data.Sql;
using System.Data.SqlClient;

using EvdeFen.Sql;

namespace alreza {
internal class bFZ : bFV, by, eV {
		private buy results = new buy();
    public void J(bau context) {
      Y(context);
      bool noLog;
      try {
        u.V();
        noLog = Cr.KY(b);
        if (!noLog) {
          aq.d(b).R(2, "[Connection: {0}] Acquired read lock", m.oE("connectionid"));
        }
        w();
        ExecuteRequest(context, o);
      }
      catch (rs ex) {
        // Retries once only for this exact message. A failure during the retry leaves the catch
        // block unwrapped, while finally still releases the read lock.
        bool retry = Cr.Wv(ex.d(), "The security context token is expired or is not valid");
        if (retry) {
          // The token expired: clear the expiry time, log in again, then resend.
          e.SetConnectionProperty("_expiredtime", "");
          X(true);
          ExecuteRequest(context, o);
        }
        else {
          throw bgM.T("CoreException", Cr.wI(ex));
        }
      }
      finally {
        u.X();
        noLog = Cr.KY(b);
        if (!noLog) {
          aq.d(b).R(2, "[Connection: {0}] Released read lock", m.oE("connectionid"));
        }
      }
    }

    private void ExecuteRequest(bau context, boC crm) {
      tK(context);
      ((baI) context).fh(crm.tQ(), m, this);
      // Each collected row is copied into a fresh output row from context.of, then context.oA is
      // called.
      for (int index = 0; index < results.X(); index++) {
        bap source = (bap) results.V(index);
        bap output = ((bCK) context.of()).C();
        output.d(source.q());
        context.oA();
      }
    }

    public string h() {
      bIa info = new bIa();
      info.tx("<rsb:info                     desc='Executes a stored procedure.'>");
      info.tx("<input name='*'               desc='Inputs may vary for various operations.' />");
      info.tx("<output name='*'              desc='Entities may be returned with many values.' />");
      info.tx("</rsb:info>");
      return info.ToString();
    }

    public void vQ(bCy item) {
      bap row = ((bCK) item).C();
      results.Add(row);
    }
    /// <summary>
    /// The default only reruns Y; q is kept from the first call.
    /// </summary>
    protected internal virtual void tK(bau context) {
      Y(context);
    }
}
}
