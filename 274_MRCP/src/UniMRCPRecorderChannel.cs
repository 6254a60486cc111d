/*
 * Wraps a native recorder channel for creating recorder messages and handling channel callbacks in
 * C#. Construction creates and owns the native channel, then uses reflection to find which of
 * OnAdd, OnRemove, OnTerminateEvent and OnMessageReceive a subclass overrides. Delegates are
 * registered with native code only for those handlers. Incoming callbacks pass through private
 * wrappers that convert status ints to UniMRCPSigStatusCode and message pointers to
 * UniMRCPRecorderMessage. Dispose deletes the native channel only if this wrapper still owns it.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPRecorderChannel : UniMRCPClientChannel {
  /// <summary>
  /// The base class stores the pointer converted to its own type; this class keeps the original one
  /// for recorder calls.
  /// </summary>
  internal UniMRCPRecorderChannel(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPRecorderChannel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument becomes a zero handle instead of failing here.
  /// </summary>
  internal static HandleRef getCPtr(UniMRCPRecorderChannel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ownership is cleared before the native delete and the handle is zeroed afterwards, so repeated
  /// calls never delete twice.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPRecorderChannel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public UniMRCPRecorderChannel(UniMRCPClientSession session, UniMRCPAudioTermination termination) : this(UniMRCPPINVOKE.new_UniMRCPRecorderChannel(UniMRCPClientSession.getCPtr(session), UniMRCPAudioTermination.getCPtr(termination)), true) {
    // Construction errors from native code are thrown before SwigDirectorConnect runs, so no
    // delegates are registered for a failed channel.
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public virtual bool OnMessageReceive(UniMRCPRecorderMessage message) {
    // When a subclass overrides this handler, calling this base version runs the native class's
    // explicit implementation, which avoids dispatching back into the override.
    return (SwigDerivedClassHasMethod("OnMessageReceive", swigMethodTypes3) ? UniMRCPPINVOKE.UniMRCPRecorderChannel_OnMessageReceiveSwigExplicitUniMRCPRecorderChannel(swigCPtr, UniMRCPRecorderMessage.getCPtr(message)) : UniMRCPPINVOKE.UniMRCPRecorderChannel_OnMessageReceive(swigCPtr, UniMRCPRecorderMessage.getCPtr(message)));
  }

  public UniMRCPRecorderMessage CreateMessage(UniMRCPRecorderMethod method, bool autoAddProperty) {
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPRecorderChannel_CreateMessage__SWIG_0(swigCPtr, (int)method, autoAddProperty);
    // Built without ownership, so disposing the returned wrapper leaves the native message in
    // place; a zero pointer returns null.
    UniMRCPRecorderMessage ret = (cPtr == IntPtr.Zero) ? null : new UniMRCPRecorderMessage(cPtr, false);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UniMRCPRecorderMessage CreateMessage(UniMRCPRecorderMethod method) {
    // A separate native overload without the autoAddProperty argument.
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPRecorderChannel_CreateMessage__SWIG_1(swigCPtr, (int)method);
    UniMRCPRecorderMessage ret = (cPtr == IntPtr.Zero) ? null : new UniMRCPRecorderMessage(cPtr, false);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnAdd", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPRecorderChannel_0(SwigDirectorMethodOnAdd);
    if (SwigDerivedClassHasMethod("OnRemove", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateUniMRCPRecorderChannel_1(SwigDirectorMethodOnRemove);
    if (SwigDerivedClassHasMethod("OnTerminateEvent", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateUniMRCPRecorderChannel_2(SwigDirectorMethodOnTerminateEvent);
    if (SwigDerivedClassHasMethod("OnMessageReceive", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateUniMRCPRecorderChannel_3(SwigDirectorMethodOnMessageReceive);
    // Handlers not overridden leave their delegate null, and that null is what native code
    // receives.
    UniMRCPPINVOKE.UniMRCPRecorderChannel_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Finds the overload with exactly these parameter types; the result is true only when its
    // declaring type is a subclass, so a plain UniMRCPRecorderChannel gets false for all four
    // handlers.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return (methodInfo.DeclaringType.IsSubclassOf(typeof(UniMRCPRecorderChannel)));
  }

  public delegate bool SwigDelegateUniMRCPRecorderChannel_0(int status);
  public delegate bool SwigDelegateUniMRCPRecorderChannel_1(int status);
  public delegate bool SwigDelegateUniMRCPRecorderChannel_2();
  public delegate bool SwigDelegateUniMRCPRecorderChannel_3(IntPtr message);
  private bool SwigDirectorMethodOnAdd(int status) {
    return OnAdd((UniMRCPSigStatusCode)status);
  }

  private bool SwigDirectorMethodOnRemove(int status) {
    return OnRemove((UniMRCPSigStatusCode)status);
  }

  private bool SwigDirectorMethodOnTerminateEvent() {
    return OnTerminateEvent();
  }

  private bool SwigDirectorMethodOnMessageReceive(IntPtr message) {
    // Null for a zero pointer; otherwise the message wrapper does not own the native message.
    return OnMessageReceive((message == IntPtr.Zero) ? null : new UniMRCPRecorderMessage(message, false));
  }

  /// <summary>
  /// These fields hold the delegates so they stay alive for as long as native code may call them.
  /// </summary>
  private SwigDelegateUniMRCPRecorderChannel_0 swigDelegate0;
  private SwigDelegateUniMRCPRecorderChannel_1 swigDelegate1;
  private SwigDelegateUniMRCPRecorderChannel_2 swigDelegate2;
  private SwigDelegateUniMRCPRecorderChannel_3 swigDelegate3;

  /// <summary>
  /// Parameter lists for the reflection lookups, in the same order as the delegates and handlers.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(UniMRCPSigStatusCode) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(UniMRCPSigStatusCode) };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(UniMRCPRecorderMessage) };
  private HandleRef swigCPtr;
}
