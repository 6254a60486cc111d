/*
 * Runs a Google+ public activity search and flattens each returned activity into prefixed keys on
 * item, and also describes the operation. y builds the query string from query plus any of
 * language, maxresults, orderby and pagetoken, calls n without a token, and loads the reply into a
 * new Jeu held in base.y. It reads nextPageToken once, then visits each element of '/json/items'
 * from '[1]' upward. Within each element it expands the actor, object, provider and access
 * sub-objects into concatenated keys and copies other fields directly. Each activity gets the
 * shared nextpagetoken value and an item.WB call labelled 'Activity' plus its index. p returns the
 * matching rsb:info markup.
 */
using System;

namespace rgo150T
{
	/// <summary>
	/// Search operation built on ePB, sharing its address O, the n and o calls, and the base.y
	/// field with the other ePB-derived classes here.
	/// </summary>
	class ePT : ePB, TA
	{
		/// <summary>
		/// Unlike the person and comment lookups, the request is not wrapped in try/catch, so any
		/// exception from n leaves y before base.y is replaced.
		/// </summary>
		public void y(vs item)
		{
			if (Dn.X())
			Dn.HL(item, null);

			((eTL)this).Y = item;

			// Build the url
			string url = ePB.O + "activities";
			// query is appended without a check, so the address always carries '?query='. Every
			// later parameter is added with '&' only when Dn.sI returns false for its value.
			url += "?query=" + Dn.sl(item.WR("query"));
			string language = item.WR("language");
			if (!Dn.sI(language))
			url += "&language=" + Dn.sl(language);
			string maxResults = item.WR("maxresults");
			if (!Dn.sI(maxResults))
			url += "&maxResults=" + Dn.sl(maxResults);
			string orderBy = item.WR("orderby");
			if (!Dn.sI(orderBy))
			url += "&orderBy=" + Dn.sl(orderBy.ToLower());
			string pageToken = item.WR("pagetoken");
			if (!Dn.sI(pageToken))
			url += "&pageToken=" + Dn.sl(pageToken);

			// The slot that carries authtoken in the person lookup is null here, so searches send
			// no token.
			string response = n(eTz.U, null, null, url);

			base.y = new Jeu();
			base.y.Y(true);
			base.y.G("CacheContent=true");
			base.y.G("ReturnRawString=false");
			base.y.r(response);

			// The page token is read through o before moving to '/json/items', and this one value
			// is later written into every activity.
			string resultsetNextPageToken = o("/json/nextPageToken/");

			base.y.D("/json/items");
			// itemCount is fixed before the loop, and elements are addressed one-based, so three
			// items give the paths '[1]', '[2]' and '[3]'.
			int itemCount = base.y.i();
			for (int itemIndex = 1; itemIndex <= itemCount; itemIndex++)
			{
				base.y.D("./[" + itemIndex + "]");
				for (int fieldIndex = 0; fieldIndex < base.y.i(); fieldIndex++)
				{
					string resultKey = base.y.b(fieldIndex);
					string resultValue = base.y.K(fieldIndex);
					// Only these four fields are expanded. Their children are written with the
					// parent name as a prefix, so 'id' inside 'actor' becomes 'actorid'.
					if ((resultKey.Equals("actor") ||
						resultKey.Equals("object") ||
						resultKey.Equals("provider") ||
						resultKey.Equals("access"))
					)
					{
						base.y.D("./" + resultKey);

						for (int subIndex = 0; subIndex < base.y.i(); subIndex++)
						{
							string subKey = base.y.b(subIndex);
							string subValue = base.y.K(subIndex);

							// An 'items' child is an array of objects: with access holding two
							// entries, each entry's 'type' is written as 'accessitemstype#', once
							// per entry.
							if (subKey.Equals("items"))
							{
								base.y.D("./" + subKey);
								for (int entryIndex = 1; entryIndex <= base.y.i(); entryIndex++)
								{
									base.y.D("./[" + entryIndex + "]");
									for (int entryField = 0; entryField < base.y.i(); entryField++)
									{
										string itemsKey = base.y.b(entryField);
										string itemsValue = base.y.K(entryField);

										item.Wt(resultKey + subKey + itemsKey + "#", itemsValue);
									}
									base.y.D("..");
								}
								base.y.D("..");
							} 
							else if (subKey.Equals("name") ||
								subKey.Equals("image") ||
								subKey.Equals("actor") ||
								subKey.Equals("replies") ||
								subKey.Equals("plusoners") ||
								subKey.Equals("resharers")
							)
							{
								base.y.D("./" + subKey);
								for (int nameIndex = 0; nameIndex < base.y.i(); nameIndex++)
								{
									string name = base.y.b(nameIndex);
									string val = base.y.K(nameIndex);
									// Only an 'image' at this depth is expanded further:
									// object.actor.image.url is traced through resultKey 'object',
									// subKey 'actor', name 'image' and imageName 'url', giving the
									// key 'objectactorimageurl'.
									if (name.Equals("image"))
									{
										base.y.D("./" + name);
										for (int imageIndex = 0; imageIndex < base.y.i(); imageIndex++)
										{
											string imageName = base.y.b(imageIndex);
											string imageValue = base.y.K(imageIndex);
											item.Wt(resultKey + subKey + name + imageName, imageValue);
										}
										base.y.D("..");

									} else
									{
										item.Wt(resultKey + subKey + name, val);
									}
								}
								base.y.D("..");
							} 
							else if (subKey.Equals("attachments"))
							{
								base.y.D("./" + subKey);
								for (int attachmentIndex = 1; attachmentIndex <= base.y.i(); attachmentIndex++)
								{
									base.y.D("./[" + attachmentIndex + "]");
									for (int attachmentField = 0; attachmentField < base.y.i(); attachmentField++)
									{
										string name = base.y.b(attachmentField);
										string val = base.y.K(attachmentField);
										if (name.Equals("image") || name.Equals("fullImage") || name.Equals("embed"))
										{
											base.y.D("./" + name);
											for (int imageIndex = 0; imageIndex < base.y.i(); imageIndex++)
											{
												string imageName = base.y.b(imageIndex);
												string imageValue = base.y.K(imageIndex);
												item.Wt(resultKey + subKey + name + imageName + "#", imageValue);
											}
											base.y.D("..");

										} else
										{
											item.Wt(resultKey + subKey + name + "#", val);
										}
									}
									base.y.D("..");
								}
								base.y.D("..");
							}
							else
							{
								// Other children, such as 'content' under object, are written as
								// parent plus child, giving 'objectcontent'.
								item.Wt(resultKey + subKey, subValue);
							}
						}
						// Matches the D('./' + resultKey) above; every D into a child is paired
						// with one D('..') so the loop's next b and K calls read the activity's
						// own fields.
						base.y.D("..");
					} else
					{
						// Plain activity fields such as 'title' or 'verb' keep their own names.
						item.Wt(resultKey, resultValue);
					}
				}
				// Written once per activity, so every activity carries the same token; when
				// itemCount is 0, neither this nor WB runs.
				item.Wt("nextpagetoken", resultsetNextPageToken);

				item.WB("Activity " + itemIndex, null);
				// Pairs with the D('./[' + itemIndex + ']') at the top of the loop, before the
				// next index is addressed.
				base.y.D("..");
			}
		}

