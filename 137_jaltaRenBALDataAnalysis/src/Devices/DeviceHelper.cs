/*
 * Builds the string keys that identify devices by media ID and device ID, and extracts the dial
 * number from a SIP address.
 */
using System;
using System.Text;

namespace jaltaRen.BAL.DataAnalysis.Devices;

/// <summary>
/// Generates simple formatted device keys.
/// </summary>
public class DeviceHelper {

    /// <summary>
    /// The media ID is left-padded with zeros to three characters and a leading T or X is dropped
    /// from the ID, so media "5" with ID "T1234" gives "0051234"; a null or empty ID yields only
    /// the padded media ID.
    /// </summary>
    public static string MakeKey(string mediaID, string id) {
        if (String.IsNullOrEmpty(id))
            id = String.Empty;

        if (mediaID.Length == 1)
            return new StringBuilder((id.Length + 3)).Append("00").Append(mediaID).
                Append(((id.Length == 0 || (id[0] != 'T' && id[0] != 'X')) ? id : id.Substring(1))).ToString();
        if (mediaID.Length == 2)
            return new StringBuilder((id.Length + 3)).Append("0").Append(mediaID).
                Append(((id.Length == 0 || (id[0] != 'T' && id[0] != 'X')) ? id : id.Substring(1))).ToString();
        return new StringBuilder((id.Length + 3)).Append(mediaID.PadLeft(3, '0')).
                Append(((id.Length == 0 || (id[0] != 'T' && id[0] != 'X')) ? id : id.Substring(1))).ToString();
    }

    /// <summary>
    /// Unlike the two-argument form, the ID keeps any T or X prefix and the interval is appended as
    /// at least three digits, so "12", "400", 7 gives "012400007".
    /// </summary>
    public static string MakeKey(string mediaID, string id, int interval) {
        if (mediaID.Length == 1)
            return new StringBuilder((id.Length + 6)).Append("00").
                Append(mediaID).Append(id).Append(interval.ToString("000")).ToString();
        if (mediaID.Length == 2)
            return new StringBuilder((id.Length + 6)).Append("0").
                Append(mediaID).Append(id).Append(interval.ToString("000")).ToString();
        return string.Format("{0}{1}{2}", mediaID.PadLeft(3, '0'), id, interval.ToString("000"));
    }

    /// <summary>
    /// Cuts through the first colon, then through the next plus, then drops everything from the @,
    /// so "sip:+15551234@host" gives "15551234"; null or empty input is returned unchanged.
    /// </summary>
    public static string ExtractDnFromSipAddress(string sipAddress) {
        string dn = sipAddress;
        if (!String.IsNullOrEmpty(sipAddress)) {
            // check if remote id contains a ":"
            int colon = dn.IndexOf(':');
            if (colon >= 0) {
                dn = dn.Substring(colon + 1);
            }
            // check if remote id contains a "+"
            int plus = dn.IndexOf('+');
            if (plus >= 0) {
                dn = dn.Substring(plus + 1);
            }
            // check if remote id contains a "@"
            int at = dn.IndexOf('@');
            if (at >= 0) {
                dn = dn.Substring(0, at);
            }
        }
        return dn;
    }
}
