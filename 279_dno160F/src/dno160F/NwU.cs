/*
 * NwB subtype with a string list Y; NwB.M recreates this kind.
 */
namespace dno160F {
  using System;
  using System.Data.Common;

  class NwU : NwB {
    public NDL<String> Y = new NDL<String>();
  }
}
