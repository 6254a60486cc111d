/*
 * Reads, saves and deletes a user's named settings profiles for an application through the
 * profile-state service. Each public method fetches the user's profile data set first; updates and
 * deletes change rows in that data set and then send it through WriteToStore. A returned profile
 * carries its key/value data as an embedded "data" resource, with local settings whose names start
 * with "webignite" or "emailclient" laid over it. Those keys are skipped when a profile is saved.
 * Keys whose value is "{delete}" have their stored row removed.
 */
using Elderix.DralelioConfig.Models;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elderix.DralelioConfig.Services
{
    /// <summary>
    /// Application Profile serice
    /// </summary>
    public class ApplicationProfileService : IApplicationProfileService
    {
        /// <summary>
        /// Get's all of the user profiles for a specific application
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="appname"></param>
        /// <returns></returns>
        public IEnumerable<ApplicationProfileModel> GetApplicationProfilesByUser(Guid userId, string appname)
        {
            // Maps each tblProfile row to a model and materialises the list, so nothing is read
            // from the data set after the method returns.
            return GetProfilesForApplicationAndUser(userId, appname)
                .tblProfile.AsEnumerable()
                .Select((row) => new ApplicationProfileModel
                {
                    Id = row.Uid,
                    Name = row.Name,
                    Application = row.Application
                }).ToList();
        }

        /// <summary>
        /// Gets an application profile for a specific user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="appname"></param>
        /// <param name="profileNameOrId"></param>
        /// <returns></returns>
        public ApplicationProfileModel GetApplicationProfileByUser(Guid userId, string appname, string profileNameOrId)
        { 
            // The string is matched by Id when it parses as a Guid and by name otherwise, ignoring
            // case. So a profile whose name is itself a GUID can only be found by its Id. The
            // first match wins.
            var profile = GetApplicationProfilesByUser(userId, appname).FirstOrDefault(p => 
            {
                Guid _id;
                return Guid.TryParse(profileNameOrId, out _id)
                ? p.Id == _id 
                : p.Name.Equals(profileNameOrId, StringComparison.InvariantCultureIgnoreCase);
            });
            // When nothing matches, null is returned and no profile data is loaded.
            if (profile != null)
            {
                // Loads the stored key/value rows of the matched profile. ToDictionary throws if
                // two rows share a ProfileKey.
                var profileData = GetProfileDataForApplicationAndUser(userId, profile.Id)
                .tblProfileData.ToDictionary(x => x.ProfileKey, x => x.ProfileValue);
                // Local settings are laid over the stored values here, so a caller never sees
                // stored values for those keys.
                profileData = AddWebIgniteData(profileData);
                //embed the profile data
                profile.AddEmbeddedResource("data", profileData);
            }
            return profile;
        }

        /// <summary>
        /// Mutates and returns the same dictionary. Settings whose names start with "webignite" or
        /// "emailclient", in any case, are copied in with their values lowercased. For example, a
        /// setting WebIgniteHost with value ABC ends up as WebIgniteHost = abc. The ContainsKey
        /// check uses the dictionary's own comparer, which is case-sensitive for the one built
        /// above. So a stored key "webignitehost" stays next to the added "WebIgniteHost".
        /// </summary>
        private Dictionary<string,string> AddWebIgniteData(Dictionary<string, string> model)
        {
            foreach (var property in Properties.Settings.Default.Properties)
            {
                var keyName = ((System.Configuration.SettingsProperty)property).Name;
                if(keyName.ToLower().StartsWith("webignite") || keyName.ToLower().StartsWith("emailclient"))
                {
                    var value = Properties.Settings.Default[keyName].ToString().ToLower();
                    if (model.ContainsKey(keyName))
                    {
                        model[keyName] = value;
                    }
                    else
                    {
                        model.Add(keyName, value);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Add or update a profile for user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Task AddOrUpdateApplicationProfile(Guid userId, ApplicationProfileModel value)
        {
            // The whole load, merge and write runs on a background task, so the caller must
            // observe the returned Task to know it finished.
            return TaskParallelLibraryUtils.TraceErrors(Task.Factory.StartNew(() =>
            {
                var dsProfile = GetProfilesForApplicationAndUser(userId, value.Application);
                // An existing profile is found by Uid or by exact, case-sensitive Name. This
                // differs from the case-insensitive lookup used by the get and delete methods.
                var profileRow = dsProfile.tblProfile.AsEnumerable()
                                        .FirstOrDefault((row) => row.Uid == value.Id || row.Name == value.Name);
                var isNew = (profileRow == null);
                if (isNew)
                {
                    profileRow = dsProfile.tblProfile.NewtblProfileRow();
                    // An empty Id gets a fresh Guid, so new profiles always have a usable key.
                    profileRow.Uid = value.Id != Guid.Empty ? value.Id : Guid.NewGuid();
                    profileRow.Name = value.Name;
                    profileRow.Application = value.Application;
                    profileRow.IsShared = false;
                    profileRow.IsReadOnly = false;
                    dsProfile.tblProfile.Rows.Add(profileRow);

                    // IsShared was just set to false, so every new profile gets a row linking it
                    // to this user.
                    if (!profileRow.IsShared)
                    {
                        var profileUserRow = dsProfile.tblProfileByUser.NewtblProfileByUserRow();
                        profileUserRow.FKprofile = profileRow.Uid;
                        profileUserRow.FKuser = userId;
                        dsProfile.tblProfileByUser.Rows.Add(profileUserRow);
                    }
                }

                // With an empty data dictionary, only the new profile and link rows, if any, are
                // written.
                var model = value.GetEmbeddedResource<IDictionary<string, string>>("data");
                if (model.Any())
                {
                    //merge changes
                    var profileId = profileRow.Uid;
                    if(!isNew)
                    {
                        // Stored rows of an existing profile are merged in first. This lets
                        // FindByFKProfileProfileKey update them instead of adding duplicate keys.
                        // A new profile has no stored rows, so this load is skipped.
                        var profileDataSet = GetProfileDataForApplicationAndUser(userId, profileId);
                        dsProfile.tblProfileData.Merge(profileDataSet.tblProfileData);
                    }

                    foreach (var myset in model)
                    {
                        // Webignite and emailclient keys are skipped so the values added from
                        // local settings are never saved. Both use StartsWith, as
                        // AddWebIgniteData does.
                        if(myset.Key.ToLower().StartsWith("webignite") || myset.Key.ToLower().StartsWith("emailclient")){
                            continue;
                        }
                        //we want to update existing properties as properties could be in cache
                        var profileDataRow = dsProfile.tblProfileData.FindByFKProfileProfileKey(profileId, myset.Key);
                        // "{delete}", in any case, is a sentinel. It removes an existing key and
                        // is ignored for a missing one. Any other value inserts a missing key or
                        // updates an existing one. For example, {"theme":"dark","font":"{DELETE}"}
                        // writes theme and deletes the font row.
                        if (profileDataRow == null && !"{delete}".Equals(myset.Value, StringComparison.InvariantCultureIgnoreCase))
                        {
                            profileDataRow = dsProfile.tblProfileData.NewtblProfileDataRow();
                            profileDataRow.FKProfile = profileId;
                            profileDataRow.ProfileKey = myset.Key;
                            profileDataRow.ProfileValue = myset.Value;
                            dsProfile.tblProfileData.AddtblProfileDataRow(profileDataRow);
                        }
                        else if (myset.Value.ToLower().Equals("{delete}", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (profileDataRow != null)
                            {
                                profileDataRow.Delete();
                            }
                        }
                        else
                        {
                            // Reached only when a row was found, because a missing row with a
                            // non-delete value took the first branch.
                            profileDataRow.ProfileValue = myset.Value;
                        }
                    }
                }
                //save
                WriteToStore(dsProfile);
            }));
        }

        /// <summary>
        /// Deletes an application profile for specific user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="appname"></param>
        /// <param name="profileNameOrId"></param>
        /// <returns></returns>
        public Task DeleteApplicationProfile(Guid userId, string appname, string profileNameOrId)
        {
            return Task.Factory.StartNew(() =>
            {
                var dsProfile = GetProfilesForApplicationAndUser(userId, appname);
                // Uses the same Guid-or-name rule as GetApplicationProfileByUser. When nothing
                // matches, no write is sent and the task just completes.
                var profileRow = dsProfile.tblProfile.AsEnumerable().Where((row) => {
                    Guid _id;
                    return Guid.TryParse(profileNameOrId, out _id)
                                        ? row.Uid == _id
                                        : row.Name.Equals(profileNameOrId, StringComparison.InvariantCultureIgnoreCase);
                }).FirstOrDefault();
                if (profileRow != null)
                {
                    // Delete only marks the row. WriteToStore sends the deletion and then commits
                    // it locally.
                    profileRow.Delete();
                    WriteToStore(dsProfile);
                }
                return;
            });
        }

        /// <summary>
        /// Each call creates a new profile-state service client from ServiceFactory and returns the
        /// response's data set.
        /// </summary>
        private static DSProfile GetProfilesForApplicationAndUser(Guid userId, string appname)
        {
            var request = new GetProfilesForUserRequest { UserId = userId, ApplicationName = appname };
            var response = ServiceFactory.Configuration.CreateProfileStateService().GetProfilesForUser(request);
            response.CheckErrorsAndThrow();
            return response.ProfileStateData;
        }

        private static DSProfile GetProfileDataForApplicationAndUser(Guid userId, Guid profileId)
        {
            var request = new LoadProfileStateRequest { UserId = userId, ProfileUid = profileId };
            var response = ServiceFactory.Configuration.CreateProfileStateService().LoadProfileState(request);
            response.CheckErrorsAndThrow();
            return response.ProfileStateData;
        }

        /// <summary>
        /// A copy made with Merge carries each row's added, modified or deleted state into the
        /// request. The original keeps its pending changes until the service reports success.
        /// </summary>
        private static void WriteToStore(DSProfile dsProfile)
        {
            var request = new UpdateProfileStateRequest();
            var dataChangeSet = new DSProfile();
            dataChangeSet.Merge(dsProfile);
            request.DataChangeSet = dataChangeSet;
            var response = ServiceFactory.Configuration.CreateProfileStateService().UpdateProfileState(request);
            if (response.HasErrors == false)
            {
                // AcceptChanges runs only after success. It drops the deleted rows and marks the
                // rest unchanged, so a failed write leaves the pending edits in place.
                dsProfile.AcceptChanges();
            }
            else
            {
                response.CheckErrorsAndThrow();
            }
        }
    }
}
