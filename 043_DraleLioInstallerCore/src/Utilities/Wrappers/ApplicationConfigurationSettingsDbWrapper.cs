/*
 * Reads and writes name/value pairs in the ApplicationConfigurationSettings table, where rows are
 * keyed by SectionGroup and Name. Both methods follow the same path: take the server connection
 * string from settings, check that it is set, that it connects and that the product database
 * exists, open a connection, and check that the table exists. If any check fails, the method does
 * nothing and nothing is logged. The read method returns null on failure, and the write method
 * only logs errors, so callers never see exceptions.
 */
#region Usings

using System;
using System.Data.SqlClient;
using jaltaRen.BAL;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities.SQL;

#endregion

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    using DraleLio.Installer.Core.Properties;
  internal class ApplicationConfigurationSettingsDbWrapper
  {
    #region Fields

    /// <summary>
    /// Used only for the table-existence check, so tests can inject a substitute.
    /// </summary>
    private ISqlUtility sqlUtility;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// The utility is stored as given, without a null check; a null one fails at the first
    /// DoesTableExist call and ends up in the catch block.
    /// </summary>
    public ApplicationConfigurationSettingsDbWrapper (ISqlUtility utility)
    {
      sqlUtility = utility;
    }

    /// <summary>
    /// Production path: uses the real SqlUtility.
    /// </summary>
    public ApplicationConfigurationSettingsDbWrapper ()
      : this (new SqlUtility ())
    {
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Reads the Value of the first row matching Name and SectionGroup, as UpsertToDB stores it,
    /// or null when the connection string is empty, the database or table is missing, no row
    /// matches, or any error occurs. Errors are logged as warnings and never thrown.
    /// </summary>
    public object getValueFromDb (string sectionGroup, string columnName)
    {
      object result = null;
      try
        {
          string connectionString = jaltaRen.BAL.Settings.Server.ConnectionString;

          // The three checks short-circuit left to right, so no connection is attempted for an
          // empty string and no database lookup happens for an unreachable server.
          if (!string.IsNullOrEmpty (connectionString) && ConnectionUtilty.IsConnectionValid (connectionString) && ConnectionUtilty.DoesDBExist (Resources.ZENVAFENDataDatabaseName, connectionString))
            {
              using (var con = new SqlConnection (connectionString))
                {
                  con.Open ();

                  if (sqlUtility.DoesTableExist (con, "ApplicationConfigurationSettings"))
                    {
                      // TOP 1 has no ORDER BY, so if duplicate Name/SectionGroup rows exist, which
                      // one is returned is up to the server.
                      var sqlCommand = new SqlCommand ("SELECT TOP 1 Value from ApplicationConfigurationSettings WHERE Name=@Name AND SectionGroup=@SectionGroup", con);
                      // Null arguments are sent as empty strings, so a null name matches rows
                      // whose Name is '' rather than rows whose Name is NULL.
                      sqlCommand.Parameters.AddWithValue ("@Name", columnName ?? string.Empty);
                      sqlCommand.Parameters.AddWithValue ("@SectionGroup", sectionGroup ?? string.Empty);
                      using (var reader = sqlCommand.ExecuteReader ())
                        {
                          // The query returns at most one row, so this loop runs once or not at
                          // all.
                          while (reader.Read ())
                            {
                              var columnValue = reader["Value"];
                              if (columnValue != null)
                                {
                                  result = columnValue;
                                }
                            }
                        }
                    }
                }
            }
        }
      catch (Exception ex)
        {
          Logger.Log (Level.Warn, "Friendly warning: an error occurred while trying to retrieve {0} from the enterprise table. Exception: {1}", columnName, ex.ToString ());
        }

      return result;
    }

    public void UpsertToDB (string sectionGroup, string columnName, string columnValue)
    {
      try
        {
          string connectionString = jaltaRen.BAL.Settings.Server.ConnectionString;

          if (!string.IsNullOrEmpty (connectionString) && ConnectionUtilty.IsConnectionValid (connectionString) && ConnectionUtilty.DoesDBExist (Resources.ZENVAFENDataDatabaseName, connectionString))
            {
              using (var con = new SqlConnection (connectionString))
                {
                  con.Open ();

                  if (sqlUtility.DoesTableExist (con, "ApplicationConfigurationSettings"))
                    {
                      // Counting first decides between UPDATE and INSERT in two separate
                      // statements on the same connection.
                      var countCommand = new SqlCommand ("SELECT COUNT(*) FROM ApplicationConfigurationSettings a WHERE a.Name=@Name AND a.SectionGroup=@SectionGroup", con);
                      countCommand.Parameters.AddWithValue ("@Name", columnName ?? string.Empty);
                      countCommand.Parameters.AddWithValue ("@SectionGroup", sectionGroup ?? string.Empty);
                      // Only a count of exactly 1 takes the UPDATE path; a count of 0, and also a
                      // count of 2 or more, goes to INSERT and adds another row.
                      bool isEntryExists = (int)countCommand.ExecuteScalar () == 1;

                      SqlCommand cmd;
                      if (isEntryExists)
                        {
                          cmd = new SqlCommand ("UPDATE ApplicationConfigurationSettings SET Value=@Value WHERE Name=@Name AND SectionGroup=@SectionGroup", con);
                        }
                      else
                        {
                          // A new row gets a fresh GUID key, empty Application and Description,
                          // and identical created/modified stamps in UTC, attributed to the
                          // Windows account running the installer.
                          var Pkey = Guid.NewGuid ();
                          var Application = string.Empty;
                          var Description = string.Empty;
                          var ModifiedOn = DateTime.UtcNow;
                          string ModifiedBy = System.Security.Principal.WindowsIdentity.GetCurrent ().Name;
                          var CreatedOn = ModifiedOn;
                          string CreatedBy = ModifiedBy;

                          cmd = new SqlCommand ("INSERT INTO ApplicationConfigurationSettings (Pkey, Application, SectionGroup, Name, Value, Description, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy) VALUES (@Pkey, @Application, @SectionGroup, @Name, @Value, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy)", con);
                          cmd.Parameters.AddWithValue ("@Pkey", Pkey);
                          cmd.Parameters.AddWithValue ("@Application", Application);
                          cmd.Parameters.AddWithValue ("@Description", Description);
                          cmd.Parameters.AddWithValue ("@CreatedOn", CreatedOn);
                          cmd.Parameters.AddWithValue ("@CreatedBy", CreatedBy ?? string.Empty);
                          cmd.Parameters.AddWithValue ("@ModifiedOn", ModifiedOn);
                          cmd.Parameters.AddWithValue ("@ModifiedBy", ModifiedBy ?? string.Empty);
                        }

                      // These three parameters are added after the branch because both the UPDATE
                      // and the INSERT text use them.
                      cmd.Parameters.AddWithValue ("@Name", columnName ?? string.Empty);
                      cmd.Parameters.AddWithValue ("@SectionGroup", sectionGroup ?? string.Empty);
                      cmd.Parameters.AddWithValue ("@Value", columnValue ?? string.Empty);
                      cmd.ExecuteNonQuery ();
                      Logger.Log (Level.Info, "Successfully upsert into ApplicationConfigurationSettings table. SectionGroup: [{0}], Name: [{1}], Value: [{2}]", sectionGroup, columnName, columnValue);
                    }
                }
            }
        }
      catch (Exception ex)
        {
          // Failures are logged at Error level and swallowed, so the caller cannot tell whether
          // the value was stored.
          Logger.Log (Level.Error, "An error occurred while trying to upsert into ApplicationConfigurationSettings table. Exception: {0}", ex.ToString ());
        }
    }

    #endregion Methods
  }
}
