/*
 * Holds one note on a call: when it was created, by whom and its text; the values are set once in
 * the constructor and are read-only outside the class.
 */
using System;

namespace jaltaRen.RTStream
{
    public class CallAnnotation
    {
        public DateTime TimeCreated
        {
            get;
            private set;
        }

        public string CreatedBy
        {
            get;
            private set;
        }

        public string Text
        {
            get;
            private set;
        }

        public CallAnnotation(DateTime dtCreated, string createdBy, string text)
        {
            TimeCreated = dtCreated;
            CreatedBy = createdBy;
            Text = text;
        }
    }
}
