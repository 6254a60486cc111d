/*
 * Describes one request to tag a recorder call with a JaltaRen ID and segment ID. The call is
 * picked either by extension or by recorder call ID, and the request is stamped with its UTC
 * creation time. Equality and hashing use the extension, the call ID and both GUIDs but not
 * DateTimeAdded, so a request repeated later compares equal to the earlier one.
 */
using System;

namespace jaltaRen.CallRecording.BrariTo
{
    public class Annotation
    {
        public string Extension { get; private set; }
        public uint CallID { get; private set; }
        public Guid JaltaRenID { get; private set; }
        public Guid JaltaRenSegmentID { get; private set; }
        public DateTime DateTimeAdded { get; set; }

        /// <summary>
        /// Extension-based request; CallID stays 0.
        /// </summary>
        public Annotation(string extension, Guid dranoFenID, Guid dranoFenSegmentID)
        {
            this.Extension = extension;
            this.JaltaRenID = dranoFenID;
            this.JaltaRenSegmentID = dranoFenSegmentID;
            this.DateTimeAdded = DateTime.UtcNow;
        }

        /// <summary>
        /// Call-ID-based request; Extension stays null.
        /// </summary>
        public Annotation(uint callID, Guid dranoFenID, Guid dranoFenSegmentID)
        {
            this.CallID = callID;
            this.JaltaRenID = dranoFenID;
            this.JaltaRenSegmentID = dranoFenSegmentID;
            this.DateTimeAdded = DateTime.UtcNow;
        }

        public override int GetHashCode()
        {
            // Concatenates the same four fields that Equals compares, so equal annotations hash
            // alike.
            return (Extension + JaltaRenID + JaltaRenSegmentID + CallID).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var otherAnnotation = obj as Annotation;
            
            if (otherAnnotation == null)
            {
                return false;
            }
            return this.Extension == otherAnnotation.Extension &&
                    this.JaltaRenID == otherAnnotation.JaltaRenID &&
                    this.JaltaRenSegmentID == otherAnnotation.JaltaRenSegmentID &&
                    this.CallID == otherAnnotation.CallID;
        }
    }
}
