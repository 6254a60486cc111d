/*
 * Turns a byte count in the attribute value into a short, readable size using binary units of
 * 1024, and describes its usage through a fixed rsb:info string whose title embeds the result of
 * FormatterHelpers.GD(this).
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class FileSizeFormatter2 : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' " +
                "desc='Returns a readable, formatted size.'>"+
                "  <input name='bytes' desc='The size in bytes.'/>"+
                "  <output desc='The formatted size.'/>"+
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            String result = "";
            double dVal;
            try
            {
                dVal = Double.Parse(val);
                // The thresholds are checked from the largest down, so a value takes the biggest
                // unit it reaches: 1610612736 is at least 2^30, giving 1610612736 / 1073741824 =
                // 1.5 and '1.5 GB'.
                if (dVal >= (double)1073741824)
                {
                    result = String.Format("{0:##.##}", dVal / (double)1073741824) + " GB";
                }
                else if (dVal >= 1048576)
                {
                    result = String.Format("{0:##.##}", dVal / 1048576) + " MB";
                }
                else if (dVal >= 1024)
                {
                    // The ##.## pattern keeps at most two decimals and drops trailing zeros, so
                    // 1536 bytes gives '1.5 KB'; parsing and output both follow the current
                    // culture.
                    result = String.Format("{0:##.##}", dVal / 1024) + " KB";
                }
                else
                {
                    result = String.Format("{0:##}", dVal) + " Bytes";
                }
            }
            catch (Exception e)
            {
                // A parse failure, such as null or non-numeric input, surfaces as an RSBException
                // tagged 'GetFileSize' that carries the original message.
                throw new RSBException("GetFileSize", e.Message);
            }

            return result;
        }
    }
    
}
