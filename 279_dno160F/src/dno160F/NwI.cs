/*
 * Node built by Nwy: n holds a message name or "part", W a part's attributes, and j its parts.
 */
namespace dno160F {
  using System;
  using System.Data.Common;

  class NwI {
    public NDL<NwI> j = new NDL<NwI>();
    public Lt<String, String> W = new Lt<String, String>();
    public Lt<String, String> B = new Lt<String, String>();
    public String E = null;
    public String n = "";
    public String T = "";
    public NwI V = null;
  }
}
