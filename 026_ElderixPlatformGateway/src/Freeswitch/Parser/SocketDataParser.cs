/*
 * Reassembles event socket messages from text that arrives in arbitrary chunks and raises
 * ParsedData once per complete message. Each Parse call resumes from two pieces of state:
 * mAppendText, which holds text kept back until more arrives, and mLastEventMsg, the message being
 * built. A Content-Type line sets the type, a Content-Length header sets how many body characters
 * to collect, command replies are read without a length, and auth requests complete at once. One
 * instance must therefore see the chunks of one stream in order.
 */
using System;
using System.Security.AccessControl;
using System.Threading;
using Elderix.PlatformGateway.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.Freeswitch.Parser
{
    public class SocketDataParser
    {
        public event HandleParsedData ParsedData = delegate { };
        /// <summary>
        /// The trailing space is part of the constant, so removing it leaves the digits at the
        /// start of the buffer.
        /// </summary>
        public const string cContentLength = "Content-Length: ";
        public const string cAuthRequest = "Content-Type: auth/request";
        public const string cApiResponse = "Content-Type: api/response";
        public const string cCommandReply = "Content-Type: command/reply";
        public const string cTextEventPlain = "Content-Type: text/event-plain";

        /// <summary>
        /// Shared by all parser instances and incremented atomically, counting every message
        /// raised.
        /// </summary>
        public static long TotalParsedReply = 0;

        /// <summary>
        /// Text that could not be classified yet, such as a header cut off at the end of a chunk,
        /// which is prepended to the next Parse input.
        /// </summary>
        private string mAppendText;
        private PlainEventMsg mLastEventMsg;

        public SocketDataParser()
        {
            mAppendText = string.Empty;
            mLastEventMsg = new PlainEventMsg();
        }
        /// <summary>
        /// Reads the Content-Length number at the start of inbuffer and removes it. A buffer of
        /// only digits, such as "1234", sets the length but leaves IsContentLengthSet false unless
        /// it ends in a newline, because the next chunk may carry more digits.
        /// </summary>
        private void ExtractApiTextEventLength(ref string inbuffer)
        {
            try
            {
                if (!string.IsNullOrEmpty(inbuffer))
                {
                    int length = -1;
                    if (Int32.TryParse(inbuffer, out length))
                    {
                        mLastEventMsg.ContentLength = length;
                        if (inbuffer.EndsWith("\n"))
                        {
                            mLastEventMsg.IsContentLengthSet = true;
                        }
                        inbuffer = string.Empty;
                    }
                    else
                    {
                        // Otherwise the digits end at the first newline: "57\n\nEvent-Name: X"
                        // gives length 57 and leaves "Event-Name: X" once the newlines are
                        // trimmed.
                        int newLineIdx = inbuffer.IndexOf('\n');
                        if (newLineIdx > 0)
                        {
                            // mAppendText is only scratch here. It is empty whenever this runs,
                            // because Parse moves it into inbuffer before the loop and fills it
                            // only in the branch that ends the loop, and it is cleared again
                            // below.
                            mAppendText = inbuffer.Remove(newLineIdx, inbuffer.Length - newLineIdx);

                            int val = -1;
                            if (Int32.TryParse(mAppendText, out val))
                            {
                                mLastEventMsg.ContentLength = val;
                                mLastEventMsg.IsContentLengthSet = true;

                                inbuffer = inbuffer.Substring(newLineIdx, inbuffer.Length - newLineIdx).TrimStart(new char[] { '\n' });
                            }
                            else
                                Logger.Log(Level.EXCEPTION, "{0} - error extrating length", this);

                            mAppendText = string.Empty;
                        }
                    }                   
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public void Parse(string inbuffer)
        {
            try
            {
                if (mLastEventMsg.ContentLength > 0 && !mLastEventMsg.IsContentLengthSet && string.IsNullOrEmpty(mLastEventMsg.Body))
                {
                    // Most probably we have a split length, we have 
                    // an event with Content-Length > 999
                    string number = mLastEventMsg.ContentLength.ToString();
                    // foreach walks the string as it was when the loop began, so removing each
                    // consumed digit from inbuffer does not disturb the loop. For example, a
                    // length of 12 followed by a chunk starting "34\n" becomes 1234.
                    foreach (char chr in inbuffer)
                    {
                        if (char.IsDigit(chr))
                        {
                            number += chr.ToString();
                            inbuffer = inbuffer.Remove(0, 1);
                            mLastEventMsg.ContentLength = Convert.ToInt32(number);
                        }
                        else
                        {
                            mLastEventMsg.IsContentLengthSet = true;
                            break;
                        }
                    }
                }

                // This cleanup is skipped while a length is being read (-1), so digits split
                // across chunks are not discarded as junk.
                if (mLastEventMsg.ContentLength != -1 && string.IsNullOrEmpty(mAppendText) && string.IsNullOrEmpty(mLastEventMsg.Type))
                {
                    //ESL seems to return non XML  chars somtimes before beginning 
                    //of a message. If ContentLength is -1 or -2, we're not receiving 
                    // Text Event Plain.
                    int ndx = inbuffer.IndexOf("C"); // first char of any Content-Type:
                    if (ndx == -1)
                        return; // useless invalid msg
                    else if (ndx > 0)
                        inbuffer = inbuffer.Remove(0, ndx); // Clean the invalid stuff at the beginning
                }

                if (inbuffer.StartsWith("\n") && string.IsNullOrEmpty(mLastEventMsg.Body))
                {
                    //Remove any \n that is not in the body of an event
                    inbuffer = inbuffer.TrimStart(new char[] { '\n' });
                }
                
                // Held-back text goes in front of the new chunk, so a split header such as
                // "Content-Ty" followed by "pe: api/response" is matched whole.
                if (!string.IsNullOrEmpty(mAppendText))
                {
                    inbuffer = mAppendText + inbuffer;
                    mAppendText = string.Empty;
                }

                // Each pass consumes a prefix of inbuffer. The branch order decides what that
                // prefix means: header matches are tried before body collection, and unrecognised
                // text is held back.
                while (!string.IsNullOrEmpty(inbuffer))
                {
                    if (inbuffer.StartsWith("\n") && string.IsNullOrEmpty(mLastEventMsg.Type))
                    {
                        //Remove any \n that is not in the body of an event
                        inbuffer = inbuffer.TrimStart(new char[] { '\n' });
                    }

                    if (inbuffer.StartsWith(cAuthRequest))
                    {
                        mLastEventMsg.Type = cAuthRequest;
                        inbuffer = inbuffer.Remove(0, cAuthRequest.Length);
                        inbuffer = inbuffer.TrimStart(new char[] { '\n' });

                        // Auth request event has no body
                        FireParsedData();
                    }
                    else if (inbuffer.StartsWith(cApiResponse))
                    {
                        mLastEventMsg.Type = cApiResponse;

                        inbuffer = inbuffer.Remove(0, cApiResponse.Length);
                        inbuffer = inbuffer.TrimStart(new char[] { '\n' });
                    }
                    else if (inbuffer.StartsWith(cTextEventPlain))
                    {
                        mLastEventMsg.Type = cTextEventPlain;
                        inbuffer = inbuffer.Remove(0, cTextEventPlain.Length);
                        inbuffer = inbuffer.TrimStart(new char[] { '\n' });
                    }
                    else if (mLastEventMsg.ContentLength == -2 && inbuffer.StartsWith(cContentLength))
                    {
                        // -2 is the only state in which a Content-Length header is accepted; -1
                        // marks that the header was seen and its number is still to be read.
                        mLastEventMsg.ContentLength = -1; // means we need to find the amount

                        inbuffer = inbuffer.Remove(0, cContentLength.Length);

                        ExtractApiTextEventLength(ref inbuffer);
                    }
                    else if (mLastEventMsg.ContentLength == -1)
                    {
                        ExtractApiTextEventLength(ref inbuffer);
                    }
                    else if (mLastEventMsg.ContentLength > 0 &&
                             !string.IsNullOrEmpty(mLastEventMsg.Type))
                    {
                        // how many chars left to append to the Body to get the entire this event
                        int charsLeftForBody = mLastEventMsg.ContentLength - mLastEventMsg.Body.Length;

                        // Takes only what the body still needs. With ContentLength 10, a body of 4
                        // chars and 9 new chars, 6 are appended, the message fires and 3 remain
                        // for the next pass.
                        if (inbuffer.Length == charsLeftForBody)
                        {
                            mLastEventMsg.Body += inbuffer;
                            inbuffer = string.Empty;
                        }
                        else if (inbuffer.Length > charsLeftForBody)
                        {
                            mLastEventMsg.Body += inbuffer.Substring(0, charsLeftForBody);
                            inbuffer = inbuffer.Remove(0, charsLeftForBody);
                        }
                        else // (inbuffer.Length < charsLeftForBody)
                        {
                            //Event incomplete
                            mLastEventMsg.Body += inbuffer;
                            inbuffer = string.Empty;
                        }

                        // Fires only once the body length equals ContentLength exactly; a shorter
                        // body waits for later Parse calls.
                        if (mLastEventMsg.Body.Length == mLastEventMsg.ContentLength)
                        {
                            FireParsedData();
                        }
                    }
                    else if (inbuffer.StartsWith(cCommandReply))
                    {
                        mLastEventMsg.Type = cCommandReply;
                        inbuffer = inbuffer.Remove(0, cCommandReply.Length);
                        inbuffer = inbuffer.TrimStart(new char[] { '\n' });
                    }
                    else if (mLastEventMsg.Type == cCommandReply)
                    {
                        // Command replies carry no length, so the body runs up to the next 'C',
                        // taken as the start of the next Content-Type, or to the end of the input.
                        int idx = inbuffer.IndexOf("C"); //firt char of any Content-Type:
                        if(idx > 0)
                        {
                            mLastEventMsg.Body += inbuffer.Substring(0, idx);
                            inbuffer = inbuffer.Remove(0, idx);
                        }
                        else
                        {
                            mLastEventMsg.Body += inbuffer;
                            inbuffer = string.Empty;
                        }

                        // A body that ends in a newline or holds a Job-UUID header counts as
                        // complete.
                        if (mLastEventMsg.Body.EndsWith("\n") || mLastEventMsg.Body.Contains("Job-UUID: "))
                        {
                            FireParsedData();
                        }
                    }
                    else
                    {
                        // Unmatched text, such as a partial header, waits in mAppendText for the
                        // next call and ends this loop.
                        mAppendText += inbuffer;
                        inbuffer = string.Empty;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Copies the finished message and resets the builder before calling handlers, so handlers
        /// get a snapshot and the parser is ready for the next message. A handler's exception is
        /// logged, and the remaining buffer is still parsed.
        /// </summary>
        private void FireParsedData()
        {
            try
            {
                PlainEventMsg pem = new PlainEventMsg();
                pem.Type = mLastEventMsg.Type;
                pem.ContentLength = mLastEventMsg.ContentLength;
                pem.Body = mLastEventMsg.Body;
                mLastEventMsg.Reset();
                Interlocked.Increment(ref TotalParsedReply);
                if (ParsedData != null)
                    ParsedData(pem);
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public delegate void HandleParsedData(PlainEventMsg msg);
    }
}
