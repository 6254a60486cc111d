/*
 * An NwB subtype with two child-element lists, H and G; NwF.W recurses only through G.
 */
namespace dno160F {
  using System.Data.Common;

  class NwA : NwB {
    public NDL<NwB> H = new NDL<NwB>();
    public NDL<NwB> G = new NDL<NwB>();
  }
}
