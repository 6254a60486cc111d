/*
 * Exposes the fields of a native recorder message as C# properties. Every getter and setter passes
 * the stored handle to a matching UniMRCPPINVOKE accessor, so reads and writes go straight to
 * native memory and nothing is cached on the managed side. The internal constructor hands the
 * upcast pointer to UniMRCPRecorderMessageBase and keeps the unconverted pointer for its own
 * accessors, so each level of the hierarchy holds its own handle.
 */
using System;
using System.Runtime.InteropServices;


public class UniMRCPRecorderMessage : UniMRCPRecorderMessageBase {
  /// <summary>
  /// Pointer to the native recorder message in its most-derived form. Dispose replaces it with a
  /// zero handle, and after that every accessor passes IntPtr.Zero.
  /// </summary>
  private HandleRef swigCPtr;

  internal UniMRCPRecorderMessage(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPRecorderMessage_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so callers can marshal a missing message without a null check.
  /// Otherwise it returns the instance's own handle.
  /// </summary>
  internal static HandleRef getCPtr(UniMRCPRecorderMessage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on the instance. If the instance still owns the native object, it clears the
  /// ownership flag and throws MethodAccessException, which leaves the handle set and skips
  /// base.Dispose on that call. A later call finds the flag false, zeroes the handle and continues
  /// to the base. A non-owning instance only zeroes the handle.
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
  /// Each string access marshals the current native value again; nothing is held between reads.
  /// </summary>
  public string completion_reason {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_completion_reason_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_completion_reason_get(swigCPtr);
    } 
  }

  public string failed_uri {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_failed_uri_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_failed_uri_get(swigCPtr);
    } 
  }

  public string failed_uri_cause {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_failed_uri_cause_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_failed_uri_cause_get(swigCPtr);
    } 
  }

  public string record_uri {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_record_uri_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_record_uri_get(swigCPtr);
    } 
  }

  public string media_type {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_media_type_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_media_type_get(swigCPtr);
    } 
  }

  /// <summary>
  /// This value, like every property here, is passed on unchanged, with no range or consistency
  /// check on the managed side.
  /// </summary>
  public bool capture_on_speech {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_capture_on_speech_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_capture_on_speech_get(swigCPtr);
    } 
  }

  public bool ver_buffer_utterance {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_ver_buffer_utterance_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_ver_buffer_utterance_get(swigCPtr);
    } 
  }

  public bool start_input_timers {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_start_input_timers_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_start_input_timers_get(swigCPtr);
    } 
  }

  public bool new_audio_channel {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_new_audio_channel_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_new_audio_channel_get(swigCPtr);
    } 
  }

  public float sensitivity_level {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_sensitivity_level_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_sensitivity_level_get(swigCPtr);
    } 
  }

  public uint no_input_timeout {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_no_input_timeout_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_no_input_timeout_get(swigCPtr);
    } 
  }

  /// <summary>
  /// The enum crosses the native boundary as its int value and is cast back on read, so a native
  /// number with no named member comes back as an unnamed enum value.
  /// </summary>
  public UniMRCPRecorderCompletionCause completion_cause {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_completion_cause_set(swigCPtr, (int)value);
    } 
    get {
      return (UniMRCPRecorderCompletionCause)UniMRCPPINVOKE.UniMRCPRecorderMessage_completion_cause_get(swigCPtr);
    } 
  }

  public uint max_time {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_max_time_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_max_time_get(swigCPtr);
    } 
  }

  public uint trim_length {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_trim_length_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_trim_length_get(swigCPtr);
    } 
  }

  public uint final_silence {
    set {
      UniMRCPPINVOKE.UniMRCPRecorderMessage_final_silence_set(swigCPtr, value);
    } 
    get {
      return UniMRCPPINVOKE.UniMRCPRecorderMessage_final_silence_get(swigCPtr);
    } 
  }

}
