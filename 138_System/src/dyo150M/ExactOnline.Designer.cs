using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;

using dyo150M;

namespace dyo150M {internal class ProtocolClient : Tul, System.IDisposable {
  public ProtocolClient() : this(null) {}
  private TcZ component = null;
  TFQ listener=null;
  public ProtocolClient(TFQ owner) { listener=owner;
   try { component = new TcZ(this, this); ((TWj)component).jY(""); ((TWj)component).jw("");  ((TWj)component).jo(0);  
    ((TWj)component).D(true);  ((TWj)component).UE(0);  ((TWj)component).D("");  ((TWj)component).jh("");  ((TWj)component).Au(60);  ((TWj)component).Ug(0);  
    ((TWj)component).jL("");  ((TWj)component).jv("");  ((TWj)component).s("");  ((TWj)component).i(""); 
      
   } catch (TIO) {}
  }
  public void Dispose() {
   if (component != null) { component.Dispose(); component = null; }
  }
  public void SetListener(TFQ owner) { listener=owner;}
  public void SetMode(bool enabled) { try { component.D(enabled); } catch (TIO ex) { throw new Tgn(ex); } }
  public int GetEntryCount() { int count = component.s().Count; return count; }
  public String GetPrimaryValue() { String result = component.F(); return result; }
  public String GetSecondaryValue() { String result = component.w(); return result; }
  public void SetValue(string value) { try { component.i(value); } catch (TIO ex) { throw new Tgn(ex); } }
  public string GetValue() { string result = component.r(); return result; }
  public bool CheckValue(string value) { try { return component.r(value); } catch (TIO ex) { throw new Tgn(ex); } }
  public void Send(string value) { try { component.c(value); } catch (TIO ex) { throw new Tgn(ex); } }
  public virtual void RI(byte[] data) {if(listener!=null) {listener.dM(data);} }
  public virtual void Mh(int code, string text) {if(listener!=null) {listener.tY(code, text);} }
  public virtual void PY(string name, int code, string text) {if(listener!=null) {listener.u(name, code, text);} }
  public virtual void Mn(int code, string text) {if(listener!=null) {listener.tX(code, text);} }
  public virtual void RK(string text) {if(listener!=null) {listener.dn(text);} }
  public virtual void Mo(int code, string text) {if(listener!=null) {listener.tl(code, text);} }
  public virtual void MC(string name, string value) {if(listener!=null) {listener.tQ(name, value);} }
  public virtual void Rl(string text) {if(listener!=null) {listener.df(text);} }
  public virtual void Mj(string text, bool[] flags) {if(listener!=null) {listener.tG(text, flags);} }
  public virtual void E(string first, string second, string third, string fourth, string fifth, bool flag) {if(listener!=null) {listener.S(first, second, third, fourth, fifth, flag);} }
  public virtual void Rv(string text) {if(listener!=null) {listener.@do(text);} }
  public virtual void PX(string name, int code, string text) {if(listener!=null) {listener.Y(name, code, text);} } 
 }internal class ItemLoader : TuR, System.IDisposable {
  public ItemLoader() : this(null) {}
  private TIF component = null;
  private TgV listener = null;
  public ItemLoader(TgV owner) { listener=owner;
   try { component = new TIF(this, this); ((TWl)component).g(""); ((TWl)component).r("");  ((TWl)component).p("");  ((TWl)component).y(""); 
   } catch (TIO)  {}
  }
  public void Dispose() {
   if (component != null) { component.Dispose(); component = null; }
  }
  public void Load(string text) { try { component.L(TIw.Ud(text)); } catch (TIO ex)  { throw new Tgn(ex); } }
  public Int32 GetItemCount() { Int32 count = component.Pc().Count; return count; }
  public byte[] GetItemData(Int32 index) { byte[] data = ((TcJ)component.Pc()[index]).su(); return data; }
  public void Reload() { try { component.L(); } catch (TIO ex) { throw new Tgn(ex); } }
  public virtual void MW(Int32 code, string text) {if(listener!=null) {listener.J(code, text);} }
  public virtual void PQ(Int32 code, string text, byte[] data) {if(listener!=null) {listener.s(code, text, data);} }
  public virtual void RB(Int32 code) {if(listener!=null) {listener.B(code);} }
 }internal class Encoder : Tub, System.IDisposable {
  public Encoder() : this(null) {}
  private TIJ component = null;
  private Tgc listener = null;
  public Encoder(Tgc owner) { listener=owner;
   try { component = new TIJ(this, this); ((TWs)component).L(""); ((TWs)component).m("");  ((TWs)component).H("");  ((TWs)component).T(0);  
    ((TWs)component).ww("0755");  ((TWs)component).s(false);  ((TWs)component).b(1); 
   } catch (TIO)  {}
  }
  public void Dispose() {
   if (component != null) { component.Dispose(); component = null; }
  }
  public byte[] GetData() { byte[] data = component.a(); return data; }
  public void SetData(string text) { try { component.a(TIw.Ud(text)); } catch (TIO ex)  { throw new Tgn(ex); } }
  public byte[] GetEncodedData() { byte[] data = component.x(); return data; }
  public void SetEncodedData(string text) { try { component.i(TIw.Ud(text)); } catch (TIO ex)  { throw new Tgn(ex); } }
  public void SetFormat(int format) { try { component.T(format); } catch (TIO ex)  { throw new Tgn(ex); } }
  public void Encode() { try { component.e(); } catch (TIO ex) { throw new Tgn(ex); } }
  public void Decode() { try { component.O(); } catch (TIO ex) { throw new Tgn(ex); } }
  public virtual void MI(int code, string text) {if(listener!=null) {((TWt)listener).a(code, text);} }
  public virtual void Ru(int value) {if(listener!=null) {((TWt)listener).e(value);} }
 }
}namespace dyo150M {
  /**
 * A design-time editor for the About property of the component.
 */
 #pragma warning disable 1591
  [ComVisible(false)]
 public class AboutTypeEditor : UITypeEditor {
  public object ShowAbout(int productCode,ITypeDescriptorContext context,IServiceProvider provider,object value) { int codeIndex=0; string serial=null;
   try { serial=TgZ.j(productCode,null,ref codeIndex,ref serial,false); } 
   catch (Exception) { } 
    char code=(char)(65+codeIndex); string url="http://www.provider.example/about/?prod=DYN15A"; 
     url=url+ "&code="+code+ "&bld=5703"+ "&nodeid="+gA.F()+ "&sno="+serial; 
    System.Diagnostics.Process.Start(url); string about="CData ADO.NET Provider for Exact Online 2015 [Build 5703]";
    return about;
  }
  public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { UITypeEditorEditStyle style;
   if ((context != null) && (context.Instance != null)) { style=UITypeEditorEditStyle.Modal; } 
    else  { style=base.GetEditStyle(context); } 
    return style;
  }
 }
 #pragma warning restore 1591
}
namespace dyo150M {internal static class ExceptionFactory {
  public static System.Data.CData.ExactOnline.ExactOnlineException Create(int code) { System.Data.CData.ExactOnline.ExactOnlineException result=new System.Data.CData.ExactOnline.ExactOnlineException(code,GetMessage(code)); return result;
  }
  public static System.Data.CData.ExactOnline.ExactOnlineException Create(int code, String message) { System.Data.CData.ExactOnline.ExactOnlineException result=new System.Data.CData.ExactOnline.ExactOnlineException(code,message); return result; 
  }
  public static System.Data.CData.ExactOnline.ExactOnlineException Wrap(Exception ex) { 
   System.Data.CData.ExactOnline.ExactOnlineException result=new System.Data.CData.ExactOnline.ExactOnlineException(500,ex.Message,ex); return result;
  }
  public static String GetMessage(int code) { String message;
   switch (code) {
    case 101: message="The command could not be executed within the specified timeout."; break;
    case 240: message="You must specify a connection object before executing the command."; break;
    case 201: message="Cannot execute a command on a closed connection."; break;
    case 200: message="The connection is already open."; break;
    case 301: message="Cannot access values on result set without calling Read() at least once."; break;
    case 300: message="Cannot read a closed data reader."; break;
    case 302: message="Cannot read past the last record in the result set."; break;
    case 450: message="The specified command cannot be executed when offline."; break;
    case 401: message="This method or property cannot be called on Null values."; break;
    default: message="";  break; }
   return message;  
 }
}}namespace System.Data.CData.ExactOnline {
 using System;
 using dyo150M; 
 using System.Data.Common;
 using System.Data;
 using System.Security.Permissions;
 using System.Runtime.Serialization; 
  
 /**
 * Represents an exception raised by the provider.
 */
 [Serializable]
 public class ExactOnlineException : DbException {
   internal int code;
   public ExactOnlineException(Int32 code, string message) : base("["+code+"] "+message) { this.code=code; }
   public ExactOnlineException(int code, string message, Exception innerException) :  
    base("["+code+"] "+message, innerException) { this.code=code; } 
   protected ExactOnlineException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { 
    code=(int)info.GetValue("code", typeof(int)); 
   }
   [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
   public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    info.AddValue("code", code); base.GetObjectData(info, context);
  }
 }
}namespace dyo150M {internal class DefaultAM : AM {
  public DefaultAM() { }
 }
 internal class DefaultAg : Ag {
  public DefaultAg() { }
 }
 internal class DefaultXV : XV {
  public DefaultXV() { }
 }
 internal class DefaultXY : XY {
  public DefaultXY() { }
  }
}namespace System.Data.CData.ExactOnline {
  // Represents a command executed against the data source. 
[Designer("System.Data.CData.ExactOnline.ExactOnlineCommandDesigner, System.Data.CData.ExactOnline.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
 #pragma warning disable 1591
 public class ExactOnlineCommand : DbCommand, IDbCommand, IDisposable, ICloneable {
  ExactOnlineConnection providerexactConnection;
   internal dyo150M.TK commandObj;
  ExactOnlineTransaction transaction=null;
  ExactOnlineParameterCollection parameters=new ExactOnlineParameterCollection();
   internal UpdateRowSource updatedRowSource=UpdateRowSource.None;
  bool designTimeVisible=true;
   string commandText="";
   dyo150M.AF context=null;
   dyo150M.ET[] statements=null; 
  [Editor(typeof(AboutExactOnlineConnectionTypeEditor), typeof(UITypeEditor))]
  [ParenthesizePropertyName(true), DefaultValue("CData ADO.NET Provider for Exact Online 2015 - www.provider.example"),
   Description("Information about the component. Click to visit the product web page.")]
  public string About {
   get {String about="CData ADO.NET Provider for Exact Online 2015 [Build 5703]"; return about; }set { } }
  public ExactOnlineCommand() : this(null,null) {}
  public ExactOnlineCommand(string commandText) : this(commandText,null) { }
  public ExactOnlineCommand(ExactOnlineCommand cmd) :
   this(cmd.CommandText, cmd.Connection) { 
   CommandTimeout = cmd.CommandTimeout;
   this.CommandType = cmd.CommandType;
   DesignTimeVisible = cmd.DesignTimeVisible;
   Transaction = cmd.Transaction;
   UpdatedRowSource = cmd.UpdatedRowSource;
   ExactOnlineParameter p;  foreach (ExactOnlineParameter parameter in cmd.Parameters) {
    p = parameter; Parameters.Add(p.Clone()); }
  }
  public ExactOnlineCommand(string commandText, ExactOnlineConnection providerexactConnection) {
   CreateSpecificCommand();  Connection=providerexactConnection;  CommandText = commandText;
  }
  // Properties
  public override string CommandText {
   get { string result=commandText; return result; }
   set { commandText=value !=null ? value : "";  statements=null; } } 
  protected override DbConnection DbConnection {
   get { DbConnection result = providerexactConnection;  return result; }
   set { providerexactConnection = (ExactOnlineConnection)value;  UpdateConnection(); } }
  public ExactOnlineConnection Connection {
   get { ExactOnlineConnection result = providerexactConnection;  return result; }
   set { providerexactConnection = value;  UpdateConnection(); }  }
  public override int CommandTimeout {
   get { int result = commandObj.L(); return result;  }
   set { commandObj.u(value); } }
  public override CommandType CommandType {
   get { CommandType result = ToCommandType(commandObj.B()); return result; }
   set { commandObj.F(FromCommandType(value)); } } 
  protected override DbParameterCollection DbParameterCollection {
   get { DbParameterCollection result = Parameters;  return result; } }
  public ExactOnlineParameterCollection Parameters {
   get { ExactOnlineParameterCollection result = parameters;  return result; }  }
  [Browsable(false),EditorBrowsable(EditorBrowsableState.Never),
   DesignOnly(true),DefaultValue(true)]
  public override bool DesignTimeVisible {
   get { bool result = designTimeVisible; return result;  }
   set { designTimeVisible = value;  } }
  
  protected override DbTransaction DbTransaction {
   get { DbTransaction result = Transaction; return result; }
   set { Transaction=(ExactOnlineTransaction)value;  } } 
  public ExactOnlineTransaction Transaction {
   get { ExactOnlineTransaction result = transaction;  return result; }
   set { transaction = value;  } }
  public override UpdateRowSource UpdatedRowSource {
   get { UpdateRowSource result = updatedRowSource;  return result; }
   set { updatedRowSource = value;  } } 
  public override void Cancel() {}
  protected override DbParameter CreateDbParameter() { DbParameter result=new ExactOnlineParameter();  return result; }
  public ExactOnlineParameter CreateParameter() { ExactOnlineParameter result =new ExactOnlineParameter(); return result; }
  public override int ExecuteNonQuery() { DbDataReader reader=ExecuteDbDataReader(CommandBehavior.Default);
   int affected = reader.RecordsAffected; reader.Close(); return affected;
  } 
  public override object ExecuteScalar() { VerifyConnectionPresentAndOpen();
   IDataReader reader = ExecuteReader(); 
   using (reader) {
    
    if (reader.Read()) { object value = reader.GetValue(0); return value; } 
   }
   object result=null;  return result;
  }
  protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { 
   DbDataReader reader=ExecuteDataReader(behavior); return reader; }
  ExactOnlineDataReader ExecuteDataReader(CommandBehavior behavior) {
   VerifyConnectionPresentAndOpen();  
   try { ExactOnlineDataReader reader = null;
    EventHandler handler = (behavior & CommandBehavior.CloseConnection) == 0 ? null : new EventHandler(OnDataReaderClosed);
    EnsureCommand();   
    context = new dyo150M.AF();
    context.aag=commandObj;
    context.aah=providerexactConnection.mz;
    #pragma warning disable 618
    context.K(DeriveParameters()); 
    #pragma warning restore 618
    context.E=dyo150M.TJ.k(this.CommandType);
    context.aaj=dyo150M.TJ.s(behavior);
    reader = new ExactOnlineDataReader(statements,context);  
    reader.Closed += handler;
    return reader;
   } catch (Exception ex) {
    int code=500;
    string format="Could not execute the specified command: {0}";
    object[] args=new object[1];
    args[0]=ex.Message;
    throw dyo150M.ExceptionFactory.Create(code,dyo150M.AT.g(format,args)); 
   }
  } 
  public ExactOnlineDataReader ExecuteReader() { 
   ExactOnlineDataReader reader=(ExactOnlineDataReader)base.ExecuteReader(); return reader; }
  public ExactOnlineDataReader ExecuteReader(CommandBehavior behavior) { 
   ExactOnlineDataReader reader=(ExactOnlineDataReader)base.ExecuteReader(behavior); return reader; }
  public override void Prepare() { }
  public void BuildParameters() { }
  internal void FillDeriveParameters() { 
   string commandName=commandText;
    if (string.IsNullOrEmpty(commandName)) { int code=500;
    string format="{0} property has not been initialized"; object[] args=new object[1];
     args[0]="CommandText"; throw dyo150M.ExceptionFactory.Create(code,dyo150M.AT.g(format,args)); } 
    try {
     parameters.Clear(); DataTable d=Connection.GetSchema("ProcedureParameters", new string[]{commandName}); 
      foreach (DataRow schemaRow in d.Rows) {
       string name = schemaRow["ParameterName"] as string; 
       DbType type = dyo150M.TJ.n(schemaRow["DataType"] as Type);
       ExactOnlineParameter parameter = new ExactOnlineParameter(name,type);
       string mode = schemaRow["Mode"] as string;
       ParameterDirection direction = ParameterDirection.Input; 
       if (mode != null) { if (mode.Equals("OUT", StringComparison.InvariantCultureIgnoreCase)) { 
         direction = ParameterDirection.Output; 
        } else if (mode.Equals("INOUT", StringComparison.InvariantCultureIgnoreCase)) { 
          direction = ParameterDirection.InputOutput;
        } 
       }
       parameter.Direction = direction;  parameters.Add(parameter);
      }
     }catch (Exception ex) { 
      throw dyo150M.ExceptionFactory.Wrap(ex); 
     }
  } 
  private List<dyo150M.TQ> DeriveParameters() {
   List<dyo150M.TQ> ps=new List<dyo150M.TQ>();
    foreach (ExactOnlineParameter p in Parameters) {
     dyo150M.TQ parameter = new dyo150M.TQ(p.GetUnprefixedName(),
      p.Value == System.DBNull.Value ? null : p.Value);
     switch(p.Direction) {
      case ParameterDirection.Input: parameter.l = 0; break;
      case ParameterDirection.InputOutput: parameter.l = 2; break;
      default: parameter.l = 1; break; 
     }
     parameter.J=dyo150M.TJ.x(p.DbType); ps.Add(parameter); }
    List<dyo150M.TQ> result=ps; return result; 
  }
  private void UpdateConnection() {
    dyo150M.Tp handle=null;
    if (providerexactConnection!=null) { handle=providerexactConnection.mz; }    
    commandObj.j(handle);
  }
  object ICloneable.Clone() { object clone=new ExactOnlineCommand(this); return clone; }
  private void CreateSpecificCommand() {
    commandObj = new dyo150M.TK();
  }
  void VerifyConnectionPresentAndOpen() {
   if (Connection==null) { throw dyo150M.ExceptionFactory.Create(240); }
   if (Connection.State != ConnectionState.Open) { Connection.Open(); }
    Connection.CheckLicense(); 
  }
  CommandType ToCommandType(int val) { CommandType cmdType;
   switch ((int)val) {
    case 1: cmdType = System.Data.CommandType.Text; break; 
    case 512: cmdType = System.Data.CommandType.TableDirect; break; 
    case 4: cmdType = System.Data.CommandType.StoredProcedure; break; 
    default: cmdType = System.Data.CommandType.Text;  break; }
   return cmdType; }
  int FromCommandType(CommandType type) { int num;
   switch (((CommandType)type)) {
    case System.Data.CommandType.Text: num = 1; break; 
    case System.Data.CommandType.TableDirect: num = 512; break; 
    case System.Data.CommandType.StoredProcedure: num = 4; break; 
    default: num = 1;  break; }
   return num; } 
  void OnDataReaderClosed(object sender, EventArgs e) {
   if (Connection!=null) { Connection.Close(); }     
  }
  void EnsureCommand() { if (statements==null) { try {
    statements=dyo150M.ET.w(commandText,dyo150M.TnM.J.u("PreserveNameHierarchy")); 
    } catch (Exception ex) { if (providerexactConnection.m()) { throw ex; } } } }
 }
 #pragma warning restore 1591
}namespace System.Data.CData.ExactOnline {
 using System;
 using System.Data;
 using System.Data.Common;
 using dyo150M;
 using System.Data.CData.ExactOnline;
  
// Builds command objects for data source adapters. 
 #pragma warning disable 1591
 public class ExactOnlineCommandBuilder : System.Data.Common.DbCommandBuilder {
   public ExactOnlineCommandBuilder() { 
    base.QuotePrefix=dyo150M.TnM.J.X("IdentifierOpenQuote","["); 
    base.QuoteSuffix=dyo150M.TnM.J.X("IdentifierCloseQuote","]"); 
   }
   public ExactOnlineCommandBuilder(ExactOnlineDataAdapter dataAdapter) : this() {
    DataAdapter = dataAdapter; 
   }
   public static void DeriveParameters(ExactOnlineCommand command) {
    if (command == null) { throw dyo150M.ExceptionFactory.Wrap(new ArgumentNullException("command")); }
    command.FillDeriveParameters(); 
   }
   protected override void ApplyParameterInfo(DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {}
   public override string QuoteIdentifier(string unquoted) { 
    unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
    string result= QuotePrefix + unquoted + QuoteSuffix;
    return result;
   }
   public override string UnquoteIdentifier(string quoted) { string result; 
    if (string.IsNullOrEmpty(quoted)) { result=quoted; } else { if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal)) { 
      quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length); 
      quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\"); 
     } result=quoted; 
    }
    return result;
   }
   public override ConflictOption ConflictOption {
    get { ConflictOption result = System.Data.ConflictOption.CompareRowVersion;  return result; } 
    set { base.ConflictOption=value; } }
   public ExactOnlineDataAdapter DataAdapter {
    get { ExactOnlineDataAdapter result = (ExactOnlineDataAdapter)base.DataAdapter;  return result; } 
    set { base.DataAdapter=value; } }
   public new ExactOnlineCommand GetDeleteCommand() { ExactOnlineCommand command=(ExactOnlineCommand)base.GetDeleteCommand(); 
     return command; }
   public new ExactOnlineCommand GetDeleteCommand(bool useColumnsForParameterNames) { 
    ExactOnlineCommand command = (ExactOnlineCommand)base.GetDeleteCommand(useColumnsForParameterNames); return command; } 
 
   public new ExactOnlineCommand GetInsertCommand() { ExactOnlineCommand command=(ExactOnlineCommand)base.GetInsertCommand(); 
    return command; }
   public new ExactOnlineCommand GetInsertCommand(bool useColumnsForParameterNames) { 
    ExactOnlineCommand command = (ExactOnlineCommand)base.GetInsertCommand(useColumnsForParameterNames); return command; } 
   
   protected override string GetParameterName(int ordinal) { string result="@p"+ordinal;  return result; }
   protected override string GetParameterName(string name) { string result="@"+name;  return result; }
   protected override string GetParameterPlaceholder(int ordinal) { 
    string result=this.GetParameterName(ordinal);  return result; }
   protected override DataTable GetSchemaTable(DbCommand srcCommand) {  IDataReader reader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
    try { return reader.GetSchemaTable();  } finally { reader.Close(); }
   } 
   public new ExactOnlineCommand GetUpdateCommand() { ExactOnlineCommand command=(ExactOnlineCommand)base.GetUpdateCommand(); 
    return command; }
   public new ExactOnlineCommand GetUpdateCommand(bool useColumnsForParameterNames) { 
    ExactOnlineCommand command = (ExactOnlineCommand)base.GetUpdateCommand(useColumnsForParameterNames); return command; } 
 
   protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
    if (adapter == base.DataAdapter) { 
     ((ExactOnlineDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(this.OnRowUpdatingHandler);
    } else { 
     ((ExactOnlineDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(this.OnRowUpdatingHandler); 
    }
   }
   void OnRowUpdatingHandler(object sender, RowUpdatingEventArgs e) {
    base.RowUpdatingHandler(e);  
   }
  }
}
