#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using System.Data.SqlClient;

#endregion

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
   /// <summary>
   /// Summary description for SummarizeTraffic.
   /// </summary>
   public class SummarizeTraffic
   {
      #region Constants and Enumerations
         const string C_STR_SQL_DELETE_DATA = "proc_Traffic_DeleteDataFromTables";
      #endregion

      #region Constructors

      #endregion

      #region Static variables and methods

      #endregion

      #region Events
         public event TrafficStatus m_Status;
      #endregion

      #region Member variables
         private readonly StringCollection m_cDataFiles = new StringCollection();
         protected DateTime m_dtStartDate = DateTime.MinValue;
         protected DateTime m_dtEndDate = DateTime.MinValue;
      #endregion

      #region Properties
      #endregion

      #region Constructor and Destructors
         public SummarizeTraffic() {}
         public SummarizeTraffic(DateTime dtStartDate, DateTime dtEndDate)
         {
            m_dtStartDate = dtStartDate;
            m_dtEndDate   = dtEndDate;

            ThrowExceptionOnInvalidDates();
            // Clears the whole bulk data directory, including files left by any earlier run, so
            // only files from this run can reach WriteSummarizedData.
            DeleteExistingBulkInsertFiles();
         }
      #endregion

      #region Methods
         /// <summary>
         /// This method throws an exception if the specified date ranges are
         /// invalid.  The start date should not be 0 and the end date cannot
         /// be less than the start date.
         /// </summary>
         protected void ThrowExceptionOnInvalidDates()
         {
            // DateTime.MinValue is what marks an unset date, since the parameterless constructor
            // leaves both dates at that value.
            if(m_dtStartDate == DateTime.MinValue)
            {
               string strInvalidStartDate = String.Format("The start date still contains the minimum date value {0}. A valid " + "start date must be selected.", m_dtStartDate);
               Logger.Log(Level.Verbose, strInvalidStartDate);
               throw new ApplicationException(strInvalidStartDate);
            }
            else if(m_dtEndDate == DateTime.MinValue)
            {
               string strInvalidEndDate = String.Format("The end date still contains the minimum date value {0}. A valid end " + "date must be selected.", m_dtEndDate);
               Logger.Log(Level.Verbose, strInvalidEndDate);
               throw new ApplicationException(strInvalidEndDate);
            }
            else if(m_dtStartDate > m_dtEndDate)
            {
               string strInvalidDates = String.Format("The start and end dates are invalid. The end date must be after the " + "start date. Selected startdate = {0} selected end date {1}.", 
                  m_dtStartDate.ToString(), m_dtEndDate.ToString()); 
               Logger.Log(Level.Verbose, strInvalidDates);
               throw new ApplicationException(strInvalidDates); 
            }
         }
      
         /// <summary>
         /// This method delete the bulk insert data files. The location of the files
         /// is stored in the XML file.
         /// </summary>
         private void DeleteExistingBulkInsertFiles()
         {
            TrafficSettings configTraffic = new TrafficSettings();
            if(Directory.Exists(configTraffic.BulkDataFileLocation))
            {
               // Deletes recursively, so anything else kept under this location is removed as
               // well.
               Directory.Delete(configTraffic.BulkDataFileLocation, true);
            }
         }

         /// <summary>
         /// This method summarizes the data for a specified date range.
         /// </summary>
         public void SummarizeData(List<Guid> mediaIDs)
         {
            SummarizeDataForDates(mediaIDs);
            WriteSummarizedData();
            Logger.Log(Level.Exception, new Token("SummarizeTraffic.SummarizeData"), "Summary is complete! See logs for details. Returing TRUE to caller.");
            OnTrafficStatusEvent(new TrafficStatusEventEventArgs("Summary is complete.  See log file for details.", "SummarizeTraffic.SummarizeData"));
         }

         /// <summary>
         /// This method will loop through the days in the selected date range and
         /// summarize the traffic for each day an media server.
         /// </summary>
         private void SummarizeDataForDates(List<Guid> mediaIDs)
         {
            Logger.Log(Level.Verbose, new Token("SummarizeTraffic.SummarizeDataForDates"), "Summarizing for dates: {0} - {1}", m_dtStartDate.ToString("d"), m_dtEndDate.ToString("d"));

            // Get all the dates in the selected date range.
            DateTime[] dates = GetDates();

            // Get the traffic media servers. We are look for the switch, the devices and the
            // the configuration manager.
            
            DataTable trafficMediaNodes = null;
            // Holds the distinct site keys of the selected media. It is built before the loop so
            // that each server row only needs a lookup against it.
            var sitesByMediaPKeys = GetSitesByMeidaPKeys(mediaIDs);

            try
            {
               TrafficMediaServers servers = new TrafficMediaServers();
               trafficMediaNodes = servers.MediaServers;
            }
            catch(Exception Error)
            {
               Logger.Log(Level.Error, new Token("SummarizeTraffic.SummarizeDataForDates"), "The summarize component could not load the traffic media servers. {0}", Error);
               throw;
            }

            // The null check comes second, but ValidateProcessing already returns false for a null
            // table. A failed server load above is logged and rethrown, so the caller is not told
            // the summary completed.
            if(ValidateProcessing(dates, trafficMediaNodes) && trafficMediaNodes != null)
            {
               for(int iDay = 0; iDay < dates.Length; iDay++)
               {
                  // Loop here trough the media servers - in other
                  // words ... the servers that contain traffic
                  foreach(DataRow row in trafficMediaNodes.Rows)
                  {
                     string pKey = row[TrafficMediaServers.DataColumns.Pkey.ToString()].ToString();
                     string strNodeName = row[TrafficMediaServers.DataColumns.NodeName.ToString()].ToString();
                     string strNodeType = row[TrafficMediaServers.DataColumns.NodeType.ToString()].ToString();
                     string strNodeID   = row[TrafficMediaServers.DataColumns.NodeID.ToString()].ToString();

                     // Media pkeys are guids. We need to check if the media is part of a site
                     // and if the selected media intersects with the sites.
                     if (!IsSiteBaseSecurityEnabled || CheckIfMediaInSite(new Guid(pKey), sitesByMediaPKeys))
                     {
                        // Update the gui with the latest processing step
                        var sDate = dates[iDay].ToString("d");
                        string strMessage = $"Summarizing for day {sDate} and server [{strNodeType}] {strNodeName}.";
                        OnTrafficStatusEvent(new TrafficStatusEventEventArgs(strMessage, "SummarizeTraffic.SummarizeForDates"));
                        Logger.Log(Level.Verbose, new Token("SummarizeTraffic.SummarizeDataForDates"), strMessage);

                        // Process the data for this traffic file.
                        ProcessTrafficFile reader = new ProcessTrafficFile();

                        // The bulk file is only named and cleared once the raw file has been read.
                        // A day with no readable raw file therefore leaves no output file behind.
                        if(reader.ReadDataFile(new Guid(pKey), GetCurrentRawDataFile(Convert.ToInt32(strNodeID), dates[iDay])))
                        {
                           string sBulkFile = GetBulkDataFile(dates[iDay], pKey);
                           // Only files that received rows are queued for insert. An empty day
                           // adds nothing, and if every day is empty the database delete below is
                           // skipped.
                           if (reader.GenerateData(sBulkFile) > 0)
                           {
                              AddBulkInsertFile(sBulkFile);
                              // Clear the array list after the bulk insert file is created.
                              reader.ClearAllFileDataCollection();
                           }
                        }
                     }
                  }
               }
            }
         }

         private bool ValidateProcessing(DateTime[] allDates, DataTable dtNodes)
         {
            if(allDates != null)
            {
               if(dtNodes != null)
               {
                  if(dtNodes.Rows.Count > 0)
                  {
                     return true;
                  }
                  else
                  {
                     Logger.Log(Level.Exception, new Token("SummarizeTraffic.ValidateProcessing"), "The data table of media servers is empty. There are no traffic media servers and therefore there is nothing to summarize.");               
                  }
               }
               else
               {
                  Logger.Log(Level.Exception, new Token("SummarizeTraffic.ValidateProcessing"), "The data table of media servers is not initialized. There are no traffic media servers and therefore there is nothing to summarize.");               
               }
            }
            else
            {
               Logger.Log(Level.Exception, new Token("SummarizeTraffic.ValidateProcessing"), "The dates collection isn't initialized.");
            }

            return false;
         }

         private void OnTrafficStatusEvent(TrafficStatusEventEventArgs e)
         {
            if (m_Status != null)
               m_Status(this, e);
         }

         private void AddBulkInsertFile (string strFile)
         {
            // Add the passed file to the list of files that need to be inserted
            // before we exit. Do a logger check to determine if we need to run to reasous 
            // thought the code.
            if (Logger.ShouldLog(Level.Info))
            {
               Logger.Log(Level.Info, new Token("SummarizeTraffic.AddBulkInsertFile"), "Adding file name {0} to collection", strFile);
            }
            
            if (m_cDataFiles != null)
            {
               m_cDataFiles.Add(strFile);
            }
         }

         /// <summary>
         /// This method bulk inserts the data in the out files.
         /// </summary>
         private void WriteSummarizedData()
         {
            int iFilesWritten = 0;

            // Check if we have any bulk insert files in the collection. 
            if(m_cDataFiles != null && m_cDataFiles.Count > 0)
            {
               // Before we insert the new data - we have to delete any existing data
               // for the range selected.
               DeleteExistingData();

               TrafficDataWriter writer = new TrafficDataWriter(ConnectionUtilty.GetConnectionString());
               foreach(string value in m_cDataFiles)
               {
                  writer.InsertDataFile = value;
                  writer.WriteData();
                  iFilesWritten++;
                  Logger.Log(Level.Verbose, new Token("SummarizeTraffic.WriteSummarizedData"), "Traffic in file {0} written to database", value);
               }
            }
            else
            {
               Logger.Log(Level.Exception, new Token("SummarizeTraffic.WriteSummarizedData"), "The out file collection is empty. There is nothing to write to SQL. Returing {0} files written.", iFilesWritten);
            }
         }

         /// <summary>
         /// This method will return all the dates in a date range.
         /// </summary>
         private DateTime[] GetDates()
         {
            // Calculate the total number of days in the date range
            TimeSpan tsTotalTimeSpan = m_dtEndDate - m_dtStartDate;

            // Create the array based on the total number of days and initialize
            // all the dates to the selected start date and the number of days past
            // the start date 0-days, 1-day, 2-days, 3-ect
            DateTime[] dtArray = new DateTime[(int)tsTotalTimeSpan.TotalDays + 1];
            for(int i = 0; i < dtArray.Length; i++)
            {
               dtArray[i] = m_dtStartDate + new TimeSpan(i,0,0,0);
            }

            // dtArray[0] is always present, because the constructor has already rejected start >
            // end, which guarantees a length of at least 1.
            Logger.Log(Level.Verbose, new Token("SummarizeTraffic.GetDates"), "Summarize will run for {0} days starting at {1}", dtArray.Length, dtArray[0]);
            return dtArray;
         }

         private string GetBulkDataFile (DateTime dtDate, string strNode) 
         {
            TrafficSettings configTraffic = new TrafficSettings();
            
            // Check the bulk insert directory - if it doesn't exist then
            // create it now.
            string strBulkInsertFilesDir = configTraffic.BulkDataFileLocation;
            if(!Directory.Exists(strBulkInsertFilesDir))
            {
               Directory.CreateDirectory(strBulkInsertFilesDir);
            }

            // Check if a bulk insert file exists with the same name. The file
            // might exist because the user re-run the summarize process. In 
            // this case the file must be removed.
            string strBulkInsertFile = configTraffic.GetBulkDataFile(dtDate, strNode);
            if(File.Exists(strBulkInsertFile))
            {
               if (Logger.ShouldLog(Level.Info))
               {
                  Logger.Log(Level.Info, new Token("SummarizeTraffic.GetBulkDataFile"), "The file {0} already exists. Deleting file now", strBulkInsertFile); 
               }
               // A second run for the same day and node begins from an empty file, because
               // Traffic.WriteBulkInsertFile appends to it.
               File.Delete(strBulkInsertFile);
            }

            Logger.Log(Level.Verbose, new Token("SummarizeTraffic.GetBulkDataFile"), "Summarizing data into file {0}", strBulkInsertFile);
            return strBulkInsertFile;
         }


         private string GetCurrentRawDataFile (int iMedia, DateTime dtDate)
         {
            TrafficSettings configTraffic = new TrafficSettings();
            string strDataFile = configTraffic.GetRawDataFile(iMedia, dtDate);
            
            if (Logger.ShouldLog(Level.Info))
            {
               Logger.Log(Level.Info, new Token("SummarizeTraffic.GetCurrentRawDataFile"), "Summarizing data using file {0}", strDataFile);
            }

            return strDataFile;
         }
         
         /// <summary>
         /// This method delete existing data before the bulk insert file is read.
         /// </summary>
         private void DeleteExistingData() 
         {
            // Throw an exception if the start and end dates are invalid
            ThrowExceptionOnInvalidDates();

            // Execute the stored procedure to delete the data.
            // proc_Traffic_DeleteDataFromTables [@Start='12/20/2005' , @End='12/21/2005'] 
            using(SqlCommand command = new SqlCommand())
            {
               try
               {
                  command.CommandType = CommandType.StoredProcedure;
                  command.CommandText = C_STR_SQL_DELETE_DATA;
                  // The dates are passed as short date strings and converted back by the provider,
                  // so any time of day is dropped. How the string parses depends on the current
                  // culture.
                  command.Parameters.Add("@Start", SqlDbType.DateTime, 8, "@Start").Value = m_dtStartDate.ToString("d");
                  command.Parameters.Add("@End", SqlDbType.DateTime, 8, "@End").Value = m_dtEndDate.ToString("d");

                  using(SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString())) {
                     conn.Open();
                     command.Connection = conn;
                     command.ExecuteNonQuery();
                  }
                  
                  Logger.Log(Level.Verbose, new Token("SummarizeTraffic.DeleteExistingData"), "Data deleted for range {0} - {1}", m_dtStartDate.ToString("d"), m_dtEndDate.ToString("d"));
               }
               catch(Exception Error)
               {
                  Logger.Log(Level.Error, new Token("SummarizeTraffic"), "An exception was encountered delete any existing data for the date range "
                     + "{0}-{1}. {2}", m_dtStartDate.ToString("d"), m_dtEndDate.ToString("d"), Error);
                  // The exception is rethrown so the caller never goes on to insert over data that
                  // was not removed.
                  throw;
               }
            }
         }

      /// <summary>
      /// Returns the sites of the given media. Media not found in the node table add nothing.
      /// </summary>
      private List<Guid> GetSitesByMeidaPKeys(List<Guid> mediaIDs)
      {
         var sitesForMediaList = new List<Guid>();

         var rows = YoursiteDS.tblEnterpriseConfig_Node.Rows
            .Cast<tblEnterpriseConfig_NodeRow>()
            .Where((tblEnterpriseConfig_NodeRow row) => {
               return mediaIDs.Contains(row.Pkey);
            });
               
         foreach (var row in rows)
         {
            // A site shared by several selected media is added only once.
            if (!sitesForMediaList.Contains(row.FKSite))
               sitesForMediaList.Add(row.FKSite);
         }

         return sitesForMediaList;
      }

      private bool CheckIfMediaInSite(Guid mediaPkey, List<Guid> sitePkeys)
      {
         return YoursiteDS.tblEnterpriseConfig_Node.Rows
            .Cast<tblEnterpriseConfig_NodeRow>()
            .Where((tblEnterpriseConfig_NodeRow row) => {
               // A media key that is missing from the node table gives false.
               return mediaPkey == row.Pkey && sitePkeys.Contains(row.FKSite);
            })
            .Any();
      }

      /// <summary>
      /// Reads only the first enterprise row. If the enterprise table is empty, this throws instead
      /// of returning false.
      /// </summary>
      private bool IsSiteBaseSecurityEnabled => YoursiteDS.tblEnterpriseConfig_Enterprise[0].UseSiteBasedSecurity;
      #endregion
   }
}
