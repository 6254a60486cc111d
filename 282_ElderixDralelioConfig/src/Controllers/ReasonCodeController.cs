/*
 * Serves reason codes over HTTP by merging two stored kinds, make-busy reasons and DND reason
 * codes, into one ReasonCodeModel shape. The list action loads one kind or both, depending on the
 * OData filter text. Each item then passes through AllowReason, which applies the caller's site
 * and an optional search term, and gets a self link from AddLinks that points at the by-id route.
 * The by-id action treats the id as a Guid or a name and checks make-busy reasons before DND
 * codes. It applies the same site rule and turns any miss into 404.
 */
using Csla;
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using Microsoft.AspNet.OData.Query;
using System.Net.Http;
using Swagger = NSwag.Annotations;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// This class provides the Restful Api of the ReasonCodes.
    /// </summary>
    [Authorize]
    [RoutePrefix( "api/v1/reasoncodes" )]
    [OpenApiTag( "ReasonCode", Description = "Provides access to reason codes" )]
    public class ReasonCodeController : BaseConfigApiController
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ReasonCodeController(IConfiguration configuration,ISecurity security) : base(configuration,security) 
        {
        }

        #endregion

        #region GetReasonCode

        /// <summary>
        /// GetReasonCode resource.  Returns all the Reason Codes
        /// </summary>
        /// <returns>HttpStatus.OK, ResourceCollection - which is a collection of ReasonCode resource</returns>
        [Route( "", Name = "GetReasonCode" )]
        [ResponseType( typeof( ResourceCollection<ReasonCodeModel> ) )]        
        public IHttpActionResult GetReasonCode()
        {
            try
            {
                // The caller is fetched once, before the query runs, and is reused by the lambda
                // for every item. AllowReason skips the site check when it is null.
                jaltaRen.Configuration.BusinessObjects.Employee caller = GetCallingEmployee();
                ResourceCollection resources = ODataMyCollection<ReasonCodeModel>( odata =>
                 {

                     // AllowReason treats a null search as matching everything, so the lambda
                     // works whether or not a search term was sent.
                     SearchQueryOption search = odata.SearchQuery();

                     if ( odata.Filter != null )
                     {
                         // The whole raw filter text is compared, ignoring only case. "TYPE EQ
                         // 'BUSY'" matches, but a different spacing or any other expression falls
                         // through to the throw below.
                         if ( String.Compare( odata.Filter.RawValue, "Type eq 'Busy'", StringComparison.OrdinalIgnoreCase ) == 0 )
                         {
                             // Only make-busy reasons are loaded here. Links are added after the
                             // Where, so only items that are returned get one.
                             return new MakeBusyReasonCollection().Load()
                                 .OfType<MakeBusyReason>()
                                 .ToList()
                                 .Select( makeBusyReason => makeBusyReason.ToModel() )
                                 .Where( item => AllowReason( item, caller, search ) )
                                 .Select( item =>
                                 {
                                     ReasonCodeModel result = item;
                                     AddLinks( Request, result );
                                     return result;
                                 } )
                                 .ToList();
                         }
                         else if ( String.Compare( odata.Filter.RawValue, "Type eq 'Dnd'", StringComparison.OrdinalIgnoreCase ) == 0 )
                         {
                             // Same pipeline as the Busy branch, but over DND reason codes only.
                             return new DNDReasonCodeCollection().Load()
                                 .OfType<DNDReasonCode>()
                                 .ToList()
                                 .Select( dndReasonCode => dndReasonCode.ToModel() )
                                 .Where( item => AllowReason( item, caller, search ) )
                                 .Select( item =>
                                 {
                                     ReasonCodeModel result = item;
                                     AddLinks( Request, result );
                                     return result;
                                 } )
                                 .ToList();
                         }
                         else
                         {
                             // Thrown inside the lambda, so it reaches the ODataException handler
                             // below and becomes a 400 carrying this message.
                             throw new ODataException( "Unknown filter: " + odata.Filter.RawValue );
                         }
                     }
                     // With no filter, both kinds are returned. Concat keeps make-busy reasons
                     // ahead of DND codes, and the site and search rules are applied to the
                     // combined sequence.
                     return
                         //  Return MakeBusyReasonCodeModel's first
                         new MakeBusyReasonCollection().Load()
                            .OfType<MakeBusyReason>()
                            .ToList()
                            .Select( makeBusyReason => makeBusyReason.ToModel() )
                        // and return DNDReasonCodeModels second
                        .Concat(
                            new DNDReasonCodeCollection().Load()
                                .OfType<DNDReasonCode>()
                                .ToList()
                                .Select( dndReasonCode => dndReasonCode.ToModel() )
                        )
                        .Where( item => AllowReason( item, caller, search ) )
                        .Select( item =>
                        {
                            ReasonCodeModel result = item;
                            AddLinks( Request, result );
                            return result;
                        } )
                        .ToList();
                } );
                return Ok( resources );
            }
            catch ( ODataException ode )
            {
                // OData errors, such as an unsupported filter, are logged and returned as 400 with
                // the exception message.
                Logger.Log( this, ode );
                return BadRequest( ode.Message );
            }
            catch ( Exception ex )
            {
                // Any other failure is logged and returned as 500.
                Logger.Log( this, ex );
                return InternalServerError( ex );
            }
        }

        #endregion

        #region GetReasonCodeById

        /// <summary>
        /// GetReasonCode resource.  Returns the Reason Code associated with the given ID
        /// </summary>
        /// <param name="id">The id of the reason</param>
        /// <returns>HttpStatus.OK, ReasonCode
        /// HttpStatus.NotFound - there is no reason code with the given ID
        /// </returns>
        [Route( "{id}", Name = "GetReasonCodeById" )]
        [ResponseType( typeof( ReasonCodeModel ) )]
        public IHttpActionResult GetReasonCodeById(string id )
        {
            try
            {
                // GetReasonCodeForRequest throws DeviceNotFoundException for an id that fails the
                // input check, matches nothing, or belongs to another site. All three cases become
                // the 404 below.
                ReasonCodeModel result = GetReasonCodeForRequest(id);
                AddLinks(Request, result);
                return Ok(result);
            }
            catch ( UnauthorizedAccessException ude )
            {
                // This catch must stay ahead of the general Exception catch, or the 401 would
                // never be reached.
                Logger.Log( this, ude );
                return Unauthorized();
            }
            catch ( DeviceNotFoundException dnf )
            {
                Logger.Log( this, dnf );
                return NotFound();
            }
            catch ( Exception ex )
            {
                Logger.Log( this, ex );
                return InternalServerError( ex );
            }
        }
        #endregion

        #region AddLinks

        /// <summary>
        /// The self href is built from the "GetReasonCodeById" route name with the model's Id as a
        /// string. Renaming that route breaks these links for both actions.
        /// </summary>
        public static void AddLinks( HttpRequestMessage request, ReasonCodeModel model )
        {
            string href = UrlRouteManager.GetUrl( request, "GetReasonCodeById", new { id = model.Id.ToString() } );
            model.AddLink( "self", href, false );
        }

        #endregion 

        #region Private functions

        /// <summary>
        /// Retrieves the reasoncode based on string or Guid
        /// </summary>
        /// <param name="id">requested reason code in terms of its name or its GUID</param>
        /// <returns>reasonCode Model</returns>
        private ReasonCodeModel GetReasonCodeForRequest( string id )
        {
            // When the input check fails, no lookup is made and reasonCodeModel stays null. The
            // request then ends as not found.
            bool isCleanInput = id.IsCleanInput();


            ReasonCodeModel reasonCodeModel = null;
            if ( isCleanInput )
            {
                Guid guid;

                // The parse decides which overload runs. "3f2504e0-4f89-11d3-9a0c-0305e82c3301" is
                // looked up by ID, while "Lunch" is looked up by name.
                if ( Guid.TryParse( id, out guid ) )
                {
                    reasonCodeModel = GetBusyReasonCode( guid );
                }
                else
                {
                    reasonCodeModel = GetBusyReasonCode( id );
                }
            }
            if ( reasonCodeModel != null )
            {
                Employee caller = GetCallingEmployee();
                // The search argument is null, so only the site rule applies here. A code from
                // another site is reported as not found rather than as unauthorized.
                if ( !AllowReason( reasonCodeModel, caller, null ) )
                {
                    reasonCodeModel = null;
                }
            }
            if ( reasonCodeModel == null )
            {
                // A single exception covers rejected input, no match and a disallowed site, so
                // callers cannot tell these cases apart.
                throw new DeviceNotFoundException( id );
            }
            return reasonCodeModel;

        }

        /// <summary>
        /// Looks up by name among make-busy reasons first and falls back to DND codes. If both
        /// kinds share a name, the make-busy reason wins. Within one kind, FirstOrDefault takes the
        /// first row loaded. Returns null when neither kind matches.
        /// </summary>
        private ReasonCodeModel GetBusyReasonCode(string name)
        {
            MakeBusyReason makeBusyReasonCode;
            if ( ( makeBusyReasonCode = new MakeBusyReasonCollection()
                                        .Where( MakeBusyReason.Properties.Name, name )
                                        .Load()
                                        .FirstOrDefault() ) != null )
            {
                return makeBusyReasonCode.ToModel();
            }

            DNDReasonCode dndReasonCode;
            if ( ( dndReasonCode = new DNDReasonCodeCollection()
                                   .Where( DNDReasonCode.Properties.Name, name )
                                   .Load()
                                   .FirstOrDefault() ) != null )
            {
                return dndReasonCode.ToModel();
            }

            return null;
        }


        /// <summary>
        /// Same order as the name lookup, make-busy reasons before DND codes, but matched on ID.
        /// Returns null when neither kind matches.
        /// </summary>
        private ReasonCodeModel GetBusyReasonCode(Guid id)
        {
            MakeBusyReason makeBusyReasonCode;
            if ( ( makeBusyReasonCode = new MakeBusyReasonCollection()
                                        .Where( MakeBusyReason.Properties.ID, id )
                                        .Load()
                                        .FirstOrDefault() ) != null )
            {
                return makeBusyReasonCode.ToModel();
            }

            DNDReasonCode dndReasonCode;
            if ( ( dndReasonCode = new DNDReasonCodeCollection()
                                   .Where( DNDReasonCode.Properties.ID, id )
                                   .Load()
                                   .FirstOrDefault() ) != null )
            {
                return dndReasonCode.ToModel();
            }
            return null;
        }

        #region AllowReason

        /// <summary>
        /// An item passes only when it satisfies both the site rule and the search rule. The search
        /// rule is skipped when search is null.
        /// </summary>
        private bool AllowReason(ReasonCodeModel item, Employee caller, SearchQueryOption search )
        {
            bool flag = true;
            if ( caller != null )
            {
                // An item with no SiteRefId is visible to every caller. Otherwise the caller's
                // SiteRefId must equal it. A null caller skips this check entirely.
                flag = ( ( !item.SiteRefId.HasValue ) || ( caller.SiteRefId == item.SiteRefId.Value ) );
            }
            if ( !flag )
            {
                return false;
            }
            // Name and Reporting are joined with a space, and both sides are lowercased before a
            // substring test. For example, Name "Lunch" and Reporting "LB" give "lunch lb", so the
            // search "CH L" matches across the joining space.
            return ( ( ( search == null ) || String.Format( "{0} {1}", item.Name, item.Reporting ).ToLowerInvariant().Contains( search.SearchClause.ToLowerInvariant() ) ) );
        }

        #endregion

        #endregion
    }
}
