/*
 * Name of a recorder type, with a full name that serves as its identity and a display name shown
 * to users. Equality and hashing use only FullName, so two names that differ only in display text
 * are the same dictionary key.
 */
using System;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class RecorderName : IEquatable<RecorderName>
    {
        public readonly string FullName;
        public readonly string DisplayName;

        public static RecorderName Blank()
        {
            return new RecorderName(string.Empty, null);
        }

        public RecorderName(string aFullName, string aDisplayName)
        {
            FullName = aFullName;
            // A null display name falls back to the full name, so (x, null) displays as x.
            DisplayName = aDisplayName ?? FullName;
        }

        public bool Equals(RecorderName lRecorderName)
        {
            if (lRecorderName == null) return false;
            return Equals(FullName, lRecorderName.FullName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as RecorderName);
        }

        /// <summary>
        /// Hashes FullName alone to stay consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return FullName == null ? 0 : FullName.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
