using System;

namespace dno160F {
 /**
  * Handles the parse events of an XSD schema and builds the type descriptions (simple types,
  * complex types and elements) that are shared by all schemas read for the same context.
  * Imported schemas are parsed by nested instances of this handler.
  **/
 internal class Nwr : Nv
 {
   /// <summary>
   /// Maps are kept per context key, so every handler created for the same context shares the same
   /// namespaces, types and loaded-schema list.
   /// </summary>
   private static Lt<string, Lt<string, string>> namespaceMapsByContext = new Lt<string, Lt<string, string>>();
   private static string namespaceLock = "";
   private static Lt<string, Lt<string, NwB>> typeMapsByContext = new Lt<string, Lt<string, NwB>>();
   /// <summary>
   /// This string is used as the lock object for the type maps, the enumeration lists and the child
   /// lists.
   /// </summary>
   public static string G = "";
   /// <summary>
   /// This field is set by every new handler, so it points to the type map of that handler's own
   /// context.
   /// </summary>
   private Lt<string, NwB> types = new Lt<string, NwB>();
   private static Lt<string, NDL<string>> loadedSchemasByContext = new Lt<string, NDL<string>>();
   private static string loadedSchemasLock = "";
   private Lt<string, string> prefixes = new Lt<string, string>();
   private Lt<string, NDL<string>> scopedPrefixes = new Lt<string, NDL<string>>();
   private Lt<string, string> schemaNamespaces = new Lt<string, string>();
   private NNv settings = null;
   private eBt parser = new eBt();
   private NgF path = new NgF();
   private System.Exception error = null;
   private NvS context = null;
   private string location = "";
   private string currentTypeName = "";
   /// <summary>
   /// The value -1 means outside any top-level declaration. 0 is an import, 1 a complex type, 2 a
   /// simple type and 3 an element.
   /// </summary>
   private int section = -1;
   public Nwr(NNv settings, NvS context)
   {
    this.settings = settings;
    this.context = context;
    InitializeCaches();
   }
   public void o(string content, string schemaLocation)
   {
    if(!(this.settings == null)) {
     // Marking the file before it is parsed keeps schemas that import each other from being read
     // twice or looping forever.
     if(!MarkLoaded(schemaLocation, true)) {
      location = schemaLocation;
      this.parser.C(this);
      this.parser.v(false);
      this.parser.o(false);
      this.parser.z(content);
      // Errors from handlers such as an import are only stored during parsing and are raised here
      // once the document has been read.
      if(!(error == null)) {
       if((object)error is eS) {
        throw (eS)(object)error;
       } else {
        throw new eS("500", hy.Fu(error));
       }
      }
     }
    }
   }
   private bool IsLoaded(string schemaLocation)
   {
    bool loaded = MarkLoaded(schemaLocation, false);
    return loaded;
   }
   /// <summary>
   /// Files are matched by file name, not by full location, so two locations that end in the same
   /// name count as one schema.
   /// </summary>
   private bool MarkLoaded(string schemaLocation, bool add)
   {
    bool loaded = false;
    object lockObject = null;
    bool  locked = false;
    try {
     System.Threading.Monitor.Enter(lockObject = loadedSchemasLock, ref locked);
     string fileName = GetSchemaFileName(schemaLocation);
     // Checking and adding happen under one lock so that two threads cannot both claim the same
     // file.
     if(loadedSchemasByContext.E(context.Ve()).Contains((object)fileName)) {
      loaded = true;
     } else {
      if(add) {
       loadedSchemasByContext.E(context.Ve()).Add((object)fileName);
       loaded = false;
      }
     }
    } finally {
     if(locked) {
      System.Threading.Monitor.Exit(lockObject);
     }
    }
    bool result = loaded;
    return result;
   }
   /// <summary>
   /// Each shared per-context map is created the first time under its own lock, so handlers for the
   /// same context all get the same instance.
   /// </summary>
   private void InitializeCaches()
   {
    prefixes = new Lt<string, string>();
    {
     bool locked = false;
     
     object lockObject = null;
     try {
      System.Threading.Monitor.Enter(lockObject = namespaceLock, ref locked);
      if(!namespaceMapsByContext.ContainsKey((object)context.Ve())) {
       namespaceMapsByContext.E(context.Ve(), new Lt<string, string>());
      }
      schemaNamespaces = namespaceMapsByContext.E(context.Ve());
     } finally {
      if(locked) {
       System.Threading.Monitor.Exit(lockObject);
      }
     }
    }
    {
     bool locked = false;
     
     object lockObject = null;
     try {
      System.Threading.Monitor.Enter(lockObject = G, ref locked);
      if(!typeMapsByContext.ContainsKey((object)context.Ve())) {
       typeMapsByContext.E(context.Ve(), new Lt<string, NwB>());
      }
      types = typeMapsByContext.E(context.Ve());
     } finally {
      if(locked) {
       System.Threading.Monitor.Exit(lockObject);
      }
     }
    }
    {
     bool locked = false;
     
     object lockObject = null;
     try {
      System.Threading.Monitor.Enter(lockObject = loadedSchemasLock, ref locked);
      if(!loadedSchemasByContext.ContainsKey((object)context.Ve())) {
       loadedSchemasByContext.E(context.Ve(), new NDL<string>());
      }
     } finally {
      if(locked) {
       System.Threading.Monitor.Exit(lockObject);
      }
     }
    }
   }
   public void Gi(string text)
   {
	  
   }
   public void GH(string text)
   {
	 
   }
   public void J(int code, string text)
   {
    
   }
   public void w(string text, string[] values)
   {
	  
   }
   public void GG(string text)
   {
	 
   }
   public void Ge(string text)
   {
   }
   public void Gc(string text)
   {
    
   }
   public void U(string name, string value)
   {
	  
   }
   public void K(string name, string value)
   {
	  
   }
   /**
	 * The start of an element is captured here so that the type descriptions of the schema
	 * are built while the document is read.
	 **/
   public void c(string uri, string localName, string qName, bool isEmpty)
   {
    // Once an error has been recorded, the rest of the document is ignored.
    if(!(error != null)) {
	path.VH("/" + StripPrefix(qName));
     this.ReadNamespaceDeclarations();
     if(path.ToString().Equals("/schema"))	 {
      this.RegisterTargetNamespace();
     }
	 
     // A new section can only start when none is open, or when the open one is an import.
     if(section <= 0) {
      if(path.ToString().ToLower().Equals("/schema/import")) {
       section = 0;
      } else {
       if(path.ToString().ToLower().Equals("/schema/complextype")) {
        section = 1;
       } else {
        if(path.ToString().ToLower().Equals("/schema/simpletype")) {
         section = 2;
        } else {
         if(path.ToString().ToLower().Equals("/schema/element")) {
          section = 3;
         }
        }
       }
      }
     }
     if(section >= 0) {
      // In the import section only the import tag itself starts loading a schema; any nested tags
      // are ignored.
      if(section == 0 && StripPrefix(qName).Equals("import")) {
       this.ImportSchema();
      } else {
       if(section == 2) {
        string schemaPrefix = GetPrefixForSchema(location);
        string targetNamespace = prefixes.E(schemaPrefix);
        if(path.ToString().Equals("/schema/simpleType")) {
         string name = GetAttribute("name");
         // Types are keyed by the target namespace and name; the first definition wins and later
         // duplicates are skipped.
         if(!types.ContainsKey((object)(targetNamespace + ":" + name))) {
          this.AddSimpleType(name);
         }
        } else {
         // Without a current type name, nested tags have nothing to attach to and are skipped.
         if(!hy.ua(this.currentTypeName)) {
            NwU simpleType = (NwU)types.E(targetNamespace + ":" + this.currentTypeName);
            if(path.ToString().Equals("/schema/simpleType/restriction") || path.ToString().Equals("/schema/element/simpleType/restriction")) {
             string typeName = GetAttribute("base");
             string typePrefix = "";
             if(typeName.IndexOf(':') > 0) {
              typePrefix = NgU.k(typeName, 0, typeName.IndexOf(':'));
              typeName = NgU.E(typeName, typeName.IndexOf(':') + 1);
             }
             simpleType.u = typePrefix;
             simpleType.v = typeName;
            } else {
             if(path.ToString().Equals("/schema/simpleType/restriction/enumeration") || path.ToString().Equals("/schema/element/simpleType/restriction/enumeration")) {
              AddEnumerationValue(simpleType, GetAttribute("value"));
             }
            }
          }
         }
        } else {
         if(section == 1)	 {
          string schemaPrefix = GetPrefixForSchema(location);
          string targetNamespace = prefixes.E(schemaPrefix);
          if(path.ToString().Equals("/schema/complexType")) {
           if(!types.ContainsKey((object)(targetNamespace + ":" + GetAttribute("name")))) {
            this.AddComplexType(GetAttribute("name"));
           }
          } else {
           if(!hy.ua(this.currentTypeName)) {
            NwA complexType = (NwA)types.E(targetNamespace + ":" + this.currentTypeName);
            if(path.ToString().Equals("/schema/complexType/sequence/element") || path.ToString().Equals("/schema/complexType/complexContent/extension/sequence/element") || path.ToString().Equals("/schema/complexType/attribute") || path.ToString().Equals("/schema/complexType/complexContent/extension/attribute") || path.ToString().Equals("/schema/element/complexType/sequence/element") || path.ToString().Equals("/schema/element/complexType/complexContent/extension/sequence/element") || path.ToString().Equals("/schema/element/complexType/attribute") || path.ToString().Equals("/schema/element/complexType/complexContent/extension/attribute")) {
             string typePrefix = "";
             string typeName = "";
             string name = "";
             string minOccurs = "";
             string maxOccurs = "";
             for(int index = 0; index < this.parser.v(); index++) {
              if(this.parser.g(index).Equals("name")) {
               name = this.parser.N(index);
              } else {
               if(this.parser.g(index).Equals("type")) {
                typeName = this.parser.N(index);
                if(typeName.IndexOf(':') > 0) {
                 typePrefix = NgU.k(typeName, 0, typeName.IndexOf(':'));
                 typeName = NgU.E(typeName, typeName.IndexOf(':') + 1);
                }
               } else {
                if(this.parser.g(index).Equals("minOccurs")) {
                 minOccurs = this.parser.N(index);
                } else {
                 if(this.parser.g(index).Equals("maxOccurs")) {
                  maxOccurs = this.parser.N(index);
                 }
                }
               }
              }
             }
             NwB child = new NwB();
             child.l = name;
             child.v = typeName;
             child.x = minOccurs;
             child.g = maxOccurs;
             child.u = typePrefix;
             child.o = GetPrefixForSchema(location);
             child.y = prefixes.E(complexType.o);
             child.i = GetSchemaFileName(location);
             string typeNamespace = prefixes.E(typePrefix);
             // Built-in schema types are not linked; only types from other known namespaces get a
             // reference, and only if that type is already registered.
             if(typeNamespace != null && !typeNamespace.Equals("http://www.w3.org/2001/XMLSchema")) {
              child.bgb = typeName;
              child.w = typePrefix;
              child.q = typeNamespace;
              if(types.ContainsKey((object)(child.q + ":" + typeName))) {
               child.C = types.E(child.q + ":" + typeName);
              }
             }
             // A child with the same name as one already in the list is not added again.
             AddChild(complexType, qName, child);
            } else {
             if(path.ToString().Equals("/schema/complexType/complexContent/extension") || path.ToString().Equals("/schema/element/complexType/complexContent/extension")) {
              string typeName = GetAttribute("base");
              string basePrefix = "";
              if(typeName.IndexOf(':') > 0) {
               basePrefix = NgU.k(typeName, 0, typeName.IndexOf(':'));
               typeName = NgU.E(typeName, typeName.IndexOf(':') + 1);
              } else {
               // With no prefix on the base type, the prefix of the current schema is stored,
               // which is then used as the key for the namespace lookup.
               basePrefix = GetPrefixForSchema(location);
              }
              complexType.w = basePrefix;
              complexType.bgb = typeName;
              complexType.q = prefixes.E(complexType.w);
              if(types.ContainsKey((object)(complexType.q + ":" + typeName))) {
               complexType.C = types.E(complexType.q + ":" + typeName);
              }
             }
            }
           }
          }
         } else {
          if(section == 3) {
           if(path.ToString().Equals("/schema/element")) {
            string typeName = GetAttribute("type");
            // An element without a type attribute defines an inline type, so only its name is kept
            // for the nested simple or complex type.
            if(hy.ua(typeName)) {
             this.currentTypeName = GetAttribute("name");
            } else {
             NwB element = new NwB();
             element.l = GetAttribute("name");
             element.bgb = typeName;
             for(int index = 0; index < this.parser.v(); index++) {
              if(this.parser.g(index).Equals("type")) {
               if(typeName.IndexOf(':') > 0) {
                element.v = element.bgb = NgU.E(typeName, typeName.IndexOf(':') + 1);
                element.w = NgU.k(typeName, 0, typeName.IndexOf(':'));
                element.u = NgU.k(typeName, 0, typeName.IndexOf(':'));
               }

               break;
              }
             }
             element.q = prefixes.E(element.w);
             // An element whose name is the same as its type name is not registered, which avoids
             // overwriting that type.
             if(!element.l.Equals(element.bgb)) {
              this.v(element.l, element);
             }
            }
           } else {
            if(path.ToString().Equals("/schema/element/simpleType")) {
             this.AddSimpleType(this.currentTypeName);
             // Switching the section lets the nested inline type be read by the simple or complex
             // type branches.
             section = 2;
            } else {
             if(path.ToString().Equals("/schema/element/complexType")) {
              this.AddComplexType(this.currentTypeName);
              section = 1;
             }
            }
           }
          }
         }
        }
       }
      }
     }
    }
   private void AddSimpleType(string name)
   {
    string schemaPrefix = GetPrefixForSchema(location);
    string targetNamespace = prefixes.E(schemaPrefix);
    this.currentTypeName = name;
    NwU simpleType = new NwU();
    simpleType.l = this.currentTypeName;
    simpleType.o = schemaPrefix;
    simpleType.y = targetNamespace;
    simpleType.i = GetSchemaFileName(location);
    this.v(this.currentTypeName, (NwB)simpleType);
   }
   private void AddComplexType(string name)
   {
    string schemaPrefix = GetPrefixForSchema(location);
    string targetNamespace = prefixes.E(schemaPrefix);
    this.currentTypeName = name;
    NwA complexType = new NwA();
    complexType.l = this.currentTypeName;
    complexType.o = schemaPrefix;
    complexType.y = targetNamespace;
    complexType.i = GetSchemaFileName(location);
    this.v(this.currentTypeName, (NwB)complexType);
   }
   private void AddEnumerationValue(NwU simpleType, string value)
   {
    bool locked = false;
    
    object lockObject = null;
    try {
     System.Threading.Monitor.Enter(lockObject = G, ref locked);
     if(!simpleType.Y.Contains((object)value)) {
      simpleType.Y.Add((object)value);
     }
    } finally {
     if(locked) {
      System.Threading.Monitor.Exit(lockObject);
     }
    }
   }
   private void AddChild(NwA complexType, string tagName, NwB child)
   {
    tagName = StripPrefix(tagName);
    NDL<NwB> children = null;
    if(tagName.Equals("element")) {
     children = complexType.G;
    } else {
     if(tagName.Equals("attribute")) {
      children = complexType.H;
     }
    }
    if(children != null) {
     bool isNew = true;
	 
	 object lockObject = null;
     bool  locked = false;
     try {
      System.Threading.Monitor.Enter(lockObject = G, ref locked);
      int index = 0;
      for(; index < children.k(); index++) {
       NwB existing = children.g(index);
       if(existing.l.Equals(child.l)) {
        isNew = false;
		break;
       }	   
      }
      if(isNew) {
       children.Add((object)child);
      }
     } finally {
      if(locked) {
       System.Threading.Monitor.Exit(lockObject);
      }
     }
    }
   }
   /**
	 * The end of an element is caught here. The current path is shortened and, when a top level
	 * schema declaration ends, the current section and type are reset.
	 **/
   public void e(string uri, string localName, string qName, bool isEmpty)
   {
    if(!(error != null)) {
     // Prefixes declared on the closed element are released once the element ends.
     ReleaseScopedPrefixes();
	 // Cutting at the last slash removes the tag that just closed from the path.
	 path.l(path.ToString().LastIndexOf('/'));
     if(section >= 0) {
      // The section ends when a top-level declaration closes, so the next top-level tag can start
      // a new one.
      if(path.j() == 0 || path.ToString().Equals("/schema")) {
       section = -1;
       this.currentTypeName = "";
      }
     }
    }
   }
   public void HZ(string text)
   {}
   private string StripPrefix(string name)
   {
    string localName;
    if(name.IndexOf(':') != -1) {
     localName = NgU.E(name, name.IndexOf(':') + 1);
    } else {
     localName = name;
    }
    return localName;
   }
   private void RegisterTargetNamespace()
   {
    string targetNamespace = GetAttribute("targetNamespace");
    RegisterSchemaNamespace(targetNamespace, context.Vx(location));
   }
   private void ReadNamespaceDeclarations()
   {
    for(int index = 0; index < this.parser.v(); index++) {
     if(this.parser.M(index).Equals("xmlns")) {
      string prefix = this.parser.g(index);
      DeclarePrefix(prefix, this.parser.N(index));
     }
    }
   }
   private void ReleaseScopedPrefixes()
   {
    if(scopedPrefixes.ContainsKey((object)path.ToString())) {
     NDL<string> declared = scopedPrefixes.E(path.ToString());
     foreach(string prefix in declared) {
      RemovePrefix(prefix);
     }
     scopedPrefixes.Q(path.ToString());
    }
   }
   private void DeclarePrefix(string prefix, string namespaceUri)
   {
    // The first binding of a prefix is kept; a later declaration of the same prefix does not
    // replace it, nor release it when its element ends.
    if(!prefixes.ContainsKey((object)prefix)) {
     prefixes.E(prefix, namespaceUri);
    } else {
     return;
    }
    NDL<string> declared = null;
    if(scopedPrefixes.Contains((object)path.ToString())) {
     declared = scopedPrefixes.E(path.ToString());
     declared.Add((object)prefix);
    } else {
     declared = new NDL<string>();
     declared.Add((object)prefix);
     scopedPrefixes.E(path.ToString(), declared);
    }
   }
   private void RemovePrefix(string prefix)
   {
    // This only removes a prefix that is in the map.
    if(prefixes.ContainsKey((object)prefix)) {
     prefixes.Q(prefix);
    }
   }
   private void RegisterSchemaNamespace(string namespaceUri, string fileName)
   {
    bool locked = false;
    
    object lockObject = null;
	
    try {
     System.Threading.Monitor.Enter(lockObject = namespaceLock, ref locked);
     // The first file registered for a namespace is kept.
     if(!schemaNamespaces.ContainsKey((object)namespaceUri)) {
      schemaNamespaces.E(namespaceUri, fileName);
     }
    } finally {
     if(locked) {
      System.Threading.Monitor.Exit(lockObject);
     }
    }
   }
   private void ImportSchema()
   {
    string schemaLocation = GetAttribute("schemaLocation");
    string namespaceUri = GetAttribute("namespace");
    try {
     if(!IsLoaded(schemaLocation)) {
      string content = "";
      string fileName = GetSchemaFileName(schemaLocation);
      string[] cachedFiles = new string[0];
      string cacheDirectory = "";
      // Disk caching is used only when it is turned on and a cache directory is set.
      if(context.Vm() && !hy.ua(context.Vc())) {
       cacheDirectory = context.Vc();
       if(!cacheDirectory.EndsWith(NDo.v())) {
        cacheDirectory += NDo.v();
       }
       Nwc.r(this.settings, context.Vm(), cacheDirectory);
       cachedFiles = Nwc.j(this.settings, cacheDirectory, fileName);
      }
      if(cachedFiles.Length == 0) {
       NX client = context.Vx();
       try {
        content = client.s(schemaLocation);
       } finally {
        // The client is released after the download, even if the download fails.
        if(!client.u()) {
         client.r();
        }
       }
       if(context.Vm() && !hy.ua(cacheDirectory)) {
        Nwc.h(this.settings, content, cacheDirectory + NDo.v() + fileName);
       }
      } else {
       content = Nwc.l(this.settings, cachedFiles[0]);
       // A schema loaded from the cache never reaches the top-level tag through a download here,
       // so its namespace is registered straight away.
       RegisterSchemaNamespace(namespaceUri, fileName);
      }
      if(!hy.ua(content)) {
       Nwr importHandler = new Nwr(this.settings, context);
       importHandler.o(content, schemaLocation);
       fileName = context.Vc() + fileName;
      }
     }
    } catch (System.Exception ex) {
     error = ex;
    }
   }
   private string GetPrefixForSchema(string schemaLocation)
   {
    string prefix = "";
    string fileName = GetSchemaFileName(schemaLocation);
    // The namespace is found by its file, and then the prefix bound to that namespace; if either
    // is missing the result is an empty string.
    if(schemaNamespaces.ContainsValue((object)fileName)) {
	 object lockObject = null;
     bool  locked = false;
     NDt keys;
     try {
      System.Threading.Monitor.Enter(lockObject = namespaceLock, ref locked);
      // Only getting the keys is locked; the search afterwards runs without the lock.
      keys = schemaNamespaces.u();
     } finally {
      if(locked) {
       System.Threading.Monitor.Exit(lockObject);
      }
     }
     string namespaceUri = "";
     while(keys.mZ()) {
      namespaceUri = (string)keys.ma();
      string registeredFile = schemaNamespaces.E(namespaceUri);
      if(registeredFile.Equals(fileName)) {
       break;
      }
     }
     keys = prefixes.u();
     while(keys.mZ()) {
      string candidate = (string)keys.ma();
      string candidateNamespace = prefixes.E(candidate);
      if(namespaceUri.Equals(candidateNamespace)) {
       prefix = candidate;
       break;
      }
     }
    }
    string result = prefix;
    return result;
   }
   private string GetSchemaFileName(string schemaLocation)
   {
    string fileName = schemaLocation;
    // Locations that are web addresses ending in .xsd are turned into a name by the context;
    // others keep the part after the last separator.
    if(fileName.IndexOf("http") == 0 && fileName.LastIndexOf(".xsd") == fileName.Length - 4) {
     fileName = context.Vx(fileName);
    } else {
     if(fileName.LastIndexOf(NDo.v()) > 0) {
      fileName = NgU.E(fileName, fileName.LastIndexOf(NDo.v()) + 1);
     }
    }
    string result = fileName;
    return result;
   }
   private string GetAttribute(string name)
   {
    string value = "";
    for(int index = 0; index < this.parser.v(); index++) {
     if(this.parser.g(index).Equals(name)) {
      value = this.parser.N(index);
      break;
     }
    }
    string result = value;
    return result;
   }
   public void v(string name, NwB type)
   {
    bool locked = false;
    
    object lockObject = null;
	
    try {
     System.Threading.Monitor.Enter(lockObject = G, ref locked);
     // The first type registered under a namespace and name is kept.
     if(!types.ContainsKey((object)(type.y + ":" + name))) {
      types.E(type.y + ":" + name, type);
     }
    } finally {
     if(locked) {
      System.Threading.Monitor.Exit(lockObject);
     }
    }
   }
   /// <summary>
   /// Returns null when nothing has been parsed for the given context.
   /// </summary>
   public static Lt<string, NwB> u(string contextKey)
   {
    Lt<string, NwB> result;
    if(typeMapsByContext.ContainsKey((object)contextKey)) {
     result = typeMapsByContext.E(contextKey);
    } else {
     result = null;
    }
    return result;
   }
  }

