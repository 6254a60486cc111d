/*
 * Wraps one sWr core behind named getter and setter methods and relays the core's events to an
 * optional IFieldWriter listener. The constructor hands the wrapper itself to the core as both
 * arguments, which is how the core reaches the On... methods, and then seeds it with default
 * values. Most setters catch sDn and rethrow it as sbD, while getters and AddProperty call
 * straight through. Every On... method is a no-op while the listener is null. After Dispose the
 * core is null, so later calls fail with NullReferenceException.
 */
using System;
using System.Data.Common;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.ComponentModel.Design;

namespace AzureProvider.Internal {
internal class NativeConnectionWrapper :  sWW, scD, sLs, System.IDisposable {
	
	/// <summary>
	/// Without a callback, events raised by the core are dropped until SetListener supplies one.
	/// </summary>
	public NativeConnectionWrapper() : this(null) { }
	
	// Fields -----------------------------------------------
	private sWr core = null;
	/// <summary>
	/// The event receiver; it may be null at any time.
	/// </summary>
	private IFieldWriter listener = null;
	
	public NativeConnectionWrapper(IFieldWriter callback) : base() {
		listener = callback;
		// An sDn thrown while seeding is swallowed and the wrapper is still returned. If it came
		// from the sWr constructor, core stays null.
		try {
			core = new sWr(this, this);
			// Seeds the defaults: empty strings, false, zeros, and 60 for Gq, the same method
			// SetCacheSize calls.
			core.xw("");
			core.xB(false);
			core.xL("");
			core.xr(0);
			core.cP(0);
			core.F("");
			core.xE("");
			core.c("");
			core.Gq(60);
			core.cq(0);
			core.xK("");
			core.xi("");
		} catch (sDn e) { }
	}
	
	// Support for the IDisposable interface ---------------------
	
	public void Dispose() {
		// Because core is set to null, a second Dispose does nothing.
		if(core != null) {
			core.Dispose();
			core = null;
		}
	}
	
	// JavaBean properties -----------------------------------
	
	public void SetListener(IFieldWriter callback) {
		// Replaces the event target. Passing null silences all events.
		listener = callback;
	}
	
