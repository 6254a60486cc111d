/*
 * Inbound stream that serves data from a caller-supplied byte buffer, with settings for
 * end-of-data handling, pausing and rewinding. The array-only constructor and SetMemory overloads
 * compute the size from the array length and defer to the explicit-size versions. Those versions
 * call native code and then rethrow any pending native exception. Construction creates an owned
 * native object, checks for that exception, and only then registers callbacks for subclass
 * overrides of OnClose and OnEndOfPlayback.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPStreamRxMemory : UniMRCPStreamRx {
  private HandleRef swigCPtr;

  internal UniMRCPStreamRxMemory(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPStreamRxMemory_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPStreamRxMemory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// When owning, deletes through the memory destructor and clears the shared flag, so
  /// UniMRCPStreamRx.Dispose only zeroes its handle. When reached from UniMRCPStreamRxFile.Dispose,
  /// the flag is already false and nothing is deleted here.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPStreamRxMemory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Passed to native code as its int value. Under default numbering SRM_NOTHING is 0, SRM_ZEROS is
  /// 1 and SRM_REWIND is 2.
  /// </summary>
  public enum StreamRxMemoryEnd {
    SRM_NOTHING,
    SRM_ZEROS,
    SRM_REWIND
  }

  /// <summary>
  /// The array-only overloads take size from mem.Length, so a 320-byte array becomes size 320. A
  /// null mem throws NullReferenceException there, before native code is reached.
  /// </summary>
  public UniMRCPStreamRxMemory(byte[] mem, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend, bool paused) : this(mem, (uint)mem.Length, copy, onend, paused) {
  }

  public UniMRCPStreamRxMemory(byte[] mem, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend) : this(mem, (uint)mem.Length, copy, onend) {
  }

  public UniMRCPStreamRxMemory(byte[] mem, bool copy) : this(mem, (uint)mem.Length, copy) {
  }

  public UniMRCPStreamRxMemory(byte[] mem) : this(mem, (uint)mem.Length) {
  }

  /// <summary>
  /// Uses the same size rule as the array-only constructors. The copy flag and the remaining
  /// arguments go to the explicit-size overload unchanged.
  /// </summary>
  public void SetMemory(byte[] mem, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend, bool paused) {
    SetMemory(mem, (uint)mem.Length, copy, onend, paused);
  }

  public void SetMemory(byte[] mem, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend) {
    SetMemory(mem, (uint)mem.Length, copy, onend);
  }

  public void SetMemory(byte[] mem, bool copy) {
    SetMemory(mem, (uint)mem.Length, copy);
  }

  public void SetMemory(byte[] mem) {
    SetMemory(mem, (uint)mem.Length);
  }

  /// <summary>
  /// Nothing here checks size against mem.Length. The pending check runs before
  /// SwigDirectorConnect, so a failed native construction throws without registering any callbacks.
  /// </summary>
  public UniMRCPStreamRxMemory(byte[] mem, uint size, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend, bool paused) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxMemory__SWIG_0(mem, size, copy, (int)onend, paused), true) {
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public UniMRCPStreamRxMemory(byte[] mem, uint size, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxMemory__SWIG_1(mem, size, copy, (int)onend), true) {
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public UniMRCPStreamRxMemory(byte[] mem, uint size, bool copy) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxMemory__SWIG_2(mem, size, copy), true) {
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public UniMRCPStreamRxMemory(byte[] mem, uint size) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxMemory__SWIG_3(mem, size), true) {
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public void SetMemory(byte[] mem, uint size, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend, bool paused) {
    // A native error recorded during the call is rethrown here as a managed exception.
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_SetMemory__SWIG_0(swigCPtr, mem, size, copy, (int)onend, paused);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMemory(byte[] mem, uint size, bool copy, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend) {
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_SetMemory__SWIG_1(swigCPtr, mem, size, copy, (int)onend);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMemory(byte[] mem, uint size, bool copy) {
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_SetMemory__SWIG_2(swigCPtr, mem, size, copy);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMemory(byte[] mem, uint size) {
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_SetMemory__SWIG_3(swigCPtr, mem, size);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Rewind() {
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_Rewind(swigCPtr);
  }

  /// <summary>
  /// Virtual so UniMRCPStreamRxFile can route Close to its own native entry.
  /// </summary>
  public virtual void Close() {
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_Close(swigCPtr);
  }

  public void SetPaused(bool paused) {
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_SetPaused(swigCPtr, paused);
  }

  /// <summary>
  /// As with OnClose in the base class, an override in a subclass reaches this body only through
  /// base.OnEndOfPlayback(), which takes the SwigExplicit entry. Otherwise the plain entry runs.
  /// </summary>
  public virtual void OnEndOfPlayback() {
    if (SwigDerivedClassHasMethod("OnEndOfPlayback", swigMethodTypes1))
      UniMRCPPINVOKE.UniMRCPStreamRxMemory_OnEndOfPlaybackSwigExplicitUniMRCPStreamRxMemory(swigCPtr);
    else
      UniMRCPPINVOKE.UniMRCPStreamRxMemory_OnEndOfPlayback(swigCPtr);
  }

  /// <summary>
  /// Calls the memory native entry directly, so it never checks for subclass overrides, and no
  /// ReadFrame callback is registered at this level.
  /// </summary>
  public override bool ReadFrame() {
    bool ret = UniMRCPPINVOKE.UniMRCPStreamRxMemory_ReadFrame(swigCPtr);
    return ret;
  }

  public delegate void SwigDelegateUniMRCPStreamRxMemory_0();
  public delegate void SwigDelegateUniMRCPStreamRxMemory_1();

  /// <summary>
  /// OnClose and OnEndOfPlayback are the only candidates here. A null delegate is passed for either
  /// one not overridden below UniMRCPStreamRxMemory.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPStreamRxMemory_0(SwigDirectorMethodOnClose);
    if (SwigDerivedClassHasMethod("OnEndOfPlayback", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateUniMRCPStreamRxMemory_1(SwigDirectorMethodOnEndOfPlayback);
    UniMRCPPINVOKE.UniMRCPStreamRxMemory_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    return (GetType().GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, methodTypes, null).DeclaringType.IsSubclassOf(typeof(UniMRCPStreamRxMemory)));
  }

  private void SwigDirectorMethodOnClose() {
    OnClose();
  }

  private void SwigDirectorMethodOnEndOfPlayback() {
    OnEndOfPlayback();
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private SwigDelegateUniMRCPStreamRxMemory_0 swigDelegate0;
  private SwigDelegateUniMRCPStreamRxMemory_1 swigDelegate1;
}
