/*
 * Sends a request built from the context's Id, assigneeId and assigneetype plus the entity set
 * name for its table through the tR handler. It uses the same read-lock, login and single
 * expired-token retry pattern as bFZ.
 */
using System.Data.SqlClient;

using EvdeFen.Sql;

namespace alreza {
internal class bFq : bFV, by {
    public string h() {
      string info = "";
      return info;
    }

    public void J(bau context) {
      Y(context);
      bool noLog;
      try {
        u.V();
        noLog = Cr.KY(b);
        if (!noLog) {
          aq.d(b).R(2, "[Connection: {0}] Acquired read lock", m.oE("_userconnection"));
        }
        w();
        m.Ab("Id", context.ov("Id"));
        m.Ab("assigneeId", context.ov("assigneeId"));
        m.Ab("assigneetype", context.ov("assigneetype"));
        // Resolved from the table input through q. The retry path resolves it again before
        // resending.
        m.Ab("entityset", q.O(context.ov("table")));
        ((baI) context).PD(o.tR(), m);
      }
      catch (rs ex) {
        bool retry = Cr.Wv(ex.d(), "The security context token is expired or is not valid");
        if (retry) {
          // The token expired: clear the expiry time, log in again, then resend.
          e.SetConnectionProperty("_expiredtime", "");
          X(true);
          m.Ab("entityset", q.O(context.ov("table")));
          ((baI) context).PD(o.tR(), m);
        }
        else {
          throw bgM.T("CoreException", Cr.wI(ex));
        }
      }
      finally {
        u.X();
        noLog = Cr.KY(b);
        if (!noLog) {
          aq.d(b).R(2, "[Connection: {0}] Released read lock", m.oE("_userconnection"));
        }
      }
    }
}
}
