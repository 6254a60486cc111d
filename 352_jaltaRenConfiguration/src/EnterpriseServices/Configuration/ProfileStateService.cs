/*
 * Loads and saves per-user profile state and monitor card designs as typed DataSets. Each public
 * method builds a response and does its database work inside a try. On any exception it logs the
 * error and returns the response with HasErrors and Error set instead of throwing. Profile state
 * is read through three generated stored-procedure commands into one DSProfile and written back
 * table by table through the Tables helpers. Card designs use a single adapter for both load and
 * save.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ServiceModel;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.DataAccess.Commands.Configuration;
using jaltaRen.DataAccess.DataAdapters;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    /// <summary>
    /// PerCall gives each WCF call its own instance; the class keeps no fields, so nothing is
    /// shared between calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class ProfileStateService : IProfileStateService
    {
        #region IProfileStateService Members
        
        public UpdateProfileStateResponse UpdateProfileState(UpdateProfileStateRequest request)
        {
            var response = new UpdateProfileStateResponse();
            try
            {
                // Here the null check is inside the try, so a missing request or change set comes
                // back as an error response rather than an exception.
                if (request == null || request.DataChangeSet == null) { throw new ArgumentNullException("request", "You must include a request with a dataset changeset"); }
                // With no pending changes nothing is written and the response reports success.
                if (request.DataChangeSet.HasChanges())
                {
                    // Tables are written in this order, tblProfile first; if one update throws,
                    // the later tables are not attempted in this call.
                    Tables.Update_tblProfile(request.DataChangeSet.tblProfile);
                    Tables.Update_tblProfileByUser(request.DataChangeSet.tblProfileByUser);
                    Tables.Update_tblProfileData(request.DataChangeSet.tblProfileData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "UpdateProfileState Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        public LoadProfileStateResponse LoadProfileState(LoadProfileStateRequest request)
        {
            var response = new LoadProfileStateResponse();
            try
            {
                if (request == null) { throw new ArgumentNullException("request"); }

                // Constraints stay off while the three tables fill one after another, so rows that
                // refer to a table not yet filled don't fail midway.
                var dsProfileState = new DSProfile {EnforceConstraints = false};
                new usp_SelecttblProfile {
                    PIn_Uid = request.ProfileUid
                }.FillDataSet(dsProfileState, dsProfileState.tblProfile.TableName);

                // Unlike the other two queries, this one is narrowed to the requesting user as
                // well as the profile.
                new usp_SelecttblProfileByUser {
                    PIn_FKprofile = request.ProfileUid,
                    PIn_FKuser = request.UserId
                }.FillDataSet(dsProfileState, dsProfileState.tblProfileByUser.TableName);

                new proc_GetProfileDataForProfile {
                    PIn_FKProfile = request.ProfileUid
                }.FillDataSet(dsProfileState, dsProfileState.tblProfileData.TableName);

                // Re-enabling checks the whole set at once and throws ConstraintException if the
                // combined rows break a key or relation; the catch turns that into an error
                // response.
                dsProfileState.EnforceConstraints = true;
                response.ProfileStateData = dsProfileState;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "LoadProfileState Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        public GetProfilesForUserResponse GetProfilesForUser(GetProfilesForUserRequest request)
        {
            var response = new GetProfilesForUserResponse();
            try
            {
                if (request == null) { throw new ArgumentNullException("request"); }
                // Only tblProfile is filled, so the other tables of the returned DSProfile stay
                // empty.
                var dsProfileState = new DSProfile {EnforceConstraints = false};
                new proc_GetProfilesForUser {
                    PIn_appname = request.ApplicationName,
                    PIn_useruid = request.UserId
                }.FillDataSet(dsProfileState, dsProfileState.tblProfile.TableName);

                dsProfileState.EnforceConstraints = true;
                response.ProfileStateData = dsProfileState;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "GetProfilesForUser Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        public LoadCardDesignsResponse LoadCardDesigns(LoadCardDesignsRequest request)
        {
            var response = new LoadCardDesignsResponse();

            try
            {
                // The request is not read; the adapter's query alone decides which designs come
                // back.
                var ds = new DSMonitorCardDesign();
                var adapter = Tables.Get_tblProfile_CardDesignsAdapter(new SqlConnection(DataAccess.ConnectionUtilty.GetConnectionString()));
                adapter.Fill(ds, ds.tblMonitorCardDesigns.TableName);

                response.CardDesignData = ds;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "LoadCardDesigns Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        public SaveCardDesignsResponse SaveCardDesigns(SaveCardDesignsRequest request)
        {
            var response = new SaveCardDesignsResponse();

            try
            {
                var adapter = Tables.Get_tblProfile_CardDesignsAdapter(new SqlConnection(DataAccess.ConnectionUtilty.GetConnectionString()));
                // Update sends inserts, updates and deletes according to each row's RowState, so
                // the caller must send the DataSet with its changes still pending, not after
                // AcceptChanges.
                adapter.Update(request.CardDesignData, request.CardDesignData.tblMonitorCardDesigns.TableName);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SaveCardDesigns Failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        #endregion
    }
}
