/*
 * Base class for form parsers that write the rows they read into a shared dsDevices dataset. The
 * constructor stores the device type, dataset and media server key, reads the connection string,
 * and makes sure the Devices table has a row for the form's device type. Subclasses implement
 * ParseForm and use the helpers: DoesElementExist finds existing rows by dialable number,
 * ParseName splits names, and LogMsg writes to Trace. Dispose clears and disposes the dataset the
 * caller supplied.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Collections.Specialized;
using jaltaRen.DataAccess;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
    public abstract class BaseElderixForm : IDisposable 
	{
        #region Private & Protected Members

        private const string C_STR_MS_DISPLAY_NAME = "Name";
		/// <summary>
		/// Key column read from matched rows in DoesElementExist and FindMediaServerByName.
		/// </summary>
		private const string C_STR_MS_VALUE_PKEY	= "Pkey";

		// data entities
		protected dsDevices			m_dsData;

		// global vars
		protected CFormReader.eDeviceType	m_eType;
		protected string			m_strExpression;

		protected DataTable		m_dtMediaServers;
        protected Guid m_iFKMediaServer = Guid.Empty;

        #region enumerator classes

        /// <summary>
        /// LogMsg prints these values by name.
        /// </summary>
        protected enum eMsgType
        {
            EXCEPTION	= 0,
            ERROR		= 1, 
            WARNING		= 2, 
            INFORMATION = 3, 
            DEBUG		= 4
        }

        protected enum eParseName
        {
            eFirstName,
            eLastName
        }
        #endregion

        #endregion

        #region public abstract Methods

        public abstract dsDevices ParseForm( StringCollection scForm );

		#endregion

		#region protected Methods

        /// <summary>
        /// "Smith, John" gives first "John" and last "Smith"; "John Smith" gives first "John" and
        /// last "Smith"; with no separator, both parts return the whole name. With more words, only
        /// the first two pieces are used: "Mary Ann Lee" gives first "Mary" and last "Ann".
        /// </summary>
        protected string ParseName(eParseName eWhichPart, string strName)
        {
            if (strName == null)
                return string.Empty;

            // A comma takes priority over a space; a separator at position 0 fails the > 0 test
            // and the whole string is returned.
            if (strName.IndexOf(",") > 0)
            {
                string[] lastAndFirst = strName.Split(',');

                if (eWhichPart == eParseName.eFirstName)
                    return lastAndFirst[1].Trim();
                else
                    return lastAndFirst[0];
            }
            else
            {
                if (strName.IndexOf(" ") > 0)
                {
                    string[] lastAndFirst = strName.Split(' ');

                    if (eWhichPart == eParseName.eFirstName)
                        return lastAndFirst[0];
                    else
                        return lastAndFirst[1];
                }
                else
                    return strName;
            }
        }

		/// <summary>
		/// Returns the Pkey of the first row whose Dialable equals the value, or an empty string
		/// when there is no match or the dialable is empty.
		/// </summary>
		protected string DoesElementExist( CFormReader.eDeviceType eType, string strDialable )
		{
			if ( m_dsData == null )
				throw new ApplicationException( string.Format( "BaseElderixForm::DoesElementExist FAILS: The dataset is null." ));

			if ( strDialable.Length <= 0 )
				return string.Empty; // sanity check..

			// The table is chosen by the enum's name; for example, Agent with "4001" selects from
			// table "Agent" with the filter Dialable = '4001'.
			DataRow[] drSearch = m_dsData.Tables[eType.ToString()].Select( string.Format("Dialable = '{0}'", strDialable));
			if ( drSearch.GetLength(0) > 0)
			{
                if (drSearch.GetLength(0) > 1)
                    LogMsg(string.Format("{0}.DoesElementExist", this.ToString()), eMsgType.ERROR, string.Format("There is more than 1 dialable value = {0}", strDialable));
                // When there are duplicates, the first match is still returned after the
                // duplication is logged.
                return drSearch[0][C_STR_MS_VALUE_PKEY].ToString();
			}

			return string.Empty;
		}

		protected void LogMsg( string strWho, eMsgType eType, string strMsg )
		{
            // m_bLogAll starts as true, and nothing shown changes it; the timestamp uses a 12-hour
            // clock.
            if (m_bLogAll)
                Trace.WriteLine(string.Format("{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg));
		}

		// adds a Telephone Directory row to the devices table
		protected void AddTelDirToDevices()
		{
			// Does nothing when no dataset was supplied; otherwise it adds the row without
			// checking whether one already exists.
			if ( m_dsData != null )
			{
				dsDevices.DevicesRow drDevice = m_dsData.Devices.NewDevicesRow();
				drDevice.PKey	= (int)CFormReader.eDeviceType.TelDir;
				drDevice.Name	= "Telephone Directory";
				m_dsData.Devices.AddDevicesRow( drDevice );
			}

		}


        private bool m_bLogAll = true;
        private string	m_strConn	= string.Empty;

		/// <summary>
		/// A failure here is only logged: m_strConn stays empty and construction continues.
		/// </summary>
		private void InitializeDbConnection()
		{
			// set connections
			try
			{
                m_strConn = ConnectionUtilty.GetConnectionString();
				
			}
			catch (Exception e)
			{
                LogMsg(string.Format("{0}.InitializeDbConnection", this.ToString()), 
                    eMsgType.EXCEPTION, string.Format("Error retrieving database connection string. {0}", e.Message));
			}
		}
		
		// This guarantees that the device row exists for this form
		private void ConfirmDeviceTypeInDevices()
		{
			if ( m_dsData != null )
			{
				DataRow[] drs;
				CFormReader.eDeviceType eDevice = m_eType;

				// Both extension form types share a single Devices row keyed as
				// ExtensionMultilineSet.
				if ( m_eType == CFormReader.eDeviceType.ExtensionMultilineSet || m_eType == CFormReader.eDeviceType.ExtensionStationService )
					eDevice = CFormReader.eDeviceType.ExtensionMultilineSet;
				drs	= m_dsData.Devices.Select( string.Format("Pkey = {0}", (int)eDevice ));
                
				// A row is added only when no Devices row carries this key, so building several
				// forms on the same dataset adds it once.
				if ( drs.Length <= 0 )
				{
					dsDevices.DevicesRow dr = m_dsData.Devices.NewDevicesRow();
					dr.PKey = (int)eDevice;
					dr.Name = eDevice.ToString();

					m_dsData.Devices.Rows.Add( dr );

                    LogMsg(string.Format("{0}.ConfirmDeviceTypeInDevices", this.ToString()), 
                        eMsgType.INFORMATION, string.Format("Added a row to the devices table to represent {0}", eDevice.ToString()));
				}
			}
		}

		private void LoadMediaServers()
		{
		}

		/// <summary>
		/// Returns -1 when no media server name matches, otherwise the first match's Pkey; without
		/// wildcards, the like filter matches the whole name.
		/// </summary>
		protected int FindMediaServerByName( string strName )
		{
            int iFKMediaServer = 0;

			if ( m_dtMediaServers == null )
				LoadMediaServers();

			DataRow[] drMS = m_dtMediaServers.Select( string.Format( "Name like '{0}'", strName ));
			if ( drMS.Length <= 0 )
			{
				LogMsg( string.Format("{0}.FindMediaServerByName", this.ToString()), eMsgType.WARNING, string.Format("Can't find a media servers with this {0} name", strName ));
				iFKMediaServer = -1;
			}
			else
			{
				if ( drMS.Length > 1 )
					LogMsg( string.Format("{0}.FindMediaServerByName", this.ToString()), eMsgType.WARNING, string.Format("There is more than one media servers with this {0} name", strName));
				
				// A Pkey outside the Int16 range makes Convert.ToInt16 throw an OverflowException.
				iFKMediaServer = Convert.ToInt16( drMS[0][C_STR_MS_VALUE_PKEY] );
			}

			return iFKMediaServer;
		}

		#endregion

        #region Constructors

        /// <summary>
        /// The fields must be set before ConfirmDeviceTypeInDevices runs, because it reads m_eType
        /// and m_dsData.
        /// </summary>
        public BaseElderixForm(CFormReader.eDeviceType eType, dsDevices dsData, Guid iFKMediaServer)
        {
            m_eType = eType;
            m_dsData = dsData;
            m_iFKMediaServer = iFKMediaServer;   
            InitializeDbConnection();

            ConfirmDeviceTypeInDevices();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Clears and disposes the dataset the caller passed in, so the caller must not reuse it
        /// afterwards; with a null dataset, this throws.
        /// </summary>
        public void Dispose()
        {
            m_dsData.Clear();
            m_dsData.Dispose();
        }

        #endregion
    }
}
