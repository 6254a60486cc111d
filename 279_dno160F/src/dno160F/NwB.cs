/*
 * Schema element record: C points at the element of its resolved type, the strings hold names and
 * attributes, and M copies one record into another.
 */
namespace dno160F {
  using System;
  using System.Data.Common;

  class NwB {
    /// <summary>
    /// When target has no C but this one does, target gets a new empty object of the same class as
    /// this C before the copy recurses into it. When target already has a C, that object is
    /// overwritten with this C's values. When this C is null, target's C is left as it is.
    /// </summary>
    public void M(NwB target) {
      if (target.C != null || C == null) {
      }
      else if (C is NwA) {
        target.C = new NwA();
      }
      else if (C is NwU) {
        target.C = new NwU();
      }
      else {
        target.C = new NwB();
      }
      if (target.C != null && C != null) {
        this.C.M(target.C);
      }
      target.bgb = this.bgb;
      target.w = this.w;
      target.q = this.q;
      target.v = this.v;
      target.u = this.u;
      target.l = this.l;
      target.o = this.o;
      target.y = this.y;
      target.x = this.x;
      target.g = this.g;
      target.k = this.k;
      target.bgc = this.bgc;
    }
    public NwB C = null;
    public String bgb = "";
    public String w = "";
    public String q = "";
    public String v = "";
    public String u = "";
    public String l = "";
    public String o = "";
    public String y = "";
    public String i = "";
    public String x = "";
    public String g = "";
    public String k = "";
    public Boolean bgc = false;
  }
}
