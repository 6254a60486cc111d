/*
 * Wraps one spZ core, seeded with defaults, behind a few getters and setters, and relays the
 * core's events to an optional sbx receiver. The wrapper passes itself to the core as both
 * arguments, so the core calls back into the On... methods. Setters turn sDn into sbp, and getters
 * do not catch. Dispose releases the core once and leaves it null.
 */
using System;
using System.Data.Common;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.ComponentModel.Design;

namespace AzureProvider.Internal {
internal class NativeResultSetWrapper : 
	scc, System.IDisposable {
	
	public NativeResultSetWrapper() : this(null) { }
	
	// Fields -----------------------------------------------
	private spZ core = null;
	private sbx receiver = null;
	
	public NativeResultSetWrapper(sbx callback) : base() {
		receiver = callback;
		// An sDn during seeding is swallowed. Defaults are empty strings, zeros, true for b and 60
		// for Gq.
		try {
			core = new spZ(this, this);
			core.xw("");
			core.xL("");
			core.xr(0);
			core.b(true);
			core.cP(0);
			core.F("");
			core.xE("");
			core.Gq(60);
			core.cq(0);
			core.xK("");
			core.xi("");
			core.T("");
			core.g("");
		} catch (sDn e) { }
	}
	
	// Support for the IDisposable interface ---------------------
	
	public void Dispose() {
		// A second Dispose is a no-op because core is cleared.
		if(core != null) {
			core.Dispose();
			core = null;
		}
	}
	
	// JavaBean properties -----------------------------------
	
	public int GetCount() {
		// Counts the collection returned by F, read again on each call.
		int result = core.F().Count;
		return result;
	}
	
	public string GetName() {
		string result = core.w();
		return result;
	}
	
	public string GetValue() {
		string result = core.E();
		return result;
	}
	
	public void SetPrefix(string value) {
		try {
			// Errors here become sbp, not the sbD used by NativeConnectionWrapper.
			core.g(value);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}

	public string GetKey() {
		string result = core.l();
		return result;
	}
	
	public void SetSuffix(string value) {
		try {
			core.I(value);
		} catch (sDn e) { 
			throw new sbp(e); 
		}
	}
	
	// Event support ----------------------------------------
	
	public virtual void OnData(byte[] signature) { 
		// Every event method is dropped while receiver is null; otherwise it forwards its
		// arguments unchanged.
		if(receiver != null) {
			receiver.Q(signature);
		}
	}
	public virtual void OnNumber(int column, string msg) { 
		if(receiver != null) {
			receiver.o(column, msg);
		}
	}
	public virtual void OnDetail(string command, int updateCount, string message) { 
		if(receiver != null) {
			receiver.E(command, updateCount, message);
		}
	}
	public virtual void OnMessageCode(int column, string msg) { 
		if(receiver != null) {
			receiver.l(column, msg);
		}
	}
	public virtual void OnNotice(string reject) { 
		if(receiver != null) {
			receiver.J(reject);
		}
	}
	
	public virtual void OnWarningCode(int column, string msg) { 
		if(receiver != null) {
			receiver.r(column, msg);
		}
	}
	
	public virtual void OnLabel(string timestamp, string message) { 
		if(receiver != null) {
			receiver.X(timestamp, message);
		}
	}
	
	public virtual void OnClose(string sqlText) { 
		if(receiver != null) {
			receiver.a(sqlText);
		}
	}
	public virtual void OnFlags(string signature, bool[] isCaseSensitive) { 
		if(receiver != null) {
			receiver.t(signature, isCaseSensitive);
		}
	}
	
	public virtual void OnRecord(string signature, string refSignature, string refTable, string pkColumnName, string fkColumnName, bool isCaseSensitive) { 
		if(receiver != null) {
			receiver.X(signature, refSignature, refTable, pkColumnName, fkColumnName, isCaseSensitive);
		}
	}
	
	public virtual void OnComplete(string value) { 
		if(receiver != null) {
			receiver.U(value);
		}
	}
	
	public virtual void OnEntry(string command, int updateCount, string message) { 
		if(receiver != null) {
			receiver.n(command, updateCount, message);
		}
	}
}

}
