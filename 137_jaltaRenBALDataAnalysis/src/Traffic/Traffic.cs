#region

using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.IO;
using jaltaRen.Framework.Common.Logging;

#endregion

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
   public class Traffic
   {
   #region Constants and Enumerations
      /// <summary>
      /// The enumeration indicates the different device types.
      /// </summary>
      public enum eDeviceType
      {
         Device_Trunk          = 14,  // Trunk
         Device_TrunkGroup     = 15,  // Trunk Groups
         Device_RoutePlan      = 33,  // Route Plans
         Device_RouteList      = 34,  // Route lists
         Device_Routes         = 35,  // Routes
         Device_AttendantGroups = 36, // Attendant Groups
         Device_AttendantConsoles = 37, // Attendant Consoles
         Device_Attendants     = 38,  // Attendants
         Device_DTMFReceiver   = 39,  // DTMF Receivers
         Device_Unknown        = 40   // Unknown device type
      }

      /// <summary>
      /// The enumeration indicates the different usage units.
      /// </summary>
      public enum eUsage
      {
         Erlang                = 0,  // Usage units in Erlangs
         CCS                   = 1,  // Usage unit in CCS
         Unkown                = 2   // Unknown device type
      }

      #region Public Constants
      private const int C_I_NUMERATOR = 0;
      private const int C_I_DENOMINATOR = 1;

      #endregion Public Constants

      #region Protected Constants
      private const string C_STR_ERLANG = "Erlangs";
      private const string C_STR_CCS    = "CCS";
      private const int C_I_BACK_ONE_HOUR = 4;
      private const int C_I_BASE_INTERVAL = 15;
      // the field separator the attendant and DTMF forms read their columns by
      protected const string C_STR_SPACE = " ";

      #endregion Protected Constants
   #endregion
   
   #region Member variables
      /// <summary>
      /// Member variable used to compare the current working
      /// line with the regular expression pattern.
      /// </summary>
      protected string m_strRegexData;

      /// <summary>
      /// The date of the current data.
      /// </summary>
      protected DateTime m_dtDate;

      /// <summary>
      /// The member variable holds the current string
      /// when the screen prints go longer then the width
      /// of the screen
      /// </summary>
      protected StringCollection m_scData;

      /// <summary>
      /// Used to determine the type of device.
      /// </summary>
      protected eDeviceType m_eFKDeviceType;

      /// <summary>
      /// Used to flag which media processed the data
      /// </summary>
      protected Guid m_CurrentMediaServer;

      /// <summary>
      /// Interval for the current data.
      /// </summary>
      protected int m_iFKInterval;

      /// <summary>
      /// Indicates the usage unit for the current data.
      /// </summary>
      protected eUsage m_eUsage;


      #endregion

      #region Public Events
      public event TrafficStatus m_Status;

      #endregion Public Events

      #region Protected Events

      private void OnTrafficStatusEvent(TrafficStatusEventEventArgs E)
      {
         if (m_Status != null)
            m_Status(this, E);
      }

      #endregion Protected Events

      #region Public Constructors
         public Traffic(DateTime dtDate, int iInterval, Guid iMediaServer)
         {
            // Initialize the member variables
            m_eFKDeviceType = eDeviceType.Device_Unknown;
            m_strRegexData  = String.Empty;
            m_scData        = null;
            // The media server and interval are fixed for the life of the object and apply to
            // every row it produces.
            m_CurrentMediaServer = iMediaServer;
            m_iFKInterval   = iInterval;
            m_dtDate        = dtDate;

            InitializeDataCollection();
         }
      #endregion Public Constructors


      #region Methods

      #region Private Methods
         /// <summary>
         /// The method initializes the data collection.  The
         /// data is written into a bulk insert file.  The locatin
         /// of the bulk file is stored in netconfig.xml.
         /// </summary>
         private void InitializeDataCollection()
         {
            if(m_scData == null)
            {
               m_scData = new StringCollection();
            }
            m_scData.Clear();
         }

         private string GetPath(string strLocation)
         {
            // This method gets the directory name and strips
            // out the file name.  The directory name is retunred.
            if(strLocation.LastIndexOf("\\") > 0)
            {
               return  strLocation.Substring(0,strLocation.LastIndexOf("\\"));
            }

            return string.Empty;
         }
         
         /// <summary>
         /// This method check if the location of the bulk insert file
         /// exists - if it does not exist it will create it.
         /// </summary>
         /// <param name="strLocation"></param>
         /// <returns></returns>
         private bool ValidateLocation(string strLocation)
         {
            // Get just the directory name and check that it exists
            // if it does not exist then create it.
            string strDir =  GetPath(strLocation);
            if(strDir.Length > 0)
            {
               if(!Directory.Exists(strDir))
               {
                  OnTrafficStatusEvent(new TrafficStatusEventEventArgs("Creating bulk insert file folder ...", "TrafficDataReader.ValidateLocation"));
                  Directory.CreateDirectory(strDir);
                  Logger.Log(Level.Exception, new Token("Traffic.ValidateLocation"), "The directory {0} doesn't exist - creating now", strDir);
               }
            }
            else
            {
               // A location without a folder part is rejected. Because of this, ValidateLocation
               // never returns false.
               throw new ApplicationException("The location of the bulk insert file has not been specified!");
            }

            return true;
         }
         
         /// <summary>
         /// This method calculates the busy time for a
         /// specified data and time.
         /// </summary>
         /// <param name="strTime">The actual time (12:50).</param>
         /// <param name="iTime">The actual busy time.</param>
         protected void CalculateBusyTime(string strTime, ref int iTime)
         {
            // Time contains a delimteter ":" we need to convert this
            // string into another string that we can convert to an int.
            string[] strArray = strTime.Split(new Char[] {':'});
            
            // Get the hours of the time
            int iMinutes = Convert.ToInt32(strArray[0]);

            // Calculate the current minutes
            int iCurrentMinutes = Convert.ToInt32(strArray[1]);
            // Converts "HH:MM" to minutes since midnight, e.g. "12:50" gives 12*60+50 = 770. Only
            // the first two parts are read, so "12:50:30" also gives 770. A part that is not a
            // number makes Convert.ToInt32 throw, and a string with no ':' throws an index error.
            iTime = (iMinutes * 60) + iCurrentMinutes;

            // Since we are summarizing the data into 15 minute segments we need to divide that
            // into the current time.
            iTime = iTime / C_I_BASE_INTERVAL;

            // There are cases where the interval is 0 - becuase the traffic is recorded
            // before the end of the hour.
            if (iTime < C_I_BACK_ONE_HOUR)
            {
               // Any time before 01:00 falls into interval 0, because there is no earlier hour on
               // the same day to step back into. For example, "00:45" gives 45/15 = 3, which is
               // below 4, so the result is 0.
               iTime = 0;
            }
            else
            {
               // Summarize the traffic going back one hour
               iTime -= C_I_BACK_ONE_HOUR;
            }
         }
         
         /// <summary>
         /// This method validates that the current list in
         /// the regular expression is a valid time.
         /// </summary>
         /// <param name="strValue"></param>
         /// <returns></returns>
         protected bool IsTime(string strValue)
         {
            if (strValue.Length <= 0)
            {
               return false;
            }

            bool bIsTime = true;
            for(int i = 0; i < strValue.Length; i++)
            {
               // This only checks which characters appear, so "::" or "99:99" passes.
               // CalculateBusyTime can still fail on such values.
               if(!Char.IsDigit(strValue,i) && strValue[i] != ':')
               {
                  bIsTime = false;
                  // Setting i to the length ends the loop on the first character that does not
                  // qualify.
                  i = strValue.Length;
               }
            }
            
            return bIsTime;
         }
         
         /// <summary>
         /// This method validate that the string passed to it should
         /// be a ration - in other words 2/4 is a ratio.  The
         /// forward slash separates the numbers and since a number
         /// never begins with a forward slash then the string must
         /// be a ratio.
         /// </summary>
         /// <param name="strValue">The string to validate</param>
         /// <returns></returns>
         protected bool IsRatio(string strValue)
         {
            if (strValue.Length <= 0)
            {
               return false;
            }

            bool bIsRatio = true;
            for(int i = 0; i < strValue.Length; i++)
            {
               // Ratio is an integer "/" integer - the "/" puts in seprators the numbers
               if(!Char.IsDigit(strValue,i) && strValue[i] != '/')
               {
                  bIsRatio = false;
                  i = strValue.Length;
               }
            }

            return bIsRatio;
         }

         /// <summary>
         /// This method treats every string as alpha numeric and
         /// always returns true.
         /// </summary>
         /// <param name="strValue">The string to validate.</param>
         /// <returns></returns>
         protected bool IsAlphaNumeric(string strValue)
         {
            // Every string is accepted, including an empty one.
            return true;
         }

         /// <summary>
         /// This method validate that the string passed to it contains
         /// only digits.
         /// </summary>
         /// <param name="strValue">The string to validate.</param>
         /// <returns></returns>
         protected bool IsNumeric(string strValue)
         {
            if (strValue.Length <= 0)
            {
               return false;
            }

            bool bIsNumeric = true;
            for(int i = 0; i < strValue.Length; i++)
            {
               if(!Char.IsDigit(strValue,i))
               {
                  bIsNumeric = false;
                  i = strValue.Length;
               }
            }

            return bIsNumeric;
         }

         /// <summary>
         /// This method validate that the string passed to it contains
         /// only digits and decimal points.
         /// </summary>
         /// <param name="strValue">The string to validate.</param>
         /// <returns></returns>
         protected bool IsDecimal(string strValue)
         {
            if (strValue.Length <= 0)
            {
               return false;
            }

            bool bIsDecimal = true;
            for(int i = 0; i < strValue.Length; i++)
            {
               if(!Char.IsDigit(strValue,i) && strValue[i] != '.')
               {
                  bIsDecimal = false;
                  i = strValue.Length;
               }
            }

            return bIsDecimal;
         }
      #endregion
      #region Protected Methods
         /// <summary>
         /// This method get a string based on the right side of a string. The delimiter
         /// specified indicates where to start the string.  This method should be used
         /// when we know that the string is always at the end of the line (and we
         /// specify the deliminter)
         /// </summary>
         /// <param name="strLine">The current line to parse</param>
         /// <returns>The string at the end of the line - based on the detlimiter.</returns>
         protected int GetFieldFromEnd(string strDeliminator, string strLine, ref string strField)
         {
            // Get right side of the line.
            strLine = strLine.TrimEnd();
            int iIndex = strLine.LastIndexOf(strDeliminator);
            if (iIndex > -1)
            {
               // Substring(iIndex) keeps the delimiter itself, so for "/" the field starts with
               // '/'.
               strField  = strLine.Substring(iIndex).Trim();
            }
            return iIndex;
         }
         
         protected void SplitRatio(string strRatio, ref int iNumerator, ref int iDenominator)
         {
            // Numerator/Denominator
            string[] arrayRatio = strRatio.Split(new Char[] {'/'}); ;
            iNumerator = 0;
            iDenominator = 0;

            // A string with no '/' leaves both parts at 0. A part that is not a number throws.
            if (arrayRatio.Length > 1)
            {
               iNumerator   = Convert.ToInt32(arrayRatio[0]);
               iDenominator = Convert.ToInt32(arrayRatio[1]);
            }
         }

         protected int GetMaxInUse(string strLine, ref string strField)
         {
            // Get right side of the line.
            string strRatio = String.Empty;
            int iIndex = GetFieldFromEnd("/",strLine, ref strRatio);
            
            if (iIndex > -1)
            {
               // The ratio text begins at the last '/', so strRatio is "/4". The word before it is
               // then added in front, and any spaces are removed. For example, "Max 2 /4" gives
               // "2/4".
               iIndex = GetFieldFromEnd(" ",strLine.Substring(0,iIndex), ref strField);
               strField += strRatio;
               if (strField.Trim().IndexOf(" ") >= 0)
               {
                  strField = strField.Replace(" ", "");
               }

            }

            return iIndex;
         }


         /// <summary>
         /// This method process the lines parsed from the member
         /// variable m_cData.  If a match is found then the row is
         /// added to the bulk string collection.  This method should
         /// probably be overloaded based on the different data lines
         /// received from the device.
         /// </summary>
         protected virtual void ProcessLine(string strLine)
         {
            // Get rid of the leading and trailing sapces and depending
            // on the reporting include or exclude the ratio.
            strLine = strLine.Trim();

            // Check that the string is not empty.
            if(strLine.Length > 0)
            {
               // Match this line with the current regular expression.  If we
               // got a match then update the bulk data string collecetion.
               if(Regex.IsMatch(strLine, m_strRegexData))
               {
                  // A match was found.
                  Match mRegexMatch = Regex.Match(strLine, m_strRegexData);
                  string strLineBulkOutput = GetBulkOutputString(mRegexMatch);
                  
                  // Make sure that the collection is not null and
                  // that the data we are writing to it is not empty.
                  if(m_scData != null && strLineBulkOutput.Length > 0)
                  {
                     OnTrafficStatusEvent(new TrafficStatusEventEventArgs("Adding data row...", "TrafficDataReader.ProcessLine"));
                     m_scData.Add(strLineBulkOutput); 
                  }
               }
            }
         }

         
         /// <summary>
         /// This method get a string based on the left side of a string. The delimiter
         /// specified indicates where to start the string.  This method should be used
         /// when we know that the string is always at the stard and we can specify
         /// the delimter
         /// </summary>
         /// <param name="strLine">The current line to parse</param>
         /// <returns>The string at the start of the line - based on the detlimiter.</returns>
         protected int GetFieldFromStart(string strDeliminator, string strLine, ref string strField)
         {
            // Get left side of the line.
            strLine = strLine.TrimStart();
            int iIndex = strLine.IndexOf(strDeliminator);
            if (iIndex > -1)
            {
               strField  = strLine.Substring(0,iIndex).Trim();
            }

            return iIndex;
         }

         /// <summary>
         /// This method returns the value of the usage amount in seconds. 
         /// </summary>
         /// <param name="eType">Unit of measurement</param>
         /// <param name="fValue">Measurement value</param>
         /// <returns></returns>
         protected decimal GetUsageInSeconds(eUsage eType, decimal fValue)
         {
            decimal fUsageInSeconds = 0;

            switch(eType)
            {
               case eUsage.CCS:
                  // 1 CCS = 100 Seconds
                  fUsageInSeconds = fValue * 100;
                  break;

               case eUsage.Erlang:
                  // 1 Erlang = 3600 Seconds
                  fUsageInSeconds = fValue * 3600;
                  break;

               default:
                  Logger.Log(Level.Exception, new Token("Traffic.GetUsageInSeconds"), "A usage unit has not been specified. Returning orginal value.");
                  // With no known unit the raw value is passed through unconverted, so CCS and
                  // Erlang figures cannot be told apart downstream.
                  return fValue;
            }

            return fUsageInSeconds;
         }

         /// <summary>
         /// This method returns a string that will be used by the bulk insert file.
         /// This method should be overridden by the sub class that inherits this
         /// method.
         /// </summary>
         /// <param name="mRegexMatch">REGEX Match</param>
         /// <returns>A string that can be used by the bulk insert function.</returns>
         protected virtual string GetBulkOutputString(Match mRegexMatch)
         {
            // A subclass has to override this. Otherwise the first matching line throws, and
            // ParseForm logs and rethrows that exception.
            throw new NotImplementedException("The GetBulkOutputString methods MUST be overridden in the sub class.");
         }

      #endregion

      #region Public Methods
         /// <summary>
         /// Method that parses the string into an array of strings using the CarriageReturn
         /// delimiter.  Each string can be compared with regular expression.
         /// </summary>
         /// <param name="sData"></param>
         public void ParseForm(string sData)
         {
            // Member variable used to hold the current line of data.
            string strLine      = String.Empty;
            
            // Member variable used to count the number of lines read. 
            int    iLinesRead   = 0;

            // Indicates the type of usage units.  This can be Erlang or CCS.
            m_eUsage = eUsage.Unkown;

            try
            {
               // Split up the data based on a carriage return seperator.
               string[] arrayRecords = sData.Split(new Char[] { Convert.ToChar("\r")});

               // Process each line of data.
               for(int i = 0; i < arrayRecords.Length && strLine != null; )
               {
                  strLine = arrayRecords[i].Trim();
                  if(strLine.Length > 0)
                  {                     
                     // Check if the unit of measurement is Erlangs of CCS
                     m_eUsage = GetUsageUnits(strLine);
                     ProcessLine(strLine);
                  }
                  OnTrafficStatusEvent(new TrafficStatusEventEventArgs(String.Format("Parsing data - reading line {0} of {1}",i,arrayRecords.Length), "TrafficDataReader.ProcessLine"));
                  i++;
                  iLinesRead++;
               }
            }
            catch(Exception Error)
            {
               Logger.Log(Level.Error, new Token("Traffic.ParseForm"), "An exception occurred while parsing the form. {0}", Error.ToString());
               throw;
            }

            if (iLinesRead > 0)
            {
               Logger.Log(Level.Verbose, new Token("Traffic.ParseForm"), "Parsed all {0} line(s) of the form for data. Found {1} rows of data.", iLinesRead, m_scData.Count);
            }
         }

         /// <summary>
         /// This method returns the type of usage. This type can be Erlangs 
         /// or CCS. The method just does a IndexOf of the line 
         /// to determine between Erlang and CCS.
         /// </summary>
         /// <param name="strLine"></param>
         /// <returns></returns>
         private eUsage GetUsageUnits(string strLine)
         {
            // Erlangs is checked first, so a line containing both words counts as Erlang.
            if (strLine.IndexOf(C_STR_ERLANG) > -1)
            {
               return eUsage.Erlang; 
            }
            else if (strLine.IndexOf(C_STR_CCS) > -1)
            {
               return eUsage.CCS; 
            }
            
            // Return the current usage units.
            return m_eUsage;
         }

      /// <summary>
      /// This method returns the current data in the data collection
      /// </summary>
      /// <returns>String collecion that contains the bulk data.</returns>
      public StringCollection GetDataCollection()
      {
         return m_scData;
      }


      public int WriteBulkInsertFile(string strLocation)
      {
         // Did we get any data?
         if(m_scData.Count <= 0)
         {
            // No data to write.
            return m_scData.Count;
         }
         Logger.Log(Level.Verbose, new Token("Traffic.WriteBulkInsertFile"), "Data collection contains {0} rows for the bulk insert.", m_scData.Count);

         int iRowsWritten = 0;

         // Check that the specified location exists - if not create the
         // directory.
         if(ValidateLocation(strLocation))
         {
            // Open the bulk insert file for appending   
            StreamWriter StrmBulkInsert = new StreamWriter(strLocation, true);
            StrmBulkInsert.AutoFlush = true;

            // The StreamWriter constructor throws rather than returning null.
            if(StrmBulkInsert != null)
            {
               OnTrafficStatusEvent(new TrafficStatusEventEventArgs("Writing data to bulk insert file...", "TrafficDataReader.ProcessLine"));

               //Write the data to the bulk insert text file.
               foreach(string value in m_scData)
               {
                  StrmBulkInsert.WriteLine(value);
                  iRowsWritten++;
               }
               Logger.Log(Level.Verbose, new Token("Traffic.WriteBulkInsertFile"), "{0} data rows written to data file {1}.", iRowsWritten, strLocation);
               StrmBulkInsert.Close();
            }
         }

         OnTrafficStatusEvent(new TrafficStatusEventEventArgs(String.Format("Writing data complete! {0} rows were written to the file.", iRowsWritten), "TrafficDataReader.ProcessLine"));

         // Returns the number of rows written to the file.
         return iRowsWritten;
      }

   #endregion
   #endregion
   }
}
