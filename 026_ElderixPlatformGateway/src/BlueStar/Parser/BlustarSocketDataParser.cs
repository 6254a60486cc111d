/*
 * Reassembles SIP messages from text chunks read off the presence socket and raises ParsedData
 * once per complete message. Parse first prepends text held back from the previous call, then
 * repeatedly cuts whole messages from the front. A "200 OK" reply ends after its Content-Length
 * value, and a NOTIFY ends after the first closing presence tag. Incomplete or unrecognised text
 * waits in mAppendText, so chunks must be passed in the order they were received.
 */
using System;
using Elderix.PlatformGateway.Common;

namespace Elderix.PlatformGateway.BlueStar.Parser
{
    using Common = jaltaRen.Framework.Common;

    public class BlustarSocketDataParser
    {
        public delegate void HandleParsedData(PlainEventMsg msg);

        public event HandleParsedData ParsedData = delegate { };
        private const string mContentLength = "Content-Length: ";
        private const string mPresenceEndTag = "</presence>";
        public const string SipOk = "SIP/2.0 200 OK";
        public const string SipNotify = "NOTIFY";
        private string mAppendText;
        /// <summary>
        /// Scratch message reused for every cut; FireParsedData copies it before Reset, and an
        /// empty Body is what allows leading line breaks to be trimmed.
        /// </summary>
        private readonly PlainEventMsg mLastEventMsg;

        public BlustarSocketDataParser()
        {
            mAppendText = string.Empty;
            mLastEventMsg = new PlainEventMsg();
        }

        public void Parse(string inbuffer)
        {
            try
            {
                // Drops line breaks at the start of a chunk only while no body is pending.
                if (inbuffer.StartsWith("\n") || inbuffer.StartsWith("\r"))
                {
                    if (string.IsNullOrEmpty(mLastEventMsg.Body))
                    {
                        inbuffer = inbuffer.TrimStart('\r');
                        inbuffer = inbuffer.TrimStart('\n');
                    }
                }

				// Puts held-back text first, so a message split across reads is rebuilt in order.
				if (!string.IsNullOrEmpty(mAppendText))
				{
					inbuffer = mAppendText + inbuffer;
					mAppendText = string.Empty;
				}

                while (!string.IsNullOrEmpty(inbuffer))
                {
					if (inbuffer.StartsWith("\n") || inbuffer.StartsWith("\r"))
					{
						if (string.IsNullOrEmpty(mLastEventMsg.Body))
						{
							inbuffer = inbuffer.TrimStart('\r', '\n');
							inbuffer = inbuffer.TrimStart('\n');
						}
					}

					//look for 200 OK SIP/2.0
					//look for NOTIFY
					if (inbuffer.StartsWith(SipOk))
                    {
                        mLastEventMsg.Type = SipOk;
                        int iPos = inbuffer.IndexOf(mContentLength);
                        // The acknowledgement ends after the length value that follows the
                        // "Content-Length: " label, which holds the length of an empty body.
                        // Until a character after the label has arrived the text is carried over.
                        int iStart = iPos + mContentLength.Length;
                        if (iPos > 0 && iStart < inbuffer.Length)
                        {
                            iPos = iStart + 1;
                            while (iPos < inbuffer.Length && char.IsDigit(inbuffer[iPos])) iPos++;
                            mLastEventMsg.Body = inbuffer.Substring(0, iPos);
                            mLastEventMsg.ContentLength = mLastEventMsg.Body.Length;
                            mLastEventMsg.IsContentLengthSet = true;
                            inbuffer = inbuffer.Remove(0, iPos);
                            FireParsedData();
                        }
                        else
                        {
                            // With no Content-Length label, or nothing yet after it, the whole
                            // remainder waits for the next chunk.
                            mAppendText += inbuffer;
                            inbuffer = string.Empty;
                        }
                    }
                    else if (inbuffer.StartsWith(SipNotify))
                    {
                        mLastEventMsg.Type = SipNotify;
                        // Example: a buffer holding one full NOTIFY plus half of the next yields
                        // one event, and the half is carried over.
                        int iPos = inbuffer.IndexOf(mPresenceEndTag);
                        if (iPos > 0)
                        {
                            iPos += mPresenceEndTag.Length;
                            mLastEventMsg.Body = inbuffer.Substring(0, iPos);
                            mLastEventMsg.ContentLength = mLastEventMsg.Body.Length;
                            mLastEventMsg.IsContentLengthSet = true;
                            inbuffer = inbuffer.Remove(0, iPos);
                            FireParsedData();
                        }
                        else
                        {
                            mAppendText += inbuffer;
                            inbuffer = string.Empty;
                        }
                    }
                    else
                    {
                        // Text starting with neither marker is held whole, which ends the loop for
                        // this chunk.
                        mAppendText += inbuffer;
                        inbuffer = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logging.Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Hands subscribers a fresh copy, so a later Reset of the shared object cannot change it;
        /// exceptions from subscribers are logged here and do not reach Parse.
        /// </summary>
        private void FireParsedData()
        {
            try
            {
                var sipMsg = new PlainEventMsg
                {
                    Type = mLastEventMsg.Type,
                    ContentLength = mLastEventMsg.ContentLength,
                    IsContentLengthSet = mLastEventMsg.IsContentLengthSet,
                    Body = mLastEventMsg.Body
                };

                mLastEventMsg.Reset();

                if (ParsedData != null)
                {
                    ParsedData.Invoke(sipMsg);
                }
            }
            catch (Exception ex)
            {
                Common.Logging.Logger.Log(this, ex);
            }
        }
    }
}
