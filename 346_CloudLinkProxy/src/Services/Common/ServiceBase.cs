/*
 * Reads a REST API that returns JSON with "_links" and "_embedded" sections. Derived classes set
 * mBaseUri and mServiceName, then call these helpers, which hand each parsed JSON object to a
 * callback supplied by the caller instead of returning data. PageGetRequest follows "next" links
 * one page at a time. It sends each request through ServiceRequester when that is set and through
 * the injected Http otherwise, and it logs failures rather than throwing them. GetRequest and
 * ServiceRequesterGetRequest each make one GET, log response errors, swallow a 404 ApiException
 * and rethrow any other exception.
 */
using JalreNo;

using Newtonsoft.Json.Linq;

using Ninject;

using jaltaRen.Framework.Common.Logging;

using RestSharp;

using System;
using System.Text;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.Common
{
  public abstract class ServiceBase
  {
    /// <summary>
    /// Routes are appended to this prefix with no separator, so it must end in "/" unless the
    /// routes start with one.
    /// </summary>
    internal string mBaseUri;
    internal readonly IHttpMethod Http;
    /// <summary>
    /// Only used to name the service in log messages.
    /// </summary>
    internal string mServiceName;

    /// <summary>
    /// When this is non-null, PageGetRequest sends requests through it instead of Http;
    /// ServiceRequesterGetRequest always uses it.
    /// </summary>
    protected JalreNo.ServiceRequester ServiceRequester;

    protected ServiceBase(IKernel kernel)
    {
      // Http is resolved once from the kernel, when the service is constructed.
      Http = kernel.Get<IHttpMethod>();
    }

    protected async Task PageGetRequest(string route, string filter, Action<JObject> processJsonObject)
    {
      try
      {
        var filterRequest = !string.IsNullOrEmpty(filter);

        //First request doesn't specify offset, this will get the 'next' offset request we specify at the bottom of the loop
        Odata nextOffset = null;

        // Each pass fetches one page. The loop ends on a response error, when there is no usable
        // "next" link, or when "count" is 0.
        do
        {
          var pathBuilder = new StringBuilder($"{mBaseUri}{route}");
          if (filterRequest)
          {
            pathBuilder.Append($"?{filter}");
          }
          if (nextOffset != null)
          {
            // Example: filter "$filter=a" and Skip 50 give "...?$filter=a&$skip=50"; with no
            // filter the same offset gives "...?&$skip=50".
            var nextOffsetFilterString = $"{(filterRequest ? string.Empty : "?")}&$skip={nextOffset.Skip}";
            pathBuilder.Append(nextOffsetFilterString);
          }

          var response = ServiceRequester != null 
            ? await ServiceRequester.Request<dynamic>(new HttpRequest
              {
                Path = pathBuilder.ToString(),
                Method = Method.GET
              })
            : await Http.Request<dynamic>(new HttpRequest
              {
                Path = pathBuilder.ToString(),
                Method = Method.GET
              });

          // An error stops paging, but items from pages already processed have already reached the
          // callback.
          if (!string.IsNullOrEmpty(response.ErrorMessage))
          {
            Logger.Log(Level.Error, "An error occurred fetching {0} from {1}: {2}", route, mServiceName, response.ErrorMessage);

            nextOffset = null;
          }
          else
          {
            var body = JObject.Parse(response.Body);

            var links = body["_links"];
            if (links != null)
            {
              var next = links["next"];
              if (next != null)
              {
                // "next" can be an object whose first property holds the link, or a plain string;
                // both forms are passed to Utils.GetOdataNext.
                if (next.HasValues)
                {
                  var innerfirst = next.First.First;
                  nextOffset = Utils.GetOdataNext(innerfirst.Value<string>());
                }
                else
                {
                  var nextstring = next.Value<string>();
                  nextOffset = !string.IsNullOrEmpty(nextstring) ? Utils.GetOdataNext(nextstring) : null;
                }
              }
              else
                nextOffset = null;
            }
            else
              nextOffset = null;

            // If "count" is absent, this page's items are skipped, yet paging still continues
            // along the "next" link.
            var count = body["count"];
            if (count != null)
            {
              var countval = count.Value<int>();
              if (countval > 0)
              {
                var employees = body["_embedded"]["items"];

                // Each item is cast to JObject. An exception here or in the callback is caught
                // below, which ends paging for this route.
                foreach (JObject obj in employees)
                  processJsonObject(obj);
              }
              else
                nextOffset = null;
            }
          }
        } while (nextOffset != null);
      }
      catch (Exception e)
      {
        // The exception is logged and not rethrown, so callers get only what the callback gathered
        // before the failure.
        Logger.Log(Level.Error, "An error occurred fetching {0} from {1}: {2}", route, mServiceName, e);
      }
    }

    protected async Task GetRequest(string uri, Action<JObject> processJsonObject)
    {
      try
      {
        var response = await Http.Request<dynamic>(new HttpRequest
        {
          Path = uri,
          Method = Method.GET
        });

        if (!string.IsNullOrEmpty(response.ErrorMessage))
        {
          Logger.Log(Level.Error, "An error occurred fetching from {0}: {1}", mServiceName, response.ErrorMessage);

          return;
        }

        var body = JObject.Parse(response.Body);

        processJsonObject(body);
      }
      catch (Exception e)
      {
        var cloudlinkException = e as ApiException;

        // A 404 counts as not found: the method returns without calling the callback. Every other
        // exception reaches the caller.
        if (cloudlinkException == null || cloudlinkException.ErrorCode != 404)
        {
          throw;
        }
      }
    }

    /// <summary>
    /// Works like GetRequest, but the request goes through ServiceRequester rather than Http.
    /// </summary>
    protected async Task ServiceRequesterGetRequest(string uri, Action<JObject> processJsonObject)
    {
      try
      {
        var response = await ServiceRequester.Request<dynamic>(new HttpRequest
        {
          Path = uri,
          Method = Method.GET
        });

        if (!string.IsNullOrEmpty(response.ErrorMessage))
        {
          Logger.Log(Level.Error, "An error occurred fetching from {0}: {1}", mServiceName, response.ErrorMessage);

          return;
        }

        var body = JObject.Parse(response.Body);

        processJsonObject(body);
      }
      catch (Exception e)
      {
        var cloudlinkException = e as ApiException;

        if (cloudlinkException == null || cloudlinkException.ErrorCode != 404)
        {
          throw;
        }
      }
    }
  }

}
