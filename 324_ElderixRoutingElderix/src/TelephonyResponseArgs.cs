/*
 * Event-argument types for telephony responses, all derived from one abstract EventArgs base so
 * that a handler typed on the base can receive any of them and tell them apart by their concrete
 * type. Each subclass holds its payload in readonly fields set once by its constructor: a MiTAI
 * call or path event, a prime line state, a media event, a DTMF digit, audio channel open flags or
 * a failure return code. Where overridden, ToString gives a short text for logs.
 */
using System;
using jaltaRen.CallControl.Events;
using jaltaRen.Interfaces.MiTAI;
using global::Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Elderix
{
    public abstract class TelephonyResponseArg : EventArgs
    {
        public override string ToString()
        {
            return "[TelephonyResponseArg]";
        }
    }

    public class TelephonyResponseMiTAICallEventArg : TelephonyResponseArg
    {
        public readonly CallEvent MiTAICallEvt;
        public TelephonyResponseMiTAICallEventArg(CallEvent callEvent) { MiTAICallEvt = callEvent; }

        public override string ToString()
        {
            // Reads the wrapped event's EventType, so the stored CallEvent must be non-null by the
            // time this is logged.
            return String.Format("[TelephonyResponseMiTAICallEventArg] - MiTAI CallEvent [{0}]", MiTAICallEvt.EventType.ToString());
        }
    }

    public class TelephonyResponseMiTAIPathEventArg : TelephonyResponseArg
    {
        public readonly PathEvent MiTAIPathEvt;
        public TelephonyResponseMiTAIPathEventArg(PathEvent mitaiPathEvt) { MiTAIPathEvt = mitaiPathEvt; }

        public override string ToString()
        {
            return String.Format("[TelephonyResponseMiTAIPathEventArg] - MiTAI PathEvent [{0}]", MiTAIPathEvt.EventType.ToString());
        }
    }

    /// <summary>
    /// Does not override ToString, so it logs as the base text "[TelephonyResponseArg]";
    /// TelephonyResponseMediaArg below behaves the same.
    /// </summary>
    public class TelephonyResponseMiAudioPrimeLineStateArg : TelephonyResponseArg
    {
        public readonly ePrimeLineState PrimeLineState;
        public TelephonyResponseMiAudioPrimeLineStateArg(ePrimeLineState primeLineState) { PrimeLineState = primeLineState; }
    }

    public class TelephonyResponseMediaArg : TelephonyResponseArg
    {
        public readonly eMediaEvent MediaEvt;
        public TelephonyResponseMediaArg(eMediaEvent mediaEvt) { MediaEvt = mediaEvt; }
    }

    public class TelephonyResponseInterruptAudioArg : TelephonyResponseArg
    {
        public override string ToString()
        {
            return string.Format("[TelephonyResponseInterruptPlayArg] - Interrupt play Received.");
        }
    }

    public class TelephonyResponseDTMFDigitArg : TelephonyResponseArg
    {
        public readonly eDigit Digit;
        public TelephonyResponseDTMFDigitArg(eDigit digit) { Digit = digit; }
        /// <summary>
        /// The text leaves out the digit value; read Digit to get the pressed key.
        /// </summary>
        public override string ToString()
        {
            return String.Format("[TelephonyResponseDTMFDigitArg] - Digit Received.");
        }
    }

    public class TelephonyResponseAudioChannelArg : TelephonyResponseArg
    {
        /// <summary>
        /// The transmit and receive flags are independent, so either direction can be reported open
        /// while the other is closed.
        /// </summary>
        public readonly bool TxOpened;
        public readonly bool RxOpened;
        public TelephonyResponseAudioChannelArg(bool txOpened, bool rxOpened) { TxOpened = txOpened; RxOpened = rxOpened; }

        public override string ToString()
        {
            return String.Format("[TelephonyResponseAudioChannelArg] - TXOpened [{0}] RXOpened [{1}]", TxOpened, RxOpened);
        }
    }

    public class TelephonyResponseFailureReturnCodeArg : TelephonyResponseArg
    {
        public readonly MITAI_RETURN_CODE ReturnCode;
        public readonly int CallID;
        /// <summary>
        /// CallID keeps its default of 0 when this constructor is used.
        /// </summary>
        public TelephonyResponseFailureReturnCodeArg(MITAI_RETURN_CODE returnCode) { ReturnCode = returnCode; }
        public TelephonyResponseFailureReturnCodeArg(MITAI_RETURN_CODE returnCode, int callID) { ReturnCode = returnCode; CallID = callID; }
    }
}
