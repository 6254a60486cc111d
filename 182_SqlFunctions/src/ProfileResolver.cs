/*
 * Looks up an Analytics profile id by matching a text against each profile's website URL.
 * ResolveProfileId switches the parameters' "service" to "management", runs a ProfilesQuery
 * through request.a with this resolver, and then restores the previous service value. AddProfile
 * appends items to the profiles list that the lookup then reads, and the list is cleared after a
 * successful lookup.
 */
using System.Data.RSSBus;

namespace SqlFunctions {
  internal class ProfileResolver : IReportHandler {
    private ObjectList profiles = new ObjectList();
    public ProfileResolver() {
    }

    public string ResolveProfileId(CommandRequest request, ColumnInfo2 parameters, string profile) {
      string profileId = "";
      string service = parameters.lZ("service");
      parameters.Jd("service", "management");

      int i;
      DataItem item;
      string websiteUrl;

      request.a(new ProfilesQuery(), parameters, this);
      parameters.Jd("service", service);

      if (profiles.ItemCount() > 0) {
        if (!CoreHelpers.IsNullOrEmpty(profile)) {
          for (i = 0; i < profiles.ItemCount(); i++) {
            item = (DataItem)profiles.GetItem(i);
            websiteUrl = (item.CountAttributeValues("websiteurl") > 0) ? item.GetAttribute("websiteurl") : "";
            if (WildcardMatcher2.IsMatch(websiteUrl, "*" + profile + "*")) {
              profileId = item.GetAttribute("id");
              break;
            }
          }
        }
        else profileId = ((DataItem)profiles.GetItem(0)).GetAttribute("id");
      }
      else {
        if (CoreHelpers.IsNullOrEmpty(profile)) 
          throw new ScriptException("Google Analytics Error", "No profiles found.");
        else 
          throw ErrorMessages.CreateException("Google Analytics Error", "No profiles found for specified profile '{0}'", profile);
      }

      profiles.Clear();
      string result = profileId;
      return result;
    }

    public void AddProfile(ColumnInfo2 item) {
      DataItem profileItem = ((RsbItemAdapter)item).GetItem();
      profiles.Add(profileItem);
    }
  }
}
