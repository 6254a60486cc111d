/*
 * Buffered variant of the inbound stream, where callers queue bytes with AddData and discard them
 * with Flush. ReadFrame is overridden to call the buffered native entry directly, so OnClose is
 * the only method wired for native callbacks. Dispose deletes through the buffered destructor and
 * clears the shared ownership flag first. UniMRCPStreamRx.Dispose then only zeroes its handle.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPStreamRxBuffered : UniMRCPStreamRx {
  private HandleRef swigCPtr;

  internal UniMRCPStreamRxBuffered(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPStreamRxBuffered_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPStreamRxBuffered obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPStreamRxBuffered(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public void AddData(byte[] buf) {
    // Uses the full array length and discards the bool result of the two-argument overload.
    AddData(buf, (uint)buf.Length);
  }

  public UniMRCPStreamRxBuffered() : this(UniMRCPPINVOKE.new_UniMRCPStreamRxBuffered(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Declared without override, so it hides UniMRCPStreamRx.SendDTMF. A call through a base-typed
  /// reference goes to the base native entry, not this one.
  /// </summary>
  public bool SendDTMF(char digit) {
    bool ret = UniMRCPPINVOKE.UniMRCPStreamRxBuffered_SendDTMF(swigCPtr, digit);
    return ret;
  }

  public bool AddData(byte[] buf, uint len) {
    bool ret = UniMRCPPINVOKE.UniMRCPStreamRxBuffered_AddData(swigCPtr, buf, len);
    return ret;
  }

  public void Flush() {
    UniMRCPPINVOKE.UniMRCPStreamRxBuffered_Flush(swigCPtr);
  }

  public override bool ReadFrame() {
    bool ret = UniMRCPPINVOKE.UniMRCPStreamRxBuffered_ReadFrame(swigCPtr);
    return ret;
  }

  public delegate void SwigDelegateUniMRCPStreamRxBuffered_0();

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPStreamRxBuffered_0(SwigDirectorMethodOnClose);
    UniMRCPPINVOKE.UniMRCPStreamRxBuffered_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Compares against UniMRCPStreamRxBuffered, so only overrides in its own subclasses count.
    return (GetType().GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, methodTypes, null).DeclaringType.IsSubclassOf(typeof(UniMRCPStreamRxBuffered)));
  }

  private void SwigDirectorMethodOnClose() {
    OnClose();
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private SwigDelegateUniMRCPStreamRxBuffered_0 swigDelegate0;
}
