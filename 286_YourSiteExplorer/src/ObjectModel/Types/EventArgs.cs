using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Messages;
using System.Windows.Forms;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel.Base;

namespace YourSiteExplorer.ObjectModel.Types {
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Event args for the quit event
    /// </summary>
    public class QuitEventArgs : CancelEventArgs {}

    // representing process at a global level.
    public class SaveAllEventArgs : CancelEventArgs { }

    /// <summary>
    /// Carries both the result of the save and the earlier before-save response back to listeners.
    /// </summary>
    public class SaveCompletedEventArgs : EventArgs {
        
        #region Property Accessors

        public SaveResponse SaveResponse {
            get {
                return m_saveResponse;
            }
            set {
                m_saveResponse = value;
            }
        }

        public BeforeSaveResponse BeforeSaveResponse {
            get {
                return m_beforeSaveResponse;
            }
            set {
                m_beforeSaveResponse = value;
            }
        }

        #endregion

        #region Member Variables

        private SaveResponse m_saveResponse;
        private BeforeSaveResponse m_beforeSaveResponse;

        #endregion


        public SaveCompletedEventArgs() {
             // BeforeSaveResponse is left null by this constructor.
             m_saveResponse = SaveResponse.Empty;
        }


        public SaveCompletedEventArgs(SaveResponse response, BeforeSaveResponse beforeResponse) {
            m_saveResponse = response;
            m_beforeSaveResponse = beforeResponse;
        }
    }

    /// <summary>
    /// Being cancelable lets a handler stop the save; the default response is SaveResponse.Empty.
    /// </summary>
    public class SaveEventArgs : CancelEventArgs {
        #region Property Accessors

        public SaveResponse SaveResponse {
            get {
                return m_saveResponse;
            }
            set {
                m_saveResponse = value;
            }
        }

        public IBusinessObjectContainer TargetContainer { get; set; }

        public BeforeSaveEventArgs SaveRequest { get; set; }

        #endregion

        #region Member Variables

        private SaveResponse m_saveResponse;

        #endregion


        public SaveEventArgs() {
          
            m_saveResponse = SaveResponse.Empty;
        }
    }

    /// <summary>
    /// IsSurroundedByQuotes records whether the token was quoted in the search text, so it can be
    /// treated as one phrase.
    /// </summary>
    public class SearchStringToken {
        #region Member Variables

        private string m_token;
        private bool m_isSurroundedByQuotes;

        #endregion

        public SearchStringToken(string stringToken) : this(stringToken, false) { }

        public SearchStringToken(string stringToken, bool isSurroundedByQuotes) {
            m_token = stringToken;
            m_isSurroundedByQuotes = isSurroundedByQuotes;
        }

        public override string ToString() {
            return m_token;
        }

        #region Property Accessors

        public bool IsSurroundedByQuotes {
            get {
                return m_isSurroundedByQuotes;
            }
            set {
                m_isSurroundedByQuotes = value;
            }
        }

        public string Token {
            get {
                return m_token;
            }
            set {
                m_token = value;
            }
        }
        #endregion
    }

    public class ShowLoadingProgressEventArgs : EventArgs {
        #region Member Variables
        private bool m_disableMainFormOnShow;
        /// <summary>
        /// Every constructor overwrites this initial value. Only the default constructor passes
        /// Resources.Loading explicitly.
        /// </summary>
        private string m_loadingStatusMessage = Resources.Loading;
        private IntPtr m_ownerWindowHandle;
        #endregion
        /// <summary>
        /// Handlers set this to report that the progress display was already visible before the
        /// event.
        /// </summary>
        private bool m_wasAlreadyShowing = false;


        #region Property Accessors
        public bool DisableMainFormOnShow {
            get {
                return m_disableMainFormOnShow;
            }
            set {
                m_disableMainFormOnShow = value;
            }
        }

        public string LoadingStatusMessage {
            get {
                return this.m_loadingStatusMessage;
            }
            set {
                m_loadingStatusMessage = value;
            }
        }

        public IntPtr OwnerWindowHandle {
            get {
                return m_ownerWindowHandle;
            }
            set {
                this.m_ownerWindowHandle = value;
            }
        }

