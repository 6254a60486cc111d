/*
 * Wraps the native recorder message base. It reports which recorder method or event a message
 * carries and adds, checks or removes recorder headers. Each call forwards the handle and an enum
 * cast to int to UniMRCPPINVOKE. The internal constructor passes the upcast pointer to
 * UniMRCPMessage and keeps its own handle.
 */
using System;
using System.Runtime.InteropServices;


public class UniMRCPRecorderMessageBase : UniMRCPMessage {
  private HandleRef swigCPtr;

  internal UniMRCPRecorderMessageBase(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPRecorderMessageBase_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPRecorderMessageBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Follows the same ownership rule as the derived message. An owning instance clears the flag and
  /// throws MethodAccessException. Otherwise the handle is zeroed and UniMRCPMessage.Dispose runs.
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

  public UniMRCPRecorderMethod GetMethodID() {
    // The native call may record an error instead of returning normally. The pending check
    // rethrows it as a managed exception, and ret is discarded in that case.
    UniMRCPRecorderMethod ret = (UniMRCPRecorderMethod)UniMRCPPINVOKE.UniMRCPRecorderMessageBase_GetMethodID(swigCPtr);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UniMRCPRecorderEvent GetEventID() {
    UniMRCPRecorderEvent ret = (UniMRCPRecorderEvent)UniMRCPPINVOKE.UniMRCPRecorderMessageBase_GetEventID(swigCPtr);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddProperty(UniMRCPRecorderHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecorderMessageBase_AddProperty(swigCPtr, (int)prop);
  }

  public void LazyAddProperty(UniMRCPRecorderHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecorderMessageBase_LazyAddProperty(swigCPtr, (int)prop);
  }

  public void AddPropertyName(UniMRCPRecorderHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecorderMessageBase_AddPropertyName(swigCPtr, (int)prop);
  }

  /// <summary>
  /// The result is returned without the pending-exception check that the ID getters make.
  /// </summary>
  public bool CheckProperty(UniMRCPRecorderHeaderId prop) {
    bool ret = UniMRCPPINVOKE.UniMRCPRecorderMessageBase_CheckProperty(swigCPtr, (int)prop);
    return ret;
  }

  public void RemoveProperty(UniMRCPRecorderHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecorderMessageBase_RemoveProperty(swigCPtr, (int)prop);
  }

}
