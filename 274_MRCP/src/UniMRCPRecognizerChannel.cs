/*
 * Wraps a native recognizer channel so that C# code can create recognizer messages and receive
 * channel callbacks. The public constructor creates the native channel and takes ownership of it.
 * It then registers callback delegates for OnAdd, OnRemove, OnTerminateEvent and OnMessageReceive,
 * but only for those a subclass overrides, which it finds by reflection. Native callbacks enter
 * through the private SwigDirectorMethod wrappers, which turn raw ints and pointers back into
 * enums and message wrappers before calling the virtual handlers. Dispose frees the native channel
 * only while this wrapper still owns it.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPRecognizerChannel : UniMRCPClientChannel {
  /// <summary>
  /// The base class receives the pointer converted to its own type, while this class keeps the
  /// original pointer in swigCPtr for the recognizer-specific calls below.
  /// </summary>
  internal UniMRCPRecognizerChannel(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPRecognizerChannel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null channel yields a zero handle, so native code receives a null pointer instead of the
  /// call failing here.
  /// </summary>
  internal static HandleRef getCPtr(UniMRCPRecognizerChannel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the native channel at most once: ownership is cleared before the delete and the handle
  /// is zeroed after it, so a second Dispose skips both steps and only reaches base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPRecognizerChannel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public UniMRCPRecognizerChannel(UniMRCPClientSession session, UniMRCPAudioTermination termination) : this(UniMRCPPINVOKE.new_UniMRCPRecognizerChannel(UniMRCPClientSession.getCPtr(session), UniMRCPAudioTermination.getCPtr(termination)), true) {
    // A native construction error is thrown before any delegate is connected; SwigDirectorConnect
    // needs swigCPtr, which the chained constructor has already set.
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public virtual bool OnMessageReceive(UniMRCPRecognizerMessage message) {
    // If a subclass overrides this handler, a call that reaches this base version goes to the
    // native class's explicit implementation, so it does not dispatch back into the override and
    // recurse; otherwise the ordinary native call is made.
    return (SwigDerivedClassHasMethod("OnMessageReceive", swigMethodTypes3) ? UniMRCPPINVOKE.UniMRCPRecognizerChannel_OnMessageReceiveSwigExplicitUniMRCPRecognizerChannel(swigCPtr, UniMRCPRecognizerMessage.getCPtr(message)) : UniMRCPPINVOKE.UniMRCPRecognizerChannel_OnMessageReceive(swigCPtr, UniMRCPRecognizerMessage.getCPtr(message)));
  }

  public UniMRCPRecognizerMessage CreateMessage(UniMRCPRecognizerMethod method, bool autoAddProperty) {
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPRecognizerChannel_CreateMessage__SWIG_0(swigCPtr, (int)method, autoAddProperty);
    // The message wrapper is built without ownership, so disposing it never frees the native
    // message; a zero pointer gives null.
    UniMRCPRecognizerMessage ret = (cPtr == IntPtr.Zero) ? null : new UniMRCPRecognizerMessage(cPtr, false);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls a separate native overload that takes no autoAddProperty argument.
  /// </summary>
  public UniMRCPRecognizerMessage CreateMessage(UniMRCPRecognizerMethod method) {
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPRecognizerChannel_CreateMessage__SWIG_1(swigCPtr, (int)method);
    UniMRCPRecognizerMessage ret = (cPtr == IntPtr.Zero) ? null : new UniMRCPRecognizerMessage(cPtr, false);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnAdd", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPRecognizerChannel_0(SwigDirectorMethodOnAdd);
    if (SwigDerivedClassHasMethod("OnRemove", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateUniMRCPRecognizerChannel_1(SwigDirectorMethodOnRemove);
    if (SwigDerivedClassHasMethod("OnTerminateEvent", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateUniMRCPRecognizerChannel_2(SwigDirectorMethodOnTerminateEvent);
    if (SwigDerivedClassHasMethod("OnMessageReceive", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateUniMRCPRecognizerChannel_3(SwigDirectorMethodOnMessageReceive);
    // Delegates for handlers the subclass does not override are still null here and are passed to
    // native code as null.
    UniMRCPPINVOKE.UniMRCPRecognizerChannel_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3);
  }

  /// <summary>
  /// For a plain UniMRCPRecognizerChannel the declaring type is the class itself, which is not a
  /// subclass of itself, so the result is false; it is true only when a subclass declares the
  /// overload with exactly these parameter types.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    return (methodInfo.DeclaringType.IsSubclassOf(typeof(UniMRCPRecognizerChannel)));
  }

  public delegate bool SwigDelegateUniMRCPRecognizerChannel_0(int status);
  public delegate bool SwigDelegateUniMRCPRecognizerChannel_1(int status);
  public delegate bool SwigDelegateUniMRCPRecognizerChannel_2();
  public delegate bool SwigDelegateUniMRCPRecognizerChannel_3(IntPtr message);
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
    // A zero pointer reaches the handler as null; otherwise the message is wrapped without
    // ownership, so the handler cannot free native memory by disposing it.
    return OnMessageReceive((message == IntPtr.Zero) ? null : new UniMRCPRecognizerMessage(message, false));
  }

  /// <summary>
  /// Kept in fields so the garbage collector does not reclaim the delegates while native code still
  /// holds them as callbacks.
  /// </summary>
  private SwigDelegateUniMRCPRecognizerChannel_0 swigDelegate0;
  private SwigDelegateUniMRCPRecognizerChannel_1 swigDelegate1;
  private SwigDelegateUniMRCPRecognizerChannel_2 swigDelegate2;
  private SwigDelegateUniMRCPRecognizerChannel_3 swigDelegate3;

  /// <summary>
  /// Exact parameter lists for the reflection lookups; list n matches swigDelegate n and the n-th
  /// handler in SwigDirectorConnect.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(UniMRCPSigStatusCode) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(UniMRCPSigStatusCode) };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(UniMRCPRecognizerMessage) };
  private HandleRef swigCPtr;
}
