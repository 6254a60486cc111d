namespace dno160F {
  using System;
  using System.Data.Common;

  class Nwy : Nv {
    public Nwy() {
    }
    /// <summary>
    /// Each call replaces every collection, so nothing from a previously parsed document carries
    /// over.
    /// </summary>
    public void o(String wsdl) {
      parser = new eBt(this);
      path = new NgF();
      namespaces = new Lt<String, String>();
      schemaLocations = new Lt<String, String>();
      messages = new NDL<NwI>();
      parser.C(this);
      parser.v(false);
      parser.o(false);
      parser.z(wsdl);
    }
    private eBt parser = null;
    private NgF path = null;
    private Lt<String, String> namespaces = null;
    private Lt<String, String> schemaLocations = null;
    private NDL<NwI> messages = null;
    public NDL<NwI> I() {
      var result = messages; return result;
    }
    public Lt<String, String> r() {
      var result = schemaLocations; return result;
    }
    /// <summary>
    /// Callbacks with empty bodies ignore what the parser passes; only c and e change state.
    /// </summary>
    public void Gi(String value) {
    }
    public void GH(String value) {
    }
    public void J(Int32 code, String value) {
    }
    public void w(String name, String[] values) {
    }
    public void GG(String value) {
    }
    public void Ge(String value) {
    }
    public void Gc(String value) {
    }
    public void U(String name, String value) {
    }
    public void K(String name, String value) {
    }
    public void c(String namespaceUri, String localName, String qualifiedName, Boolean isEmpty) {
      var elementName = StripPrefix(qualifiedName);
      path.VH("/" + elementName);
      // On the root definitions element, each attribute whose prefix is xmlns is stored keyed by
      // its value, with its name as the entry. This follows GetAttribute's use of N for values and
      // g for names.
      if (path.I("/definitions") == 0 && path.j() == "/definitions".Length) {
        var count = parser.v();
        for (var index = 0; index < count; index ++) {
          var attributePrefix = parser.M(index);
          if ("xmlns".Equals(attributePrefix)) {
            namespaces.E(parser.N(index),parser.g(index));
          }
        }
      } else if (path.I("/definitions/types/schema/import") == 0 && path.j() == "/definitions/types/schema/import".Length) {
        var importNamespace = GetAttribute(parser,"namespace");
        var importLocation = GetAttribute(parser,"schemaLocation");
        {
          // An import without a namespace or schemaLocation is skipped. GetAttribute returns the
          // first matching attribute, or an empty string when none matches.
          if (!hy.ua(importNamespace) && !hy.ua(importLocation)){
            schemaLocations.E(importNamespace,importLocation);
          }
        }
      } else if (path.I("/definitions/message") == 0 && path.j() == "/definitions/message".Length) {
        var message = new NwI();
        message.n = GetAttribute(parser,"name");
        messages.Add(message);
      } else if (path.I("/definitions/message/part") == 0 && path.j() == "/definitions/message/part".Length) {
        var message = messages.j();
        var part = new NwI();
        // Parts are nodes named part that store all their attributes by name in W. Each is added
        // to the j list of the node from messages.j().
        part.n = "part";
        var count = parser.v();
        for (var index = 0; index < count; index ++) {
          part.W.E(parser.g(index),parser.N(index));
        }
        message.j.Add(part);
      }
    }
    public void e(String namespaceUri, String localName, String qualifiedName, Boolean isEmpty) {
      var elementName = StripPrefix(qualifiedName);
      // Removes the closing element's name plus its slash: closing message turns
      // /definitions/message into /definitions by cutting the last 8 characters.
      path.f(path.j() - (elementName.Length+1));
    }
    public void HZ(String value) {
    }
    private String StripPrefix(String name) {
      String result;
      if (name.IndexOf(':') != -1){
        // For xsd:import the ':' is at 3, so the name starts at 4 and becomes import.
        result = NgU.E(name,name.IndexOf(':') + 1);
      }
      else {
        result = name;
      }
      return result;
    }
    private static String GetAttribute(eBt parser, String name) {
      var result = "";
      for (var index = 0; index < parser.v(); index++) {
        if(parser.g(index).Equals(name)) {
          result = parser.N(index);
          break;
        }
      }
      return result;
    }
  }
}
