/*
 * Lists, reads, saves and deletes a user's named application profiles through a remote
 * profile-state service that exchanges DSProfile datasets. On read, the matching profile's
 * key/value rows become a dictionary, and values from Settings.Default overlay certain keys before
 * the dictionary is attached to the model under "data". On save, a background task loads the
 * user's profiles and adds a profile row plus a user link if no match exists. It then merges in
 * the stored data, applies the incoming keys except the settings-backed ones, and sends the
 * dataset back through WriteToStore. Deletes follow the same load, change and write path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Models.EntityFramework;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Services
{
    [SuppressMessage(
        "csharpsquid",
        "S103:Lines should not be too long",
        Justification = "Can't easily shorten these lines of code"
    )]
    public class ApplicationProfileService : IApplicationProfileService
    {
        public IEnumerable<ApplicationProfileModel> GetApplicationProfilesByUser(Guid userId, string appname)
        {
            // Each profile row becomes a model, and a null site foreign key maps to Guid.Empty.
            // ToList materializes the result so the service call runs once, here, rather than on
            // each enumeration.
            return GetProfilesForApplicationAndUser(userId, appname)
                .tblProfile.AsEnumerable()
                .Select(row => new ApplicationProfileModel
                {
                    Id = row.Uid,
                    Name = row.Name,
                    Application = row.Application,
                    Site = row.IsFKSiteNull()
                        ? Guid.Empty
                        : row.FKSite,
                })
                .ToList();
        }

        /// <summary>
        /// Returns null when no profile matches; otherwise the model carries the profile's stored
        /// data merged with the settings-backed values.
        /// </summary>
        public ApplicationProfileModel GetApplicationProfileByUser(Guid userId, string appname, string profileNameOrId)
        {
            // Find the profile by Id or by Name
            var applicationProfile = GetApplicationProfilesByUser(userId, appname)
                .FirstOrDefault(p =>
                {
                    Guid parsedGuid;
                    // A value that parses as a GUID is compared only against Id, and any other
                    // value is compared against Name ignoring case. A profile named with a
                    // GUID-shaped string can therefore only be found by its Id.
                    return Guid.TryParse(profileNameOrId, out parsedGuid)
                        ? p.Id == parsedGuid
                        : p.Name.Equals(profileNameOrId, StringComparison.InvariantCultureIgnoreCase);
                });

            if (applicationProfile == null) return null;

            // Read the profile's data from the store
            var data = GetProfileDataForApplicationAndUser(userId, applicationProfile.Id)
                .tblProfileData.ToDictionary(x => x.ProfileKey, x => x.ProfileValue);
            // Include some special properties that are stored in Settings.Default
            data = AddWebIgniteData(data);

            // AddOrUpdateApplicationProfile reads the same "data" key back, so both methods must
            // keep this name in step.
            applicationProfile.AddEmbeddedResource("data", data);
            return applicationProfile;
        }

        public Task AddOrUpdateApplicationProfile(Guid userId, ApplicationProfileModel value)
        {
            return Task.Factory
                .StartNew(() =>
                          {
                              // Runs inside the task, so service errors surface on the returned
                              // task rather than at the call.
                              var dsProfile = GetProfilesForApplicationAndUser(userId, value.Application);

                              // Add or get the profile
                              var profile = dsProfile.tblProfile.AsEnumerable()
                                  .FirstOrDefault(row => row.Uid == value.Id
                                                         || row.Name == value.Name);
                              // Decides below whether stored data rows must be merged in before
                              // updating keys.
                              var isExistingProfile = profile != null;

                              if (!isExistingProfile)
                              {
                                  profile = dsProfile.tblProfile.NewtblProfileRow();
                                  // A caller that leaves Id empty gets a fresh GUID, so the new
                                  // row always has a non-empty key.
                                  profile.Uid = value.Id != Guid.Empty
                                      ? value.Id
                                      : Guid.NewGuid();
                                  profile.Name = value.Name;
                                  profile.Application = value.Application;
                                  profile.IsShared = false;
                                  profile.IsReadOnly = false;
                                  dsProfile.tblProfile.Rows.Add(profile);

                                  // IsShared was just set to false, so every new profile gets a
                                  // tblProfileByUser row linking it to userId.
                                  if (profile.IsShared == false)
                                  {
                                      var byuser = dsProfile.tblProfileByUser.NewtblProfileByUserRow();
                                      byuser.FKprofile = profile.Uid;
                                      byuser.FKuser = userId;
                                      dsProfile.tblProfileByUser.Rows.Add(byuser);
                                  }
                              }

                              // Add or update all the profile data
                              var profileData = value.GetEmbeddedResource<IDictionary<string, string>>("data");
                              // With no data entries, no rows change here, but the store write
                              // below still runs, so a new profile is still persisted.
                              if (profileData.Any())
                              {
                                  var profileId = profile.Uid;

                                  //If we are using an existing profile then merge in the user's profile data to make updates easier
                                  if (isExistingProfile)
                                  {
                                      //Need the user's copy of the appropriate data, especially if we are updating the same
                                      //application with the same username and operating on the same profile
                                      var dssProfile = GetProfileDataForApplicationAndUser(userId, profileId);
                                      // Without these rows, FindByFKProfileProfileKey would not
                                      // see keys already stored for this profile, and every key
                                      // would be treated as new.
                                      dsProfile.tblProfileData.Merge(dssProfile.tblProfileData);
                                  }

                                  foreach (KeyValuePair<string, string> kv in profileData)
                                  {
                                      // These keys are supplied from Settings.Default by
                                      // AddWebIgniteData on read, so they are skipped here.
                                      // Otherwise a model that was read and saved back would copy
                                      // them into the profile data.
                                      if (kv.Key.ToLower()
                                          .StartsWith("webignite") == false && !kv.Key.ToLower().StartsWith("emailclient") && !kv.Key.Equals("TreatADUsersAndGroupsLikeADContactsForOutboundInteractions", StringComparison.OrdinalIgnoreCase))
                                      {
                                          var existing = dsProfile.tblProfileData.FindByFKProfileProfileKey(profileId, kv.Key);
                                          // A new key is added as it is, unless its value is
                                          // "{delete}". The marker only removes rows that already
                                          // exist.
                                          if (existing == null && !"{delete}".Equals(kv.Value, StringComparison.InvariantCultureIgnoreCase))
                                          {
                                              existing = dsProfile.tblProfileData.NewtblProfileDataRow();
                                              existing.FKProfile = profileId;
                                              existing.ProfileKey = kv.Key;
                                              existing.ProfileValue = kv.Value;
                                              dsProfile.tblProfileData.AddtblProfileDataRow(existing);
                                          }
                                          else
                                          {
                                              // existing row
                                              // delete or update
                                              if (kv.Value.ToLower()
                                                  .Equals("{delete}", StringComparison.InvariantCultureIgnoreCase))
                                              {
                                                  // existing is null when an absent key carries
                                                  // "{delete}", so the null-conditional call makes
                                                  // that case a no-op.
                                                  existing?.Delete();
                                              }
                                              else
                                              {
                                                  // existing is non-null here: a null row with any
                                                  // value other than "{delete}" took the add branch
                                                  // above.
                                                  existing.ProfileValue = kv.Value;
                                              }
                                          }
                                      }
                                  }
                              }

                              WriteToStore(dsProfile);
                          })
                .TraceErrors();
        }

        public Task DeleteApplicationProfile(Guid userId, string appname, string profileNameOrId)
        {
            return Task
                .Factory
                .StartNew(() =>
                {
                    var dsProfile = GetProfilesForApplicationAndUser(userId, appname);

                    // Find the requested profile
                    var deleteNode = dsProfile.tblProfile.AsEnumerable().Where(row =>
                    {
                        Guid parsedGuid;
                        return Guid.TryParse(profileNameOrId, out parsedGuid)
                            ? row.Uid == parsedGuid
                            : row.Name.Equals(profileNameOrId, StringComparison.InvariantCultureIgnoreCase);
                    }).FirstOrDefault();

                    // Delete it if it exists
                    if (deleteNode != null)
                    {
                        // Delete only marks the row. Nothing reaches the store until WriteToStore
                        // sends it, and nothing is written when no profile matches.
                        deleteNode.Delete();
                        WriteToStore(dsProfile);
                    }
                });
        }

        /// <summary>
        /// Mutates and returns the same dictionary. Values are lowercased, so a boolean setting
        /// that is True is stored as "true". The key test matches the one in
        /// AddOrUpdateApplicationProfile.
        /// </summary>
        private Dictionary<string, string> AddWebIgniteData(Dictionary<string, string> model)
        {
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                var name = property.Name;
                if (name.ToLower()
                        .StartsWith("webignite") || name.ToLower()
                        .StartsWith("emailclient") || name.Equals(
                        "TreatADUsersAndGroupsLikeADContactsForOutboundInteractions",
                      StringComparison.OrdinalIgnoreCase))
                {
                    var value = Settings.Default[name].ToString().ToLower();
                    if (model.ContainsKey(name))
                    {
                        // Settings win over any stored value with the same key.
                        model[name] = value;
                    }
                    else
                    {
                        model.Add(name, value);
                    }
                }
            }

            return model;
        }

        private static DSProfile GetProfilesForApplicationAndUser(Guid userId, string appname)
        {
            var request = new GetProfilesForUserRequest{ UserId = userId, ApplicationName = appname };
            // The returned dataset holds the user's profile rows and user links for the
            // application; errors in the response surface through CheckErrorsAndThrow before it is
            // used.
            var response = ServiceFactory.Configuration.CreateProfileStateService().GetProfilesForUser(request);
            response.CheckErrorsAndThrow();

            return response.ProfileStateData;
        }

        private static DSProfile GetProfileDataForApplicationAndUser(Guid userId, Guid profileId)
        {
            var request = new LoadProfileStateRequest { UserId = userId, ProfileUid = profileId };
            // Loads the tblProfileData rows for one profile as seen by this user.
            var response = ServiceFactory.Configuration.CreateProfileStateService().LoadProfileState(request);
            response.CheckErrorsAndThrow();

            return response.ProfileStateData;
        }

        private static void WriteToStore(DataSet dsProfile)
        {
            var request = new UpdateProfileStateRequest();
            var changeset = new DSProfile();
            // Merge copies the rows with their current row states into a fresh DSProfile, so
            // added, modified and deleted rows are sent as the change set.
            changeset.Merge(dsProfile);
            request.DataChangeSet = changeset;
            var response = ServiceFactory.Configuration.CreateProfileStateService().UpdateProfileState(request);
            if (response.HasErrors)
            {
                response.CheckErrorsAndThrow();
            }
            else
            {
                // AcceptChanges runs only after a successful update. On error, the rows keep their
                // pending states, so the same changes would be sent again on a later write.
                dsProfile.AcceptChanges();
            }
        }
    }
}
