using System;
using System.Net;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | googleqrcode([width][, height][, encoding])]' desc='Returns a QR code that encodes the attribute value.'>
    /// <ns prefix='Graphic'    name='http://www.melmetro.com/formatters/graphics' />
    /// <input name='width'  desc='The width of the chart.' default='400' />
    /// <input name='height' desc='The height of the chart.' default='600' />
    /// <input name='encoding' desc='Specifies how the output is encoded. Available encodings are Shift_JIS, UTF-8, or ISO-8859-1.' />
    /// <output desc='Google-o-meter chart pointing to the specified attr value.'/>
    /// </rsb:info> 
    internal class GoogleQrCodeFormatter : IFormatter
    {

        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | googleqrcode([width][, height][, encoding])]' desc='Returns a QR code that encodes the attribute value.'>"

                 + "<ns prefix='Graphic'    name='http://www.melmetro.com/formatters/graphics' />"
                 + "<input name='width'  desc='The width of the chart.' default='400' />"
                 + "<input name='height' desc='The height of the chart.' default='600' />"
                 + "<input name='encoding' desc='Specifies how the output is encoded. Available encodings are Shift_JIS, UTF-8, or ISO-8859-1.' />"
                 + "<output desc='Google-o-meter chart pointing to the specified attr value.'/>"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion

        private static string UrlPart(string s)
        {
            return s == null ? "" : WebUtility.HtmlEncode(Uri.EscapeDataString(s));
        }

        public string Evaluate(string[] original, string[] args)
        {
            string val = "";
            string encoding = "UTF-8";

            string width = "150";
            string height = "150";

            if (args.Length > 0)
            {
                width = args[0];
            }
            if (args.Length > 1)
            {
                height = args[1];
            }
            if (args.Length > 2)
            {
                encoding = args[2];
            }            

            for (int i = 0; i < original.Length; i++)
            {                
                val += "<img src='";
                val += "http://chart.apis.google.com/chart?chs=";
                val += UrlPart(width);
                val += "x";                
                val += UrlPart(height);
                val += "&cht=qr&chl=";
                val += UrlPart(original[i]);
                val += "&choe=";
                val += UrlPart(encoding);
                val += "'>";
            }

            return val;
        }
    }
}
