/*
 * Marks a class with the range of versions it applies to, written as "start-end" or as a single
 * bound such as "7.1". Each bound is parsed again into a System.Version every time StartsAt or
 * EndsAt is read. An "X" or a missing part stands for the lowest value in the start and the
 * highest value in the end. Contains then tests a version against that closed range.
 */
using System;
using System.Linq;

namespace jaltaRen.Xml.Utilities.Workflow.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class PFXmlVersion : Attribute, IEquatable<PFXmlVersion>
    {
        public String Versions { get; private set; }

        public System.Version StartsAt
        {
            get
            {
                // Takes the text before the first '-', or the whole string when there is none. For
                // "7" this yields 7.0.0.0.
                return FromString(this.Versions.Split('-').First(), 0);
            }
        }

        public System.Version EndsAt
        {
            get
            {
                // Takes the text after the last '-', or the whole string. For "7" this yields 7
                // followed by three parts of Int32.MaxValue, so Contains(7.5) is true.
                return FromString(this.Versions.Split('-').Last(), Int32.MaxValue);
            }
        }

        /// <summary>
        /// A range whose start sorts after its end, such as "8-7", throws
        /// InvalidOperationException. A non-numeric part other than "X" throws from Int32.Parse
        /// before that check.
        /// </summary>
        public PFXmlVersion(String versions)
        {
            this.Versions = versions;
            if (this.StartsAt > this.EndsAt)
            {
                throw new InvalidOperationException();
            }
        }

        private static Version FromString(String versionString, int xValue)
        {
            var tokens = versionString.Split('.');
            if (tokens.Count() == 1)
            {
                return new Version(FromToken(tokens[0], xValue), xValue, xValue, xValue);
            }
            else if (tokens.Count() == 2)
            {
                return new Version(FromToken(tokens[0], xValue), FromToken(tokens[1], xValue), xValue, xValue);
            }
            else if (tokens.Count() == 3)
            {
                return new Version(FromToken(tokens[0], xValue), FromToken(tokens[1], xValue), FromToken(tokens[2], xValue), xValue);
            }
            else if (tokens.Count() == 4)
            {
                return new Version(FromToken(tokens[0], xValue), FromToken(tokens[1], xValue), FromToken(tokens[2], xValue), FromToken(tokens[3], xValue));
            }
            else return null;
        }

        private static int FromToken(String token, int xValue)
        {
            if (token == "X")
            {
                return xValue;
            }
            else return Int32.Parse(token);
        }

        public bool Contains(System.Version version)
        {
            return version >= StartsAt && version <= EndsAt;
        }

        /// <summary>
        /// Two ranges are equal when their parsed bounds match, even if the text differs.
        /// </summary>
        public bool Equals(PFXmlVersion other)
        {
            if (this == other)
            {
                return true;
            }
            if (this.StartsAt == other.StartsAt && this.EndsAt == other.EndsAt)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares references only. Two attributes with the same range are unequal under == even
        /// though Equals reports them equal.
        /// </summary>
        public static bool operator ==(PFXmlVersion a, PFXmlVersion b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            return false;
        }

        public static bool operator !=(PFXmlVersion a, PFXmlVersion b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (obj is PFXmlVersion)
            {
                return Equals(obj as jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlVersion);
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash uses the parsed bounds, so equal ranges written differently, such as "7" and
            // "7.X", hash alike.
            var start = this.StartsAt;
            var end = this.EndsAt;
            return ((start == null ? 0 : start.GetHashCode()) * 397) ^ (end == null ? 0 : end.GetHashCode());
        }
    }
}