 /**
  * File helpers used to cache imported schemas on disk.
  **/
 internal class Nwc
 {
   internal static byte[] T;
   
   /**
    * Logs a message to the configured log file.
    *
    * @param message information to log
    * @param level verbosity level of the message
    **/
   protected internal static void P(NNv settings, string message, int level)
   {
    try {
     // Messages are written only when a log file and verbosity are set and the message level is at
     // or below the verbosity. Any failure while logging is ignored.
     if(!(settings == null || hy.ua(settings.xn("logfile")) || hy.ua(settings.xn("verbosity")) || hy.k(settings.xn("verbosity"), 1) < level)) {
      eg.b(settings.xn("logfile")).j(hy.k(settings.xn("verbosity"), 1), message);
     }
    } catch (System.Exception ) {
    }
   }
   /**
    * Writes a file to disk.
    *
    * @param content the information to be written
    * @param path the location where the file is to be written
    **/
   public static void h(NNv settings, string content, string path)
   {
    try {
     // A failed write is logged and ignored, so caching never stops the import.
     hy.s(content, path);
    } catch (System.Exception ) {
     P(settings, string.Format("Encountered an error when attempting to write to file {0}.", (object)path), 2);
    }
   }
   /**
	* Lists the files in a directory that match a filter.
	*
	* @param directory the directory to list
	* @param filter the filter to be applied
	**/
   public static string[] j(NNv settings, string directory, string filter)
   {
    string[] files = new string[0];
    try {
     if(!hy.ua(directory)) {
      files = hy.Q(directory, filter);
     }
    } catch (System.Exception ) {
     P(settings, string.Format("Encountered an error when attempting to list files in {0}.", (object)directory), 2);
    }
    string[] result = files;
    return result;
   }
   /**
    * Creates the directory path when caching is enabled and the directory does not exist yet.
    *
    * @param directory the name of the directory to be ensured
    **/
   public static void r(NNv settings, bool enabled, string directory)
   {
    try {
     if(enabled && !hy.ua(directory) && !hy.up(directory)) {
      hy.h(hy.ug(directory));
     }
    } catch (System.Exception ) {
     P(settings, string.Format("Encountered an error when attempting to create a directory at {0}.", (object)directory), 2);
    }
   }
   /**
    * Reads a file into a string.
    *
    * @param path the location of the file that is to be read
    **/
   public static string l(NNv settings, string path)
   {
    try {
     return hy.M(path);
    } catch (System.Exception ex) {
     P(settings, string.Format("Encountered an error when attempting to read from file {0}.", (object)path), 2);
     // A failed read is raised, unlike the other helpers, because the import cannot go on without
     // the content.
     throw new he(hy.Fu(ex));
    }
   }
  }

