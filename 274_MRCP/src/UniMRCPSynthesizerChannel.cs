/*
 * Wraps a native speech synthesizer channel so managed code can build synthesizer messages and
 * receive callbacks from the native side. The public constructor creates the native channel from a
 * session and an audio termination, checks for a pending native exception, then registers director
 * delegates. Native callbacks arrive through the private SwigDirectorMethod* methods, which turn
 * raw ints and pointers into managed enums and message wrappers before calling the virtual
 * handlers. Reflection decides which handlers a subclass overrides, and a delegate is registered
 * only for those; every other slot is passed as null.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>A SPEECHSYNTH type MRCP v.2 channel fully functional with respect to
/// handling the speech repository.</summary>
public class UniMRCPSynthesizerChannel : UniMRCPClientChannel {
  /// <summary>
  /// Pointer to the native object typed as this class. The base constructor receives the upcast
  /// pointer instead, so the two handles need not hold the same address.
  /// </summary>
  private HandleRef swigCPtr;

  public delegate bool SwigDelegateUniMRCPSynthesizerChannel_0(int status);
  public delegate bool SwigDelegateUniMRCPSynthesizerChannel_1(int status);
  public delegate bool SwigDelegateUniMRCPSynthesizerChannel_2();
  public delegate bool SwigDelegateUniMRCPSynthesizerChannel_3(IntPtr message);
  /// <summary>
  /// These delegates live in fields so they stay reachable for as long as this wrapper lives,
  /// because the native side keeps only a function pointer to each one. A field stays null when its
  /// handler is not overridden.
  /// </summary>
  private SwigDelegateUniMRCPSynthesizerChannel_0 swigDelegate0;
  private SwigDelegateUniMRCPSynthesizerChannel_1 swigDelegate1;
  private SwigDelegateUniMRCPSynthesizerChannel_2 swigDelegate2;
  private SwigDelegateUniMRCPSynthesizerChannel_3 swigDelegate3;

  /// <summary>
  /// The native pointer is upcast for the base wrapper and kept as given for this class. With
  /// cMemoryOwn false, disposal zeroes the handle but never deletes the native channel.
  /// </summary>
  internal UniMRCPSynthesizerChannel(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPSynthesizerChannel_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPSynthesizerChannel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the native channel at most once. The ownership flag is cleared before the delete and
  /// the handle is zeroed, so a later call or the finalizer finds a zero handle and skips straight
  /// to base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPSynthesizerChannel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>Constructs a speech synthesizer (SPEECHSYNTH type) MRCP v.2 channel.</summary>
  /// <param name="session">Connection with the server.</param>
  /// <param name="termination">A UniMRCP call object.</param>
  public UniMRCPSynthesizerChannel(UniMRCPClientSession session, UniMRCPAudioTermination termination) : this(UniMRCPPINVOKE.new_UniMRCPSynthesizerChannel(UniMRCPClientSession.getCPtr(session), UniMRCPAudioTermination.getCPtr(termination)), true) {
    // A native failure during construction is rethrown here, before any delegates are connected.
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  /// <summary>Receives and parses generic events.</summary>
  public virtual bool OnMessageReceive(UniMRCPSynthesizerMessage message) {
    // If a subclass overrides this method, the explicit native implementation of this class is
    // called rather than the virtual one, which would route back into the managed override.
    return SwigDerivedClassHasMethod("OnMessageReceive", swigMethodTypes3) ? UniMRCPPINVOKE.UniMRCPSynthesizerChannel_OnMessageReceiveSwigExplicitUniMRCPSynthesizerChannel(swigCPtr, UniMRCPSynthesizerMessage.getCPtr(message)) : UniMRCPPINVOKE.UniMRCPSynthesizerChannel_OnMessageReceive(swigCPtr, UniMRCPSynthesizerMessage.getCPtr(message));
  }

  /// <summary>Auto-adds the speaker-profile property to the created message if the Boolean flag
  /// is True.</summary>
  /// <param name="autoAddProperty">A Boolean value that specifies whether or not the
  /// speaker-profile property should be automatically added.</param>
  public UniMRCPSynthesizerMessage CreateMessage(UniMRCPSynthesizerMethod method, bool autoAddProperty) {
    // The message wrapper is created with cMemoryOwn false, so disposing it never frees the native
    // message. A zero pointer gives null rather than a wrapper.
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPSynthesizerChannel_CreateMessage__SWIG_0(swigCPtr, (int)method, autoAddProperty);
    UniMRCPSynthesizerMessage ret = (cPtr == IntPtr.Zero) ? null : new UniMRCPSynthesizerMessage(cPtr, false);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UniMRCPSynthesizerMessage CreateMessage(UniMRCPSynthesizerMethod method) {
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPSynthesizerChannel_CreateMessage__SWIG_1(swigCPtr, (int)method);
    UniMRCPSynthesizerMessage ret = (cPtr == IntPtr.Zero) ? null : new UniMRCPSynthesizerMessage(cPtr, false);
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Must run after the native object exists. It is called once, from the public constructor; the
  /// internal pointer constructor never connects delegates.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnAdd", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPSynthesizerChannel_0(SwigDirectorMethodOnAdd);
    if (SwigDerivedClassHasMethod("OnRemove", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateUniMRCPSynthesizerChannel_1(SwigDirectorMethodOnRemove);
    if (SwigDerivedClassHasMethod("OnTerminateEvent", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateUniMRCPSynthesizerChannel_2(SwigDirectorMethodOnTerminateEvent);
    if (SwigDerivedClassHasMethod("OnMessageReceive", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateUniMRCPSynthesizerChannel_3(SwigDirectorMethodOnMessageReceive);
    UniMRCPPINVOKE.UniMRCPSynthesizerChannel_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3);
  }

  /// <summary>
  /// Looks up the method by name and exact parameter types on the runtime type. For a plain
  /// UniMRCPSynthesizerChannel the declaring type is the class itself, and IsSubclassOf returns
  /// false for a type compared with itself, so the result is false. A handler inherited from
  /// UniMRCPClientChannel and not overridden also gives false.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(UniMRCPSynthesizerChannel));
    return hasDerivedMethod;
  }

  /// <summary>
  /// The native status int is cast to UniMRCPSigStatusCode without a range check.
  /// </summary>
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
    // A zero native pointer becomes null. Otherwise a non-owning wrapper is built around the
    // native message.
    return OnMessageReceive(message == IntPtr.Zero ? null : new UniMRCPSynthesizerMessage(message, false));
  }

  /// <summary>
  /// Parameter signatures for the reflection lookups, in the same slot order as the delegates. An
  /// override must match these exactly; for example, OnAdd must take a UniMRCPSigStatusCode to be
  /// found.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{ typeof(UniMRCPSigStatusCode) };
  private static Type[] swigMethodTypes1 = new Type[]{ typeof(UniMRCPSigStatusCode) };
  private static Type[] swigMethodTypes2 = new Type[]{  };
  private static Type[] swigMethodTypes3 = new Type[]{ typeof(UniMRCPSynthesizerMessage) };
}
