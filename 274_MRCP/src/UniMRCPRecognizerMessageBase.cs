/*
 * Adds recognizer-specific operations to the generic message wrapper. They read which method or
 * event a message carries and add, check or remove header properties named by
 * UniMRCPRecognizerHeaderId. Method and event ids come back as ints cast to enums, after which any
 * pending native exception is thrown. The property calls pass the header id as an int and do not
 * check for native exceptions.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPRecognizerMessageBase : UniMRCPMessage {
  internal UniMRCPRecognizerMessageBase(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPRecognizerMessageBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Same rule as the derived message: for an owning wrapper, Dispose throws MethodAccessException
  /// instead of freeing native memory.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new System.MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public UniMRCPRecognizerMethod GetMethodID() {
    // The cast accepts any int, so an id with no named enum member still comes back as a value.
    UniMRCPRecognizerMethod ret = (UniMRCPRecognizerMethod)UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_GetMethodID(swigCPtr);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UniMRCPRecognizerEvent GetEventID() {
    UniMRCPRecognizerEvent ret = (UniMRCPRecognizerEvent)UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_GetEventID(swigCPtr);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddProperty(UniMRCPRecognizerHeaderId prop) {
    // Unlike GetMethodID and GetEventID, none of the property calls from here on check for a
    // pending native exception.
    UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_AddProperty(swigCPtr, (int)prop);
  }

  public void LazyAddProperty(UniMRCPRecognizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_LazyAddProperty(swigCPtr, (int)prop);
  }

  public void AddPropertyName(UniMRCPRecognizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_AddPropertyName(swigCPtr, (int)prop);
  }

  public bool CheckProperty(UniMRCPRecognizerHeaderId prop) {
    bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_CheckProperty(swigCPtr, (int)prop);
    return ret;
  }

  public void RemoveProperty(UniMRCPRecognizerHeaderId prop) {
    UniMRCPPINVOKE.UniMRCPRecognizerMessageBase_RemoveProperty(swigCPtr, (int)prop);
  }

  private HandleRef swigCPtr;
}
