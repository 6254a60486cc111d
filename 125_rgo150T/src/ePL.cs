/*
 * Fetches one Google+ person profile, flattens it into keys on item, and describes those keys. y
 * checks the userid and, for the literal id 'me', an authtoken. It appends the id to the base
 * address in ePB.O, calls n, and loads the reply into a new Jeu stored in base.y. It then walks
 * the fields under '/json/': plain fields are copied under their own names, and nested objects and
 * arrays are expanded into prefixed keys through item.Wt. A final item.WB call is labelled 'Get
 * person' plus the id. p returns the matching rsb:info markup listing the inputs and outputs.
 */
using System;

namespace rgo150T
{
	/// <summary>
	/// Implements TA on top of ePB, using ePB's base address O, the n request call, H, and the
	/// base.y field that y replaces on each call.
	/// </summary>
	class ePL : ePB, TA
	{
		/// <summary>
		/// item is both the source of the userid and authtoken inputs and the target of every Wt
		/// call and the closing WB call; it is also stored into the eTL-typed Y slot before the
		/// request.
		/// </summary>
		public void y(vs item)
		{
			// The Dn.HL call runs only when Dn.X() returns true; nothing later in the method
			// depends on its outcome.
			if (Dn.X())
			Dn.HL(item, null);

			((eTL)this).Y = item;

			// Build the url
			string url = ePB.O + "people/";
			string UserId = item.WR("userid");
			// When Dn.sI returns true for the id, the call stops with PlusPeopleGetException and
			// no request is made.
			if (Dn.sI(UserId))
			throw eLz.A("PlusPeopleGetException", "The UserId parameter must be specified.");

			url += Dn.sl(UserId);

			string authtoken = item.WR("authtoken");
			// Only the exact, case-sensitive id 'me' makes the token mandatory; for any other id
			// the authtoken value is still forwarded to n as it stands.
			if (UserId.Equals("me") && Dn.sI(authtoken))
			throw eLz.A("PlusPeopleGetException", "The OAuth authtoken must be specified if the user Id is 'me'.");

			string res = "";
			// If n throws vn, the handler either throws Ds built from res or hands the exception
			// to H; when H returns, parsing below continues with whatever res holds.
			try
			{
				res = n(eTz.U, null, authtoken, url);
			} catch (vn exparam)
			{
				if (!Dn.sI(res))
				throw new Ds(res);
				H(exparam);
			}
			// A fresh Jeu replaces base.y on every call, so nothing from an earlier lookup is
			// reused; both option strings are set before r receives the response.
			base.y = new Jeu();
			base.y.Y(true);
			base.y.G("CacheContent=true");
			base.y.G("ReturnRawString=false");
			base.y.r(res);

			base.y.D("/json/");
			// fieldCount is read once at the '/json/' level, while the nested loops below call
			// base.y.i() again after their own D call instead of reusing it.
			int fieldCount = base.y.i();
			for (int i = 0; i < fieldCount; i++)
			{
				string res1 = base.y.b(i);
				string resVal = base.y.K(i);

				// name and image are single objects: each child is written under the parent name
				// joined to the child name, so 'familyName' inside 'name' gives the key
				// 'namefamilyName'.
				if (res1.Equals("name") || res1.Equals("image"))
				{
					base.y.D("./" + res1);

					for (int j = 0; j < base.y.i(); j++)
					{ 
						string ext = base.y.b(j);
						string extVal = base.y.K(j);
						item.Wt(res1 + ext, resVal + extVal);
					}
					// Matches the D('./' + res1) above, so the next top-level field is read from
					// the same position as before the expansion.
					base.y.D("..");
				} else if (res1.Equals("emails") || res1.Equals("urls") || res1.Equals("organizations") || res1.Equals("placesLived"))
				{
					base.y.D("./" + res1);
					for (int entryIndex = 1; entryIndex <= base.y.i(); entryIndex++)
					{
						base.y.D("./[" + entryIndex + "]");

						for (int j = 0; j < base.y.i(); j++)
						{
							string ext = base.y.b(j);
							string extVal = base.y.K(j);
							item.Wt(res1 + ext + "#", resVal + extVal);
						}
						base.y.D("..");
					}
					base.y.D("..");
				} else if (res1.Equals("languagesSpoken"))
				{
					// languagesSpoken holds plain values, so only K is read, and every element is
					// written under the same key 'languagesspoken#'.
					base.y.D("./" + res1);
					for (int j = 0; j < base.y.i(); j++)
					{
						string extVal = base.y.K(j);
						item.Wt("languagesspoken#", extVal);
					}
					base.y.D("..");
				}
				else
				{
					// Any other top-level field, such as 'displayName' or 'etag', is copied under
					// its own name.
					item.Wt(res1, resVal);
				}

			}
			item.WB("Get person " + UserId, null);
		}

