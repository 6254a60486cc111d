/*
 * Hashes the attribute value with SHA-1 over its UTF-8 bytes. The 20-byte digest is returned
 * Base64-encoded by default, or passed through FormatterHelpers.Kt and then VT when the first
 * parameter turns Base64 off.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using MelmeTro;

namespace RssFormatters {
    internal class Sha1HashFormatter : FormatterBase, RSBFormatter {
        public string Info() {
        string rss =
        "<rsb:info title='[rss:attr | sha1hash([converttobase64])]' desc='Computes the SHA1 hash of the attribute value.'>" +
        "<input name='encodetobase64' desc='Is convert result into a base64-encoded string' values='true, false' def='true' />" +
        "<ns prefix=Miscellaneous    name=http://www.rssbus.com/formatters/misc />" +

        "<output desc='The base-64-encoded SHA1 hash.'/>" +
        "</rsb:info>";

        return (rss);
    }
        public override string Format(string str, string[] _params) {
            string s = str;
            HashAlgorithm sha1 = new SHA1CryptoServiceProvider();
            byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(s));
            string result;
            // Base64 is used when there are no parameters or when FormatterHelpers.B(_params[0],
            // true) holds; a 20-byte digest always Base64-encodes to 28 characters.
            if (_params.Length > 0 && !FormatterHelpers.B(_params[0], true))
                result = FormatterHelpers.VT(FormatterHelpers.Kt(hash, true));
            else
                result = Convert.ToBase64String(hash);
            return result;
        }
    }
}
