/*
 * Reads and writes profile state and wallboard card designs as typed datasets. ProfileStateService
 * does the database work through stored-procedure command objects, table update helpers and a
 * SqlDataAdapter. Each of its methods catches every exception, logs it, and returns a response
 * with HasErrors and Error set instead of throwing, so callers must check HasErrors before using
 * the data. ProfileStateWebService publishes the same five operations as bare SOAP document
 * methods and forwards each one to an IProfileStateService obtained from the client factory.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.EnterpriseServices.Client.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Types;

namespace jaltaRen.EnterpriseServices.Configuration
{
    /// <summary>
    /// WCF builds a new instance for every call; the class has no fields, so nothing carries over
    /// between calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class ProfileStateService : IProfileStateService
	{
		#region IProfileStateService Members

		#region Matrix Controls

        /// <summary>
        /// Writes the pending inserts, updates and deletes in the request's changeset back to the
        /// three profile tables.
        /// </summary>
        public UpdateProfileStateResponse UpdateProfileState(UpdateProfileStateRequest request)
        {
            UpdateProfileStateResponse response = new UpdateProfileStateResponse();

            try
            {
                // The thrown exception is caught below, so a missing request or changeset reaches
                // the caller as an error response rather than a fault.
                if (request == null || request.DataChangeSet == null)
                    throw new ArgumentNullException("You must include a request with a dataset changeset");

                // When the changeset has no changes, nothing is written and a response without
                // errors is returned.
                if (request.DataChangeSet.HasChanges())
                {
                    // Tables are written one call at a time in this order; if a later call throws,
                    // the earlier calls have already run, and the exception is reported through
                    // the response.
                    DataAccess.DataAdapters.Tables.Update_tblProfile(request.DataChangeSet.tblProfile);
                    DataAccess.DataAdapters.Tables.Update_tblProfileByUser(request.DataChangeSet.tblProfileByUser);
                    DataAccess.DataAdapters.Tables.Update_tblProfileData(request.DataChangeSet.tblProfileData);
                }
            }
            catch (Exception err)
            {
                // Update failures are logged at ERROR, while the load methods below log at DEBUG.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "UpdateProfileState Failed {0}", err);
                response.HasErrors = true;
                response.Error = ESException.FromException(err);
            }
            return response;
        }

        /// <summary>
        /// Builds one DSProfile holding the profile row, the caller's per-user rows for that
        /// profile, and the profile's data rows.
        /// </summary>
        public LoadProfileStateResponse LoadProfileState(LoadProfileStateRequest request)
        {
            LoadProfileStateResponse response = new LoadProfileStateResponse();

            try
            {
                if (request == null || request.Identity == null)
                    throw new ArgumentNullException("You must include a request with a valid identity object");

                DSProfile data = new DSProfile();
                // Constraints are switched off while the three tables are filled by separate
                // commands, so a row is not rejected just because its related rows have not been
                // loaded yet.
                data.EnforceConstraints = false;

                new DataAccess.Commands.Configuration.usp_SelecttblProfile()
                {
                    // Only Identity is null-checked above; ProfileUid is passed to all three
                    // commands as it is.
                    PIn_Uid = request.ProfileUid
                }.FillDataSet(data, data.tblProfile.TableName);

                new DataAccess.Commands.Configuration.usp_SelecttblProfileByUser()
                {
                    // Per-user rows are limited to the user ID of the calling identity.
                    PIn_FKprofile = request.ProfileUid,
                    PIn_FKuser = request.Identity.UserID
                }.FillDataSet(data, data.tblProfileByUser.TableName);

                new DataAccess.Commands.Configuration.proc_GetProfileDataForProfile()
                {
                    PIn_FKProfile = request.ProfileUid
                }.FillDataSet(data, data.tblProfileData.TableName);

                // Switching constraints back on validates every loaded row; a violation throws,
                // the catch runs, and ProfileStateData is left unset.
                data.EnforceConstraints = true;
                response.ProfileStateData = data;
            }
            catch (Exception err)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "LoadProfileState Failed {0}", err);
                response.HasErrors = true;
                response.Error = ESException.FromException(err);
            }
            return response;
        }

        /// <summary>
        /// Fills only tblProfile, with the profiles the procedure returns for this application name
        /// and user.
        /// </summary>
        public GetProfilesForUserResponse GetProfilesForUser(GetProfilesForUserRequest request)
        {
            GetProfilesForUserResponse response = new GetProfilesForUserResponse();

            try
            {
                if (request == null || request.Identity == null)
                    throw new ArgumentNullException("You must include a request with a valid identity object");

                DSProfile data = new DSProfile();
                // Same pattern as LoadProfileState: load with constraints off, then re-enable them
                // to validate the result.
                data.EnforceConstraints = false;

                new DataAccess.Commands.Configuration.proc_GetProfilesForUser()
                {
                    PIn_appname = request.ApplicationName,
                    PIn_useruid = request.Identity.UserID
                }.FillDataSet(data, data.tblProfile.TableName);

                data.EnforceConstraints = true;
                response.ProfileStateData = data;
            }
            catch (Exception err)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "GetProfilesForUser Failed {0}", err);
                response.HasErrors = true;
                response.Error = ESException.FromException(err);
            }
            return response;
        }
        #endregion

        #region Wallboard Card Designs
        /// <summary>
        /// The request's contents are never read; every row returned by the adapter's select is
        /// loaded into tblMonitorCardDesigns.
        /// </summary>
        public LoadCardDesignsResponse LoadCardDesigns(LoadCardDesignsRequest request)
        {
            LoadCardDesignsResponse response = new LoadCardDesignsResponse();

            try
            {
                DSMonitorCardDesign data = new DSMonitorCardDesign();

                // The connection is created closed; SqlDataAdapter.Fill opens it and closes it
                // again on its own.
                SqlDataAdapter adapter = DataAccess.DataAdapters.Tables.Get_tblProfile_CardDesignsAdapter(new System.Data.SqlClient.SqlConnection(DataAccess.ConnectionUtilty.GetConnectionString()));
                adapter.Fill(data, data.tblMonitorCardDesigns.TableName);

                response.CardDesignData = data;
            }
            catch (Exception err)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "LoadCardDesigns Failed {0}", err);
                response.HasErrors = true;
                response.Error = ESException.FromException(err);
            }
            return response;
        }

        /// <summary>
        /// Saves rows with the same adapter factory used for loading, so the adapter's insert,
        /// update and delete commands act on the same table layout.
        /// </summary>
        public SaveCardDesignsResponse SaveCardDesigns(SaveCardDesignsRequest request)
        {
            SaveCardDesignsResponse response = new SaveCardDesignsResponse();

            try
            {
                SqlDataAdapter adapter = DataAccess.DataAdapters.Tables.Get_tblProfile_CardDesignsAdapter(new System.Data.SqlClient.SqlConnection(DataAccess.ConnectionUtilty.GetConnectionString()));
                // Update sends each added, modified and deleted row to the database; a null
                // request or dataset throws here and ends up in the error response.
                adapter.Update(request.CardDesignData, request.CardDesignData.tblMonitorCardDesigns.TableName);
            }
            catch (Exception err)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "SaveCardDesigns Failed {0}", err);
                response.HasErrors = true;
                response.Error = ESException.FromException(err);
            }
            return response;
        }
        #endregion

		#endregion
	}

	#region WEB SERVICE
	/// <summary>
	/// ASMX front end that publishes the profile state operations and delegates each one to m_svc.
	/// </summary>
	[WebServiceBinding( Name = "ProfileStateService", Namespace = Constants.WebServicesNamespace )]
    [WebService(Namespace = Constants.WebServicesNamespace)]
    [Policy(Constants.SecurityPolicyName)]
	public class ProfileStateWebService : WebService, IProfileStateService
	{
		private IProfileStateService m_svc;

		public ProfileStateWebService()
		{
            // Runs once for each ASMX request, because ASMX creates a new instance per request.
            m_svc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Configuration.CreateProfileStateService();
		}

		#region IProfileStateService Members

		#region Matrix Controls
		/// <summary>
		/// With the bare parameter style, the request element is the whole SOAP body, so its
		/// element name and namespace must match what clients send.
		/// </summary>
		[WebMethod, SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("UpdateProfileStateResponse", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)]
		public Messages.UpdateProfileStateResponse UpdateProfileState( [XmlElement("UpdateProfileStateRequest", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)] Messages.UpdateProfileStateRequest request )
		{
			return m_svc.UpdateProfileState( request );
		}

		[WebMethod, SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("LoadProfileStateResponse", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)]
		public Messages.LoadProfileStateResponse LoadProfileState( [XmlElement("LoadProfileStateRequest", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)] Messages.LoadProfileStateRequest request )
		{
			return m_svc.LoadProfileState( request );
		}

		[WebMethod, SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("GetProfilesForUserResponse", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)]
		public Messages.GetProfilesForUserResponse GetProfilesForUser( [XmlElement("GetProfilesForUserRequest", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)] Messages.GetProfilesForUserRequest request )
		{
			return m_svc.GetProfilesForUser( request );
		}
        #endregion
        #region Wallboard Card Designs
        /// <summary>
        /// The card design methods follow the same forwarding and element-naming pattern as the
        /// profile methods above.
        /// </summary>
        [WebMethod, SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LoadCardDesignsResponse", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)]
        public Messages.LoadCardDesignsResponse LoadCardDesigns([XmlElement("LoadCardDesignsRequest", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)] Messages.LoadCardDesignsRequest request)
        {
            return m_svc.LoadCardDesigns(request);
        }

        [WebMethod, SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveCardDesignsResponse", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)]
        public Messages.SaveCardDesignsResponse SaveCardDesigns([XmlElement("SaveCardDesignsRequest", Namespace = jaltaRen.EnterpriseServices.Constants.MsgNamespaceConfiguration)] Messages.SaveCardDesignsRequest request)
        {
            return m_svc.SaveCardDesigns(request);
        }
        #endregion
		#endregion
	}
	#endregion
}
