/*
 * Response form of SipMessage that adds the status code, status class, reason phrase and the
 * request being answered, in the same wrapped and standalone modes. The wrapping constructor also
 * wraps the original Rtc request and serializes the response once. ToString returns that text.
 */
using System;
using System.Linq;

using Microsoft.Rtc.Sip;

namespace jaltaRen.Services.SipBroadcaster.Sip
{
    public class SipResponse : SipMessage
    {
        private readonly Microsoft.Rtc.Sip.Response mResponse;
        private SipRequest mOriginalRequest;
        private string mReasonPhrase;
        private int mStatusCode;

        public int StatusCode
        {
            get => CreatedFromRtcSipMessage ? mResponse.StatusCode : this.mStatusCode;
            set
            {
                if (CreatedFromRtcSipMessage)
                {
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Response");
                }

                mStatusCode = value;
            }
        }

        /// <summary>
        /// The standalone class is the code rounded down to the hundred: 486 / 100 * 100 gives 400.
        /// </summary>
        public int StatusClass
        {
            get
            {
                if (!CreatedFromRtcSipMessage)
                {
                    return this.mStatusCode / 100 * 100;
                }

                return mResponse.StatusClass;
            }
        }

        public string ReasonPhrase
        {
            get => CreatedFromRtcSipMessage ? mResponse.ReasonPhrase : this.mReasonPhrase;
            set
            {
                if (CreatedFromRtcSipMessage)
                {
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Response");
                }

                this.mReasonPhrase = value;
            }
        }

        /// <summary>
        /// The getter reads the field in both modes, because the wrapped request is stored here
        /// rather than read from the Rtc response.
        /// </summary>
        public SipRequest OriginalRequest
        {
            get => mOriginalRequest;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Response");

                mOriginalRequest = value;
            }
        }

        public string SerializedMessage { get; private set; }

        public override bool IsAudioMessage()
        {
            // True when there is no original request, when it is not an INVITE, or when the INVITE
            // body has an m=audio line.
            return mOriginalRequest == null
                   || mOriginalRequest.StandardMethod != Microsoft.Rtc.Sip.Request.StandardMethodType.Invite
                   || mOriginalRequest.Content.Contains(SipMessageHelper.ContentAudio);
        }

        public SipResponse()
        {
            // A blank SipRequest is supplied so OriginalRequest is not null on standalone
            // instances.
            mOriginalRequest = new SipRequest();
        }

        public SipResponse(Microsoft.Rtc.Sip.Response response, Microsoft.Rtc.Sip.Request originalRequest) : base(response)
        {
            if (response == null)
            {
                throw new System.ArgumentNullException("response");
            }

            mResponse = response;
            // Wrapping goes through SipRequest, whose base constructor throws
            // ArgumentNullException when originalRequest is null.
            mOriginalRequest = new SipRequest(originalRequest);
            SerializedMessage = SipMessageSerializer.SerializeResponse(this);
        }

        public override string ToString()
        {
            return SerializedMessage;
        }
    }
}
