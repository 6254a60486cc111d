using System;

namespace rms220i {
    /// <summary>
    /// Make custom interpretation of values easier...
    /// </summary>
    class Dt_Convert {
        #region [ Shared Methods ]
        /// <summary>
        /// Null gives 0, but an empty or blank string throws, because int.Parse rejects it after
        /// trimming.
        /// </summary>
        public static int ToInt(string strVL) {
            int retVal = 0;
            if(strVL == null){ return 0;}

            // Trims surrounding spaces, so " 42 " becomes 42.
            try { retVal = int.Parse(strVL.Trim());}
            catch (Exception) {
                // Any parse failure, including overflow beyond the int range, is reported as a DY
                // with the raw input text.
                throw new DY("rsb:StrFormat", "Error parsing integer value [" + strVL + "]");	
            }
            return retVal;
        }//eof method

        /// <summary>
        /// Null gives false. Accepts 1/yes/true and 0/no/false, with case and surrounding spaces
        /// ignored; anything else throws.
        /// </summary>
        public static bool ToBool(string strVL) {
            if(strVL == null){ return false;}

            strVL = strVL.Trim();
            // IF 1 or yes or true.
            if(strVL.Equals("1") || strVL.ToLower().Equals("yes") || strVL.ToLower().Equals("true")) {
                return true;
            }else {
                // IF 0 or no or false.
                if(strVL.Equals("0") || strVL.ToLower().Equals("no") || strVL.ToLower().Equals("false")) {
                    return false;
                }else{
                    throw new DY("rsb:StrFormat", "Error parsing boolean value [" + strVL + "]");
                }// eof No if else
            }// eof Yes if else
        }// eof method
        #endregion
    }// eof Dt_Convert class...
}// eof rms220i namespace.
