/*
 * Concrete boC endpoint. Each handler method returns a new instance of one fixed handler type,
 * with tn and tx both returning bDt. The scheme is bos.T and cf reports false. AJ also requires
 * stored security data, and ty derives a bare base URL from s.
 */
using System.Data.SqlClient;

using EvdeFen.Sql;

namespace alreza
{
internal sealed class boI : boC {
    
    public boI(string path, string url) : base(path, url) { }
    // Expireable by SecurityData endpoints
    public override bool AJ(bCy security, string offsetMinutes) {
      bool valid = true;
      string securityData = security.oE("_securitydata");
      if (Cr.KY(securityData)) {
        valid = false;
      }
      bool result = base.AJ(security, offsetMinutes) ? valid : false;
      return result;
    }

    public override by tv() {
      by handler = new bgK();
      return handler;
    }

    public override by tP() {
      by handler = new bgC();
      return handler;
    }

    public override by tA() {
      by handler = new bgI();
      return handler;
    }

    public override by tn() {
      by handler = new bDt();
      return handler;
    }

    public override by tx() {
      by handler = new bDt();
      return handler;
    }

    public override by to() {
      by handler = new bpF();
      return handler;
    }

    public override by tt() {
      by handler = new bgw();
      return handler;
    }

    public override by tc() {
      by handler = new bpt();
      return handler;
    }

    public override by tK() {
      by handler = new bpD();
      return handler;
    }

    public override by tb() {
      by handler = new bDy();
      return handler;
    }

    public override by tG() {
      by handler = new bnr();
      return handler;
    }

    public override by tm() {
      by handler = new bnJ();
      return handler;
    }

    public override by ti() {
      by handler = new bty();
      return handler;
    }

    public override by tE() {
      by handler = new bgn();
      return handler;
    }

    public override by tD() {
      by handler = new bts();
      return handler;
    }

    public override by tJ() {
      by handler = new bgV();
      return handler;
    }

    public override by tu() {
      by handler = new bgp();
      return handler;
    }

    public override by tL() {
      by handler = new btu();
      return handler;
    }

    public override by tR() {
      by handler = new bpZ();
      return handler;
    }

    public override by tW() {
      by handler = new bDs();
      return handler;
    }

    public override by tQ() {
      by handler = new bDp();
      return handler;
    }

    public override by tS() {
      by handler = new bDq();
      return handler;
    }
    
    public override by ch() {
      by handler = new bgb();
      return handler;
    }

    public override bos tZ() {
      bos scheme = bos.T;
      return scheme;
    }

    public override bool cf() {
      bool result = false;
      return result;
    }

    public override string ty() {
      string url = boC.H(null, s);
      return url;
    }
}
}
