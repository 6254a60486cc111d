using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace jaltaRen.RDL
{
    /// <summary>
    /// Class containing utility functions.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Shared, writable static. Changing it alters every conversion in this class for all
        /// callers.
        /// </summary>
        public static int DPI = 72;

        /// <summary>
        /// Converts inches to pixels.
        /// </summary>
        /// <param name="inches">Inches in the format x.xxxin.</param>
        /// <returns>The value in pixels.</returns>
        public static int ConvertInchesToPixel(string inches)
        {
            string inch = inches;
            if (inches.Contains("in"))
                inch = inches.Replace("in", "");

            // "1.5in" gives 1.5*72 = 108. ToInt16 rounds to the nearest integer, with ties going
            // to even, and throws above 32767.
            return Convert.ToInt16((Convert.ToDouble(inch, System.Globalization.CultureInfo.InvariantCulture) * DPI), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts points to pixels.
        /// </summary>
        /// <param name="pt">Points in the format xpt.</param>
        /// <returns>The value in pixels.</returns>
        public static double ConvertPointToPixel(string pt)
        {
            string point = pt;
            if (pt.Contains("pt"))
            {
                point = pt.Replace("pt", "");
            }
            
            // "10pt" gives 10*98/72 ≈ 13.61. ConvertPixelToPoint reverses this.
            return Convert.ToDouble(Convert.ToDouble(point, System.Globalization.CultureInfo.InvariantCulture) * 98 / DPI, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts pixels to points.
        /// </summary>
        /// <param name="px">Value in pixels.</param>
        /// <returns>Value in points.</returns>
        public static double ConvertPixelToPoint(double px)
        {
            // 13.61 gives 13.61/98*72 ≈ 10.
            return Convert.ToDouble(px / 98, System.Globalization.CultureInfo.InvariantCulture) * DPI;
        }

        /// <summary>
        /// Converts value to pixels.
        /// </summary>
        /// <param name="value">Value in the format xx.xxunit.</param>
        /// <returns>Value in pixels.</returns>
        public static double ConvertValueToPixel(string value)
        {
            double retVal = 0;
            // Units are tested in the order cm, in, pt. Any other or missing unit returns 0. "1cm"
            // gives 1*72/2.54 ≈ 28.35.
            if (value.Contains("cm"))
            {
                retVal = Convert.ToDouble(value.Replace("cm", ""), System.Globalization.CultureInfo.InvariantCulture) * DPI / 2.54;
            } else if (value.Contains("in"))
            {
                retVal = Convert.ToDouble(value.Replace("in", ""), System.Globalization.CultureInfo.InvariantCulture) * DPI;
            } else if (value.Contains("pt"))
            {
                retVal = Convert.ToDouble(value.Replace("pt", ""), System.Globalization.CultureInfo.InvariantCulture) * 98 / DPI;
            }

            return retVal;

        }

        /// <summary>
        /// Converts RDL units to pixels.
        /// </summary>
        /// <param name="value">Value with RDL unit appended in the format x.xunit.</param>
        /// <returns>Value in pixels.</returns>
        public static int ConvertUnitToPixel(string value)
        {
            // Takes the last two characters. Input shorter than two throws, and units other than
            // cm and in, such as pt, return 0.
            string unit = value.Substring(value.Length - 2, 2);

            if (unit == "cm")
            {
                return ConvertCmToPixel(value);
            }
            else if (unit == "in")
            {
                return ConvertInchesToPixel(value);
            }
            return 0;
        }

        /// <summary>
        /// Converts cm to pixels.
        /// </summary>
        /// <param name="cm">Value in the format xx.xxcm.</param>
        /// <returns>Value in pixels.</returns>
        public static int ConvertCmToPixel(string cm)
        {
            if (cm.Contains("cm"))
            {
                // "2cm" gives 2*72/2.54 ≈ 56.69, which rounds to 57.
                return Convert.ToInt16(Convert.ToDouble(cm.Substring(0, cm.IndexOf("cm")), System.Globalization.CultureInfo.InvariantCulture) * DPI / 2.54, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return Convert.ToInt16(Convert.ToDouble(cm, System.Globalization.CultureInfo.InvariantCulture) * DPI / 2.54, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Converts value in the format xx.xxin to pixels.
        /// </summary>
        /// <param name="inches">Value in inches.</param>
        /// <returns>Value in pixels as an integer.</returns>
        public static int ConvertToPixel(string inches)
        {
            // The input must contain "in". Without it IndexOf returns -1 and Substring throws.
            return Convert.ToInt16(Convert.ToDouble(inches.Substring(0, inches.IndexOf("in")), System.Globalization.CultureInfo.InvariantCulture) * DPI, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts from pixel to inches.
        /// </summary>
        /// <param name="pixel">Value in the format xx.xx.</param>
        /// <returns>Value in inches.</returns>
        public static string ConvertToInches(double pixel)
        {
            // Formatting uses the invariant culture, like the parsers above. For example, 108
            // gives "1.5in".
            return Convert.ToString(pixel / DPI, System.Globalization.CultureInfo.InvariantCulture) + "in";
        }

        /// <summary>
        /// Converts ContentAlignment to win style string.
        /// </summary>
        /// <param name="p">ContentAlignment</param>
        /// <returns>Style in string format.</returns>
        public static string ConvertContAlignmentToWin(ContentAlignment p)
        {
            switch (p)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return "Center";
                
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    return "Left";

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return "Right";
            }
            // Unmatched alignments return lowercase "left", unlike the "Left" returned above.
            return "left";
        }

        /// <summary>
        /// Keyed on the exact input string, case included. Failed conversions are cached as
        /// Color.Empty too. Access is not synchronized.
        /// </summary>
        private static Dictionary<string, Color> HexColorMappingCache = new Dictionary<string, Color>();
        /// <summary>
        /// Converts hex color to Color.
        /// </summary>
        /// <param name="hexColor">Color in hex format.</param>
        /// <returns>Color in RGB format.</returns>
        public static Color HexStringToColor(string hexColor)
        {
            if (string.IsNullOrEmpty(hexColor)) return Color.White;
            if (HexColorMappingCache.ContainsKey(hexColor))
            {
                return HexColorMappingCache[hexColor];
            }

            //Handle system colors
            Color toReturn = Color.FromName(hexColor);
            if (toReturn.IsNamedColor && toReturn.IsKnownColor)
            {
                HexColorMappingCache.Add(hexColor, toReturn);
                return toReturn;
            }


            //Attempt to convert

            string hexClean = String.Empty;
            hexClean = ExtractHexDigits(hexColor);

            // Only six hex digits are accepted. "#D3D3D3" gives D3, D3, D3, which is RGB 211, 211,
            // 211. A three-digit short form returns Color.Empty.
            if (hexClean.Length != 6)
            {
                toReturn = Color.Empty;
                HexColorMappingCache.Add(hexColor, toReturn);
                return Color.Empty;
            }

            var r = hexClean.Substring(0, 2);
            var g = hexClean.Substring(2, 2);
            var b = hexClean.Substring(4, 2);
            Color retVal = Color.Empty;
            try
            {
                int decValue = Int32.Parse(r, System.Globalization.NumberStyles.HexNumber);
                int decValue1 = Int32.Parse(g, System.Globalization.NumberStyles.HexNumber);
                int decValue2 = Int32.Parse(b, System.Globalization.NumberStyles.HexNumber);
                retVal = Color.FromArgb(decValue, decValue1, decValue2);
            }
            catch
            {
                // error resolving to system color or a Hex value, return empty. 
            }

            HexColorMappingCache.Add(hexColor, retVal);
            return retVal;
        }

        /// <summary>
        /// Extract hex digits out of string.
        /// </summary>
        /// <param name="input">String to extract hex digits out of.</param>
        /// <returns>Hex digits in string format.</returns>
        public static String ExtractHexDigits(string input)
        {
            // Keeps hex characters one at a time and drops the rest, so "#1A2b3C" gives "1A2b3C".
            Regex isGood = new Regex("[abcdefABCDEF\\d]+", RegexOptions.Compiled);
            String newHexValue = "";
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];
                if (isGood.IsMatch(c.ToString()))
                    newHexValue += c.ToString();
            }
            return newHexValue;
        }
        
        /// <summary>
        /// Converts Color value to Hex color.
        /// </summary>
        /// <param name="color">Color value to convert from.</param>
        /// <returns>Color value in hex format.</returns>
        public static string ConvertToHexColor(Color color)
        {
            // HexEscape returns "%XX" in uppercase. R = 211 gives "%D3", which becomes "D3".
            return "#" + Uri.HexEscape((char)color.R).Substring(1, 2) + Uri.HexEscape((char)color.G).Substring(1, 2) + Uri.HexEscape((char)color.B).Substring(1, 2);
        }
        
        /// <summary>
        /// Converts Common Report Font Style to Windows Font Style.
        /// </summary>
        /// <param name="weigth">Common Report Font Weight.</param>
        /// <param name="style">Common Report Font Style.</param>
        /// <returns>Windows Font Style.</returns>
        public static FontStyle GetFontStyleFromRDLFormat(string weigth, string style)
        {
            FontStyle ret = FontStyle.Regular;
            // The keyword "Bold" (any case) or a numeric weight of 700 or more counts as bold.
            int numericWeight;
            if (weigth != null && (weigth.Equals("Bold", StringComparison.OrdinalIgnoreCase)
                || (int.TryParse(weigth, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out numericWeight) && numericWeight >= 700)))
            {
                ret = ret | FontStyle.Bold;
            }

            if (style != null && style.ToLower() == "italic")
            {
                ret = ret | FontStyle.Italic;
            }

            return ret;
        }

        /// <summary>
        /// Converts Common Report Font Size to float.
        /// </summary>
        /// <param name="size">Common Report Font Size.</param>
        /// <returns>Font Size in float.</returns>
        public static float GetFontSizeFromRDL(string size)
        {
            // Sizes starting with "0.0" give 0. A size in "in" returns pixels from
            // ConvertInchesToPixel, not points. Any other unit gives 8.5.
            if (size.StartsWith("0.0"))
                return 0;
            string unit = size.Substring(size.Length - 2, 2);
            if (unit == "pt")
            {
                return (float)Convert.ToDouble(size.Substring(0, size.Length - 2), System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (unit == "in")
            {
                return ConvertInchesToPixel(size);
            }
            return 8.5f;

        }

        /// <summary>
        /// Extracts data column name from a report field expression.
        /// </summary>
        /// <param name="expression">Report field expression.</param>
        /// <returns>Data column name in string format.</returns>
        public static string GetDataColumnName(string expression)
        {
            // "Fields!" is matched case-sensitively and ".value" in any case.
            // "=Sum(Fields!Calls.Value)" gives "Calls". A missing ".value" after the marker gives
            // an empty string.
            int start = expression.IndexOf("Fields!");
            
            if (start != -1)
            {
                int end = expression.ToLower().IndexOf(".value");
                start += "Fields!".Length;
                if (end < start)
                    return string.Empty;
                return expression.Substring(start, end - start);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns a value indicating if value is in the form of a calculation.
        /// </summary>
        /// <param name="value">Value to test</param>
        /// <returns>bool -> True or False depending on if the value is a calculation.</returns>
        public static bool IsCalculation(string value)
        {
            // Any *, /, + or - counts, including a hyphen inside a name.
            return Regex.IsMatch(value, @"[*/+-]");
        }

        /// <summary>
        /// Extracts a calculation from the report field expression if present
        /// </summary>
        /// <param name="value"></param>
        /// <returns>string value - calculation</returns>
        public static string GetFormula(string value)
        {
            if (value.StartsWith("="))
                value = value.Remove(0, 1);

            // "=Fields!A.Value/Fields!B.Value" gives "A/B".
            return Regex.Replace(value, @"(Fields!)|(Sum)|(\.Value)|(CDbl)|(Code.GetDurationAsString)", "");

        }

        /// <summary>
        /// Extracts aggregate elements from report field expression.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>string value - aggregate</returns>
        public static string GetAggregateColumn(string value)
        {
            if (IsCalculation(value))
            {
                return GetFormula(value);
            }
            // The first function found in this order wins, so an expression with both Avg( and
            // Sum( is treated as Avg.
            string[] aggrChecks = new string[] { "Avg(", "Sum(", "Count(" };

            string column = GetDataColumnName(value);
            string aggrType = string.Empty;
            int pos = -1;

            for (int i = 0; i < aggrChecks.Length; i++)
            {
                pos = value.IndexOf(aggrChecks[i]);
                if (pos != -1)
                {
                    aggrType = aggrChecks[i];
                    break;
                }
            }

            string func = string.Empty;
            if (pos != -1)
            {
                // Drops the "(" from the match. "=Sum(Fields!Calls.Value)" gives "Sum(Calls)".
                func = value.Substring(pos, aggrType.Length - 1);                        
            }
            else
            {
                return string.Empty;
            }
            
            return func + "(" + column + ")";

        }

        public static double PageSize()
        {
            // The literal is a float, so the double returned is the float's nearest value, not
            // exactly 1.2626263.
            return Convert.ToDouble(1.2626263f, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
