using System;

namespace jaltaRen.RDL
{
    /// <summary>
    /// Class responsible for translating common expressions related to background color in report items.
    /// </summary>
    public class ColorExpression
    {
        /// <summary>
        /// Case-insensitive prefix test only. The rest of the expression is not parsed, and a null
        /// input throws.
        /// </summary>
        public static Boolean IsExpression(string expression)
        {
            if (!expression.ToLower().StartsWith("=iif"))
                return false;
            return true;
        }

        /*
        =iif(RowNumber(Nothing) mod 2, "#FFFFFF", "#D3D3D3")               <--- ALTERNATE COLOR EXPRESSION
        =iif(RowNumber(Nothing) mod 2, "#D3D3D3", "#FFFFFF")               <--- PRIMARY COLOR EXPRESSION
        =iif(RowNumber(Nothing) mod 3, "#FFFFFF", "#D3D3D3")
        =iif(RowNumber(Nothing) mod 1, "#FFFFFF", "#D3D3D3")
        =iif(RowNumber(Nothing) mod 1, "#D3D3D3", "#FFFFFF")
        =IIf((System.Convert.ToInt32(System.Math.Ceiling(RowNumber("ReportData")/5)) Mod 2 = 0, "#D3D3D3", "#EDF6FC")
        */

        public static Boolean IsAlternateColor(string expression)
        {
            // Any expression mentioning RowNumber, in any case, is treated as a banded row colour.
            if (expression == null)
                return false;
            if (!expression.ToLower().Contains("rownumber"))
                return false;
            return true;
        }
        /// <summary>
        /// Picks by comma position. '=iif(RowNumber(Nothing) mod 2, "#FFFFFF", "#D3D3D3")' gives
        /// "#D3D3D3". The System.Math.Ceiling form '... Mod 2 = 0, "#D3D3D3", "#EDF6FC")' takes its first
        /// colour, "#D3D3D3". A colour argument containing a comma shifts the indexes.
        /// </summary>
        public static String GetAlternateColor(string expression)
        {
            string retVal = expression;
            if (IsAlternateColor(expression))
            {
                var exp = expression.Split(',');
                if (expression.Contains("System.Math.Ceiling"))
                {
                    retVal = exp[1].Replace('"', ' ').Replace(')', ' ').Replace('\\', ' ').Trim();
                }
                else
                {
                    retVal = exp[2].Replace('"', ' ').Replace(')', ' ').Replace('\\', ' ').Trim();
                }
            }
            return retVal;
        }
        /// <summary>
        /// Mirror of GetAlternateColor. The System.Math.Ceiling example gives "#EDF6FC", and the mod
        /// example gives "#FFFFFF". Non-row expressions are returned unchanged.
        /// </summary>
        public static String GetPrimaryColor(string expression)
        {
            string retVal = expression;
            if (IsAlternateColor(expression))
            {
                var exp = expression.Split(',');
                if (expression.Contains("System.Math.Ceiling"))
                {
                    retVal = exp[2].Replace('"', ' ').Replace(')', ' ').Replace('\\', ' ').Trim();
                }
                else
                {
                    retVal = exp[1].Replace('"', ' ').Replace(')', ' ').Replace('\\', ' ').Trim();
                }
            }
            return retVal;
        }

        /*
        =iif(RowNumber(Nothing) mod 2, "#FFFFFF", "#D3D3D3")               <--- ALTERNATE COLOR EXPRESSION
        =iif(RowNumber(Nothing) mod 2, "#D3D3D3", "#FFFFFF")               <--- PRIMARY COLOR EXPRESSION
        =iif(RowNumber(Nothing) mod 3, "#FFFFFF", "#D3D3D3")
        =iif(RowNumber(Nothing) mod 1, "#FFFFFF", "#D3D3D3")
        =iif(RowNumber(Nothing) mod 1, "#D3D3D3", "#FFFFFF")
        =IIf((System.Convert.ToInt32(System.Math.Ceiling(RowNumber("ReportData")/5)) Mod 2 = 0, "#D3D3D3", "#EDF6FC")
        */

        public static Int32 GetAlternatingRowCount(string expression)
        {
            string retVal = "0";
            // The prefix match is case-sensitive. "=iif(RowNumber(Nothing) mod 2, ..." yields 2.
            // Any other form yields 0, and non-numeric text throws in Parse.
            if(expression.StartsWith("=iif(RowNumber(Nothing)"))
            {
                retVal = expression.Replace("=iif(RowNumber(Nothing) mod", " ").Trim();
                retVal = retVal.Substring(0, retVal.IndexOf(','));
            }                
            else if (expression.StartsWith("=IIf((System.Convert.ToInt32(System.Math.Ceiling(RowNumber")) {
                // Reads the text between the first "/" and the first "))". For
                // 'RowNumber("ReportData")/5))' that is "5", and the space in " / 5" written by
                // ConvertToExpression is trimmed.
                int start = expression.IndexOf("/") + 1;
                int end = expression.IndexOf("))") - start;
                retVal = expression.Substring(start, end).Trim();
            }
            if (retVal.Length > 0) 
                return Int32.Parse(retVal);
            return 0;
        }

        public static String ConvertToExpression(Int32 rowCount,
                                                 string PrimaryColor,
                                                 string AlternateColor)
        {
            // Colours rows in bands of rowCount. With 5, rows 1-5 have ceiling 1, which is odd,
            // and get PrimaryColor. Rows 6-10 have ceiling 2, which is even, and get
            // AlternateColor. The output matches the System.Math.Ceiling branch of
            // GetAlternatingRowCount, so the count can be read back.
            var retVal = String.Format("=IIf((System.Convert.ToInt32(System.Math.Ceiling(RowNumber(\"ReportData\") / {0})) Mod 2 = 0), \"{1}\", \"{2}\")", rowCount, AlternateColor, PrimaryColor);
            return retVal;
        }
    }
}
