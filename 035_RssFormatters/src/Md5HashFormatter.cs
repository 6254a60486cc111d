/*
 * Hashes the UTF-8 bytes of the attribute value with MD5 and returns the digest as base-64 text;
 * no parameters are read.
 */
using MelmeTro;
using System;
using System.Security.Cryptography;
using System.Text;

namespace RssFormatters
{
    class Md5HashFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
		{
			String info =
				"<rsb:info title='[rss:attr | md5hash()]' " +
				"desc='Computes the MD5 hash of the attribute value.'>" +
				"<ns prefix=Miscellaneous    name=http://www.rssbus.com/formatters/misc />" +
				"<output desc='The base-64-encoded MD5 hash.'/>" +
				"</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            String source = val;
            using (HashAlgorithm hash = new MD5CryptoServiceProvider())
            {
                // The using block disposes the hash provider once the digest is computed. The
                // 16-byte digest always encodes to 24 base-64 characters.
                byte[] hashByte = hash.ComputeHash(Encoding.UTF8.GetBytes(source));
                String result = Convert.ToBase64String(hashByte);

                return result;
            }
        }
    }
}