 /**
  * Symmetric algorithm base that exposes the key, IV and size settings through methods.
  **/
 internal abstract class Nwp : System.Security.Cryptography.SymmetricAlgorithm
 {
  public virtual int s()
  {
   int  size = KeySize;
   return size;
  }
  public virtual void A(int size)
  {
   KeySize = size;
  }
  public virtual int t()
  {
   int  size = BlockSize;
   return size;
  }
  public virtual void t(int size)
  {
   BlockSize = size;
  }
  public virtual int Y()
  {
   int  size = FeedbackSize;
   return size;
  }
  public virtual void M(int size)
  {
   FeedbackSize = size;
  }
  public virtual byte[] l()
  {
   byte[]  iv = IV;
   return iv;
  }
  public virtual void Vm(byte[] iv)
  {
   // The IV is copied so that later changes to the caller's array do not reach this instance.
   // Passing null throws.
   IV = (byte[])iv.Clone();
  }
  public virtual byte[] M()
  {
   byte[]  key = Key;
   return key;
  }
  public virtual void VV(byte[] key)
  {
   // The key is copied for the same reason as the IV. Passing null throws.
   Key = (byte[])key.Clone();
  }
  public override System.Security.Cryptography.CipherMode Mode
  {
   get
   {
    System.Security.Cryptography.CipherMode  mode = base.Mode;
    return mode;
   }
   set
   {
    System.Security.Cryptography.CipherMode  mode = value;
    // The base setter is called only for modes outside the standard five, and the stored mode
    // value is always updated. Setting a standard mode therefore skips any check the base class
    // makes on it.
    if(!(mode == System.Security.Cryptography.CipherMode.CTS || mode == System.Security.Cryptography.CipherMode.CBC || mode == System.Security.Cryptography.CipherMode.ECB || mode == System.Security.Cryptography.CipherMode.OFB || mode == System.Security.Cryptography.CipherMode.CFB))
	{
		base.Mode = mode;
    }
    ModeValue = mode;
   }
  }
  protected Nwp()
  {
  }
 }
  internal class Nwv : Nwp
 {
  /**
   * Constructs a new instance of the Rijndael AES Transform object and sets the defaults in order
   * so that the object is in a usable state from the start.
   **/
  public Nwv()
  {
   // Keys of 128, 192 or 256 bits are allowed, in steps of 64 bits.
   LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1]{new System.Security.Cryptography.KeySizes(128, 256, 64)};
   // Only a 128-bit block is allowed.
   LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[1]{new System.Security.Cryptography.KeySizes(128, 128, 0)};
   BlockSizeValue = 128;
   FeedbackSizeValue = 128;
   KeySizeValue = 256;
   ModeValue = System.Security.Cryptography.CipherMode.CBC;
   // No padding is used by default, so unless the padding is changed the input must fill whole
   // blocks.
   PaddingValue = System.Security.Cryptography.PaddingMode.None;
  }
  
