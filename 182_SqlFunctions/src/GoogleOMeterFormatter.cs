using System;
using System.Net;

namespace SqlFunctions
{
    /// <rsb:info title='[rss:attr | googlemeter([label][, width][, height])]' desc='Returns a Google-o-meter chart pointing to the specified attr value.'>
    /// <ns prefix='Graphic'    name='http://www.melmetro.com/formatters/graphics' />
    /// <input name='label'  desc='Chart Label' default='' />
    /// <input name='width'  desc='The width of the chart.' default='400' />
    /// <input name='height' desc='The height of the chart.' default='600' />
    /// <output desc='Google-o-meter chart pointing to the specified attr value.'/>
    /// </rsb:info> 
    internal class GoogleOMeterFormatter : IFormatter
    {
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | googlemeter([label][, width][, height])]' desc='Returns a Google-o-meter chart pointing to the specified attr value.'>"

                 + "<ns prefix='Graphic'    name='http://www.melmetro.com/formatters/graphics' />"
                 + "<input name='label'  desc='Chart Label' default='' />"
                 + "<input name='width'  desc='The width of the chart.' default='400' />"
                 + "<input name='height' desc='The height of the chart.' default='600' />"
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

            string width = "225";
            string height = "125";

            if (args.Length > 1)
            {
                width = args[1];
            }
            if (args.Length > 2)
            {
                height = args[2];
            }

            for (int i = 0; i < original.Length; i++)
            {
                string label = original[i] + "%";

                if (args.Length > 0) 
            	{
            		label = args[0];
            	}

                val += "<img src='";
                val += "http://chart.apis.google.com/chart?chs=";
                val += UrlPart(width);
                val += "x";                
                val += UrlPart(height);                
                val += "&cht=gom&chd=t:";
                val += UrlPart(original[i]);
                val += "&chl=";
                val += UrlPart(label);
                val += "'>";
            }

            return val;
        }
    }
}
