/*
 * Wraps one scK core and exposes its three lists through index-based getters: rows from c, columns
 * from u and indexes from a. Each element is cast to scG, scr or sch before a field is read.
 * Single-value getters, name lookups and filter setters also pass through to the core, and sDn
 * becomes sbp wherever a try block is present. Core events go to an optional IFieldSink. Indices
 * are not checked here, so a bad index fails in the list indexer and an element of the wrong type
 * fails in the cast.
 */
using System;
using System.Data.Common;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.ComponentModel.Design;

namespace AzureProvider.Internal {
internal class NativeSchemaWrapper : 
	sLK, System.IDisposable {
	
	public NativeSchemaWrapper() : this(null) { }
	
	// Fields -----------------------------------------------
    private scK core = null;
	private IFieldSink sink = null;
	
	public NativeSchemaWrapper(IFieldSink callback) : base() {
		sink = callback;
		try {
			// The wrapper is passed as both arguments. n, Q and b start true and Xw starts empty;
			// SetStrictMode and SetCatalogFilter later change n and Xw.
			core = new scK(this, this);
			core.n(true);
			core.Q(true);
			core.b(true);
			core.Xw("");
		} catch (sDn e) { }
	}
	
	// Support for the IDisposable interface ---------------------
	
	public void Dispose() {
		// Clearing core makes a repeated Dispose harmless.
		if(core != null) {
			core.Dispose();
			core = null;
		}
	}
	
	// JavaBean properties -----------------------------------
	
	public void SetStrictMode(bool value) {
		try {
			core.n(value);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}
	
	public int GetRowCount() {
		// Use this count to bound the index given to GetRowName and GetRowDescription. For
		// example, with 3 rows the valid indices are 0 to 2.
		int result = core.c().Count;
		return result;
	}
	
	public string GetRowName(int index) {
		// The element is cast to scG on every call, and an out-of-range index throws from the
		// list's indexer without being caught.
		string result = ((scG)(core.c()[index])).n();
		return result;
	}
	
	public string GetRowDescription(int index) {
		string result = ((scG)(core.c()[index])).V();
		return result;
	}
	
	public int GetColumnCount() {
		int result = core.u().Count;
		return result;
	}
	
	public string GetColumnName(int index) {
		// Column getters read from u and cast each element to scr. Use GetColumnCount to bound the
		// index.
		string result = ((scr)(core.u()[index])).T();
		return result;
	}
	
	public string GetColumnType(int index) {
		string result = ((scr)(core.u()[index])).F();
		return result;
	}
	
	public string GetColumnLength(int index) {
		string result = ((scr)(core.u()[index])).J();
		return result;
	}
	
	public string GetColumnPrecision(int index) {
		string result = ((scr)(core.u()[index])).y();
		return result;
	}
	
	public int GetIndexCount() {
		int result = core.a().Count;
		return result;
	}
	
	public string GetIndexName(int index) {
		// Index getters read from a and cast each element to sch. Use GetIndexCount to bound the
		// index.
		string result = ((sch)(core.a()[index])).X();
		return result;
	}
	
	public string GetIndexColumn(int index) {
		string result = ((sch)(core.a()[index])).I();
		return result;
	}
	
	public string GetIndexOrder(int index) {
		string result = ((sch)(core.a()[index])).b();
		return result;
	}
	
	public string GetIndexUnique(int index) {
		string result = ((sch)(core.a()[index])).F();
		return result;
	}
	
	public string GetCatalogName() {
		string result = core.y();
		return result;
	}
	
	public string GetSchemaName() {
		string result = core.z();
		return result;
	}
	
	public string GetTableName() {
		string result = core.Sk();
		return result;
	}
	
	public string GetViewName() {
		string result = core.Sm();
		return result;
	}
	
	public void SetCatalogFilter(string value) {
		try {
			core.Xw(value);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}
	
	public string GetRoutineName() {
		string result = core.SG();
		return result;
	}
	
	public string GetProcedureName() {
		string result = core.R();
		return result;
	}
	
	public string GetSpecificName() {
		string result = core.SX();
		return result;
	}

	public string ResolveName(string schemaName) {
		try {
			return core.u(schemaName);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}

	public bool HasName(string schemaName) {
		try {
			// Returns the core's bool answer for the name. An sDn is wrapped in sbp.
			return core.J(schemaName);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}

	public void SetFilter(string table) {
		try {
			core.g(table);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}

	// Event support ----------------------------------------
	
	public virtual void OnBytes(byte[] signature) { 
		// Every event method is dropped while sink is null; otherwise it forwards its arguments
		// unchanged.
		if(sink != null) {
			sink.mL(signature);
		}
	}
	public virtual void OnText(string value) { 
		if(sink != null) {
			sink.mx(value);
		}
	}
	
	public virtual void OnEntryFound(string signature, string refSignature, string name, bool isCaseSensitive) { 
		if(sink != null) {
			sink.x(signature, refSignature, name, isCaseSensitive);
		}
	}
	
	public virtual void OnStatus(string name) { 
		if(sink != null) {
			sink.mY(name);
		}
	}
	
	public virtual void OnStatusCode(int column, string msg) { 
		if(sink != null) {
			sink.OZ(column, msg);
		}
	}
	
	public virtual void OnArray(string command, string[] sourceSchemaNames) { 
		if(sink != null) {
			sink.ft(command, sourceSchemaNames);
		}
	}
	
	public virtual void OnToken(string value) { 
		if(sink != null) {
			sink.mq(value);
		}
	}
	
	public virtual void OnKeyword(string value) { 
		if(sink != null) {
			sink.mS(value);
		}
	}
	
	public virtual void OnIdentifier(string value) { 
		if(sink != null) {
			sink.mC(value);
		}
	}
	
	public virtual void OnPair(string message, string categories) { 
		if(sink != null) {
			sink.fU(message, categories);
		}
	}
	
	public virtual void OnQualifiedEntry(string signature, string subScriptTableName, string value, bool caseSensitive) { 
		if(sink != null) {
			sink.Y(signature, subScriptTableName, value, caseSensitive);
		}
	}
	
	public virtual void OnRelation(string sender, string tableName) { 
		if(sink != null) {
			sink.fO(sender, tableName);
		}
	}
}

}