		/// <summary>
		/// Builds the description markup: the rsb:info opening tag, five shared eTz fragments, one
		/// input, and one output per flattened key. A trailing '#' marks keys filled from array
		/// entries.
		/// </summary>
		public string p()
		{
			AQ oD = new AQ();
			oD.uB("<rsb:info desc='Get a person&apos;s profile.'>");
			oD.uB(eTz.W);
			oD.uB(eTz.bho);
			oD.uB(eTz.M);
			oD.uB(eTz.bhq);
			oD.uB(eTz.bhr);

			// userid is the only input declared and carries required='true', matching the check in
			// y.
			oD.uB("<input name=userid                       desc='The ID of the person to get the profile for. The special value \"me\" can be used to indicate the authenticated user, then you should specify the OAuth authtoken.' required='true'/>");

			oD.uB("<output name=kind                        desc='The type of the resource. Value: \"plus#person\".'/>");

			oD.uB("<output name=id                          desc='The ID of this person.'/>");
			oD.uB("<output name=displayname                 desc='The name of this person, suitable for display.'/>");

			oD.uB("<output name=nameformatted               desc='The full name of this person, including middle names, suffixes, etc.'/>");
			oD.uB("<output name=namefamilyname              desc='The family name (last name) of this person.'/>");
			oD.uB("<output name=namegivenname               desc='The given name (first name) of this person.'/>");
			oD.uB("<output name=namemiddlename              desc='The middle name of this person.'/>");
			oD.uB("<output name=namehonorificprefix         desc='The honorific prefixes (such as \"Dr.\" or \"Mrs.\") for this person.'/>");
			oD.uB("<output name=namehonorificsuffix         desc='The honorific suffixes (such as \"Jr.\") for this person.'/>");

			oD.uB("<output name=nickname                    desc='The nickname of this person.'/>");
			oD.uB("<output name=birthday                    desc='The person&apos;s date of birth, represented as YYYY-MM-DD.'/>");
			oD.uB("<output name=gender                      desc='The person&apos;s gender. Possible values are:\"male\" - Male gender. \"female\" - Female gender. \"other\" - Other.'/>");
			oD.uB("<output name=currentlocation             desc='The current location for this person.'/>");
			oD.uB("<output name=url                         desc='The URL of this person&apos;s profile.'/>");
			oD.uB("<output name=imageurl                    desc='The URL of the person&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");
			oD.uB("<output name=hasapp                      desc='If \"true\", indicates that the person has installed the app that is making the request and has chosen to expose this install state to the caller. A value of \"false\" indicates that the install state cannot be determined (it is either not installed or the person has chosen to keep this information private).'/>");

			oD.uB("<output name=aboutme                     desc='A short biography for this person.'/>");
			oD.uB("<output name=relationshipstatus          desc='The person&apos;s relationship status.'/>");

			oD.uB("<output name=urlsvalue#                  desc='The URL value.'/>");
			oD.uB("<output name=urlstype#                   desc='The type of URL.'/>");
			oD.uB("<output name=urlsprimary#                desc='If \"true\", this URL is the person&apos;s primary URL.'/>");

			oD.uB("<output name=organizationsname#          desc='The name of the organization.'/>");
			oD.uB("<output name=organizationsdepartment#    desc='The department within the organization.'/>");
			oD.uB("<output name=organizationstitle#         desc='The person&apos;s job title or role within the organization.'/>");
			oD.uB("<output name=organizationstype#          desc='The type of organization.'/>");
			oD.uB("<output name=organizationsstartdate#     desc='The date the person joined this organization.'/>");
			oD.uB("<output name=organizationsenddate#       desc='The date the person left this organization.'/>");
			oD.uB("<output name=organizationslocation#      desc='The location of this organization.'/>");
			oD.uB("<output name=organizationsdescription#   desc='A short description of the person&apos;s role in this organization.'/>");
			oD.uB("<output name=organizationsprimary#       desc='If \"true\", indicates this organization is the person&apos;s primary one (typically interpreted as current one).'/>");

			oD.uB("<output name=placeslivedvalue#           desc='A place where this person has lived. For example: \"Seattle, WA\", \"Near Toronto\".'/>");
			oD.uB("<output name=placeslivedprimary#         desc='If \"true\", this place of residence is this person&apos;s primary residence.'/>");

			oD.uB("<output name=tagline                     desc='The brief description (tagline) of this person.'/>");

			oD.uB("<output name=emailsvalue#                desc='The email address.'/>");
			oD.uB("<output name=emailstype#                 desc='The type of address.'/>");
			oD.uB("<output name=emailsprimary#              desc='If \"true\", indicates this email address is the person&apos;s primary one.'/>");

			oD.uB("<output name=objecttype                  desc='Type of person within Google+. '/>");

			oD.uB("<output name=etag                        desc='ETag of this response for caching purposes.'/>");
			oD.uB("</rsb:info>");
			return oD.ToString();
		}

		internal static char[] h;
	}
}
