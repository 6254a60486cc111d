/*
 * Resolves a profile id. X switches the request's "service" to "management", runs DjK with this as
 * receiver so each record reaches Sr and is buffered in _profiles, then restores the original
 * service. With a profile text, the first entry whose websiteurl matches "*profile*" through bm.v
 * wins, and no match returns "". Without a profile text, the first entry's id is used, and an
 * empty buffer throws.
 */
using dao160V;

namespace dao160V
{
    internal class DjU : sn
    {
        private DyK _profiles = new DyK();

        public DjU()
        {
        }

        public string X(DUG context, DXK request, string profile)
        {
            string profileId = "";
            string service = request.MQ("service");
            request.nu("service", "management");
            context.xY(new DjK(), request, this);
            request.nu("service", service);
            if (_profiles.j() > 0)
            {
                if (!bv.At(profile))
                {
                    for (int i = 0; i < _profiles.j(); i++)
                    {
                        DUm entry = (DUm)_profiles.T(i);
                        string websiteUrl = ((entry.F("websiteurl") > 0) ? entry.j("websiteurl") : "");
                        if (bm.v(websiteUrl, "*" + profile + "*"))
                        {
                            profileId = entry.j("id");
                            break;
                        }
                    }
                }
                else
                {
                    profileId = ((DUm)_profiles.T(0)).j("id");
                }
            }
            else
            {
                if (bv.At(profile))
                {
                    throw new by("Google Analytics Error", "No profiles found.");
                }
                throw DjR.T("Google Analytics Error", "No profiles found for specified profile '{0}'", profile);
            }
            // The buffer is emptied after a successful lookup so the next call starts fresh.
            _profiles.Clear();
            return profileId;
        }

        public void Sr(DXK record)
        {
            DUm item = ((DXe)(object)record).T();
            _profiles.Add(item);
        }
    }
}
