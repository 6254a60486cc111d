/*
 * Request form of SipMessage that adds the method and request URI in the same two modes. When
 * wrapping a Microsoft.Rtc.Sip.Request it serializes itself once at construction, and ToString
 * returns that text.
 */
using System;

namespace jaltaRen.Services.SipBroadcaster.Sip
{
    public class SipRequest : SipMessage
    {
        private readonly Microsoft.Rtc.Sip.Request mRequest;
        private string mMethod;
        private string mRequestUri;

        public string Method
        {
            get => CreatedFromRtcSipMessage ? mRequest.Method : this.mMethod;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Request");

                mMethod = value;
            }
        }

        /// <summary>
        /// Standalone instances map the Method text to the enum through Request.GetStandardMethod.
        /// </summary>
        public Microsoft.Rtc.Sip.Request.StandardMethodType StandardMethod =>
            CreatedFromRtcSipMessage ?
                mRequest.StandardMethod :
                Microsoft.Rtc.Sip.Request.GetStandardMethod(this.mMethod);

        public string RequestUri
        {
            get => CreatedFromRtcSipMessage ? mRequest.RequestUri : mRequestUri;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Request");

                this.mRequestUri = value;
            }
        }

        public string SerializedMessage { get; private set; }

        public SipRequest()
        {
        }

        public SipRequest(Microsoft.Rtc.Sip.Request request) : base(request)
        {
            // mRequest is set before serializing so the request members read through to the
            // wrapped request while the serializer runs. The parameterless constructor leaves
            // SerializedMessage null.
            mRequest = request;
            SerializedMessage = SipMessageSerializer.SerializeRequest(this);
        }

        public override string ToString()
        {
            return SerializedMessage;
        }

        public override bool IsAudioMessage()
        {
            // True for any method other than INVITE. An INVITE counts only when its content has an
            // m=audio line, so a video-only INVITE gives false.
            return StandardMethod != Microsoft.Rtc.Sip.Request.StandardMethodType.Invite || Content.Contains(SipMessageHelper.ContentAudio);
        }
    }
}
