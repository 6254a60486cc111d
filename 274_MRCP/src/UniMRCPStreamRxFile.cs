/*
 * File-backed variant of the memory stream. Each constructor overload maps to its own native
 * constructor, with shorter overloads omitting trailing arguments, and each creates an owned
 * native object before registering callbacks. Close is overridden to call the file-specific native
 * close, and subclass overrides of OnClose and OnEndOfPlayback are wired to native callbacks.
 * Dispose deletes through the file destructor and clears the ownership flag, so the memory and
 * base levels only zero their handles.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPStreamRxFile : UniMRCPStreamRxMemory {
  private HandleRef swigCPtr;

  internal UniMRCPStreamRxFile(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPStreamRxFile_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPStreamRxFile obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UniMRCPPINVOKE.delete_UniMRCPStreamRxFile(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// onend crosses as its int value, so SRM_REWIND is passed as 2. The filename and offset are
  /// passed unchanged.
  /// </summary>
  public UniMRCPStreamRxFile(string filename, uint offset, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend, bool paused) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxFile__SWIG_0(filename, offset, (int)onend, paused), true) {
    SwigDirectorConnect();
  }

  public UniMRCPStreamRxFile(string filename, uint offset, UniMRCPStreamRxMemory.StreamRxMemoryEnd onend) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxFile__SWIG_1(filename, offset, (int)onend), true) {
    SwigDirectorConnect();
  }

  public UniMRCPStreamRxFile(string filename, uint offset) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxFile__SWIG_2(filename, offset), true) {
    SwigDirectorConnect();
  }

  public UniMRCPStreamRxFile(string filename) : this(UniMRCPPINVOKE.new_UniMRCPStreamRxFile__SWIG_3(filename), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Close is virtual in UniMRCPStreamRxMemory, so calling it through a memory-typed reference
  /// still reaches this file-specific native close.
  /// </summary>
  public override void Close() {
    UniMRCPPINVOKE.UniMRCPStreamRxFile_Close(swigCPtr);
  }

  public delegate void SwigDelegateUniMRCPStreamRxFile_0();
  public delegate void SwigDelegateUniMRCPStreamRxFile_1();

  /// <summary>
  /// Registers OnClose and OnEndOfPlayback delegates only when a subclass of UniMRCPStreamRxFile
  /// overrides them. The internal base constructors reached from here register nothing, so this is
  /// the only registration for the object.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnClose", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUniMRCPStreamRxFile_0(SwigDirectorMethodOnClose);
    if (SwigDerivedClassHasMethod("OnEndOfPlayback", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateUniMRCPStreamRxFile_1(SwigDirectorMethodOnEndOfPlayback);
    UniMRCPPINVOKE.UniMRCPStreamRxFile_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    return (GetType().GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, methodTypes, null).DeclaringType.IsSubclassOf(typeof(UniMRCPStreamRxFile)));
  }

  private void SwigDirectorMethodOnClose() {
    OnClose();
  }

  private void SwigDirectorMethodOnEndOfPlayback() {
    OnEndOfPlayback();
  }

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private SwigDelegateUniMRCPStreamRxFile_0 swigDelegate0;
  private SwigDelegateUniMRCPStreamRxFile_1 swigDelegate1;
}
