using System;
using System.Runtime.InteropServices;

/// <summary>Media stream on the receiving side of a single MRCP audio call.</summary>
/// <remarks>
/// Can be a speech recognizer provided with audio data or a conference mixer receiving
/// the mixed audio streams. The interaction between this object and an MRCP audio
/// stream object can be described as follows:
/// <ol>
/// <li>MRCP audio stream object calls <see cref="WriteFrame"/> to ask this object
/// whether it is ready to receive audio data;</li>
/// <li>this object returns <b>True</b> to acknowledge this;</li>
/// <li>MRCP audio stream object obtains the audio data from this object by invoking
/// <see cref="UniMRCPStreamTx.GetData(byte[], uint)"/> and <see cref="UniMRCPStreamTx.GetDataSize"/>;</li>
/// <li>(for clean termination) once the last frame has been sent, MRCP audio stream object calls
/// <see cref="OnClose"/> to announce this.</li>
/// </ol>
/// </remarks>
/// <seealso cref="UniMRCPStreamRx"/>
public class UniMRCPStreamTx : IDisposable
{
    /// <summary>
    /// Null handle once disposed; every native call after that receives a zero pointer.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper created the native object and must delete it; cleared before
    /// deletion so a second Dispose or the finalizer never deletes twice.
    /// </summary>
    protected bool swigCMemOwn;

    /// <summary>
    /// Callback signatures handed to native code; the delegate fields below keep them alive, since
    /// a collected delegate would leave native code calling freed memory.
    /// </summary>
    public delegate void SwigDelegateUniMRCPStreamTx_0();
    public delegate bool SwigDelegateUniMRCPStreamTx_1();
    private SwigDelegateUniMRCPStreamTx_0 swigDelegate0;
    private SwigDelegateUniMRCPStreamTx_1 swigDelegate1;

    /// <summary>Construct a receiving end point connected to a single MRCP audio stream.</summary>
    /// <remarks>
    /// Used when an MRCP audio channel is opened, for example, for a speech recognition resource
    /// serving the calls integrated into the call center.
    /// </remarks>
    internal UniMRCPStreamTx(IntPtr cPtr, bool cMemoryOwn)
    {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(UniMRCPStreamTx obj)
    {
        // A null wrapper maps to a zero pointer rather than throwing, so native calls receive
        // null.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~UniMRCPStreamTx()
    {
        Dispose(false);
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Locked so Dispose and the finalizer cannot both delete the native object; ownership is
    /// dropped before the delete call so a throw there cannot lead to a second delete.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        lock(this)
        {
            if(swigCPtr.Handle != IntPtr.Zero)
            {
                if(swigCMemOwn)
                {
                    swigCMemOwn = false;
                    UniMRCPPINVOKE.delete_UniMRCPStreamTx(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
        }
    }

    /// <summary>Copy a given amount of bytes from the audio buffer into a caller byte-array.</summary>
    public void GetData(byte[] buf)
    {
// Uses the whole array as the length, so the caller must size the buffer from GetDataSize first or
// the copy may be short or past the available data.
GetData(buf, (uint)buf.Length);
    }

    public UniMRCPStreamTx() : this(UniMRCPPINVOKE.new_UniMRCPStreamTx(), true)
    {
        // Must run after the native object exists, because it registers callbacks on that pointer;
        // without it overrides of OnClose or WriteFrame are never called from native code.
        SwigDirectorConnect();
    }

    /// <summary>Obtain a DTMF event if one happened since the last time it was asked.</summary>
    /// <returns>The DTMF code from 0 to 9, hash (#), or asterisk (*)</returns>

    public char GetDTMF() {
  return UniMRCPPINVOKE.UniMRCPStreamTx_GetDTMF(swigCPtr);
    }

    /// <summary>Check if received at least one non-empty UniMRCP audio frame from the
    /// time the stream was opened.</summary>
    /// <returns>True if received at least one non-empty UniMRCP audio frame from the
    /// time the stream was opened, false otherwise.</returns>

    public bool HasAudio() {
  return UniMRCPPINVOKE.UniMRCPStreamTx_HasAudio(swigCPtr);
    }

    /// <summary>The length of the data buffer currently available.</summary>

    public uint GetDataSize() {
  return UniMRCPPINVOKE.UniMRCPStreamTx_GetDataSize(swigCPtr);
    }

    /// <summary>Copy a given amount of bytes from the audio buffer into a caller byte-array.</summary>
    public void GetData(byte[] buf, uint len) {
  UniMRCPPINVOKE.UniMRCPStreamTx_GetData(swigCPtr, buf, len);
    }

    /// <summary>Signal the endpoint that the conversation is over and clean up state.</summary>

    public virtual void OnClose() {
    // A derived override calls the explicit native base version to avoid dispatching back into
    // itself through the director and recursing.
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0)) UniMRCPPINVOKE.UniMRCPStreamTx_OnCloseSwigExplicitUniMRCPStreamTx(swigCPtr); else UniMRCPPINVOKE.UniMRCPStreamTx_OnClose(swigCPtr);
    }

    /// <summary>Returns true if able to consume another audio frame from the endpoint,
    /// in which case the next call to GetDataSize gives its size.</summary>
    /// <returns>True if able to consume another audio frame from the endpoint,
    /// false otherwise.</returns>

    public virtual bool WriteFrame() {
  // Same rule as OnClose: overriding subclasses reach the native base implementation directly to
  // avoid endless recursion.
  return SwigDerivedClassHasMethod("WriteFrame", swigMethodTypes1) ? UniMRCPPINVOKE.UniMRCPStreamTx_WriteFrameSwigExplicitUniMRCPStreamTx(swigCPtr) : UniMRCPPINVOKE.UniMRCPStreamTx_WriteFrame(swigCPtr);
    }

    private void SwigDirectorConnect() {
        // Delegates are created only for methods a subclass overrides; others stay null so native
        // code keeps its own behaviour for them.
        if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0))
    swigDelegate0 = new SwigDelegateUniMRCPStreamTx_0(SwigDirectorMethodOnClose);
        if (SwigDerivedClassHasMethod("WriteFrame", swigMethodTypes1))
    swigDelegate1 = new SwigDelegateUniMRCPStreamTx_1(SwigDirectorMethodWriteFrame);
        UniMRCPPINVOKE.UniMRCPStreamTx_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
    }

private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
  // Looks up the exact signature on the runtime type; the result is never null here because the
  // base class always declares the method.
  System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
  // True only when the most-derived declaration is below this class, i.e. the method is
  // overridden.
  bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(UniMRCPStreamTx));
  return hasDerivedMethod;
}


private void SwigDirectorMethodOnClose() {
  OnClose();
}

private bool SwigDirectorMethodWriteFrame() {
  return WriteFrame();
}

private static Type[] swigMethodTypes0 = new Type[]{  };
private static Type[] swigMethodTypes1 = new Type[]{  };
}
