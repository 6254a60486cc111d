using Elderix.RenvoVik.Properties;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Elderix.RenvoVik.Infrastructure
{
    public static class StandardExtensions
    {
        /// <summary>The value's text; empty for null.</summary>
        public static string ToStringSafe(this object value) => value?.ToString() ?? string.Empty;

        /// <summary>True when the id is set and not Guid.Empty.</summary>
        public static bool HasValueAndNotEmpty(this Guid? value) => value.HasValue && value.Value != Guid.Empty;

        /// <summary>The id, or Guid.Empty when it is not set.</summary>
        public static Guid ToGuidOrDefault(this Guid? value) => value ?? Guid.Empty;

        public static DateTimeOffset ToDateTimeOffset(this DateTime dateTime)
        {
            // The range check is done in UTC, so local times near the limits clamp instead of
            // throwing in the DateTimeOffset constructor.
            var utcDate = dateTime.ToUniversalTime();
            DateTimeOffset offsetDateTime = DateTimeOffset.MinValue;
            if (utcDate > DateTimeOffset.MinValue.UtcDateTime && utcDate < DateTimeOffset.MaxValue.UtcDateTime)
            {
                // The original DateTime keeps its own Kind and offset; the UTC copy is only used
                // for the range test.
                offsetDateTime = new DateTimeOffset(dateTime);
            }
            else if (utcDate >= DateTimeOffset.MaxValue.UtcDateTime)
            {
                offsetDateTime = DateTimeOffset.MaxValue;
            }
            else if (utcDate <= DateTimeOffset.MinValue.UtcDateTime)
            {
                offsetDateTime = DateTimeOffset.MinValue;
            }


            return offsetDateTime;
        }

        /// <summary>
        /// For example an enum value State.Ready looks up the resource key "State_Ready".
        /// </summary>
        public static string ToResourceName<T>(this T value) where T : struct
        {
            // First, look for a "ValueToString" string in the resource file
            var resourceKey = string.Concat(typeof(T).Name, "_", value.ToString());

            var stringResourceValue = Properties.Resources.ResourceManager.GetString(resourceKey);
            // A missing key and an empty resource value both fall back to ToString.
            if (string.IsNullOrEmpty(stringResourceValue))
            {
                // No matching string found, just return the value as a string
                stringResourceValue = value.ToString();
            }

            return stringResourceValue;
        }

        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        public static string GetGravatarPhotoUrl(this string emailAddress)
        {
            if (string.IsNullOrEmpty(emailAddress) || !Settings.Default.UseGravatar)
            {
                return string.Empty;
            }

            // The address is lowercased with the current culture before hashing, and ASCII
            // encoding turns non-ASCII characters into '?'.
            var md5Hash = CalculateMD5Hash(emailAddress.ToLower());
            // With d=blank an address that has no Gravatar gets a blank image instead of the
            // default one.
            return "http://www.gravatar.com/avatar/" + md5Hash + "?d=blank";
        }
        public static string CalculateMD5Hash(this string input)
        {
            // The MD5 instance is disposed once the hash is computed.
            byte[] hash;
            using (var md5 = MD5.Create())
            {
                var inputBytes = Encoding.ASCII.GetBytes(input);
                hash = md5.ComputeHash(inputBytes);
            }

            var sb = new StringBuilder();
            foreach (var b in hash)
            {
                // The result is 32 lowercase hex characters, two for each of the 16 hash bytes.
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }


        /// <summary>
        /// Returns string having first character as make lower
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FirstCharacterToLower(this string str)
        {
            // A non-letter first character, such as a digit, falls through and is returned
            // unchanged.
            if (String.IsNullOrEmpty(str) || Char.IsLower(str, 0))
            {
                return str;
            }
            return Char.ToLowerInvariant(str[0]) + str.Substring(1);
        }


        /// <summary>
        /// Returns string having first character as make UPPER
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FirstCharacterToUpper(this string str)
        {
            if (String.IsNullOrEmpty(str) || Char.IsUpper(str, 0))
            {
                return str;
            }
            return Char.ToUpperInvariant(str[0]) + str.Substring(1);
        }


        /// <summary>
        /// Returns distinct elements from a sequence by using the default equality comparer.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <returns></returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
                        Func<TSource, TKey> keySelector)
        {
            // A null comparer makes the HashSet use the default equality comparer.
            return source.DistinctBy(keySelector, null);
        }

        /// <summary>
        /// Returns distinct elements from a sequence by using a specified IEqualityComparer.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
                        Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            return DistinctByImpl(source, keySelector, comparer);
        }

        /// <summary>
        /// This runs lazily, so a null source throws only when enumeration starts, and the first
        /// element for each key is the one kept.
        /// </summary>
        private static IEnumerable<TSource> DistinctByImpl<TSource, TKey>(IEnumerable<TSource> source,
                Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            var knownKeys = new HashSet<TKey>(comparer);
            foreach (var element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
