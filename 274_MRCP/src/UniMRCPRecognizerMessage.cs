/*
 * Exposes the header fields of a native recognizer message as C# properties. Each getter and
 * setter reads or writes the native field through swigCPtr on every access, so nothing is cached
 * on the managed side. Strings, bools, floats, unsigned ints and a char pass through unchanged,
 * while completion_cause is converted through int in both directions. None of the property
 * accessors check for a pending native exception. The channel classes in this document wrap
 * messages without ownership, so for those wrappers Dispose only clears the handle and continues
 * to the base class.
 */
using System;
using System.Runtime.InteropServices;

public class UniMRCPRecognizerMessage : UniMRCPRecognizerMessageBase {
  /// <summary>
  /// The base class gets the pointer upcast to its own type; this class keeps the original for its
  /// field accessors.
  /// </summary>
  internal UniMRCPRecognizerMessage(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPRecognizerMessage_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null message maps to a zero handle so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(UniMRCPRecognizerMessage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// For an owning wrapper, ownership is dropped and MethodAccessException is thrown before the
  /// handle is cleared or base.Dispose runs, so native memory is not freed from here. Wrappers made
  /// without ownership, as by CreateMessage and the message callbacks, just zero the handle and
  /// reach the base.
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

  /// <summary>
  /// There is no null check on the managed side for any string property; the value goes straight to
  /// the native setter.
  /// </summary>
  public string recognizer_context_block { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_recognizer_context_block_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_recognizer_context_block_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Two reads can return different strings if native code changes the field between them, since
  /// nothing is stored here.
  /// </summary>
  public string failed_uri { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_failed_uri_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_failed_uri_get(swigCPtr);
      return ret;
    } 
  }

  public string failed_uri_cause { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_failed_uri_cause_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_failed_uri_cause_get(swigCPtr);
      return ret;
    } 
  }

  public string speech_language { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_speech_language_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_speech_language_get(swigCPtr);
      return ret;
    } 
  }

  public string input_type { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_input_type_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_input_type_get(swigCPtr);
      return ret;
    } 
  }

  public string waveform_uri { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_waveform_uri_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_waveform_uri_get(swigCPtr);
      return ret;
    } 
  }

  public string input_waveform_uri { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_input_waveform_uri_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_input_waveform_uri_get(swigCPtr);
      return ret;
    } 
  }

  public string completion_reason { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_completion_reason_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_completion_reason_get(swigCPtr);
      return ret;
    } 
  }

  public string media_type { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_media_type_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_media_type_get(swigCPtr);
      return ret;
    } 
  
}

  /// <summary>
  /// Like the other string headers, it is read and written independently; no property here checks
  /// its value against another.
  /// </summary>
  public string recognition_mode { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_recognition_mode_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_recognition_mode_get(swigCPtr);
      return ret;
    } 
  }

  public string interpret_text { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_interpret_text_set(swigCPtr, value);
    } 
    get {
      string ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_interpret_text_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Each bool header is written on its own; setting one flag does not change any other flag
  /// through this class.
  /// </summary>
  public bool start_input_timers { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_start_input_timers_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_start_input_timers_get(swigCPtr);
      return ret;
    } 
  }

  public bool save_waveform { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_save_waveform_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_save_waveform_get(swigCPtr);
      return ret;
    } 
  }

  public bool new_audio_channel { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_new_audio_channel_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_new_audio_channel_get(swigCPtr);
      return ret;
    } 
  }

  public bool ver_buffer_utterance { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_ver_buffer_utterance_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_ver_buffer_utterance_get(swigCPtr);
      return ret;
    } 
  }

  public bool cancel_if_queue { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_cancel_if_queue_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_cancel_if_queue_get(swigCPtr);
      return ret;
    } 
  }

  public bool clear_dtmf_buffer { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_clear_dtmf_buffer_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_clear_dtmf_buffer_get(swigCPtr);
      return ret;
    } 
  }

  public bool early_no_match { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_early_no_match_set(swigCPtr, value);
    } 
    get {
      bool ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_early_no_match_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Float values pass unchanged with no range check here, so a negative value or NaN reaches the
  /// native field as given.
  /// </summary>
  public float confidence_threshold { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_confidence_threshold_set(swigCPtr, value);
    } 
    get {
      float ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_confidence_threshold_get(swigCPtr);
      return ret;
    } 
  }

  public float sensitivity_level { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_sensitivity_level_set(swigCPtr, value);
    } 
    get {
      float ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_sensitivity_level_get(swigCPtr);
      return ret;
    } 
  }

  public float speed_vs_accuracy { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_speed_vs_accuracy_set(swigCPtr, value);
    } 
    get {
      float ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_speed_vs_accuracy_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The uint properties accept the full range from 0 to 4294967295 with no check on the managed
  /// side.
  /// </summary>
  public uint n_best_list_length { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_n_best_list_length_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_n_best_list_length_get(swigCPtr);
      return ret;
    } 
  }

  public uint no_input_timeout { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_no_input_timeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_no_input_timeout_get(swigCPtr);
      return ret;
    } 
  }

  public uint recognition_timeout { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_recognition_timeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_recognition_timeout_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Cast through int: any int held natively becomes an enum value even if no named member matches
  /// it, and any enum value, named or not, is written as its int.
  /// </summary>
  public UniMRCPRecogCompletionCause completion_cause { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_completion_cause_set(swigCPtr, (int)value);
    } 
    get {
      UniMRCPRecogCompletionCause ret = (UniMRCPRecogCompletionCause)UniMRCPPINVOKE.UniMRCPRecognizerMessage_completion_cause_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// No relation between the timeouts, such as speech_complete_timeout versus
  /// speech_incomplete_timeout, is enforced here; each one is set independently.
  /// </summary>
  public uint speech_complete_timeout { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_speech_complete_timeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_speech_complete_timeout_get(swigCPtr);
      return ret;
    } 
  }

  public uint speech_incomplete_timeout { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_speech_incomplete_timeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_speech_incomplete_timeout_get(swigCPtr);
      return ret;
    } 
  }

  public uint dtmf_interdigit_timeout { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_interdigit_timeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_interdigit_timeout_get(swigCPtr);
      return ret;
    } 
  }

  public uint dtmf_term_timeout { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_term_timeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_term_timeout_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The char is passed without any check on which character it is.
  /// </summary>
  public char dtmf_term_char { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_term_char_set(swigCPtr, value);
    } 
    get {
      char ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_term_char_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// hotword_max_duration and hotword_min_duration are set separately, so nothing here prevents the
  /// minimum from exceeding the maximum.
  /// </summary>
  public uint hotword_max_duration { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_hotword_max_duration_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_hotword_max_duration_get(swigCPtr);
      return ret;
    } 
  }

  public uint hotword_min_duration { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_hotword_min_duration_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_hotword_min_duration_get(swigCPtr);
      return ret;
    } 
  }

  public uint dtmf_buffer_time { set {
      UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_buffer_time_set(swigCPtr, value);
    } 
    get {
      uint ret = UniMRCPPINVOKE.UniMRCPRecognizerMessage_dtmf_buffer_time_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Pointer to the native recognizer message, held apart from the base classes' own handles;
  /// Dispose zeroes it.
  /// </summary>
  private HandleRef swigCPtr;
}
