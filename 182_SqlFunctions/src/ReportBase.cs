/*
 * Base for report operations. Initialize stores the request in context and builds the connection
 * parameters from it, and ResolveProfile turns the configured profile into a profile id.
 * Initialize must run before ResolveProfile, which reaches the language service through context.
 */
using System.Data.RSSBus;

namespace SqlFunctions {
  internal class ReportBase {
    protected internal ObjectList profileList = new ObjectList();
    protected internal CommandRequest context = null;
    protected internal ColumnInfo2 connection = null;

    public ReportBase() {
    }

    protected internal void Initialize(CommandRequest request) {
      context = request;
      // connection comes from request.Jd(), has request.JJ() merged into it, and is then given the
      // mapped credentials by ConnectionParameters.
      connection = request.Jd();

      CoreHelpers.MergeSettings(request.JJ(), connection, false);
      ConnectionParameters.ApplyConnectionParameters(request, connection);
    }
    protected internal string ResolveProfile(CommandRequest request, ColumnInfo2 parameters) {
      QueryServiceContext service = (QueryServiceContext)context.lH("language.service");
      ColumnInfo2 settings = service.ll("_connection");
      string profile = settings.lZ("profile");
      if (CoreHelpers.IsNullOrEmpty(profile)) profile = settings.lZ("_profile");

      // A numeric profile such as "12345" is used as it is. Text such as "example.com" fails
      // int.Parse, leaves profileId at -1 and is matched against website URLs. An empty value
      // takes the first profile found.
      if (!CoreHelpers.IsNullOrEmpty(profile)) {
        int profileId = -1;
        try {
          profileId = int.Parse(profile);
        }
        catch (System.Exception) { }

        if (profileId == -1) {
          ProfileResolver resolver = new ProfileResolver();
          profile = resolver.ResolveProfileId(request, parameters, profile);
        }
      }
      else {
        ProfileResolver resolver = new ProfileResolver();
        profile = resolver.ResolveProfileId(request, parameters, null);
      }

      // The result is passed to settings.Jd under "_profile", the same key read above as the
      // fallback when "profile" is empty.
      settings.Jd("_profile", profile);

      string result = profile;
      return result;
    }
  }
}