	public void SetAutoCommit(bool bValue) {
		try {
			// An sDn from the core is rethrown as sbD built from it. The setters below follow the
			// same pattern.
			core.xB(bValue);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public int GetBufferSize() {
		// Getters have no try block, so an sDn from the core reaches the caller unwrapped.
		int result = core.Fk();
		return result;
	}
	
	public void SetRetryCount(int value) {
		try {
			core.xr(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetUseCompression(bool bValue) {
		try {
			core.DX(bValue);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public string GetServerName() {
		string result = core.T();
		return result;
	}
	
	public void SetServerName(string value) {
		try {
			core.xH(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void AddProperty(string key, string value) {
		// Adds a new spx to the collection returned by FC. Unlike the setters, nothing is caught
		// here.
		core.FC().Add( new spx(key, value));
	}
	
	public void ResetCache() {
		try {
			// Each call passes a fresh spD instance.
			core.DI(new spD());
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetPoolTimeout(int value) {
		try {
			// Pool settings go to the object returned by rL, which is fetched again on every call.
			core.rL().y(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetPoolName(string value) {
		try {
			core.rL().I(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetPoolKey(string value) {
		try {
			core.rL().h(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetPoolSize(int value) {
		try {
			core.rL().F(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetPoolUser(string value) {
		try {
			core.rL().D(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public int GetRetryCount() {
		int result = core.Fl();
		return result;
	}
	
	public void SetConnectTimeout(int value) {
		try {
			core.cP(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetDatabase(string value) {
		try {
			core.cs(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetSchema(string value) {
		try {
			core.cg(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetCatalog(string value) {
		try {
			core.cc(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public string GetDefaultCatalog() {
		string result = core.FH();
		return result;
	}
	
	public void SetDataSource(string value) {
		try {
			core.xE(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public byte[] GetSessionToken() {
		byte[] result = core.Q();
		return result;
	}
	
	public void SetSessionToken(byte[] value) {
		try {
			core.xt(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void AddOption(string key, int value) {
		try {
			core.xY(new sDb(key, value));
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetLoginTimeout(int value) {
		try {
			// Login settings go to the object returned by l, in the same way pool settings go
			// through rL.
			core.l().c(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetLoginEnabled(bool bValue) {
		try {
			core.l().M(bValue);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetLoginName(string value) {
		try {
			core.l().V(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetLoginLimit(int value) {
		try {
			core.l().J(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetLoginDomain(string value) {
		try {
			core.l().D(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetCertificate(string value) {
		try {
			core.cx(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public string GetCertificate() {
		string result = core.FA();
		return result;
	}
	
	public void SetCacheSize(int value) {
		try {
			core.Gq(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public byte[] GetCacheData() {
		byte[] result = core.FQ();
		return result;
	}
	
	public void SetCacheLimit(long value) {
		try {
			// Takes a long, while SetCacheSize takes an int.
			core.cq(value);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public string GetCacheKey() {
		string result = core.FT();
		return result;
	}
	
	public string GetCacheName() {
		string result = core.J();
		return result;
	}
	
	

    public void SetPassword(string value) {
        try {
            core.xK(value);
        } catch (sDn e) {
            throw new sbD(e);
        }
    }
    public string GetAuthMode() {
        string result = core.FD();
        return result;
    }

    public void SetAuthMode(string value) {
        try {
            core.xi(value);
        } catch (sDn e) {
            throw new sbD(e);
        }
    }

	public string ResolveName(string schemaName) {
		try {
			// Returns the core's result for the name. An sDn is wrapped in sbD just as in the
			// setters.
			return core.u(schemaName);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}

	public void SetLocale(string table) {
		try {
			core.GB(table);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetHostName(string table) {
		try {
			core.V(table);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetProxy(string procedure) {
		try {
			core.Ge(procedure);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}
	
	public void SetSearchPath(string procedure) {
		try {
			core.GW(procedure);
		} catch (sDn e) { 
			throw new sbD(e); 
		}
	}

    public void SetInputStream(System.IO.Stream certData) {
        try {
            // The stream must be an sOD. Any other Stream type raises InvalidCastException, which
            // is not caught because only sDn is handled. A null stream is passed on as null.
            core.s((sOD)certData);
        } catch (sDn e) {
            throw new sbD(e);
        }
    }
	
	// Event support ----------------------------------------
	
	public virtual void OnMessage(int progressTotal, string script) { 
		// Each event method forwards its arguments unchanged to the matching listener method. The
		// methods are virtual, so a subclass can intercept them.
		if(listener != null) {
			listener.OP(progressTotal, script);
		}
	}
	
	public virtual void OnProgress(string command, int updateCount, string message) { 
		if(listener != null) {
			listener.e(command, updateCount, message);
		}
	}
	
	public virtual void OnWarning(int progressTotal, string script) { 
		if(listener != null) {
			listener.OB(progressTotal, script);
		}
	}
	
	public virtual void OnStateChanged(int identity) { 
		if(listener != null) {
			listener.mm(identity);
		}
	}
	
	public virtual void OnError(int column, string msg) { 
		if(listener != null) {
			listener.Oe(column, msg);
		}
	}
	
	public virtual void OnInfo(string timestamp, string message) { 
		if(listener != null) {
			listener.OW(timestamp, message);
		}
	}
	
	public virtual void OnFlagsChanged(string signature, bool[] isCaseSensitive) { 
		if(listener != null) {
			listener.Od(signature, isCaseSensitive);
		}
	}
	
	public virtual void OnRowEvent(string signature, string refSignature, string left, string right, string filter, bool isCaseSensitive) { 
		if(listener != null) {
			listener.t(signature, refSignature, left, right, filter, isCaseSensitive);
		}
	}
	
	public virtual void OnBlob(byte[] signature, string refTable, string left, string right, bool[] isCaseSensitive) { 
		if(listener != null) {
			listener.U(signature, refTable, left, right, isCaseSensitive);
		}
	}
	
	public virtual void OnDebug(string reject) { 
		if(listener != null) {
			listener.mG(reject);
		}
	}
	
	public virtual void OnCode(int idx) { 
		if(listener != null) {
			listener.mi(idx);
		}
	}
	
	public virtual void OnTrace(string command, int updateCount, string message) { 
		if(listener != null) {
			listener.W(command, updateCount, message);
		}
	}
	
	public virtual void OnBinary(int column, long index, int kind, byte[] value) { 
		if(listener != null) {
			listener.L(column, index, kind, value);
		}
	}
	
}

}
