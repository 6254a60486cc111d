/*
 * Reads enterprise-wide flags from the first row of the tblEnterpriseConfig_Enterprise table. Each
 * property calls the private reader, which checks the connection string, server, database, table
 * and column in that order, and returns null whenever any of these is missing or any error occurs.
 * The properties turn that null into a default: no enterprise, DraleLio authentication, or no
 * site-based security.
 */
#region Usings

using System;
using System.Data.SqlClient;
using jaltaRen.BAL;
using jaltaRen.Common;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities.SQL;

#endregion

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    using DraleLio.Installer.Core.Properties;
  internal class EnterpriseDbWrapper : IEnterpriseDbWrapper
  {
    #region Fields

    /// <summary>
    /// Used for table and column existence checks, so tests can inject a substitute.
    /// </summary>
    private ISqlUtility sqlUtility;

    #endregion Fields

    #region Constructors

    public EnterpriseDbWrapper (ISqlUtility utility)
    {
      sqlUtility = utility;
    }

    public EnterpriseDbWrapper ()
      : this (new SqlUtility ())
    {
    }

    #endregion Constructors

    #region Properties

    public bool HasEnterprise
    {
      // True when the first row has a non-null pkey; no table, no row or a NULL value all mean
      // false.
      get { return getValueFromDb ("pkey") != null; }
    }

    public AuthenticationType AuthenticationType
    {
      get
      {
        AuthenticationType result = AuthenticationType.DraleLio;

        object value = getValueFromDb ("AuthenticationType");
        if (value != null)
          {
            // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name;
            // unlike read errors, this is not caught.
            result = (AuthenticationType)Enum.Parse (typeof (AuthenticationType), value.ToString ());
          }
        else
          {
            // When there is no AuthenticationType column, the older LoginWithAssociatedIdentity
            // flag decides: true means Windows. When both are absent the result is
            // DraleLio.
            value = getValueFromDb ("LoginWithAssociatedIdentity");
            if (value != null)
              {
                // Boolean.Parse accepts only "true"/"false" in any case; other text throws
                // FormatException out of the property.
                result = Boolean.Parse (value.ToString ()) ? AuthenticationType.Windows : AuthenticationType.DraleLio;
              }
          }

        return result;
      }
    }

    public bool UseSiteBasedSecurity
    {
      get
      {
        object value = getValueFromDb ("UseSiteBasedSecurity");
        // A missing or NULL column means false, and Parse runs only on a non-null value.
        return value != null && Boolean.Parse (value.ToString ());
      }
    }

    #endregion Properties

    #region Methods

    private object getValueFromDb (string columnName)
    {
      object result = null;
      try
        {
          string connectionString = jaltaRen.BAL.Settings.Server.ConnectionString;

          if (!string.IsNullOrEmpty (connectionString) && ConnectionUtilty.IsConnectionValid (connectionString) && ConnectionUtilty.DoesDBExist (Resources.ZENVAFENDataDatabaseName, connectionString))
            {
              using (var con = new SqlConnection (connectionString))
                {
                  con.Open ();

                  // The column name is checked against the table first because it is placed
                  // directly into the SQL text below and cannot be passed as a parameter.
                  if (sqlUtility.DoesTableExist (con, "tblEnterpriseConfig_Enterprise") && sqlUtility.DoesColumnExist (con, "tblEnterpriseConfig_Enterprise", columnName))
                    {
                      // TOP 1 without ORDER BY reads whichever row the server returns first; the
                      // table is treated as holding a single enterprise row.
                      var sqlCommand = new SqlCommand (string.Format ("SELECT TOP 1 {0} from tblEnterpriseConfig_Enterprise", columnName), con);
                      using (var reader = sqlCommand.ExecuteReader ())
                        {
                          while (reader.Read ())
                            {
                              var columnValue = reader[columnName];
                              // A SQL NULL arrives as DBNull and is treated as absent, so callers
                              // see it the same way as a missing column.
                              if (columnValue != null && !(columnValue is DBNull))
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

    #endregion Methods
  }
}
