/*
 * Holds one cookie's name, value, expiry, domain, path, secure flag and session-only flag, and
 * builds one from header text by letting CookieToken split it into name/value tokens. The first
 * token gives the name and value, and the attributes are then looked up by name in the same token
 * list. Cookies built by Parse are never session-only, while the parameterless and name/value
 * constructors always make session-only ones. Two cookies are equal when name, domain and path
 * match, and a plain string is compared with the name alone.
 */
using System;

namespace SqlFunctions
{
    internal sealed class Cookie : CloneableBase2
    {
        private string domain;
        private string expires;
        private string name;
        private string path;
        private bool secure;
        private string value;
        private bool sessionOnly;
        /// <summary>
        /// Returns null when the text yields no tokens, for example null, empty text, or text with
        /// no '='. Absent expires, domain or path attributes come back from GetPairValue as empty
        /// strings. Secure is set only when some token has that name.
        /// </summary>
        public static Cookie Parse(string text)
        {
            ObjectList2 pairs = CookieToken.ParseCookies(text);
            CookieToken first;
            string cookieName;
            string cookieValue;
            string cookieExpires;
            string cookieDomain;
            string cookiePath;
            bool cookieSecure;
            Cookie result;
            if (pairs.CountItems() > 0)
            {
                first = (CookieToken)pairs.ItemAt(0);
                cookieName = first.GetName();
                cookieValue = first.GetValue();
                cookieExpires = CookieToken.GetPairValue(pairs, "expires");
                cookieDomain = CookieToken.GetPairValue(pairs, "domain");
                cookiePath = CookieToken.GetPairValue(pairs, "path");
                cookieSecure = CookieToken.ContainsName(pairs, "secure");
                result = new Cookie(cookieName, cookieValue, cookieExpires, cookieDomain, cookiePath, cookieSecure, false);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Empty cookie with every string set to "", marked session-only.
        /// </summary>
        public Cookie() : this("", "", "", "", "", false, true)
        {
        }

        public Cookie(string name, string value) : this(name, value, "", "", "", false, true)
        {
        }

        /// <summary>
        /// Arguments are stored without checks. Equals calls methods on name, domain and path, so
        /// those three must not be null when a cookie is compared.
        /// </summary>
        public Cookie(string name, string value, string expires, string domain, string path, bool secure, bool sessionOnly)
        {
            this.name = name;
            this.value = value;
            this.expires = expires;
            this.domain = domain;
            this.path = path;
            this.secure = secure;
            this.sessionOnly = sessionOnly;
        }

        public string GetName()
        {
            string result = name;
            return result;
        }

        public string GetValue()
        {
            string result = value;
            return result;
        }

        public string GetExpires()
        {
            string result = expires;
            return result;
        }

        public string GetDomain()
        {
            string result = domain;
            return result;
        }

        public string GetPath()
        {
            string result = path;
            return result;
        }

        public bool IsSecure()
        {
            bool result = secure;
            return result;
        }

        public bool IsSessionOnly()
        {
            bool result = sessionOnly;
            return result;
        }

        /// <summary>
        /// A string argument matches on the name only, so a cookie named sid equals "sid" whatever
        /// its domain. Two cookies match when name, domain and path are all equal under ordinal,
        /// case-sensitive string comparison. Value, expiry and the flags are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            Cookie other;
            bool result;
            if (obj is string)
            {
                result = name.Equals(obj);
            }
            else if (obj is Cookie)
            {
                other = (Cookie)obj;
                result = name.Equals(other.name) && domain.Equals(other.domain) && path.Equals(other.path);
            }
            else
            {
                result = base.Equals(obj);
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Hash codes come from the name, so equal cookies always share the same hash.
            int result = name == null ? 0 : name.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            // Gives only name=value, for example sid=abc, with no attributes.
            string result = name + "=" + value;
            return result;
        }

        /// <summary>
        /// Every field is a string or a bool, so the memberwise copy shares no mutable state with
        /// the original.
        /// </summary>
        public override object Clone()
        {
            object result = MemberwiseClone();
            return result;
        }
    }
}
