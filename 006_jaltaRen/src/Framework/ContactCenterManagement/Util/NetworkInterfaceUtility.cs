/*
 * Produces MAC address strings. GetMacAddress returns a configured phone address when both it and
 * the MBG address setting are present; otherwise it calls GenerateMacAddress. GenerateMacAddress
 * picks a method by Algorithm: the extension's digits written into a fixed seed, the first active
 * adapter's address, a per-adapter and configuration address, or random bytes. Random and adapter
 * results get their colons from ToMacAddress, while the extension form is built inside an already
 * colon-separated seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace jaltaRen.Framework.ContactCenterManagement.Util
{
    public static partial class NetworkInterfaceUtility
    {
        private static readonly Random cRandom = new Random();

        /// <summary>
        /// Maps each dialable character to one hex digit: 1 to 9 stay the same, while 0, * and #
        /// become A, B and C.
        /// </summary>
        private static readonly Dictionary<char, char> mExtensionToMacConversionMap = new Dictionary<char, char>
        {
            {'0', 'A'},
            {'*', 'B'},
            {'#', 'C'},
            {'1', '1'},
            {'2', '2'},
            {'3', '3'},
            {'4', '4'},
            {'5', '5'},
            {'6', '6'},
            {'7', '7'},
            {'8', '8'},
            {'9', '9'}
        };

        /// <summary>
        /// A null alg and Algorithm.Random both fall through the switch to a random address.
        /// </summary>
        public static string GenerateMacAddress(Algorithm? alg = default(Algorithm?), String extension = null)
        {
            if (alg != null)
            {
                switch (alg)
                {
                    case Algorithm.SeededByDn:
                        return ConvertExtensionToMacAddress(extension);

                    case Algorithm.NetworkInterface:
                        return GetFirstNetworkInterfaceMacAddress();

                    case Algorithm.PerNICAndConfiguration:
                        return GeneratePerNicAndConfigurationMacAddress(extension);
                }
            }

            return GenerateUniqueMacAddress();
        }

        public static string GetMacAddress(String extension = null, Algorithm alg = Algorithm.SeededByDn)
        {
            // If either setting is empty, the stored phone address is ignored and one is generated
            // instead.
            if (!String.IsNullOrEmpty(BAL.Settings.Client.PhoneMacAddress) && !String.IsNullOrEmpty(BAL.Settings.Client.MbgAddress))
                return BAL.Settings.Client.PhoneMacAddress;

            return GenerateMacAddress(alg, extension);
        }

        public static String ToMacAddress(this String @string)
        {
            if (String.IsNullOrEmpty(@string))
            {
                return @string;
            }

            // Inserts a colon after every two characters, stepping i by 3 to allow for each
            // inserted colon. For example, "A1B2C3D4E5F6" becomes "A1:B2:C3:D4:E5:F6". A string of
            // two characters or fewer comes back unchanged.
            for (var i = 2; i < @string.Length; @string = @string.Insert(i, ":"), i += 3)
            {
            }

            return @string;
        }

        private static String GetFirstNetworkInterfaceMacAddress()
        {
            // When no adapter is up with a non-empty address, FirstOrDefault yields null and
            // ToMacAddress passes it through, so the method returns null.
            return NetworkInterface.GetAllNetworkInterfaces().Where(net => net.OperationalStatus == OperationalStatus.Up && !String.IsNullOrEmpty(net.GetPhysicalAddress().ToString())).Select(net => net.GetPhysicalAddress().ToString()).FirstOrDefault().ToMacAddress();
        }

        private static String GenerateUniqueMacAddress()
        {
            var bytes = GetRandomByteArray(6);
            // Clearing bit 0 and setting bit 1 of the first byte marks the address as unicast and
            // locally administered; for example, 0x01 becomes 0x02.
            bytes[0] &= 254;
            bytes[0] |= 2;
            return String.Concat(bytes.Select(@byte => @byte.ToString("X2"))).ToMacAddress();
        }

        private static Byte[] GetRandomByteArray(Int32 numberOfBytes)
        {
            var bytes = new Byte[numberOfBytes];
            cRandom.NextBytes(bytes);
            return bytes;
        }

        private static String ConvertExtensionToMacAddress(String extension, String seed = "A1:21:00:00:00:00")
        {
            if (!CheckIfValidExtension(extension))
            {
                throw new InvalidExtensionException();
            }

            var sb = new System.Text.StringBuilder(seed);
            var i = extension.Length - 1;
            var j = sb.Length - 1;
            // Copies extension characters from the end of the extension into the seed from its
            // end, skipping colons; on a colon, i++ cancels the following i--, so only j moves.
            // For example, "1234" gives "A1:21:00:00:12:34" and "1000" gives "A1:21:00:00:1A:AA".
            while (i >= 0)
            {
                if (sb[j] != ':')
                {
                    sb[j] = mExtensionToMacConversionMap[extension[i]];
                }
                else
                {
                    i++;
                }
                i--;
                j--;
            }

            return sb.ToString();
        }

        public enum Algorithm
        {
            Random,
            SeededByDn,
            NetworkInterface,
            PerNICAndConfiguration
        }

        [Serializable]
        public class InvalidExtensionException : Exception
        {
            public InvalidExtensionException()
            {
            }

            public InvalidExtensionException(String message) : base(message)
            {
            }

            public InvalidExtensionException(String message, Exception inner) : base(message, inner)
            {
            }

            protected InvalidExtensionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
            {
            }
        }
    }
}
