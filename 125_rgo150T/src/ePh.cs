/*
 * Lists the comments on one Google+ activity, flattens each comment into prefixed keys on item,
 * and describes that operation. y requires activityid and adds maxresults, sortorder and pagetoken
 * when present. It then requests the address through n and loads the reply into a new Jeu in
 * base.y. Each element under '/json/items' is walked one-based: actor and object are expanded one
 * level, plus a nested image. inReplyTo entries get a '#' suffix, and other fields are copied. p
 * returns the rsb:info markup for these inputs and outputs.
 */
using System;

namespace rgo150T
{
	class ePh : ePB, TA
	{
		public void y(vs item)
		{
			if (Dn.X())
			Dn.HL(item, null);

			((eTL)this).Y = item;

			// Build the url
			string url = ePB.O + "activities/";
			string activityId = item.WR("activityid");
			// When Dn.sI returns true for activityid, the call stops with PlusCommentListException
			// before any request.
			if (Dn.sI(activityId))
			throw eLz.A("PlusCommentListException", "The ActivityId parameter must be specified.");

			// alt=json is always present, so every optional parameter after it is appended with
			// '&'.
			url += Dn.sl(activityId) + "/comments?alt=json";
			string maxResults = item.WR("maxresults");
			if (!Dn.sI(maxResults))
			url += "&maxResults=" + Dn.sl(maxResults);
			string sortOrder = item.WR("sortorder");
			// sortorder is lower-cased, matching the lower-case values listed in p.
			if (!Dn.sI(sortOrder))
			url += "&sortOrder=" + Dn.sl(sortOrder.ToLower());
			string pageToken = item.WR("pagetoken");
			if (!Dn.sI(pageToken))
			url += "&pageToken=" + Dn.sl(pageToken);

			string res = "";
			try
			{
				res = n(eTz.U, null, null, url);
			} catch (vn exparam)
			{
				if (!Dn.sI(res))
				throw new Ds(res);
				H(exparam);

			}
			base.y = new Jeu();
			base.y.Y(true);
			base.y.G("CacheContent=true");
			base.y.G("ReturnRawString=false");
			base.y.r(res);

			// Read before moving to '/json/items' and copied into every comment.
			string resultsetNextPageToken = o("/json/nextPageToken/");

			base.y.D("/json/items");
			int itemCount = base.y.i();

			for (int itemIndex = 1; itemIndex <= itemCount; itemIndex++)
			{
				base.y.D("./[" + itemIndex + "]");
				for (int fieldIndex = 0; fieldIndex < base.y.i(); fieldIndex++)
				{
					string resultKey = base.y.b(fieldIndex);
					string resultValue = base.y.K(fieldIndex);
					if (resultKey.Equals("actor") || resultKey.Equals("object"))
					{
						base.y.D("./" + resultKey);
						for (int subIndex = 0; subIndex < base.y.i(); subIndex++)
						{
							string subKey = base.y.b(subIndex);
							string subValue = base.y.K(subIndex);

							// An image child is expanded one more level, so actor.image.url
							// becomes 'actorimageurl'; other children give keys like
							// 'objectcontent'.
							if (subKey.Equals("image"))
							{
								base.y.D("./" + subKey);
								for (int imageIndex = 0; imageIndex < base.y.i(); imageIndex++)
								{
									string imageName = base.y.b(imageIndex);
									string imageValue = base.y.K(imageIndex);
									item.Wt(resultKey + subKey + imageName, imageValue);
								}
								base.y.D("..");
							} else
							{
								item.Wt(resultKey + subKey, subValue);
							}
						}

						base.y.D("..");
					}
					else if (resultKey.Equals("inReplyTo"))
					{
						base.y.D("./" + resultKey);

						for (int replyIndex = 1; replyIndex <= base.y.i(); replyIndex++)
						{
							base.y.D("./[" + replyIndex + "]");
							for (int replyField = 0; replyField < base.y.i(); replyField++)
							{
								string subKey = base.y.b(replyField);
								string subValue = base.y.K(replyField);

								item.Wt(resultKey + subKey + "#", subValue);
							}
							base.y.D("..");
						}
						base.y.D("..");

					} 
					else
					{
						item.Wt(resultKey, resultValue);
					}
				}
				// The same page token is attached to each comment; when itemCount is 0 nothing is
				// written for any comment.
				item.Wt("nextpagetoken", resultsetNextPageToken);

				item.WB("Comment " + itemIndex, null);
				base.y.D("..");
			}
		}

		public string p()
		{
			AQ oD = new AQ();
			oD.uB("<rsb:info desc='List all of the comments for an activity.'>");
			oD.uB(eTz.W);
			oD.uB(eTz.bho);
			oD.uB(eTz.M);
			oD.uB(eTz.bhq);
			oD.uB(eTz.bhr);
			oD.uB("<input name=activityid             desc='The ID of the activity to get comments for.' required='true'/>");
			oD.uB("<input name=maxresults             desc='The maximum number of activities to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 0 to 100, inclusive. (Default: 20)' def='20'/>");
			oD.uB("<input name=pagetoken              desc='The continuation token, used to page through large result sets.'/>");
			oD.uB("<input name=sortorder              desc='The order in which to sort the list of comments. Acceptable values are: \"ascending\" - Sort oldest comments first. (default) \"descending\" - Sort newest comments first.' values='ascending,descending'/>");

			oD.uB("<output name=kind                  desc='Identifies this resource as a comment. Value: \"plus#comment\".'/>");
			oD.uB("<output name=id                    desc='The ID of this comment.'/>");
			oD.uB("<output name=published             desc='The time at which this comment was initially published.'/>");
			oD.uB("<output name=updated               desc='The time at which this comment was last updated.'/>");

			oD.uB("<output name=actorid               desc='The ID of the actor.'/>");
			oD.uB("<output name=actordisplayname      desc='The name of this actor, suitable for display.'/>");
			oD.uB("<output name=actorurl              desc='A link to the person resource for this actor.'/>");
			oD.uB("<output name=actorimageurl         desc='The URL of the actor&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");

			oD.uB("<output name=verb                  desc='This comment&apos;s verb, indicating what action was performed.'/>");

			oD.uB("<output name=objectobjecttype      desc='The object type of this comment.'/>");
			oD.uB("<output name=objectcontent         desc='The content of this comment.'/>");

			oD.uB("<output name=selflink              desc='Link to this comment resource.'/>");

			oD.uB("<output name=inreplytoid#          desc='The id of the activity.'/>");
			oD.uB("<output name=inreplytourl#         desc='The url of the activity.'/>");

			oD.uB("<output name=etag                  desc='ETag of this response for caching purposes.'/>");
			oD.uB("</rsb:info>");
			return oD.ToString();
		}
	}
}