        public bool WasAlreadyShowing {
            get {
                return this.m_wasAlreadyShowing;
            }
            set {
                m_wasAlreadyShowing = value;
            }
        }
        #endregion
        /// <summary>
        /// The field starts true, but every constructor writes it, and all of them default it to
        /// false except the three-argument and two-argument forms that take forceShow.
        /// </summary>
        private bool m_forceShow = true;
        #region Property Accessors
        // on subsequent processing of save requests for business objects modified by the user 
        // the progress dialog may toggle between shown and hidden states
        public bool ForceShow {
            get { return m_forceShow; }
            set { m_forceShow = value; }
        }
        #endregion

        #region Constructors
        // default. display a loading message
        public ShowLoadingProgressEventArgs() :
            this(Resources.Loading, System.IntPtr.Zero) { }

        // display a custom message
        public ShowLoadingProgressEventArgs(string loadingStatusMessage) :
            this(loadingStatusMessage, false) {

        }
        // display a custom message
        public ShowLoadingProgressEventArgs(string loadingStatusMessage, bool forceShow) {
            m_loadingStatusMessage = loadingStatusMessage;
            m_forceShow = forceShow;
        }

        // display a custom message
        public ShowLoadingProgressEventArgs(string loadingStatusMessage,
                                            IntPtr ownerHandle) :
            this(loadingStatusMessage, ownerHandle, false) { }

        // display a custom message
        public ShowLoadingProgressEventArgs(string loadingStatusMessage,
                                                    IntPtr ownerHandle,
                                                    bool forceShow) {
            m_loadingStatusMessage = loadingStatusMessage;
            m_ownerWindowHandle = ownerHandle;
            m_forceShow = forceShow;
        }

        #endregion
    }

    public class ShowStatusEventArgs : EventArgs {

        #region Member Variables

        private string m_statusMessage;
        private bool m_isWaiting;

        #endregion

        #region Constructors
        // default to working state
        public ShowStatusEventArgs() : this(false, null) { }

        public ShowStatusEventArgs(string statusMessage) : this(false, statusMessage) { }

        /// <summary>
        /// Picks the Waiting or Ready resource text from the flag.
        /// </summary>
        public ShowStatusEventArgs(bool isWaiting) :
            this(isWaiting, isWaiting ? Resources.Waiting : Resources.Ready) {
        }

        // allow for custom messages
        public ShowStatusEventArgs(bool isWaiting, string statusMessage) {
            m_isWaiting = isWaiting;
            m_statusMessage = statusMessage;
        }
        #endregion

        #region Property Accessors

        public bool IsWaiting {
            get { return m_isWaiting; }
            set { m_isWaiting = value; }
        }

        public string StatusMesssage {
            get {
                return m_statusMessage;
            }
            set {
                m_statusMessage = value;
            }
        }

        #endregion
    }

    public class ApplicationStartEventArgs : EventArgs {
        #region Member Variables

        private string m_workingPath;

        #endregion

        #region Property Accessors

        /// <summary>
        /// Gets or sets the working path to use.
        /// </summary>
        public string WorkingPath {
            get { return m_workingPath; }
            set { m_workingPath = value; }
        }
        #endregion

        /// <param name="workingPath"></param>
        public ApplicationStartEventArgs(string workingPath) {
            m_workingPath = workingPath;
        }
    }

    /// <summary>
    /// Null arguments become empty strings before comparing. Non-string arguments always give -1,
    /// so the result is not symmetric for mixed types and must not be relied on for sorting them.
    /// </summary>
    public class NumericComparer : System.Collections.IComparer {

        public NumericComparer() { }
        /// <summary>
        /// Compare two strings, and check if they are numeric they will be compared as such.
        /// Otherwise they will be compared as stings.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y) {

            if (x == null) {
                x = new object();
                x = "";
            }