		/// <summary>
		/// Builds the description markup: five shared eTz fragments, query as the one required
		/// input, maxresults with default 10, orderby limited to 'recent' and 'best', and one
		/// output per flattened key.
		/// </summary>
		public string p()
		{
			AQ oD = new AQ();
			oD.uB("<rsb:info desc='Search public activities.'>");
			oD.uB(eTz.W);
			oD.uB(eTz.bho);
			oD.uB(eTz.M);
			oD.uB(eTz.bhq);
			oD.uB(eTz.bhr);
			oD.uB("<input name=query                                desc='Full-text search query string.' required='true'/>");
			oD.uB("<input name=language                             desc='Specify the preferred language to search with. See search language codes for available values.'/>");
			oD.uB("<input name=maxresults                           desc='The maximum number of activities to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 1 to 20, inclusive. (Default: 10)' def='10'/>");
			// The values list holds the lower-case forms, the same case y sends after ToLower.
			oD.uB("<input name=orderby                              desc='Specifies how to order search results. Acceptable values are: \"best\" - Sort activities by relevance to the user, most relevant first. \"recent\" - Sort activities by published date, most recent first. (default)' values='recent,best'/>");
			oD.uB("<input name=pagetoken                            desc='The continuation token, used to page through large result sets.'/>");

			oD.uB("<output name=kind                                desc='Identifies this resource as an activity. Value: \"plus#activity\".'/>");
			oD.uB("<output name=placeholder                         desc='True if this activity is a placeholder.'/>");
			oD.uB("<output name=title                               desc='Title of this activity.'/>");
			oD.uB("<output name=published                           desc='The time at which this activity was initially published.'/>");
			oD.uB("<output name=updated                             desc='The time at which this activity was last updated.'/>");
			oD.uB("<output name=id                                  desc='The ID of this activity.'/>");
			oD.uB("<output name=url                                 desc='The link to this activity.'/>");

			oD.uB("<output name=actorid                             desc='The ID of the actor&apos;s person resource.'/>");
			oD.uB("<output name=actordisplayname                    desc='The name of the actor, suitable for display.'/>");
			oD.uB("<output name=actornamefamilyname                 desc='The family name (last name) of the actor.'/>");
			oD.uB("<output name=actornamegivenname                  desc='The given name (first name) of the actor.'/>");
			oD.uB("<output name=actorurl                            desc='The link to the actor&apos;s Google profile.'/>");
			oD.uB("<output name=actorimageurl                       desc='The URL of the actor&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");

			oD.uB("<output name=verb                                desc='This activity&apos;s verb, indicating what action was performed.'/>");

			oD.uB("<output name=objectobjecttype                    desc='The type of the object.'/>");
			oD.uB("<output name=objectid                            desc='The ID of the object. When resharing an activity, this is the ID of the activity being reshared.'/>");
			oD.uB("<output name=objectactorid                       desc='ID of the original actor.'/>");
			oD.uB("<output name=objectactordisplayname              desc='The original actor&apos;s name, suitable for display.'/>");
			oD.uB("<output name=objectactorurl                      desc='A link to the original actor&apos;s Google profile.'/>");
			oD.uB("<output name=objectactorimageurl                 desc='A URL that points to a thumbnail photo of the original actor.'/>");

			oD.uB("<output name=objectcontent                       desc='The HTML-formatted content, suitable for display.'/>");
			oD.uB("<output name=objectoriginalcontent               desc='The content (text) as provided by the author, stored without any HTML formatting.'/>");

			oD.uB("<output name=objecturl                           desc='The URL that points to the linked resource.'/>");

			oD.uB("<output name=objectrepliestotalitems             desc='Total number of comments on this activity.'/>");
			oD.uB("<output name=objectrepliesselflink               desc='The URL for the collection of comments in reply to this activity.'/>");
			oD.uB("<output name=objectplusonerstotalitems           desc='Total number of people who +1&apos;d this activity.'/>");
			oD.uB("<output name=objectplusonersselflink             desc='The URL for the collection of people who +1&apos;d this activity.'/>");
			oD.uB("<output name=objectresharerstotalitems           desc='Total number of people who reshared this activity.'/>");
			oD.uB("<output name=objectresharersselflink             desc='The URL for the collection of resharers.'/>");
			// Outputs ending in '#' correspond to the keys y writes for array entries inside
			// attachments and access items.
			oD.uB("<output name=objectattachmentsobjecttype#        desc='The type of media object.'/>");
			oD.uB("<output name=objectattachmentsdisplayname#       desc='The title of the attachment (such as a photo caption or an article title).'/>");
			oD.uB("<output name=objectattachmentsid#                desc='The ID of the media object&apos;s resource.'/>");
			oD.uB("<output name=objectattachmentscontent#           desc='If the attachment is an article, this property contains a snippet of text from the article.'/>");
			oD.uB("<output name=objectattachmentsurl#               desc='The link to the attachment, should be of type text/html.'/>");
			oD.uB("<output name=objectattachmentsimageurl#          desc='URL of the link.'/>");
			oD.uB("<output name=objectattachmentsimagetype#         desc='Media type of the link.'/>");
			oD.uB("<output name=objectattachmentsimageheight#       desc='The height, in pixels, of the linked resource.'/>");
			oD.uB("<output name=objectattachmentsimagewidth#        desc='The width, in pixels, of the linked resource.'/>");
			oD.uB("<output name=objectattachmentsfullimageurl#      desc='URL of the link.'/>");
			oD.uB("<output name=objectattachmentsfullimagetype#     desc='Media type of the link.'/>");
			oD.uB("<output name=objectattachmentsfullimageheight#   desc='The height, in pixels, of the linked resource.'/>");
			oD.uB("<output name=objectattachmentsfullimagewidth#    desc='The width, in pixels, of the linked resource.'/>");
			oD.uB("<output name=objectattachmentsembed#             desc='If the attachment is a video, the embeddable link.'/>");
			oD.uB("<output name=objectattachmentsembedurl#          desc='URL of the link.'/>");
			oD.uB("<output name=objectattachmentsembedtype#         desc='Media type of the link.'/>");

			oD.uB("<output name=annotation                          desc='Additional content added by the person who shared this activity, applicable only when resharing an activity.'/>");
			oD.uB("<output name=crosspostsource                     desc='If this activity is a crosspost from another system, this property specifies the ID of the original activity.'/>");
                        
			oD.uB("<output name=providertitle                       desc='Name of the service provider.'/>");

			oD.uB("<output name=accesskind                          desc='Identifies this resource as a collection of access controls. Value: \"plus#acl\".'/>");
			oD.uB("<output name=accessdescription                   desc='Description of the access granted, suitable for display.'/>");

			oD.uB("<output name=accessitemstype#                    desc='The type of entry describing to whom access is granted.'/>");
			oD.uB("<output name=accessitemsid#                      desc='The ID of the entry. For entries of type \"person\" or \"circle\", this is the ID of the resource. For other types, this property is not set.'/>");
			oD.uB("<output name=geocode                             desc='Latitude and longitude where this activity occurred. Format is latitude followed by longitude, space separated.'/>");
			oD.uB("<output name=address                             desc='Street address where this activity occurred.'/>");
			oD.uB("<output name=radius                              desc='Radius, in meters, of the region where this activity occurred, centered at the latitude and longitude identified in geocode.'/>");
			oD.uB("<output name=placeId                             desc='ID of the place where this activity occurred.'/>");
			oD.uB("<output name=placeName                           desc='Name of the place where this activity occurred.'/>");
			oD.uB("<output name=etag                                desc='ETag of this response for caching purposes.'/>");

			oD.uB("</rsb:info>");
			return oD.ToString();
		}
	}
}
