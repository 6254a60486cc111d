namespace dno160F {
  using System;
  using System.Data.Common;

  class NwF {
    /// <summary>
    /// refresh matters only on the local-file path, where it rereads the definitions to refresh the
    /// message cache. An exception before MarkLoaded leaves the key unmarked, so a later call tries
    /// again.
    /// </summary>
    public void I(NNv input, NvS settings, Boolean refresh) {
      lock (SyncRoot) {
        Nwc.r(input, settings.Vm(), settings.Vc());
        var schemaFiles = Nwc.j(input,settings.Vc(),"*.xsd");
        if (!LoadedSchemas.Contains(settings.Ve())) {
          if (schemaFiles.Length > 0) {
            if (refresh) {
              this.LoadDefinitions(input,settings);
            }
            for (var index = 0; index < schemaFiles.Length; index++) {
              var content = Nwc.l(input,schemaFiles[index]);
              {
                var schemaReader = new Nwr(input,settings);
                schemaReader.o(content,schemaFiles[index]);
              }
            }
          }
          else {
            var definitions = this.LoadDefinitions(input,settings);
            var schemaUrls = new NDL<String>();
            var imports = definitions.r();
            for(var keys = imports.u(); keys.mZ(); ) {
              var key = (String) keys.ma();
              var location = imports.E(key);
              if(location.StartsWith("http://") || location.StartsWith("https://")) {
                schemaUrls.Add(location);
              }
            }
            for (var index = 0; index < schemaUrls.k(); index++) {
              var client = settings.Vx();
              try {
                var url = schemaUrls.g(index);
                // This throw sits inside the try, so it also reaches the catch below and is
                // rewrapped as he. A location ending in b.xsd passes; one ending in b.wsdl fails.
                if (!url.EndsWith(".xsd")) {
                  throw Nwm.o("Core", "The URL {0} could not be parsed. The URL must end with .xsd.", url);
                }
                var content = client.s(url);
                // A download is saved only when settings.Vm() is true and a folder is set, and
                // never over a file of the same name already there.
                if (settings.Vm() && !hy.ua(settings.Vc())) {
                  var fileName = settings.Vx(url);
                  var folder = hy.ug(settings.Vc());
                  if (!folder.EndsWith(NDo.v())) {
                    folder = folder + NDo.v();
                  }
                  var existing = Nwc.j(input,folder,fileName);
                  if (existing.Length == 0) {
                    fileName = folder + fileName;
                    Nwc.h(input,content,fileName);
                  }
                }
                {
                  var schemaReader = new Nwr(input,settings);
                  schemaReader.o(content,url);
                }
              } catch(System.Exception e) {
                throw new he(hy.Fu(e));
              } finally {
                if (!client.u()) {
                  client.r();
                }
              }
            }
          }
          // The key is marked before W runs, so a type that W cannot resolve does not cause a
          // later call to load this key again.
          MarkLoaded(settings.Ve());
          var types = Nwr.u(settings.Ve());
          for(var keys = types.u(); keys.mZ(); ) {
            var key = (String) keys.ma();
            W(types,types.E(key));
          }
        }
      }
    }
    private Nwy LoadDefinitions(NNv input, NvS settings) {
      var fileName = settings.VT();
      var content = "";
      // The folder copy is tried only when a folder is set and the name has a '/' after position
      // 0, and exactly one match must be found. For a/b/c.wsdl the last '/' is at 3, so NgU.E
      // starts at 4.
      if (!hy.ua(settings.Vc()) && fileName.IndexOf('/') > 0) {
        fileName = NgU.E(fileName,fileName.LastIndexOf('/') + 1);
        var files = Nwc.j(input,settings.Vc(),fileName);
        if (files != null && files.Length == 1) {
          content = hy.M(files[0]);
        }
      }
      if (hy.ua(content)) {
        var client = settings.Vx();
        var url = settings.VT();
        {
          try {
            content = client.s(url);
            // A reply that begins with <html> or contains Not Found is reported as a bad version.
            // This he is caught just below and wrapped again.
            if(content.Trim().StartsWith("<html>") || content.Contains("Not Found")) {
              throw new he(String.Format("The url {0} was not valid. Please check the specified Version to make sure it is a valid NetSuite version. If the version was recently released, it may not be available for usage in the Web API yet.", url));
            }
          } catch (System.Exception e) {
            throw new he(hy.Fu(e));
          } finally {
            if (!client.u()) {
              client.r();
            }
          }
        }
      }
      var definitions = new Nwy();
      definitions.o(content);
      MessageCache.E(settings.Ve(),definitions.I());
      return definitions;
    }
    /// <summary>
    /// Builds the lookup key from prefix q, a colon and type name bgb, so q tns and bgb Customer
    /// give tns:Customer. Elements whose C is already set or whose bgb is empty skip the lookup,
    /// but their G children are still visited.
    /// </summary>
    protected internal void W(Lt<string, NwB> types, NwB element) {
      if (element.C == null && !element.bgb.Equals("")) {
        if (types.ContainsKey(element.q + ":" + element.bgb)) {
          element.C = types.E(element.q + ":" + element.bgb);
        }
        else {
          throw Nwm.o("DescribeNativeLists", "The type {0} for element {1} was not recognized.", element.bgb,element.l);
        }
      }
      if (element is NwA) {
        var complex = (NwA) element;
        for(var index = 0; index < complex.G.k(); index++) {
          var child = complex.G.g(index);
          W(types,child);
        }
      }
    }
    private static void MarkLoaded(string key) {
      if(!LoadedSchemas.Contains(key)) {
        LoadedSchemas.Add(key);
      }
    }
    private static Lt<string, NDL<NwI>> MessageCache = new Lt<string, NDL<NwI>>();
    private static NDL<String> LoadedSchemas = new NDL<String>();
    private static Object SyncRoot = new Object();
  }
}