            if (y == null) {
                y = new object();
                y = "";
            }
            if (x is string && y is string) {

                // Windows 2000 (NT 5.0) uses the managed comparer below. Every other Windows
                // version calls the shell's StrCmpLogicalW.
                System.OperatingSystem os_info = System.Environment.OSVersion;
                // At this time, only XP apears to support the StringLogicalComparer functionality
                if (
                    (os_info.Platform == System.PlatformID.Win32NT) && // Win2000 +
                    (os_info.Version.Minor == 0) &&                    // Major (1,2) Minor (0,1)
                    (os_info.Version.Major == 5)                       // Major (1,2,3,4,5,6)...
                    )
                {
                    // OS is any win2000 equivalent comparer
                    // Call Method
                    return StringLogicalComparer.Compare((string)x, (string)y);
                }
                else
                {
                    // Any other OS version
                    // call method with different comparer
                    StringLogicalComparerXPGreater compar = new StringLogicalComparerXPGreater();
                    return compar.Compare((string)x, (string)y);
                }
            } else {
                // something is very wrong.
                return -1;
            }
        }
    }

    /// <summary>
    /// Wraps shlwapi StrCmpLogicalW, which is Windows-only and compares digit runs by numeric
    /// value. The casts throw on non-string objects.
    /// </summary>
    public class StringLogicalComparerXPGreater : System.Collections.IComparer {
        #region IComparer Members

        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
        public static extern int StrCmpLogicalW(String x, String y);
        #endregion

        #region IComparer Members

        public int Compare(object x, object y) {
            return StrCmpLogicalW((string)x, (string)y);
        }

        #endregion
    }
    /// <summary>
    /// A managed natural-order comparison. Runs of digits compare by value, and letters compare
    /// without case. Strings that start with a letter or digit sort after those that start with
    /// other characters.
    /// </summary>
    public class StringLogicalComparer {
        /// <summary>
        /// Implements the logical comparison between two strings.
        /// </summary>
        /// <param name="s1">String 1.</param>
        /// <param name="s2">String 2.</param>
        /// <returns>X = -1 if s1.less than s2, X = 0 if s1 is equal to s2, X = 1 s1 greater than s2.</returns>
        public static int Compare(string s1, string s2) {
            //handle null cases
            if (s1 == null && s2 == null) {
                return 0;
            }

            if (s1 == null) {
                return -1;
            }

            if (s2 == null) {
                return 1;
            }

            //handle empty strings
            if (s1 == string.Empty && s2 == string.Empty) {
                return 0;
            }

            if (s1 == string.Empty) {
                return -1;
            }

            if (s2 == string.Empty) {
                return 1;
            }

            bool special1;
            bool special2;

            // Only the first character is checked. For example, "_a" sorts before "a", whatever
            // follows.
            special1 = char.IsLetterOrDigit(s1, 0);
            special2 = char.IsLetterOrDigit(s2, 0);


            if (special1 && !special2) {
                return 1;
            }

            if (!special1 && special2) {
                return -1;
            }

            int index1;
            int index2;
            int result = 0;

            index1 = 0;
            index2 = 0;

            do {
                bool digit1 = false;
                bool digit2 = false;

                digit1 = char.IsDigit(s1, index1);
                digit2 = char.IsDigit(s2, index2);

                // If both are not digits
                if (!digit1 && !digit2) {
                    bool letter1;
                    bool letter2;

                    letter1 = char.IsLetter(s1, index1);
                    letter2 = char.IsLetter(s2, index2);

                    //check for equivalent letter type
                    if ((letter1 && letter2) || !letter1 && !letter2) {
                        //check for letter
                        if (letter1 && letter2) {
                            // Letters compare case-insensitively, so "a" and "A" are equal at this
                            // position. Other non-digit characters compare by raw code point.
                            result = char.ToLower(s1[index1]).CompareTo(
                                char.ToLower(s2[index2]));
                        } else {
                            result = s1[index1].CompareTo(s2[index2]);
                        }

                        if (result != 0) {
                            return result;
                        }
                    } else {
                        // digit and letter.
                        //check for letter to be first
                        if (letter1 && !letter2) {
                            return 1;
                        } else {
                            if (!letter1 && letter2) {
                                return -1;
                            }
                        }
                    }
                }
                //if both are digit
                else if (digit1 && digit2) {
                    // CompareNum moves both indices to the last digit of each number, so the
                    // increments below step past the whole run. For example, "a10" and "a9"
                    // compare 10 against 9.
                    result = CompareNum(s1, ref index1, s2, ref index2);

                    // Return the result if the strings are not equal
                    if (result != 0) {
                        return result;
                    }

                } else {
                    //handle if digit is first.
                    if (digit1) {
                        return -1;
                    }

                    if (digit2) {
                        return 1;
                    }
                }


                index1++;
                index2++;

                //handle String ending.
                if (index1 >= s1.Length && index2 >= s2.Length) {
                    return 0;
                }
                // A proper prefix sorts first: "ab" is before "abc".
                if (index1 >= s1.Length) {
                    // this s1 has ended before s2.
                    return -1;
                }
            } while (index2 < s2.Length);

            // s2 has ended before s1.
            return 1;
        }

        /// <summary>
        /// Compares the numeral forned at the start at both s1 and s2.
        /// </summary>
        /// <param name="s1">String 1.</param>
        /// <param name="i1">Index.</param>
        /// <param name="s2">String 2.</param>
        /// <param name="i2">Index.</param>
        /// <returns>X = -1 if s1.less than s2, X = 0 if s1 is equal to s2, X = 1 s1 greater than s2.</returns>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2) {
            int nzStart1;
            int nzStart2;
            int end1;
            int end2;
            //Get the Numeric Formed.
            int start1 = i1;
            int start2 = i2;
            end1 = i1;
            end2 = i2;
            nzStart2 = i2;
            nzStart1 = i1;

            //Considering both string at the start of the Numeric
            //Find the index where the first numeral at the start 
            //of both string end. i.e. the index at which they are a 
            //non-digit
            ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            ScanNumEnd(s2, i2, ref end2, ref nzStart2);
            int start = i1;
            i1 = end1 - 1;
            int start2_R = i2;
            i2 = end2 - 1;

            //Calculate the real numerical length
            //ignoring the zeros at the start
            int numLen1 = end1 - nzStart1;
            int numLen2 = end2 - nzStart2;

            //Compare the numbers. large number have more
            //numbers formed at the start after ignoring the 
            //zeros, so they are required to be less.
            if (numLen1 < numLen2) {
                return -1;
            }

            if (numLen1 > numLen2) {
                return 1;
            }

            //If they are equal, then compare digit wise.
            int x = nzStart1;
            int y = nzStart2;

            // Numbers of equal length compare digit by digit from the first non-zero digit. Both
            // runs are that long, so y stays in range.
            while (x <= i1) {
                int result;
                result = s1[x].CompareTo(s2[y]);

                if (result != 0) {
                    return result;
                }

                x++;
                y++;
            }

            //At this we have got two equal numbers but
            //then there may be differences in zeros.
            // eg. 00001, 0001 , 001, 01. So we use this again
            //for zeros.
            int zeros1;
            int zeros2;
            // The values are equal, so the run with more leading zeros sorts first. For example,
            // "007" comes before "07", which comes before "7".
            zeros1 = (end1 - start);
            zeros2 = (end2 - start2_R);

            if (zeros1 == zeros2) {
                return 0;
            }

            if (zeros1 > zeros2) {
                return -1;
            } else {
                return 1;
            }
        }

        /// <summary>
        /// Scans a string for the numeral on the start, i.e. 1, 51, 101, etc.
        /// </summary>
        /// <param name="s">String to be scanned.</param>
        /// <param name="start">Starting index.</param>
        /// <param name="end">Ending index.</param> 
        /// <param name="nzStart">Starting index of the numerical ignoring  zero.</param> 
        private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart) {
            // Both the end and the first non-zero digit are found in one pass. An all-zero run
            // such as "000" leaves nzStart equal to end, giving a length of 0.
            nzStart = start;
            bool countZeros = true;

            end = start;

            while (char.IsDigit(s, end)) {
                if (countZeros) {
                    if (s[end].Equals('0')) {
                        nzStart++;
                    } else {
                        countZeros = false;
                    }
                }

                end++;

                // Stops at the string's end so that char.IsDigit is never called past the last
                // index.
                if (end >= s.Length) {
                    break;
                }


            }
        }
    }

    /// <summary>
    /// A data form of a remote error that can be turned back into a System.Exception for local
    /// rethrowing.
    /// </summary>
    public class YSEException {
        public static System.Exception FromYSEException(YSEException yseException) {

            System.Exception exc;

            // The inner exception survives only as its text, wrapped in a new plain Exception. The
            // stack text is appended directly to the message, with no separator.
            if (!string.IsNullOrEmpty(yseException.InnerException)) {
                exc = new System.Exception(yseException.Message + yseException.Stack, new Exception(yseException.InnerException));
            } else {
                exc = new System.Exception(yseException.Message + yseException.Stack);
            }

            exc.Source = yseException.Source;

            return exc;
        }
        public string Message { get; set; }

        public string Source { get; set; }

        public string Stack { get; set; }

        public string InnerException { get; set; }

        public string FriendlyMessage { get; set; }

        public override string ToString() {
            return new StringBuilder().
                AppendFormat("Message:  {0}", this.Message).AppendLine().
                AppendFormat("Source:  {0}", this.Source).AppendLine().
                AppendFormat("Stack:  {0}", this.Stack).AppendLine().
                AppendFormat("InnerException:  {0}", this.InnerException).AppendLine().ToString();


        }

    }
    public class ValidateEventArgs : EventArgs {}

    public class ValidateStartedEventArgs : EventArgs { }
}