  /**
   * Generates a random key for this instance.
   **/
  public override void GenerateKey()
  {
   // Key size is in bits, so 256 bits gives a 32-byte random key.
   VV(NoI.j(KeySizeValue / 8));
  }
  
  /**
   * Generates a random initialization vector for this instance.
   **/
  public override void GenerateIV()
  {
   // The IV length comes from the block size, 128 bits, which gives 16 bytes.
   Vm(NoI.j(BlockSizeValue / 8));
  }
  
  /**
   * Creates a decryptor instance for the mode and padding that the instance is configured for.
   *
   * @param key byte[] containing the key used to encrypt the value
   * @param iv byte[] containing the initialization vector used to encrypt the value
   **/
  public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
  {
   System.Security.Cryptography.ICryptoTransform  transform = new NwJ(key, iv, ModeValue, PaddingValue);
   return transform;
  }
  
  /**
   * Creates an encryptor instance for the mode and padding that the instance is configured for.
   *
   * @param key byte[] containing the key used to encrypt the value
   * @param iv byte[] containing the initialization vector used to encrypt the value
   **/
  public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
  {
   System.Security.Cryptography.ICryptoTransform  transform = new NwS(key, iv, ModeValue, PaddingValue);
   return transform;
  }
 }

 internal abstract class Nww : System.Security.Cryptography.ICryptoTransform, System.IDisposable
 {
  protected bool bgn = false;
  protected bool C = false;
  protected int bgo = 0;
  protected int bgp = 0;
  protected byte[] bgq = null;
  protected byte[] bgr = null;
  protected System.Security.Cryptography.CipherMode bgs = System.Security.Cryptography.CipherMode.ECB;
  protected System.Security.Cryptography.PaddingMode bgt = System.Security.Cryptography.PaddingMode.None;
  protected bool bgu = false;
  protected byte[] bgv = null;
  protected int bgw = 0;
  protected bool bgx = true;
  private bool disposed = false;
  protected Nww(byte[] key, int inputBlockSize, int outputBlockSize, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding)
  {
   bgo = inputBlockSize;
   bgp = outputBlockSize;
   bgs = mode;
   bgt = padding;
   // The key is copied so that later changes to the caller's array do not affect this transform.
   bgr = key != null ? (byte[])key.Clone() : null;
   bgq = new byte[bgo];
   // Holds up to two blocks of input kept back between calls.
   bgv = new byte[bgo * 2];
   bgw = 0;
   bgx = true;
  }
  public virtual bool j()
  {
   bool  canReuse = bgn;
   return canReuse;
  }
  public virtual bool h()
  {
   bool  canTransformMultiple = C;
   return canTransformMultiple;
  }
  public virtual int u()
  {
   int  size = bgo;
   return size;
  }
  public virtual int t()
  {
   int  size = bgp;
   return size;
  }
  /**
   * @return true to indicate that this instance can be reused
   **/
  public virtual bool CanReuseTransform
  {
   get
   {
    bool  canReuse = j();
    return canReuse;
   }
  }
  /**
   * @return Returns true to indicate that this instance can transform multiple blocks of memory
   **/
  public virtual bool CanTransformMultipleBlocks
  {
   get
   {
    bool  canTransformMultiple = this.h();
    return canTransformMultiple;
   }
  }
  /**
   * This property returns the input block size for this instance.
   *
   * @return an int containing the size of the input block
   **/
  public virtual int InputBlockSize
  {
   get
   {
    int  size = u();
    return size;
   }
  }
  /**
   * This property returns the output block size for this instance.
   *
   * @return an int containing the output size of this instance
   **/
  public virtual int OutputBlockSize
  {
   get
   {
    int  size = this.t();
    return size;
   }
  }
  /**
   * Marks the instance as disposed.
   *
   * @param isDisposing boolean representing whether this method was called from Dispose or the finalizer
   **/
  protected virtual void M(bool isDisposing)
  {
   if(disposed)
    return ;
   disposed = true;
  }
  ~Nww()
  {
   M(false);
  }
  public void Dispose()
  {
   M(true);
  }
  /**
   * Transforms the given region of the input buffer into the output buffer.
   *
   * @param inputBuffer byte[] representation of the buffer that is to be transformed
   * @param inputOffset int starting offset within the buffer
   * @param inputCount number of bytes to transform
   * @param outputBuffer byte[] receiving the result of the transform
   * @param outputOffset offset into the output buffer at which to write
   * @return an int containing the amount of bytes transformed
   **/
  public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
  {
   int  transformed;
   // Bounds are checked before any work so that a bad offset fails without writing partial output.
   if(!(inputOffset + inputCount <= inputBuffer.Length))
   {
    throw new System.Exception("Input offset and length combination goes beyond bounds of array.");
   }
   // The output must hold as many bytes as the input count given, checked before the count is
   // rounded down.
   if(!(outputOffset + inputCount <= outputBuffer.Length))
   {
    throw new System.Exception("Output offset and length combination goes beyond bounds of array.");
   }
   // When this flag is set every byte goes to a single routine and the full input count is
   // reported as transformed, whatever the mode.
   if(bgu)
   {
    L(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
    transformed = inputCount;
   }
   else
   {
    // Block modes other than the feedback ones only process whole blocks, so a trailing partial
    // block is dropped from this call. Example with a block of 16: 40 input bytes become 32.
    if(!(bgs == System.Security.Cryptography.CipherMode.CFB || bgs == System.Security.Cryptography.CipherMode.OFB))
	 {
		 inputCount = inputCount / bgo * bgo;
    }
    transformed = W(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
   }
   return transformed;
  }
  /**
   * Transforms the data in inputBuffer according to the cipher mode and writes the result into outputBuffer.
   *
   * @param inputBuffer byte[] representation of the buffer that is to be transformed
   * @param inputOffset int starting offset within the buffer
   * @param inputCount number of bytes to transform
   * @param outputBuffer byte[] receiving the result of the transform
   * @param outputOffset offset into the output buffer at which to write
   * @return an int containing the amount of bytes transformed
   **/
  public int W(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
  {
   int  transformed = inputCount;
   if(bgs == System.Security.Cryptography.CipherMode.ECB) 
	{
		m(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	}
    else if(bgs == System.Security.Cryptography.CipherMode.CBC) 
	{
		V(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	}
	else if(bgs == System.Security.Cryptography.CipherMode.OFB)
	{
	 // The flag chooses between the two directions of the feedback mode.
	 if(bgx)
	  this.B(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	 else
	  this.F(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	}
	else if(bgs == System.Security.Cryptography.CipherMode.CFB)
	{
		 if(bgx)
		  S(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
		 else
		  this.p(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
		}
	else if(bgs == System.Security.Cryptography.CipherMode.CTS) 
	{
	 // Only this mode can report fewer bytes than were given, because it keeps up to two blocks
	 // back for the final call.
	 transformed = this.h(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	}
   return transformed;
  }
  /**
   * Buffers the input and transforms all but the last two blocks, keeping those for the final block.
   *
   * @param inputBuffer byte[] representation of the buffer that is to be transformed
   * @param inputOffset int starting offset within the buffer
   * @param inputCount number of bytes to transform
   * @param outputBuffer byte[] receiving the result of the transform
   * @param outputOffset offset into the output buffer at which to write
   * @return an int containing the amount of bytes transformed
   **/
  protected int h(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
  {
   int  count = 0;
   // Counts whole blocks that can be processed now while at least one byte beyond two full blocks
   // remains. Example with a block of 16, 10 buffered bytes and 30 new ones: 40 is more than 32 so
   // count becomes 16; 24 is not more than 32, so 16 bytes go out and 24 are kept for the final
   // block.
   for(; bgw + inputCount - count > 2 * bgo; count += bgo)
   {
   }
   if(count > 0)
   {
    // Buffered bytes come first, then the new input, so the transform sees one continuous stream
    // in order.
    byte[]  combined = new byte[bgw + inputCount];
    System.Array.Copy((System.Array)bgv, 0, (System.Array)combined, 0, bgw);
    System.Array.Copy((System.Array)inputBuffer, inputOffset, (System.Array)combined, bgw, inputCount);
    // Only the counted leading blocks go through the chained transform; the rest stays held back.
    V(combined, 0, count, outputBuffer, outputOffset);
    // The remainder held back is never more than two blocks plus the new input that did not fill a
    // block, and it always fits the two-block buffer because the loop stopped at that limit.
    bgw = combined.Length - count;
    System.Array.Copy((System.Array)combined, count, (System.Array)bgv, 0, bgw);
   }
   else
   {
    // With nothing ready to process, all input is appended to the buffer; this assumes the
    // buffered and new bytes together fit in two blocks, which the loop condition above
    // guarantees.
    System.Array.Copy((System.Array)inputBuffer, inputOffset, (System.Array)bgv, bgw, inputCount);
    bgw += inputCount;
   }
   int  result = count;
   return result;
  }
  public abstract byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount);
  protected abstract void m(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract void V(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract void B(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract void F(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract void S(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract void p(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract void L(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
  protected abstract byte[] HV(byte[] inputBuffer, int inputOffset, int inputCount);
 }
}
