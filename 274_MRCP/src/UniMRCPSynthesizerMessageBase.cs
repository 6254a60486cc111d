/*
 * Adds the synthesizer method and event identifiers to a generic MRCP message, along with
 * operations that add, check and remove synthesizer header properties by identifier. Each call
 * goes straight to the native message, with enums sent as ints.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>Generic UniMRCP speech-synthesizer-specific message interface.</summary>
public class UniMRCPSynthesizerMessageBase : UniMRCPMessage {
  /// <summary>
  /// Native pointer typed as this class, kept apart from the upcast pointer held by the base.
  /// </summary>
  private HandleRef swigCPtr;

  internal UniMRCPSynthesizerMessageBase(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPSynthesizerMessageBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// An owning wrapper throws on disposal after clearing its flag; a non-owning one zeroes its
  /// handle and then disposes the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The native int is cast to the enum only after any pending native exception has been rethrown.
  /// </summary>
  public UniMRCPSynthesizerMethod GetMethodID() {
    int ret = UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_GetMethodID(swigCPtr);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return (UniMRCPSynthesizerMethod)ret;
  }

  public UniMRCPSynthesizerEvent GetEventID() {
    int ret = UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_GetEventID(swigCPtr);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return (UniMRCPSynthesizerEvent)ret;
  }

  /// <summary>
  /// The header id enum is passed to native code as an int; the same holds for the property calls
  /// below.
  /// </summary>
  public void AddProperty(UniMRCPSynthesizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_AddProperty(swigCPtr, (int)prop);
  }

  public void LazyAddProperty(UniMRCPSynthesizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_LazyAddProperty(swigCPtr, (int)prop);
  }

  public void AddPropertyName(UniMRCPSynthesizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_AddPropertyName(swigCPtr, (int)prop);
  }

  /// <summary>
  /// Returns the native result of checking this header identifier.
  /// </summary>
  public bool CheckProperty(UniMRCPSynthesizerHeaderId prop) {
    return UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_CheckProperty(swigCPtr, (int)prop);
  }

  public void RemoveProperty(UniMRCPSynthesizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessageBase_RemoveProperty(swigCPtr, (int)prop);
  }
}
