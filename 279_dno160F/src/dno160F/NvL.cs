/*
 * Holds the sandbox flag, API version and metadata folder settings read from the input object, and
 * derives from them the lookup key, the metadata folder path and the WSDL address. Q must run
 * first, because every other method reads the fields it sets.
 */
using System;
using EvdeFen.NetSuite;
using EvdeFen.NetSuite.System;

namespace dno160F {
  internal class NvL : Npp, NvS {
    internal bool bex = false;

    internal bool bey = true;

    internal string N = "";

    internal string S = "2016_1";

    public void Q(NNv a) {
      ((NB)this).I = a;
      this.bex = hy.r(a.xn("usesandbox"), this.bex);
      this.S = a.xn("version");
      // The folder and write settings are read only when Nwr.u has no entry for this version's
      // key, so an existing entry leaves them at their defaults.
      if(E(this.S, this.bex) == null) {
        this.N = a.xn("netsuitemetadatafolder");
        this.bey = hy.r(a.xn("WriteMetadataFiles"), this.bey);
        // When hy.ua holds for the folder, writing is switched off; otherwise the NDo.v() suffix
        // is appended unless the folder already ends with it.
        if(hy.ua(this.N)) {
          this.bey = false;
        } else {
          if(!this.N.EndsWith(NDo.v())) {
            this.N = this.N + NDo.v();
          }
        }
        NwF ns = new NwF();
        ns.I(a, this, false);
      }
    }

    public NX Vx() {
      NX rj = null;
      try {
        NhS http = ((NB)this).I.me();
        http.mq(((NB)this).I.mi());
        http.cF("authscheme", "NONE");
        rj = new NX(http);
      } catch(Exception) {
        throw;
      }
      return rj;
    }

    public string Vx(string a) {
      string rd;
      if(a.StartsWith("http://") || a.StartsWith("https://")) {
        a = NgU.E(a, ("http://" + Npp.r("webservices", this.bex)).Length + 6);
        a = a.Replace("/", "_");
      } else if(a.IndexOf(NDo.v()) > -1) {
        a = NgU.E(a, a.LastIndexOf(NDo.v()) + 1);
      }
      rd = a;
      return rd;
    }

    public string Vc() {
      // Example: folder F, sandbox on, version 2016_1 gives F + "sandbox_2016_1".
      string r = hy.ua(this.N) ? "" : this.N + (this.bex ? "sandbox" : "production") + "_" + this.S;
      return r;
    }

    public string VT() {
      string r = string.Format("https://" + Npp.r("webservices", this.bex) + "/wsdl/v{0}_0/netsuite.wsdl", this.S);
      return r;
    }

    public string Ve() {
      string r = MetadataKey(this.bex, this.S);
      return r;
    }

    public bool Vm() {
      bool r = this.bey;
      return r;
    }

    /// <summary>
    /// Sandbox keys get a prefix, so version 2016_1 maps to "sandbox2016_1" in sandbox and to
    /// "2016_1" otherwise, keeping the two environments apart.
    /// </summary>
    private static string MetadataKey(bool a, string b) {
      string r = a ? "sandbox" + b : b;
      return r;
    }

    public static Lt<string, NwB> E(string a, bool b) {
      Lt<string, NwB> r = Nwr.u(MetadataKey(b, a));
      return r;
    }
  }
}//end-package
