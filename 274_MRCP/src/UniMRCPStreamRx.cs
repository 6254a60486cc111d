/*
 * Managed base for an inbound stream backed by a native object, with methods to push data, read
 * its size and send DTMF digits. The public constructor creates and owns the native object, then
 * registers callbacks so native code can invoke OnClose and ReadFrame overrides written in C#
 * subclasses. Disposal runs under a lock and deletes the native object only while ownership is
 * held.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPStreamRx : IDisposable {
  /// <summary>
  /// Shared with subclasses. Each level's Dispose clears it before calling its base, so only the
  /// most-derived level deletes the native object.
  /// </summary>
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

  internal UniMRCPStreamRx(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPStreamRx obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: frees an owned native object if Dispose was never called.
  /// </summary>
  ~UniMRCPStreamRx() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Zeroing the handle makes repeat calls no-ops.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPStreamRx(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void SetData(byte[] buf) {
    // Sends the whole array. A null buf throws NullReferenceException on buf.Length before any
    // native call.
    SetData(buf, (uint)buf.Length);
  }

  public UniMRCPStreamRx() : this(UniMRCPPINVOKE.new_UniMRCPStreamRx(), true) {
    SwigDirectorConnect();
  }

  public bool SendDTMF(char digit) {
    bool ret = UniMRCPPINVOKE.UniMRCPStreamRx_SendDTMF(swigCPtr, digit);
    return ret;
  }

  public uint GetDataSize() {
    uint ret = UniMRCPPINVOKE.UniMRCPStreamRx_GetDataSize(swigCPtr);
    return ret;
  }

  public void SetData(byte[] buf, uint len) {
    UniMRCPPINVOKE.UniMRCPStreamRx_SetData(swigCPtr, buf, len);
  }

  /// <summary>
  /// When a subclass overrides OnClose, this body is reached only through base.OnClose() from that
  /// override, so the SwigExplicit entry is used. With no override, the plain entry is called.
  /// </summary>
  public virtual void OnClose() {
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0))
      UniMRCPPINVOKE.UniMRCPStreamRx_OnCloseSwigExplicitUniMRCPStreamRx(swigCPtr);
    else
      UniMRCPPINVOKE.UniMRCPStreamRx_OnClose(swigCPtr);
  }

  public virtual bool ReadFrame() {
    bool ret = (SwigDerivedClassHasMethod("ReadFrame", swigMethodTypes1)) ? UniMRCPPINVOKE.UniMRCPStreamRx_ReadFrameSwigExplicitUniMRCPStreamRx(swigCPtr) : UniMRCPPINVOKE.UniMRCPStreamRx_ReadFrame(swigCPtr);
    return ret;
  }

  public delegate void SwigDelegateUniMRCPStreamRx_0();
  public delegate bool SwigDelegateUniMRCPStreamRx_1();

  /// <summary>
  /// Builds a delegate only for the methods a subclass overrides, and passes null for the others.
  /// Storing the delegates in fields keeps them referenced for as long as this object lives.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPStreamRx_0(SwigDirectorMethodOnClose);
    if (SwigDerivedClassHasMethod("ReadFrame", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateUniMRCPStreamRx_1(SwigDirectorMethodReadFrame);
    UniMRCPPINVOKE.UniMRCPStreamRx_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Finds the most-derived instance method with this name and parameter list (an empty array
    // means no parameters). It reports whether that method is declared below UniMRCPStreamRx, that
    // is, overridden by a subclass.
    return (GetType().GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, methodTypes, null).DeclaringType.IsSubclassOf(typeof(UniMRCPStreamRx)));
  }

  private void SwigDirectorMethodOnClose() {
    OnClose();
  }

  private bool SwigDirectorMethodReadFrame() {
    return ReadFrame();
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private SwigDelegateUniMRCPStreamRx_0 swigDelegate0;
  private SwigDelegateUniMRCPStreamRx_1 swigDelegate1;
}
