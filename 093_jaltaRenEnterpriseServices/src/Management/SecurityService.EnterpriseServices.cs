using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands.Management;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Client.Management;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Security.Business;

namespace jaltaRen.EnterpriseServices.Management
{
	/// <summary>
	/// Under PerCall, WCF creates a new instance for every call, so the cached license, role and
	/// messaging service below last for one Login or Logout and are never shared between requests.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	public class SecurityService : ISecurityService
	{
		/// <summary>
		/// Cache behind the License property, filled on first read and reused by the authorization
		/// helpers for the rest of the call.
		/// </summary>
		private LicenseInformation mLicense;
		private Role mRole;

		/// <summary>
		/// Backing field for MessagingSvc, created on first use.
		/// </summary>
		private Client.Communications.MessagingService mMessagingSvc;

		/// <summary>
		/// Logs the user into the enterprise services framework.
		/// </summary>
		/// <param value="aRequest">The login request message.</param>
		/// <returns>The login response message.</returns>
		public LoginResponse Login( LoginRequest aRequest )
		{
			LoginResponse lResponse = new LoginResponse();

			// Times the whole login, including the failure path; the elapsed time is written to
			// the log in the finally block.
			Stopwatch lCallDuration = new Stopwatch();
			lCallDuration.Start();

			StringBuilder lLoginMessage = new StringBuilder( string.Empty );

			// An exception from either login path, the license lookup or endpoint registration
			// lands in the catch below and turns the status into FailedUnknown, even when a helper
			// had already set Success.
			try
			{
				// start logging
				lLoginMessage.AppendLine();
				lLoginMessage.AppendLine( "=========== LoginRequest Begin ===========" );

				lLoginMessage.AppendLine( string.Format( "Login type: {0} login ", ( aRequest.IsUserLogin ? "User" : "Process" ) ) );

				// perform the login based on the login type
				if ( aRequest.IsUserLogin )
				{
					LoginUser( aRequest, lResponse, lLoginMessage );
				}
				else
				{
					LoginProcess( aRequest, lResponse, lLoginMessage );
				}

				// continue logging
				lLoginMessage.AppendLine();
				// Identifier and version are appended after the status line written by the login
				// path, so they appear for every outcome that did not throw.
				lLoginMessage.AppendLine( "Identifier: " + ( aRequest.EndPoint != null && aRequest.EndPoint.Identifier != null ? aRequest.EndPoint.Identifier.ToString() : string.Empty ) );
				lLoginMessage.AppendFormat( "Version: {0}", ( string.IsNullOrEmpty( aRequest.Version ) ? "Unknown" : aRequest.Version ) );

				if (lResponse.Status == LoginStatus.Success)
				{
				    // Both user and process identities receive the connection string here, and
				    // only when the status is Success.
				    lResponse.Identity.DBConnectionString = ConnectionUtilty.GetConnectionString();

					//if there is no IP/Port info in system then use the defaults
					if (String.IsNullOrEmpty(lResponse.Identity.RealTimeIPAddress))
					{
						// LoginProcess leaves the address empty and the port zero when its
						// settings connection string is blank or the config query returns no rows;
						// LoginUser does the same when its third result table is empty.
						lResponse.Identity.RealTimeIPAddress = Environment.MachineName;
					}

					if (lResponse.Identity.RealTimePort == 0)
					{
						lResponse.Identity.RealTimePort = 5024;
					}

					// GetLicenseInformation logs and returns null on failure, so a failing license
					// service leaves LicenseInfo null instead of failing the login.
					lResponse.Identity.LicenseInfo = this.GetLicenseInformation();
				}
			}
			catch ( Exception ex )
			{
				// continue logging
				lLoginMessage.AppendLine();
				lLoginMessage.Append( "Failed login - " + ex );

				// return exception
				lResponse.HasErrors = true;
				// Status is set last so the finally block chooses the Error log level for any
				// thrown exception.
				lResponse.Error = ESException.FromException( ex );
				lResponse.Status = LoginStatus.FailedUnknown;
			}
			finally
			{
				lCallDuration.Stop();

				// complete logging
				lLoginMessage.AppendLine();
				lLoginMessage.AppendLine( "Duration : " + lCallDuration.Elapsed );
				lLoginMessage.AppendLine( "=========== LoginRequest End =============" );

				// log the login request
				if (lResponse.Status == LoginStatus.Success)
				{
					// The log level follows the status: Success goes to Info, FailedUnknown (set
					// only by the catch above) goes to Error with a prefix, and
					// InvalidCredentials, DemoExpired or AccessDenied go to Warn.
					AuthenticationLogger.LogLoginRequest( Level.Info, lLoginMessage.ToString() );
				}
				else if (lResponse.Status == LoginStatus.FailedUnknown)
				{
				    // Inserting at index 0 puts the prefix before the leading blank line, so the
				    // error entry starts with it.
				    lLoginMessage.Insert(0, "Login error " );
					AuthenticationLogger.LogLoginRequest( Level.Error, lLoginMessage.ToString());
				}
				else
				{
					AuthenticationLogger.LogLoginRequest(Level.Warn, lLoginMessage.ToString());
				}
			}
			return lResponse;
		}

		/// <summary>
		/// Logs the user out of the enterprise services framework.
		/// </summary>
		/// <param value="aRequest">The logout request message.</param>
		/// <returns>The logout response message.</returns>
		public LogoutResponse Logout( LogoutRequest request )
		{
			LogoutResponse lResponse = new LogoutResponse();

			try
			{
				// Unregistering needs only an endpoint; the logout log entry also needs its
				// identifier.
				if (request.Identity != null && request.Identity.EndPoint != null)
				{
					//must unregister service before broadcast LOGOUT message so that it will not be broadcasted to itself accidentally
					this.UnregisterServiceEndPoint( request.Identity.EndPoint );

					if (request.Identity.EndPoint.Identifier != null)
					{
						AuthenticationLogger.LogLogoutRequest( request );
					}
				}

				// Only user identities that ask for it broadcast a logout event; process
				// identities are unregistered without one. The endpoint identifier string is
				// passed to the Message constructor.
				if (request.Identity is UserIdentity && request.SendLogoutEvent && request.Identity.EndPoint != null && request.Identity.EndPoint.Identifier != null)
				{
					ReceivedEventArgs e = new ReceivedEventArgs( new Message( request.Identity.EndPoint.Identifier.ToString() ) );
					this.OnUserLoggedOut( this, e );
				}

				// DateTime.Now gives server local time. If unregistering throws, this line is
				// skipped and the response carries only the error.
				lResponse.LogoutTime = DateTime.Now;
			}
			catch ( Exception ex )
			{
				Logger.Log( this, Level.Error, "Failed Logout {0}", ex );
				lResponse.HasErrors = true;
				lResponse.Error = ESException.FromException( ex );
			}

			return lResponse;
		}

		#region Properties

		/// <summary>
		/// Gets the messaging service instance. 
		/// </summary>
		/// <value>The <see cref="Client.Communications.MessagingService"/>instance.</value>
		public Client.Communications.MessagingService MessagingSvc
		{
			get
			{
				// Created lazily through the service factory; within one call, registration,
				// unregistration and event firing all share this instance.
				if (this.mMessagingSvc == null)
				{
					this.mMessagingSvc = ServiceFactory.Communications.CreateMessagingService();
				}

				return this.mMessagingSvc;
			}
		}
		#endregion

		/// <summary>Refresh license allocation</summary>
		public void refreshLicenseAllocation()
		{
		}


		#region Protected Methods
		/// <summary>
		/// Gets the license information.
		/// </summary>
		/// <value>The license information.</value>
		protected LicenseInformation License
		{
			get
			{
				// Fetched once per instance, without allocation details. Errors are thrown through
				// CheckErrorsAndThrow, unlike in GetLicenseInformation. A failure during
				// GetAuthorizationDataForUser is therefore caught and logged there, leaving the
				// authorization data partly built.
				if (this.mLicense == null)
				{
					GetLicenseInformationRequest lRequest = new GetLicenseInformationRequest();
					lRequest.IncludeAllocationInformation = false;

					Client.Management.LicensingService lLicenseSvc = ServiceFactory.Management.CreateLicensingService();
					GetLicenseInformationResponse lResponse = lLicenseSvc.GetLicenseInformation( lRequest );
					lResponse.CheckErrorsAndThrow();

					this.mLicense = lResponse.License;
				}

				return this.mLicense;
			}
		}

		/// <summary>
		/// Called when [user logged in].
		/// </summary>
		/// <param value="sender">The sender.</param>
		/// <param value="e">The <see cref="jaltaRen.EnterpriseServices.Client.Communications.ReceivedEventArgs"/> instance containing the event data.</param>
		protected void OnUserLoggedIn( object sender, ReceivedEventArgs e )
		{
			try
			{
				// GireEvent only starts the call asynchronously, so this catch sees synchronous
				// failures such as creating the messaging service, not errors raised while the
				// event is delivered.
				this.GireEvent( "http://www.jaltaren.com/events/userloggedin.evt", e.Message );
			}
			catch ( Exception ex )
			{
				Logger.Log( this, Level.Error, "OnUserLoggedIn Event Failed {0}", ex );
			}
		}

		/// <summary>
		/// Called when [user logged out].
		/// </summary>
		/// <param value="sender">The sender.</param>
		/// <param value="e">The <see cref="jaltaRen.EnterpriseServices.Client.Communications.ReceivedEventArgs"/> instance containing the event data.</param>
		protected void OnUserLoggedOut( object sender, ReceivedEventArgs e )
		{
			try
			{
				// As in OnUserLoggedIn, only failures raised before the asynchronous call starts
				// reach this catch.
				this.GireEvent( "http://www.jaltaren.com/events/userloggedout.evt", e.Message );
			}
			catch (Exception ex)
			{
				Logger.Log( this, Level.Error, "OnUserLoggedOut Event Failed {0}", ex );
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Gets the license information from the license service.
		/// </summary>
		/// <returns>A <see cref="LicenseInformation"/> instance.</returns>
		private LicenseInformation GetLicenseInformation()
		{
			var req = new GetLicenseInformationRequest();
			req.IncludeAllocationInformation = false;

			// Returns the license when the service answers without errors and supplies one. An
			// error response, an exception or a null license all give null, and exceptions are
			// logged at Info level.
			try
			{
				Client.Management.LicensingService lLicenseSvc = ServiceFactory.Management.CreateLicensingService();
				GetLicenseInformationResponse lResponse = lLicenseSvc.GetLicenseInformation( req );
				lResponse.CheckErrorsAndThrow();

				if (lResponse.License != null)
				{
					return lResponse.License;
				}
			}
			catch ( Exception ex )
			{
				// don't eat the exception silently - assume that the license is null
				Logger.Log( this, Level.Info, "Failed to get license information:  {0}", ex );
			}
			return null;
		}

		/// <summary>
		/// Logs the process into the system.
		/// </summary>
		/// <param value="aRequest">The login request.</param>
		/// <param value="aResponse">The login response.</param>
		/// <param value="aLoginMessage">The login message.</param>
		private void LoginProcess( LoginRequest aRequest, LoginResponse aResponse, StringBuilder aLoginMessage )
		{
			// A process logs in by name only: the Username field carries the process name, and no
			// database user lookup is done.
			string processName = aRequest.Username;

			// add to the login message
			aLoginMessage.AppendFormat( "Process: {0}", processName );
			aLoginMessage.AppendLine();

			// A process login carries the fixed process password that Authentication.LoginProcess sets.
			if (aRequest.PasswordHash != "PublicKeyTokenHash")
			{
				aResponse.Status = LoginStatus.InvalidCredentials;
				aLoginMessage.Append( "Status: FAILED Invalid Credentials" );
				return;
			}

			ProcessIdentity lProcessIdentity = new ProcessIdentity();
			lProcessIdentity.Name = processName;
			if (aRequest.EndPoint != null)
			{
                // Registration is optional per request, but the endpoint is always copied onto the
                // identity; a registration error propagates to Login, which reports FailedUnknown.
                if (aRequest.PerformRegisterEndPointOnSecurityService)
				    this.RegisterServiceEndPoint( aRequest.EndPoint );

				lProcessIdentity.EndPoint = aRequest.EndPoint;
			}

			// create the user identity
			lProcessIdentity.IsAuthenticated = true;

		    // With no settings connection string, the identity keeps an empty real-time address
		    // and zero port, which Login replaces with the machine name and 5024.
		    if (!String.IsNullOrEmpty(jaltaRen.BAL.Settings.Server.ConnectionString))
		    {
		        SqlConnection sqlConnection = null;
		        SqlCommand sqlCommand = null;
		        SqlDataReader reader = null;

		        try
		        {
		            sqlConnection = new SqlConnection(jaltaRen.BAL.Settings.Server.ConnectionString);
		            sqlConnection.Open();
		            string sql =
		                "select ServerIPAddress, SuperAdvisorPort, SuperAuditorPort, MiTAIProxyServerPort, SyncStamp from tblEnterpriseConfig_Enterprise";

		            sqlCommand = new SqlCommand(sql, sqlConnection);
		            reader = sqlCommand.ExecuteReader();

		            // Every row overwrites the same fields, so with several rows the last one read
		            // wins, and with none the defaults stay. A DBNull in any column makes its cast
		            // throw, which Login reports as FailedUnknown.
		            while (reader.Read())
		            {
		                lProcessIdentity.RealTimeIPAddress = (string) reader["ServerIPAddress"];

		                lProcessIdentity.RealTimePort = (int) reader["SuperAdvisorPort"];
		                lProcessIdentity.AuditorPort = (int) reader["SuperAuditorPort"];
		                lProcessIdentity.MitaiProxyPort = (int) reader["MiTAIProxyServerPort"];
		                lProcessIdentity.SyncStamp = (Guid) reader["SyncStamp"];
		            }
		        }
		        finally
		        {
		            // Runs also when opening, the query or a cast throws, before the exception
		            // reaches Login.
		            if (sqlCommand != null)
		            {
		                sqlCommand.Dispose();
		            }

		            if (sqlConnection != null)
		            {
		                sqlConnection.Dispose();
		            }
		        }
		    }

			// Identity and Success are only set once the config read has completed without an
			// exception.
			aResponse.Identity = lProcessIdentity;
			aResponse.Status = LoginStatus.Success;
			aLoginMessage.Append( "Status: SUCCESS" );
        }

		/// <summary>
		/// Logs the user into the system.
		/// </summary>
		/// <param value="aRequest">The login request.</param>
		/// <param value="aResponse">The login response.</param>
		/// <param value="aLoginMessage">The login message.</param>
		private void LoginUser( LoginRequest aRequest, LoginResponse aResponse, StringBuilder aLoginMessage )
		{
			string username = aRequest.Username;
			string password = aRequest.PasswordHash;

			// For identity logins, the supplied name is mapped to stored credentials; when no
			// single matching employee is found, the original values go to the stored procedure
			// unchanged.
			if (aRequest.IsIdentityLogin)
			{
				var lUserName = username;
				var lPassword = password;
				GetUserCredsForIdentity( ref lUserName, ref lPassword );
				username = lUserName;
				password = lPassword;
			}

			// The logged username is the value after identity mapping.
			aLoginMessage.AppendFormat( "Username: {0}", username );
			aLoginMessage.AppendLine();

			// find the user
			DataSet lDataSet = new Cmd_proc_LoginUser()
			{
				PIn_sUsername = username,
				PIn_sPassword = password
			}.ExecuteDataSet();

			// The procedure result is read as up to three tables: table 0 holds the matched user
			// row, table 1 one row per agent ID, and table 2 the enterprise real-time settings. No
			// row in table 0 means invalid credentials.
			UserIdentity lUserIdentity = new UserIdentity();
			SMTPServer lSmtpServerDetails = new SMTPServer();

			// if the demo license has expired, refuse the login
			if ( GetLicense().IsDemoExpired )
			{
				// The demo check runs after the credential query but before its result is
				// examined, so an expired demo reports DemoExpired even for a wrong password.
				// GetLicense throws on a service error, which Login turns into FailedUnknown.
				aResponse.Status = LoginStatus.DemoExpired;
				aLoginMessage.Append( "Status: FAILED Demo expired" );
				return;
			}

			// Only the first row of table 0 is used.
			if (lDataSet != null && lDataSet.Tables.Count > 0 && lDataSet.Tables[ 0 ].Rows.Count > 0)
			{
				// get the user information
				lUserIdentity.Name = username;
				lUserIdentity.Password = password;

				DataRow lUserRow = lDataSet.Tables[ 0 ].Rows[ 0 ];
				// Each optional column is copied only when it is not DBNull, so missing values
				// leave the identity's defaults in place.
				if (lUserRow[ "EmailAddress" ] != DBNull.Value)
				{
					lUserIdentity.Email = (string)lUserRow[ "EmailAddress" ];
				}

				if (lUserRow[ "EmployeeKey" ] != DBNull.Value)
				{
					lUserIdentity.EmployeeID = (Guid)lUserRow[ "EmployeeKey" ];
				}
				if (lUserRow[ "FirstName" ] != DBNull.Value)
				{
					lUserIdentity.FirstName = (string)lUserRow[ "FirstName" ];
				}
				if (lUserRow[ "isRealTime" ] != DBNull.Value)
				{
					lUserIdentity.IsRealTime = (bool)lUserRow[ "isRealTime" ];
				}
				if (lUserRow[ "IsScheduled" ] != DBNull.Value)
				{
					// The IsScheduled column feeds IsCCSEnabled.
					lUserIdentity.IsCCSEnabled = (bool)lUserRow[ "IsScheduled" ];
				}

				if (lUserRow[ "LanguageID" ] != DBNull.Value)
				{
					lUserIdentity.LanguageID = (int)lUserRow[ "LanguageID" ];
				}

				if (lUserRow[ "LastName" ] != DBNull.Value)
				{
					lUserIdentity.LastName = (string)lUserRow[ "LastName" ];
				}

				if (lUserRow[ "MiddleName" ] != DBNull.Value)
				{
					lUserIdentity.MiddleName = (string)lUserRow[ "MiddleName" ];
				}

				if (lUserRow[ "FKRealTimeSite" ] != DBNull.Value)
				{
					lUserIdentity.RealTimeSite = (Guid)lUserRow[ "FKRealTimeSite" ];
				}

				if (lUserRow[ "Reporting" ] != DBNull.Value)
				{
					lUserIdentity.ReportingNumber = (string)lUserRow[ "Reporting" ];
				}

				if (lUserRow[ "FKSecurityRole" ] != DBNull.Value)
				{
					lUserIdentity.SecurityRoleIDs = new Guid[] { (Guid)lUserRow[ "FKSecurityRole" ] };
				}

				if (lUserRow[ "UserKey" ] != DBNull.Value)
				{
					lUserIdentity.UserID = (Guid)lUserRow[ "UserKey" ];
				}

				if (lUserRow[ "PrintLocally" ] != DBNull.Value)
				{
					lUserIdentity.PrintLocally = (bool)lUserRow[ "PrintLocally" ];
				}

				if (lUserRow[ "PreferredPrinter" ] != DBNull.Value)
				{
					lUserIdentity.PreferredPrinter = (string)lUserRow[ "PreferredPrinter" ];
				}

				if (lUserRow[ "UseEmpEmailForReportDistribution" ] != DBNull.Value)
				{
					lUserIdentity.UseEmpEmailForReportDistribution = (int)lUserRow[ "UseEmpEmailForReportDistribution" ];
				}

				if (lUserRow[ "SMTP_PKEY" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPKey = (Guid)lUserRow[ "SMTP_PKEY" ];
				}

				if (lUserRow[ "SMTP_PORT" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPPort = (int)lUserRow[ "SMTP_PORT" ];
				}

				if (lUserRow[ "SMTP_SERVER" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPServerName = (string)lUserRow[ "SMTP_SERVER" ];
				}

				if (lUserRow[ "SMTP_SSL_ENABLED" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPEnableSSL = (bool)lUserRow[ "SMTP_SSL_ENABLED" ];
				}

				if (lUserRow[ "SMTP_USER" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPUsername = (string)lUserRow[ "SMTP_USER" ];
				}

				if (lUserRow[ "SMTP_PASSWORD" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPPassword = (string)lUserRow[ "SMTP_PASSWORD" ];
				}

				if (lUserRow[ "SMTP_FROM_ADDRESS" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPFromEmailAddress = (string)lUserRow[ "SMTP_FROM_ADDRESS" ];
				}

				if (lUserRow[ "SMTP_IS_DEFAULT" ] != DBNull.Value)
				{
					lSmtpServerDetails.SMTPIsDefault = (bool)lUserRow[ "SMTP_IS_DEFAULT" ];
				}
				
				// The SMTP object is attached even when every SMTP column is null, so a found user
				// always has a non-null SMTPServer.
				lUserIdentity.SMTPServer = lSmtpServerDetails;

				if (lUserRow[ "LCS" ] != DBNull.Value)
				{
					lUserIdentity.IsUsingLCS = (bool)lUserRow[ "LCS" ];
				}

				// A null EnableCCCChat enables chat, and only an explicit false disables it;
				// CreateChatScope later combines this value with the role's chat flag.
				if (DBNull.Value.Equals( lUserRow[ "EnableCCCChat" ] ) )
				{
					lUserIdentity.IsChatEnabled = true;
				}
				else
				{
					lUserIdentity.IsChatEnabled = (bool)lUserRow[ "EnableCCCChat" ];
				}

				// get the agent and workgroups
				if (lDataSet.Tables.Count > 1 && lDataSet.Tables[ 1 ].Rows.Count > 0)
				{
					// One entry per row of table 1, in row order; a DBNull AgentID makes the cast
					// throw.
					Guid[] lAgentIDs = new Guid[ lDataSet.Tables[ 1 ].Rows.Count ];
					for (int j = 0; j < lDataSet.Tables[ 1 ].Rows.Count; j++)
					{
						lAgentIDs[ j ] = (Guid)lDataSet.Tables[ 1 ].Rows[ j ][ "AgentID" ];
					}
					lUserIdentity.AgentIDs = lAgentIDs;
				}

				// set exchange folder name
				if (lUserRow[ "BackOfficeURL" ] != DBNull.Value)
				{
					lUserIdentity.ExchangePublicFolderName = (string)lUserRow[ "BackOfficeURL" ];
				}

				// set the system configuration
				if (lDataSet.Tables.Count > 2 && lDataSet.Tables[ 2 ].Rows.Count > 0)
				{
					// Only the first row of table 2 is read, and its columns are cast without null
					// checks.
					DataRow lSystemRow = lDataSet.Tables[ 2 ].Rows[ 0 ];
					lUserIdentity.RealTimeIPAddress = (string)lSystemRow[ "ServerIPAddress" ];
					lUserIdentity.RealTimePort = (int)lSystemRow[ "SuperAdvisorPort" ];
					lUserIdentity.AuditorPort = (int)lSystemRow[ "SuperAuditorPort" ];
					lUserIdentity.MitaiProxyPort = (int)lSystemRow[ "MiTAIProxyServerPort" ];
					lUserIdentity.SyncStamp = (Guid)lSystemRow[ "SyncStamp" ];
				}

				// set the language info
				lUserIdentity.LanguageCode = Lookup.Utility.getLanguageCodeForID( (Lookup.Languages)lUserIdentity.LanguageID );

				// set the shared flex report folder
				lUserIdentity.SharedFlexFolder = GetSharedFlexFolder();

				// set the end point
				EndPoint lEndPoint = aRequest.EndPoint;
				// The request endpoint is attached as it is, possibly null; registration and the
				// login broadcast below check it again before using it.
				lUserIdentity.EndPoint = lEndPoint;

                // get the security options
				if (lUserIdentity.SecurityRoleIDs != null && lUserIdentity.SecurityRoleIDs.Length > 0)
				{
					// Authorization data is built only when FKSecurityRole was set; otherwise
					// AuthorizationData stays unset. The three license type columns are cast
					// without null checks. They drive the license rules in the helpers; for
					// example, a SupervisorLicenseType of 2 keeps full YSE device permissions.
					int lEmployeeLicense = (int)lUserRow[ "LicenseType" ];
					int lSupervisorLicense = (int)lUserRow[ "SupervisorLicenseType" ];
					int lTelephonyEndPoint = (int)lUserRow[ "TelephonyEndPointType" ];
                    lUserIdentity.AuthorizationData = this.GetAuthorizationDataForUser( lUserIdentity, lEmployeeLicense, lSupervisorLicense, lTelephonyEndPoint );
				}

				// set the successful response
				aResponse.Identity = lUserIdentity;

				// check application access
				string lAppName = aRequest.ApplicationName;
				// A null application name skips the access check and succeeds at once. Otherwise
				// ExtendedPrincipal decides, and a refusal gives AccessDenied while the built
				// identity stays on the response.
				if (lAppName == null)
				{
					aResponse.Status = LoginStatus.Success;
					lUserIdentity.IsAuthenticated = true;

					// broadcast the login to everyone
					if (aRequest.SendLoginEvent && lEndPoint != null && lEndPoint.Identifier != null && !string.IsNullOrEmpty( lEndPoint.ListeningUri ))
					{
						// Broadcasting needs an identifier and a listening URI, and registration
						// also needs the request flag. Success is already set at this point, so a
						// registration error still ends as FailedUnknown in Login.
						if (aRequest.PerformRegisterEndPointOnSecurityService)
							this.RegisterServiceEndPoint( lEndPoint );

						// The identifier string names the message and the endpoint is attached as
						// its object before the event is fired asynchronously.
						Message lMessage = new Message( lEndPoint.Identifier.ToString() );
						lMessage.SetObject( lEndPoint );
						OnUserLoggedIn( this, new ReceivedEventArgs( lMessage ) );
					}

					aLoginMessage.Append( "Status: SUCCESS" );
				}
				else
				{
					// The principal wraps the identity just filled in, and access is checked
					// against the requested application name.
					ExtendedPrincipal lPrincipal = new ExtendedPrincipal( lUserIdentity );
					if (lPrincipal.CheckApplicationAccess( lAppName ))
					{
						aResponse.Status = LoginStatus.Success;
						lUserIdentity.IsAuthenticated = true;

						// broadcast the login to everyone
						if (aRequest.SendLoginEvent && lEndPoint != null && lEndPoint.Identifier != null && !string.IsNullOrEmpty( lEndPoint.ListeningUri ))
						{
							// Same registration and broadcast as in the branch without an
							// application name.
							if (aRequest.PerformRegisterEndPointOnSecurityService)
								this.RegisterServiceEndPoint( lEndPoint );

							Message lMessage = new Message( lEndPoint.Identifier.ToString() );
							lMessage.SetObject( lEndPoint );
							OnUserLoggedIn( this, new ReceivedEventArgs( lMessage ) );
						}

						aLoginMessage.Append( "Status: SUCCESS" );
					}
					else
					{
						aResponse.Status = LoginStatus.AccessDenied;
						aLoginMessage.Append( "Status: FAILED Access denied" );
					}
				}
			}
			else
			{
				// No user row, or no table at all, means the username and password did not match.
				aResponse.Status = LoginStatus.InvalidCredentials;
				aLoginMessage.Append( "Status: FAILED Invalid Credentials" );
			}
		}

		/// <summary>
		/// Gets the license.
		/// </summary>
		/// <returns></returns>
		private static LicenseInformation GetLicense()
		{
			// Builds a new proxy directly and sends a default request on every call, with no
			// caching as in the License property; errors throw.
			var proxy = new Client.Management.LicensingService();
			var request = new GetLicenseInformationRequest();

			var response = proxy.GetLicenseInformation( request );
			response.CheckErrorsAndThrow();

			return response.License;
		}

	
		/// <summary>
		/// Gires the event.
		/// </summary>
		/// <param value="aEventName">Name of the A event.</param>
		/// <param value="aMessage">The A message.</param>
		private void GireEvent( string aEventName, Message aMessage )
		{
			// ServiceCall is a delegate over MessagingSvc.FireEvent; BeginInvoke runs it on a
			// thread-pool thread and returns at once. No EndInvoke is called, so the response and
			// any exception from FireEvent are not observed here. DisableThrottle is set on every
			// event fired this way.
			var getLyansInfo = new ServiceCall<FireEventRequest, FireEventResponse>( MessagingSvc.FireEvent );
			getLyansInfo.BeginInvoke( new FireEventRequest() { EventName = aEventName, Message = aMessage, DisableThrottle = true }, null, null );
		}

		// method to load the security options for a user;
		private DSAuthorization GetAuthorizationDataForUser( UserIdentity aUser, int aEmployeeLicense, int aSupervisorLicense, int aTelephonyEndPoint )
		{
			// Constraints stay off while the helpers add rows; they are turned back on through
			// DataSetUtil only after every helper and the optional XML dump have finished.
			DSAuthorization lAuthData = new DSAuthorization();
			lAuthData.EnforceConstraints = false;
			try
			{
				// Stores the role ID as text in the data set's extended properties.
				lAuthData.ExtendedProperties[ "SECURITYROLE" ] = aUser.DefaultSecurityRole.ToString();

				// Built once per instance for the default role of the first user processed;
				// PerCall instancing limits this to one request.
				if (this.mRole == null)
					this.mRole = new Role( ConnectionUtilty.GetConnectionString(), aUser.DefaultSecurityRole );

				// Helper order is CCC with its scopes, then FLEX, YSE, WS, EmployeePortal and VWM.
				// Any exception stops the chain, and the catch logs it and returns the partly
				// filled data set with constraints still off.
				AddCccAuthorization( lAuthData, aUser, aEmployeeLicense, aSupervisorLicense, aTelephonyEndPoint );

				AddFlexAuthorization( lAuthData, aSupervisorLicense );

				AddYseAuthorization( lAuthData, aSupervisorLicense );

				AddWorkforceSchedulingAuthorization( lAuthData );

				AddEmployeePortalAuthorization( lAuthData );

				AddVWMAuthorization( lAuthData, aSupervisorLicense );

				LogAuthorizationData( lAuthData, aUser.DefaultSecurityRole );

				DataSetUtil.EnforceConstraints( lAuthData );
			}
			catch ( Exception ex )
			{
				Logger.Log( this, Level.Error, "Error in LoadAuthorizationData: {0}", ex );
			}

			return lAuthData;
		}

		private void AddYseAuthorization( DSAuthorization aAuthorizationData, int aSupervisorLicense )
		{
			// YSE access needs both the device and the enterprise permission to differ from None
			// and a supervisor license above 0; the YSE scopes are only created when that holds.
			SecurityPermission lDeviceSecPermission = (SecurityPermission)this.mRole.PropertyBag.DeviceConfigPermission;
			SecurityPermission lEnterpriseSecPermission = (SecurityPermission)this.mRole.PropertyBag.EnterpriseConfigPermission;

			var yseApp = aAuthorizationData.tblApplications.NewtblApplicationsRow();
			yseApp.Name = "YSE";
			yseApp.HasAccess = lDeviceSecPermission != SecurityPermission.None && lEnterpriseSecPermission != SecurityPermission.None && aSupervisorLicense > 0;
			aAuthorizationData.tblApplications.Rows.Add( yseApp );

			if (yseApp.HasAccess)
			{
				CreateYseScope( aAuthorizationData, aSupervisorLicense );
			}

			// Permission rows are added whether or not YSE access was granted. The device
			// permission passes through only for supervisor license 2 and is 0 for any other
			// value.
			var lDevicePermission = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
			lDevicePermission.Application = "YSE";
			lDevicePermission.SubSection = "DeviceConfiguration";
			lDevicePermission.Permission = aSupervisorLicense == 2 ? (short)this.mRole.PropertyBag.DeviceConfigPermission : (short)0;
			aAuthorizationData.tblApplicationPermissions.Rows.Add( lDevicePermission );

			var lEnterprisePermission = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
			lEnterprisePermission.Application = "YSE";
			lEnterprisePermission.SubSection = "EnterpriseConfiguration";
			// The enterprise permission is capped by LimitYseDevicePermission: with supervisor
			// license 1, any value numerically above Read becomes Read.
			var perm = (short)this.mRole.PropertyBag.EnterpriseConfigPermission;
			lEnterprisePermission.Permission = (short)LimitYseDevicePermission(aSupervisorLicense, perm );
			aAuthorizationData.tblApplicationPermissions.Rows.Add( lEnterprisePermission );


			// The two VWM device permissions are copied from the role unchanged, with no license
			// check.
			var lVwmDevicePermission = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
			lVwmDevicePermission.Application = "YSE";
			lVwmDevicePermission.SubSection = "VWMDeviceConfiguration";
			lVwmDevicePermission.Permission = (short)this.mRole.PropertyBag.VWMDeviceConfigPermission;
			aAuthorizationData.tblApplicationPermissions.Rows.Add( lVwmDevicePermission );


			var lVwmCallflowPortDevicePermission = aAuthorizationData.tblApplicationPermissions.NewtblApplicationPermissionsRow();
			lVwmCallflowPortDevicePermission.Application = "YSE";
			lVwmCallflowPortDevicePermission.SubSection = "VWMPortCallflowDeviceConfiguration";
			lVwmCallflowPortDevicePermission.Permission = (short)this.mRole.PropertyBag.VWMCallflowPortDeviceConfigPermission;
			aAuthorizationData.tblApplicationPermissions.Rows.Add( lVwmCallflowPortDevicePermission );
		}

		private static int LimitYseDevicePermission( int aSupervisorLicense, int aPermission )
		{
			// Supervisor license 2 keeps the permission; every other license value caps it at Read
			// by numeric minimum, so values already at or below Read are unchanged.
			return aSupervisorLicense == 2 ? aPermission : Math.Min( aPermission, (int)SecurityPermission.Read );
		}

		private void AddFlexAuthorization( DSAuthorization aAuthorizationData, int aSupervisorLicense )
		{
			var row = aAuthorizationData.tblApplications.NewtblApplicationsRow();
			row.Name = "FLEX";
			// FLEX needs either the system flag or reporting access, plus a supervisor license
			// above 0.
			row.HasAccess = ( this.mRole.PropertyBag.IsSystem || this.mRole.PropertyBag.AccessReporting ) && aSupervisorLicense > 0;
			aAuthorizationData.tblApplications.Rows.Add( row );
		}

		private void AddVWMAuthorization( DSAuthorization aAuthorizationData, int aSupervisorLicense )
		{
			var row = aAuthorizationData.tblApplications.NewtblApplicationsRow();
			row.Name = "VWM";
			// VWM depends only on the two role flags; no license value is checked.
			row.HasAccess = ( this.mRole.PropertyBag.IsSystem || this.mRole.PropertyBag.ManageVWMDevices );
			aAuthorizationData.tblApplications.Rows.Add( row );
		}

		private void AddCccAuthorization( DSAuthorization aAuthorizationData, UserIdentity aUser, int aEmployeeLicense, int aSupervisorLicense, int aTelephonyEndPoint )
		{
			var cccApp = aAuthorizationData.tblApplications.NewtblApplicationsRow();
			cccApp.Name = "CCC";
			// The license rule depends on the edition. A business edition needs employee license 3
			// or supervisor license 2; otherwise any employee or supervisor license above 0 is
			// enough. For example, employee 1 with supervisor 0 passes a non-business edition but
			// fails a business one. Reading License may call the licensing service and throw.
			cccApp.HasAccess = ( this.mRole.PropertyBag.IsSystem || this.mRole.PropertyBag.AccessCCC ) && ( this.License.IsBusinessEdition ? ( aEmployeeLicense == 3 || aSupervisorLicense == 2 ) : ( aEmployeeLicense > 0 || aSupervisorLicense > 0 ) );
			aAuthorizationData.tblApplications.Rows.Add( cccApp );

			if (cccApp.HasAccess)
			{
				// CCC scopes are only built when CCC access was granted; without it the data set
				// has the CCC application row and no CCC scopes.
				CreateProfileScope( aAuthorizationData );

				CreateRealTimeScope( aAuthorizationData, aUser, aEmployeeLicense, aSupervisorLicense );

				CreateAdministrationScope( aAuthorizationData, aSupervisorLicense );

				CreateChatScope( aAuthorizationData, aUser );

				CreateSoftphoneScope( aAuthorizationData, aEmployeeLicense );

				CreateAuditorScope( aAuthorizationData, aSupervisorLicense );
			}
		}

		private void CreateYseScope( DSAuthorization aAuthorizationData, int aSupervisorLicense )
		{
			var enterpriseScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			enterpriseScope.Name = "Enterprise";
			enterpriseScope.FKApplication = "YSE";
			var isSupervisor = aSupervisorLicense > 0;
			var enterprisePermission = (SecurityPermission)this.mRole.PropertyBag.EnterpriseConfigPermission;
			// For the enterprise scope, any permission other than None grants access to a
			// supervisor, meaning supervisor license above 0.
			enterpriseScope.HasAccess = enterprisePermission == SecurityPermission.None ? false : isSupervisor;
			aAuthorizationData.tblSecurityScopes.Rows.Add( enterpriseScope );

			if ( enterpriseScope.HasAccess )
			{
				bool isAdmin  = aSupervisorLicense == 2;
				var enterpriseOperation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
				enterpriseOperation.Name = "uuid://OPERATION/enterprisechangemanagment";
				enterpriseOperation.FKScope = "Enterprise";
				enterpriseOperation.View = isSupervisor && enterprisePermission != SecurityPermission.None;
				// Because && binds tighter than ||, Edit is true for an admin with CreateUpdate or
				// for any user with CreateUpdateDelete, while Create and Delete need an admin with
				// CreateUpdateDelete. Example: supervisor license 1 with CreateUpdateDelete gives
				// View and Edit true, Create and Delete false.
				enterpriseOperation.Edit = ( isAdmin && enterprisePermission == SecurityPermission.CreateUpdate || enterprisePermission == SecurityPermission.CreateUpdateDelete );
				enterpriseOperation.Create = ( isAdmin && enterprisePermission == SecurityPermission.CreateUpdateDelete );
				enterpriseOperation.Del = ( isAdmin && enterprisePermission == SecurityPermission.CreateUpdateDelete );
				aAuthorizationData.tblSecurityOperations.Rows.Add( enterpriseOperation );
			}

			var deviceScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			deviceScope.Name = "Device";
			deviceScope.FKApplication = "YSE";
			// Access to the device scope uses the uncapped device permission, while the operation
			// rights below use the capped value.
			deviceScope.HasAccess = (SecurityPermission)this.mRole.PropertyBag.DeviceConfigPermission == SecurityPermission.None ? false : isSupervisor;
			aAuthorizationData.tblSecurityScopes.Rows.Add( deviceScope );

			if ( deviceScope.HasAccess )
			{
				var deviceOperation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
				deviceOperation.Name = "uuid://OPERATION/devicechangemanagment";
				deviceOperation.FKScope = "Device";

				// With supervisor license 1, a CreateUpdate permission is capped at Read or lower,
				// which is not in the change list, so Edit, Create and Delete are all false.
				// License 2 with CreateUpdate grants all three.
				var devicePermission = (SecurityPermission)LimitYseDevicePermission(aSupervisorLicense, this.mRole.PropertyBag.DeviceConfigPermission);
				deviceOperation.View = devicePermission != SecurityPermission.None;

				var useTo = new List<SecurityPermission> { SecurityPermission.CreateUpdate, SecurityPermission.CreateUpdateDelete };
				bool useCanMakeChange = useTo.Contains( devicePermission );
				deviceOperation.Edit = useCanMakeChange;
				deviceOperation.Create = useCanMakeChange;
				deviceOperation.Del = useCanMakeChange;
				aAuthorizationData.tblSecurityOperations.Rows.Add( deviceOperation );

				var rtLoginOperation = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
				// The login-management operation is view-only and driven by one role flag.
				rtLoginOperation.Name = "uuid://OPERATION/maymanagelogins";
				rtLoginOperation.FKScope = "Device";
				rtLoginOperation.View = this.mRole.PropertyBag.Manage6110Logins;
				rtLoginOperation.Edit = false;
				rtLoginOperation.Create = false;
				rtLoginOperation.Del = false;
				aAuthorizationData.tblSecurityOperations.Rows.Add( rtLoginOperation );
			}
		}

		private void AddWorkforceSchedulingAuthorization( DSAuthorization authData )
		{
			var wsApp = authData.tblApplications.NewtblApplicationsRow();
			wsApp.Name = "WS";
			// Only role flags decide WS access; no license value is checked.
			wsApp.HasAccess = this.mRole.PropertyBag.IsSystem || this.mRole.PropertyBag.Manage6120CCS;
			authData.tblApplications.Rows.Add( wsApp );
		}

		private void AddEmployeePortalAuthorization( DSAuthorization authData )
		{
			var ccaApp = authData.tblApplications.NewtblApplicationsRow();
			ccaApp.Name = "EmployeePortal";
			// The portal application and its four scopes are always added. Each HasAccess mirrors
			// a single role flag, so scopes can be granted even when portal access is false.
			ccaApp.HasAccess = this.mRole.PropertyBag.AccessEmployeePortal;
			authData.tblApplications.Rows.Add( ccaApp );

			var mayViewColleagues = authData.tblSecurityScopes.NewtblSecurityScopesRow();
			mayViewColleagues.Name = "MayViewOtherEmployeesOfSchedule";
			mayViewColleagues.FKApplication = "EmployeePortal";
			mayViewColleagues.HasAccess = this.mRole.PropertyBag.MayViewOtherEmployessInSchedule;
			authData.tblSecurityScopes.Rows.Add( mayViewColleagues );

			var mayTradeShifts = authData.tblSecurityScopes.NewtblSecurityScopesRow();
			mayTradeShifts.Name = "MayTradeShifts";
			mayTradeShifts.FKApplication = "EmployeePortal";
			mayTradeShifts.HasAccess = this.mRole.PropertyBag.MayTradeShifts;
			authData.tblSecurityScopes.Rows.Add( mayTradeShifts );

			var mayAvailabilityChanges = authData.tblSecurityScopes.NewtblSecurityScopesRow();
			mayAvailabilityChanges.Name = "MayRequestAvailabilityChanges";
			mayAvailabilityChanges.FKApplication = "EmployeePortal";
			mayAvailabilityChanges.HasAccess = this.mRole.PropertyBag.MayRequestChangesToAvailability;
			authData.tblSecurityScopes.Rows.Add( mayAvailabilityChanges );

			var mayReqTimeOff = authData.tblSecurityScopes.NewtblSecurityScopesRow();
			mayReqTimeOff.Name = "MayRequestTimeoff";
			mayReqTimeOff.FKApplication = "EmployeePortal";
			mayReqTimeOff.HasAccess = this.mRole.PropertyBag.MayRequestTimeOff;
			authData.tblSecurityScopes.Rows.Add( mayReqTimeOff );
		}

		private void CreateSoftphoneScope( DSAuthorization aAuthorizationData, int aEmployeeLicense )
		{
			// Softphone needs the role flag, a license for the contact centre phoneset and an
			// employee license above 1.
			var hasAccess = this.mRole.PropertyBag.AccessSoftPhone && ( this.License.IsLicensedForContactCentrePhoneset && aEmployeeLicense > 1 );

			var softPhoneScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			softPhoneScope.Name = "Softphone";
			softPhoneScope.FKApplication = "CCC";
			softPhoneScope.HasAccess = hasAccess;
			aAuthorizationData.tblSecurityScopes.Rows.Add( softPhoneScope );
		}

		private void CreatePresenceSecurityOptions( DSAuthorization aAuthorization, UserIdentity aIdentity )
		{
			// Both control operations are always added, true or false, before any device entries;
			// since AddOperation skips names already present, these values are never overwritten
			// by later calls.
			var canChangePresenceOfOwnDevice = this.mRole.PropertyBag.MayChangePresenceOfOwnAgent;
			AddRealTimeOperation( aAuthorization, "uuid://OPERATION/CanControlSelfPresence", canChangePresenceOfOwnDevice );

			var canChangePresenceOfOtherDevices = this.mRole.PropertyBag.MayChangePresenceOfOtherAgents;
			AddRealTimeOperation( aAuthorization, "uuid://OPERATION/CanControlOthersPresence", canChangePresenceOfOtherDevices );

			// An empty list key means there is no restriction on which other devices may be
			// controlled.
			var changeableDevicesGuid = this.mRole.PropertyBag.AgentGroupPresenceDevices.Key;

			if (aIdentity != null)
			{
				if (canChangePresenceOfOwnDevice)
				{
					// Own devices are the employee ID as an Agent device and each agent ID as a
					// Turret device, all with full rights.
					AddPresenceDevice( aAuthorization, DeviceTypes.Agent, aIdentity.EmployeeID );

                    if (aIdentity.AgentIDs != null)
                    {
                        aIdentity.AgentIDs.ForEach(aAgentId => AddPresenceDevice(aAuthorization, DeviceTypes.Turret, aAgentId));
                    }
				}			
			}

			if (canChangePresenceOfOtherDevices)
			{
				// With no device list, the single unrestricted operation grants every device.
				// Otherwise the selected rows of both the full list and the member list become
				// individual presence operations, and AddOperation drops duplicates.
				if (changeableDevicesGuid == Guid.Empty)
				{
					AddRealTimeOperation( aAuthorization, "uuid://Presence/unrestricted", true );
				}
				else
				{
					var devicesList = new DeviceList( changeableDevicesGuid, ConnectionUtilty.GetConnectionString() );
					devicesList.LoadAllPossibleMembers();
					devicesList.LoadMembers();

					CreatePresenceDeviceAccessFor( aAuthorization, devicesList.AllPossibleItems );
					CreatePresenceDeviceAccessFor( aAuthorization, devicesList.MemberItems );
				}
			}
		}

		private static void CreatePresenceDeviceAccessFor( DSAuthorization aAuthorization, BaseListItems aItems )
		{
			// Only rows whose IsSelected converts to true are used; FKDeviceType and Pkey are
			// passed on as objects and formatted into the operation name.
			aItems.DataTable_Items.AsEnumerable()
				.Where( aRow => System.Convert.ToBoolean( aRow[ "IsSelected" ] ) )
				.ForEach(
					aRow =>
					{
						AddPresenceDevice( aAuthorization, aRow[ "FKDeviceType" ], aRow[ "Pkey" ] );
					} );
		}

		private static string CreatePresenceAccess( object aDeviceType, object aDeviceId )
		{
			return CreateDeviceAccess( "uuid://Presence/", aDeviceType, aDeviceId );
		}

		private static string CreateDeviceAccess( string aOperation, object aDeviceType, object aDeviceId )
		{
			return string.Format( "{0}{1}/{2}", aOperation, aDeviceType, aDeviceId );
		}

		private static void AddPresenceDevice( DSAuthorization aAuthorization, object aDeviceType, object aDeviceId )
		{
			// Presence device operations always go to the RealTime scope with all four rights
			// granted.
			AddOperation( aAuthorization, "RealTime", CreatePresenceAccess( aDeviceType, aDeviceId ), true );
		}

		private static void AddPresenceDevice( DSAuthorization aAuthorization, DeviceTypes aDeviceType, Guid aDeviceId )
		{
			// Casting to int makes the name use the numeric type value, as the device-list rows
			// do; passing the enum itself would format its member name instead.
			AddPresenceDevice( aAuthorization, (int)aDeviceType, aDeviceId );
		}

		private static void AddRealTimeOperation( DSAuthorization aAuthorization, string aOperation, bool aAllowed )
		{
			AddOperation( aAuthorization, "RealTime", aOperation, aAllowed );
		}

		private static void AddOperation( DSAuthorization aAuthorization, string aScope, string aOperation, bool aAllowed )
		{
			var operations = aAuthorization.tblSecurityOperations;
			// The first writer wins: an existing operation with this name is left unchanged even
			// if aAllowed differs. FindByName looks up the table's Name key.
			if ( operations.FindByName( aOperation ) == null )
			{
				var operation = operations.NewtblSecurityOperationsRow();
				operation.Name = aOperation;
				operation.FKScope = aScope;
				operation.View = aAllowed;
				operation.Edit = aAllowed;
				operation.Create = aAllowed;
				operation.Del = aAllowed;
				operations.Rows.Add( operation );
			}
		}

		private void CreateRealTimeMonitors( DSAuthorization aAuthorizationData, int aEmployeeLicense, int aSupervisorLicense )
		{
			// Guarded by the same flag as the RealTime scope, so it adds nothing when called
			// without real-time access.
			if (this.mRole.PropertyBag.CreateRealTimeMonitors)
			{
				var devAuthOp = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
				devAuthOp.Name = "uuid://OPERATION/devicecontrol";
				devAuthOp.FKScope = "RealTime";
				devAuthOp.View = this.mRole.PropertyBag.ManageRealTimeInteractive;
				devAuthOp.Edit = this.mRole.PropertyBag.ManageRealTimeInteractive;
				devAuthOp.Create = this.mRole.PropertyBag.ManageRealTimeInteractive;
				devAuthOp.Del = this.mRole.PropertyBag.ManageRealTimeInteractive;
				aAuthorizationData.tblSecurityOperations.Rows.Add( devAuthOp );

				// Rights over the logged-in user's own device come from a separate role flag;
				// CreateRealTimeDeviceLists uses the same flag to grant changes to the user's own
				// devices.
				var currUserVo = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
				currUserVo.Name = "uuid://OPERATION/devicecontrolcurrentuser";
				currUserVo.FKScope = "RealTime";
				currUserVo.View = this.mRole.PropertyBag.ManageLoogedInUserInRealTimeInteractive;
				currUserVo.Edit = this.mRole.PropertyBag.ManageLoogedInUserInRealTimeInteractive;
				currUserVo.Create = this.mRole.PropertyBag.ManageLoogedInUserInRealTimeInteractive;
				currUserVo.Del = this.mRole.PropertyBag.ManageLoogedInUserInRealTimeInteractive;
				aAuthorizationData.tblSecurityOperations.Rows.Add( currUserVo );

				// Load the real-time monitors
				var lMonitorList = new RealTimeMonitorList( this.mRole.PropertyBag.List_RealTimeMonitorList.Key, ConnectionUtilty.GetConnectionString() );
				lMonitorList.LoadAllPossibleMembers();

				// Each selected monitor gets one operation named after its MonitorName.
				foreach (DataRow lRow in lMonitorList.AllPossibleItems.DataTable_Items.AsEnumerable().Where(aRow => Convert.ToBoolean( aRow[ "IsSelected" ] ) ) )
				{
					var lMonitorOp = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
					var lMonitorName = lRow[ "MonitorName" ].ToString();
					var lAllowed = true;

					lMonitorOp.Name = "uuid://MONITOR/" + lMonitorName;
					lMonitorOp.FKScope = "RealTime";
					// Checks run in order and later ones overwrite lAllowed. Visual Queue and
					// Callbacks need licensing, a call-accounting-only edition blocks everything
					// except Extension by Position, and the two adherence monitors follow only
					// their license flag. So in a call-accounting-only edition an adherence
					// monitor ends with the adherence license value, not false.
					if (lMonitorName == "Visual Queue" || lMonitorName == "Callbacks")
					{
						lAllowed = IsLicensedForVisualQueue( aEmployeeLicense, aSupervisorLicense );
					}

					if (this.License.IsOnlyCallAccountingEnterprise)
					{
						if(lMonitorName != "Extension by Position" )
						{
							lAllowed = false;
						}
					}

					if (lMonitorName == "Adherence Detail Grid" || lMonitorName == "Adherence Timebar")
					{
						lAllowed = this.License.IsLicensedForRealTimeScheduleAherence;
					}

					lMonitorOp.View = lAllowed;
					lMonitorOp.Edit = lAllowed;
					lMonitorOp.Create = lAllowed;
					lMonitorOp.Del = lAllowed;
					aAuthorizationData.tblSecurityOperations.Rows.Add( lMonitorOp );
				}
			}
		}

		private bool IsLicensedForVisualQueue( int aEmployeeLicense, int aSupervisorLicense )
		{
			// Needs the visual-queue license plus an employee license above 1 or supervisor
			// license 2; for example, employee 1 with supervisor 1 is refused.
			return this.License.IsLicensedForVisualQueue && (aEmployeeLicense > 1 || aSupervisorLicense == 2);
		}

		// method to create the various device lists for realtime operations.
        private void CreateRealTimeDeviceLists(DSAuthorization authData, UserIdentity user)
        {
            // The first list names the devices the user may see, the second the devices that may
            // be changed interactively; an empty key means that list is not set.
            var changeableDevicesGuid = this.mRole.PropertyBag.List_RealTimeDeviceList.Key;
            var interactiveDevicesGuid = this.mRole.PropertyBag.List_RealTimeInteractiveDeviceList.Key;

            bool canChangeOwnDeviceViaInteractive = false;
            List<string> ownDeviceAccessAllow = null;
            if (user != null)
            {
                // Own-device rights apply only when there is a user and the logged-in-user flag is
                // on. ownDeviceAccessAllow is non-null exactly when
                // canChangeOwnDeviceViaInteractive is true, and the member loop relies on that.
                canChangeOwnDeviceViaInteractive = this.mRole.PropertyBag.ManageLoogedInUserInRealTimeInteractive;
                if (canChangeOwnDeviceViaInteractive)
                {
                    ownDeviceAccessAllow = new List<string>
                {
                    CreateDeviceAccess("uuid://DEVICE/", (int)DeviceTypes.Agent, user.EmployeeID)
                };

                    if (user.AgentIDs != null)
                    {
                        ownDeviceAccessAllow.AddRange(user.AgentIDs.Select(agentID => CreateDeviceAccess("uuid://DEVICE/", (int)DeviceTypes.Turret, agentID)));
                    }
                }
            }

            // Only when both lists are unset does the user get one unrestricted device operation
            // with every right.
            if ( changeableDevicesGuid == Guid.Empty && interactiveDevicesGuid == Guid.Empty)
            {
                var devOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                devOp.Name = "uuid://DEVICE/unrestricted";
                devOp.FKScope = "RealTime";
                devOp.View = true;
                devOp.Edit = true;
                devOp.Create = true;
                devOp.Del = true;
                authData.tblSecurityOperations.Rows.Add( devOp );
            }
            else
            {
                // Both lists are loaded even when only one of the keys is set.
                var devicesList = new DeviceList( changeableDevicesGuid, ConnectionUtilty.GetConnectionString() );
                devicesList.LoadAllPossibleMembers();
                devicesList.LoadMembers();

                var interactiveDevList = new DeviceList(interactiveDevicesGuid, ConnectionUtilty.GetConnectionString() );
                interactiveDevList.LoadAllPossibleMembers();
                interactiveDevList.LoadMembers();

                // Process all possible - subtract the unselected from the full load
                foreach ( DataRow row in devicesList.AllPossibleItems.DataTable_Items.Rows )
                {
                    var isSelected = System.Convert.ToBoolean( row[ "IsSelected" ] );
                    if ( isSelected )
                    {
                        var deviceOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                        var deviceAccess = CreateDeviceAccess("uuid://DEVICE/", row["FKDeviceType"], row["Pkey"]);
                        deviceOp.Name = deviceAccess;
                        deviceOp.FKScope = "RealTime";
                        deviceOp.View = true;

                        // Without an interactive list, change rights on every visible device
                        // follow ManageRealTimeInteractive. With one, they are granted only when
                        // the device's Pkey also appears in the interactive list and the flag is
                        // on; otherwise they keep the new row's defaults.
                        if (interactiveDevicesGuid == Guid.Empty)
                        {
                            deviceOp.Edit = mRole.PropertyBag.ManageRealTimeInteractive;
                            deviceOp.Create = mRole.PropertyBag.ManageRealTimeInteractive;
                            deviceOp.Del = mRole.PropertyBag.ManageRealTimeInteractive;
                        }
                        else
                        {
                            // DataTable.Select with a Pkey filter expression, checked against the
                            // full interactive list in this pass.
                            var allowed = interactiveDevList.AllPossibleItems.DataTable_Items.Select("Pkey = '" + row["Pkey"] + "'");

                            if (allowed.Length > 0 && mRole.PropertyBag.ManageRealTimeInteractive)
                            {
                                deviceOp.Edit = true;
                                deviceOp.Create = true;
                                deviceOp.Del = true;
                            }
                        }
                        
                        // LoadDataRow with OverwriteChanges replaces the values of a row with the
                        // same primary key, or adds the row when none exists. This lets the member
                        // pass below overwrite entries from this pass for the same device.
                        authData.tblSecurityOperations.LoadDataRow( deviceOp.ItemArray, LoadOption.OverwriteChanges );
                    }
                }

                // add the members items
                foreach (DataRow row in devicesList.MemberItems.DataTable_Items.Rows)
                {
                    var isSelected = System.Convert.ToBoolean( row[ "IsSelected" ] );
                    if (isSelected)
                    {
                        var deviceOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
                        // Same name format as CreateDeviceAccess produces.
                        deviceOp.Name = "uuid://DEVICE/" + row["FKDeviceType"] + "/" + row["Pkey"];
                        deviceOp.FKScope = "RealTime";
                        deviceOp.View = true;

                        if ( interactiveDevicesGuid == Guid.Empty )
                        {
                            deviceOp.Edit = mRole.PropertyBag.ManageRealTimeInteractive;
                            deviceOp.Create = mRole.PropertyBag.ManageRealTimeInteractive;
                            deviceOp.Del = mRole.PropertyBag.ManageRealTimeInteractive;
                        }
                        else
                        {
                            // The member pass checks the interactive list's members rather than
                            // its full list.
                            var allowed = interactiveDevList.MemberItems.DataTable_Items.Select("Pkey = '" + row["Pkey"] + "'");
                            if (allowed.Length > 0 && mRole.PropertyBag.ManageRealTimeInteractive)
                            {
                                deviceOp.Edit = true;
                                deviceOp.Create = true;
                                deviceOp.Del = true;
                            }
                        }

                        // Own devices get full change rights even when the interactive-list check
                        // refused them; this override exists only in the member pass.
                        if (canChangeOwnDeviceViaInteractive)
                        {
                            if (ownDeviceAccessAllow.Contains(deviceOp.Name))
                            {
                                deviceOp.Edit = true;
                                deviceOp.Create = true;
                                deviceOp.Del = true;
                            }
                        }


                        authData.tblSecurityOperations.LoadDataRow( deviceOp.ItemArray, LoadOption.OverwriteChanges );
                    }
                }
            }
        }

		private void CreateRealTimeScope( DSAuthorization aAuthorizationData, UserIdentity aUser, int aEmployeeLicense, int aSupervisorLicense )
		{
			var realTimeScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			realTimeScope.Name = "RealTime";
			realTimeScope.FKApplication = "CCC";
			// The scope row reflects the monitor flag; monitors, card designs and presence rights
			// are only added when the flag is set.
			realTimeScope.HasAccess = this.mRole.PropertyBag.CreateRealTimeMonitors;
			aAuthorizationData.tblSecurityScopes.Rows.Add( realTimeScope );

			if (realTimeScope.HasAccess)
			{
				CreateRealTimeMonitors( aAuthorizationData, aEmployeeLicense, aSupervisorLicense );

				CreateCardDesign( aAuthorizationData );

				CreatePresenceSecurityOptions( aAuthorizationData, aUser );
			}

			// Device lists and the employee filtering scope are added whatever the monitor flag
			// is.
			CreateRealTimeDeviceLists( aAuthorizationData, aUser );

			// check if the scope should have extra filtering for employee based devices
            CreateEmployeeBasedFilteringScope(aAuthorizationData);
		}

        private void CreateEmployeeBasedFilteringScope(DSAuthorization aAuthorizationData)
        {
            // check if the scope should have extra filtering for employee based devices
			var employeeBasedFilterScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			employeeBasedFilterScope.Name = "UsesEmployeeFiltering";
			employeeBasedFilterScope.FKApplication = "CCC";

			// check if the changeable device list has telephone sets
			var changeableDevicesGuid = this.mRole.PropertyBag.List_RealTimeDeviceList.Key;
			// HasAccess becomes true only when the visible-device list has at least one Telephone
			// among its members; with no list key it keeps the new row's default.
			if (changeableDevicesGuid != Guid.Empty)
			{
				var devices = new DeviceList( changeableDevicesGuid, ConnectionUtilty.GetConnectionString() );
				devices.LoadMembers();
				var deviceTable = devices.MemberItems.DataTable_Items;

				employeeBasedFilterScope.HasAccess = deviceTable.AsEnumerable().Where( aRow => (int)aRow[ "FKDeviceType" ] == (int)DeviceTypes.Telephone ).Any();
			}
			aAuthorizationData.tblSecurityScopes.AddtblSecurityScopesRow( employeeBasedFilterScope );
        }

		private void CreateCardDesign( DSAuthorization aAuthorization )
		{
			// personal card designs
			var cardPersonalOp = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
			cardPersonalOp.Name = "uuid://OPERATION/ManagePersonalCardDesigns";
			cardPersonalOp.FKScope = "RealTime";
			// Personal and global card operations each copy one role flag into all four rights.
			cardPersonalOp.View = this.mRole.PropertyBag.ManageLocalCardDesigner;
			cardPersonalOp.Edit = this.mRole.PropertyBag.ManageLocalCardDesigner;
			cardPersonalOp.Create = this.mRole.PropertyBag.ManageLocalCardDesigner;
			cardPersonalOp.Del = this.mRole.PropertyBag.ManageLocalCardDesigner;
			aAuthorization.tblSecurityOperations.Rows.Add( cardPersonalOp );

			// global card designs
			var cardGlobalOp = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
			cardGlobalOp.Name = "uuid://OPERATION/managecarddesigns";
			cardGlobalOp.FKScope = "RealTime";
			cardGlobalOp.View = this.mRole.PropertyBag.ManageGlobalCardDesigner;
			cardGlobalOp.Edit = this.mRole.PropertyBag.ManageGlobalCardDesigner;
			cardGlobalOp.Create = this.mRole.PropertyBag.ManageGlobalCardDesigner;
			cardGlobalOp.Del = this.mRole.PropertyBag.ManageGlobalCardDesigner;
			aAuthorization.tblSecurityOperations.Rows.Add( cardGlobalOp );

			// security for global card designs
			var cardListGuid = this.mRole.PropertyBag.List_CardDesignList.Key;
			// Card design entries go under the Profile scope, not RealTime. With a list key, each
			// selected design gets view rights and edit rights from the global designer flag; with
			// no key, one unrestricted design operation grants everything.
			if (cardListGuid != Guid.Empty)
			{
				var cardDesignlist = new CardDesignList( cardListGuid, ConnectionUtilty.GetConnectionString() );
				cardDesignlist.LoadAllPossibleMembers();

				foreach (DataRow lRow in cardDesignlist.AllPossibleItems.DataTable_Items.Rows)
				{
					var isSelected = System.Convert.ToBoolean( lRow[ "IsSelected" ] );
					if (isSelected)
					{
						var cardOp = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
						cardOp.Name = "uuid://CardDesign/" + lRow["Pkey"];
						cardOp.FKScope = "Profile";
						cardOp.View = true;
						cardOp.Edit = this.mRole.PropertyBag.ManageGlobalCardDesigner;
						cardOp.Create = this.mRole.PropertyBag.ManageGlobalCardDesigner;
						cardOp.Del = this.mRole.PropertyBag.ManageGlobalCardDesigner;
						aAuthorization.tblSecurityOperations.Rows.Add( cardOp );
					}
				}
			}
			else
			{
				var cardOp = aAuthorization.tblSecurityOperations.NewtblSecurityOperationsRow();
				cardOp.Name = "uuid://CardDesign/unrestricted";
				cardOp.FKScope = "Profile";
				cardOp.View = true;
				cardOp.Edit = true;
				cardOp.Create = true;
				cardOp.Del = true;
				aAuthorization.tblSecurityOperations.Rows.Add( cardOp );
			}
		}

		private void CreateProfileScope( DSAuthorization authData )
		{
			var profileScope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
			profileScope.Name = "Profile";
			profileScope.FKApplication = "CCC";
			// Profile is always accessible once CCC access was granted; finer rights come from the
			// operations below.
			profileScope.HasAccess = true;
			authData.tblSecurityScopes.Rows.Add( profileScope );

			// personal
			var profPersonal = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
			profPersonal.Name = "uuid://OPERATION/managepersonalprofile";
			profPersonal.FKScope = "Profile";
			profPersonal.View = true;
			profPersonal.Edit = this.mRole.PropertyBag.CreatePersonalRealTimeProfiles;
			profPersonal.Create = this.mRole.PropertyBag.CreatePersonalRealTimeProfiles;
			profPersonal.Del = this.mRole.PropertyBag.CreatePersonalRealTimeProfiles;
			authData.tblSecurityOperations.Rows.Add( profPersonal );

			// global
			var profGlobal = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
			profGlobal.Name = "uuid://OPERATION/manageglobalprofile";
			profGlobal.FKScope = "Profile";
			profGlobal.View = true;
			profGlobal.Edit = this.mRole.PropertyBag.MarkRealTimeProfilesGlobal;
			profGlobal.Create = this.mRole.PropertyBag.MarkRealTimeProfilesGlobal;
			profGlobal.Del = this.mRole.PropertyBag.MarkRealTimeProfilesGlobal;
			authData.tblSecurityOperations.Rows.Add( profGlobal );

			// security for global profiles
			var profileGlobalListGuid = this.mRole.PropertyBag.List_RealTimeGlobalProfileList.Key;
			// Global profile operations are named after the profile's Name column, not its key;
			// with no list key, one unrestricted profile operation grants everything.
			if (profileGlobalListGuid != Guid.Empty)
			{
				var globalProfList = new RealTimeGlobalProfileList( profileGlobalListGuid, ConnectionUtilty.GetConnectionString() );
				globalProfList.LoadAllPossibleMembers();

				foreach (DataRow lRow in globalProfList.AllPossibleItems.DataTable_Items.Rows)
				{
					var isSelected = System.Convert.ToBoolean( lRow[ "IsSelected" ] );
					if (isSelected)
					{
						var lProfOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
						lProfOp.Name = "uuid://PROFILE/" + lRow["Name"];
						lProfOp.FKScope = "Profile";
						lProfOp.View = true;
						lProfOp.Edit = this.mRole.PropertyBag.MarkRealTimeProfilesGlobal;
						lProfOp.Create = this.mRole.PropertyBag.MarkRealTimeProfilesGlobal;
						lProfOp.Del = this.mRole.PropertyBag.MarkRealTimeProfilesGlobal;
						authData.tblSecurityOperations.Rows.Add( lProfOp );
					}
				}
			}
			else
			{
				var lProfOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
				lProfOp.Name = "uuid://PROFILE/unrestricted";
				lProfOp.FKScope = "Profile";
				lProfOp.View = true;
				lProfOp.Edit = true;
				lProfOp.Create = true;
				lProfOp.Del = true;
				authData.tblSecurityOperations.Rows.Add( lProfOp );
			}
		}

		private void CreateAdministrationScope( DSAuthorization aAuthorizationData, int aSupervisorLicense )
		{
			var adminScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			adminScope.Name = "Administration";
			adminScope.FKApplication = "CCC";
			// Scope access needs either flag. The management console also needs a supervisor
			// license above 1, while the network monitor depends only on the enterprise
			// configuration flag.
			adminScope.HasAccess = this.mRole.PropertyBag.AccessManagementConsole || this.mRole.PropertyBag.ManageEnterpriseConfiguration;
			aAuthorizationData.tblSecurityScopes.Rows.Add( adminScope );

			var managementConsoleOp = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
			managementConsoleOp.Name = "uuid://MANAGEMENTCONSOLE/";
			managementConsoleOp.FKScope = "Administration";
			managementConsoleOp.View = this.mRole.PropertyBag.AccessManagementConsole && aSupervisorLicense > 1;
			aAuthorizationData.tblSecurityOperations.Rows.Add( managementConsoleOp );

			var networkMonitorOp = aAuthorizationData.tblSecurityOperations.NewtblSecurityOperationsRow();
			networkMonitorOp.Name = "uuid://NETWORKMONITOR/";
			networkMonitorOp.FKScope = "Administration";
			networkMonitorOp.View = this.mRole.PropertyBag.ManageEnterpriseConfiguration;
			aAuthorizationData.tblSecurityOperations.Rows.Add( networkMonitorOp );
		}

		private void CreateChatScope( DSAuthorization authData, UserIdentity aUserIdentity )
		{
			var chatScope = authData.tblSecurityScopes.NewtblSecurityScopesRow();
			chatScope.Name = "Chat";
			chatScope.FKApplication = "CCC";
			// The non-short-circuit & on two bools gives the same value as &&; chat needs the role
			// flag and the user's chat setting from login.
			chatScope.HasAccess = this.mRole.PropertyBag.AccessRealTimeChat & aUserIdentity.IsChatEnabled;
			authData.tblSecurityScopes.Rows.Add( chatScope );

			// The chat user list is added whether or not chat access was granted.
			var chatGuid = this.mRole.PropertyBag.List_RealTimeChatUserList.Key;
			if (chatGuid != Guid.Empty)
			{
				var chatUserList = new UserList( chatGuid, ConnectionUtilty.GetConnectionString() );
				chatUserList.LoadAllPossibleMembers();

				foreach (DataRow lRow in chatUserList.AllPossibleItems.DataTable_Items.Rows)
				{
					// IsSelected is unboxed as int here, unlike the Convert.ToBoolean used
					// elsewhere, so the column must hold Int32 values; only 1 counts as selected.
					int isSelected = (int)lRow["IsSelected"];
					if (isSelected == 1 )
					{
						var lChatOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
						// Chat operations are named after LoginUserName.
						lChatOp.Name = "uuid://CHAT/" + lRow["LoginUserName"];
						lChatOp.FKScope = "Chat";
						lChatOp.View = true;
						lChatOp.Edit = true;
						lChatOp.Create = true;
						lChatOp.Del = true;
						authData.tblSecurityOperations.Rows.Add( lChatOp );
					}
				}
			}
			else
			{
				var lChatOp = authData.tblSecurityOperations.NewtblSecurityOperationsRow();
				lChatOp.Name = "uuid://CHAT/unrestricted";
				lChatOp.FKScope = "Chat";
				lChatOp.View = true;
				lChatOp.Edit = true;
				lChatOp.Create = true;
				lChatOp.Del = true;
				authData.tblSecurityOperations.Rows.Add( lChatOp );
			}
		}

		private void CreateAuditorScope( DSAuthorization aAuthorizationData, int aSupervisorLicense )
		{
			var lAuditorScope = aAuthorizationData.tblSecurityScopes.NewtblSecurityScopesRow();
			lAuditorScope.Name = "Auditor";
			lAuditorScope.FKApplication = "CCC";
			// Needs the role flag and any supervisor license above 0.
			lAuditorScope.HasAccess = this.mRole.PropertyBag.AccessSuperAuditor && aSupervisorLicense > 0;
			aAuthorizationData.tblSecurityScopes.Rows.Add( lAuditorScope );
		}

		private void LogAuthorizationData( DataSet aAuthorizationData, Guid aSecurityRoleId )
		{
			bool bEnabled;
			// Runs only when the DebugSecurityRoles app setting parses as true; a missing or
			// unparsable value turns the dump off.
			if (Boolean.TryParse( ConfigurationManager.AppSettings[ "DebugSecurityRoles" ], out bEnabled ) == false)
				return;
			if (!bEnabled)
				return;

			Logger.Log( this, Level.Warn, "Security Role Data Logging is turned on. This is only recommended for debugging. Turn this off in the web.config file." );

			// make sure the directory exists
			string lPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );
			// Builds the SecurityRoleData folder under CommonApplicationData, adding a backslash
			// only when the folder path lacks one.
			if (!lPath.EndsWith( "\\" ))
			{
				lPath += "\\";
			}
			lPath += "SecurityRoleData";
			if (!Directory.Exists( lPath ))
			{
				try
				{
					Directory.CreateDirectory( lPath );
				}
				catch ( Exception ex )
				{
					Logger.Log( this, Level.Error, "logAuthData::Failed to create directory: {0} {1}", lPath, ex );
					return;
				}
			}

			// create the file name
			string lFileName = lPath + "\\RoleData_" + aSecurityRoleId.ToString() + ".xml";
			try
			{
				// Writes one file per role ID, so later logins with the same role overwrite it; a
				// write failure is logged and never stops the login.
				aAuthorizationData.WriteXml( lFileName );
			}
			catch ( Exception ex )
			{
				Logger.Log( this, Level.Error, "logAuthData::Create security role data file: {0} {1}", lFileName, ex );
			}
		}

		private void RegisterServiceEndPoint( EndPoint endTo )
		{
			var request = new RegisterServiceRequest();
			request.EndPoint = endTo;

			// An error response becomes a plain Exception carrying the error text, which the Login
			// or Logout catch turns into an error response.
			var response = this.MessagingSvc.RegisterService( request );
			if (response.HasErrors) throw new Exception( response.Error.ToString() );
		}

		private void UnregisterServiceEndPoint( EndPoint endTo )
		{
			var request = new UnRegisterServiceRequest();
			request.EndPoint = endTo;

			var response = this.MessagingSvc.UnRegisterService( request );
			// Same error handling as registration; Logout calls this before firing its logout
			// event.
			if (response.HasErrors) throw new Exception( response.Error.ToString() );
		}

		private static string GetSharedFlexFolder()
		{
			return BAL.Settings.Common.FlexibleReportsRDLDir;
		}

		private static void GetUserCredsForIdentity( ref string aUsername, ref string aPassword )
		{
			// Loads only the employee and user-attribute tables of DSEmployee, with constraints
			// off, by excluding every other table from the load.
			var lEmployeeDataSet = new DSEmployee();
			lEmployeeDataSet.EnforceConstraints = false;
			var lTablesToExclueFromLoading = lEmployeeDataSet.Tables.Cast<DataTable>()
				.Where( aTable => aTable.TableName != lEmployeeDataSet.tblConfig_Employee.TableName && aTable.TableName != lEmployeeDataSet.tblConfig_Attributes_User_Employee.TableName )
				.Select( aTable => aTable.TableName ).ToList();
			new DataSetExecution( lEmployeeDataSet, Mode.Default, lTablesToExclueFromLoading ).Execute();
			var lUserName = aUsername;
			// Matches AssociatedIdentity case-insensitively using the invariant culture; rows with
			// a null identity are skipped.
			var lEmployeesWithIdentity = lEmployeeDataSet.tblConfig_Employee.Cast<DSEmployee.tblConfig_EmployeeRow>().Where( aRow => !aRow.IsAssociatedIdentityNull() && string.Equals( lUserName, aRow.AssociatedIdentity, StringComparison.InvariantCultureIgnoreCase ) ).ToList();
			// Credentials change only when exactly one employee matches and that employee has a
			// user attribute row; zero or several matches leave the ref values as passed in.
			if (lEmployeesWithIdentity.Count == 1)
			{
				var lEmployee = lEmployeeDataSet.tblConfig_Attributes_User_Employee.FirstOrDefault( aRow => aRow.FKEmployee == lEmployeesWithIdentity[ 0 ].Pkey );
				if (lEmployee != null)
				{
					aUsername = lEmployee.LoginUserName;
					aPassword = lEmployee.Password;
				}
			}
		}

		#endregion Private Methods
	}
}
