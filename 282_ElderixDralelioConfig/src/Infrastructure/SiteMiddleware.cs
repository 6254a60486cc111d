using Csla;
using Elderix.DralelioConfig.Models;
using Microsoft.Owin;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Elderix.DralelioConfig.Infrastructure
{
    internal class SiteMiddleware : OwinMiddleware
    {
        public SiteMiddleware(OwinMiddleware next) : base(next)
        {
        }

        public async override Task Invoke(IOwinContext context)
        {
            Guid siteRefID;


            if (!mIsMultiTenant)
            {
                // if we're not on a multi tenant system, lets move along
                await Next.Invoke(context);
                return;
            }


            var model = context.Authentication.User.ToUserViewModel();

            Guid employeeRefID ;
            Employee employee = Guid.TryParse(model.Id, out employeeRefID) ? Employee.GetByID(employeeRefID) : null;

            // Is this an API call?
            PathString PathMatch;
            if (!context.Request.Path.StartsWithSegments(new PathString("/api"), out PathMatch))
            {
                // not an API call so let reqular middleware handle it.
                await Next.Invoke(context);
                return;
            }

            // all API calls require authentication
            if (!model.IsSystem && model.UserName == null)
            {
                Unauthorized(context, "Unauthorized", "Not authenticated yet");
                return;
            }



            // does the call require the super admin permission
            if (PathMatch.Value.EndsWith("/sites"))
            {
                //if this is a system call or a super admin 
                if (model.IsSystem || (employee != null && employee.SecurityRoleRefId == new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36") && employee.SupervisorLicense == EmployeeSupervisorLicenseType.Supervisor))
                {
                    using (new AssociatedSiteSwap(Guid.Empty))
                    {
                        await Next.Invoke(context);
                    }
                    return;
                }
            }


            //  If this is a system call, and not meant to be the super admin call caught above, we will use the
            //  Site-ID header as the site assoication for the operation
            try
            {
                //this user is the system admin and doesn't have a site reference.
                if (model.IsSystem)
                {
                    var sites = new SiteCollection().Load();

                    //if a Site-ID is provided in the header take that value
                    if (context.Request.Headers.ContainsKey("Site-ID") && (mIsMultiTenant || sites.Any()))
                    {
                        if (!Guid.TryParse(context.Request.Headers.GetValues("Site-ID").First(), out siteRefID))
                        {
                            throw new DeviceNotFoundException("Site specified in Site-ID header could not be found");
                        }
                    }

                    //no site-ID header specified, default to the first site in the Site collection.
                    else if (sites.Any())
                    {
                        siteRefID = sites.First().ID;
                    }

                    else
                    {
                        throw new DeviceNotFoundException("Site collection is empty.");
                    }

                    
                }
                else
                {
                    //Make sure that we are authenticated as a user.
                    if (employee != null)
                    {
                        var headersList = context.Request.Headers.GetValues("Site-ID");

                        // if we are trying to switch sites ensure that the employee has system administrator level access
                        if (headersList != null)
                        {
                            /* We are attempting to swap sites, this must be done by the Super Admin. 
                                List of Supervisor License types
                                No Access  - 0
                                Standard   - 1
                                Advanced   - 2
                            */
                            if ((employee.SecurityRoleRefId == new Guid("A555AA3B-71DB-4BEE-93BD-871A45322D36") && employee.SupervisorLicense == EmployeeSupervisorLicenseType.Supervisor))
                            {
                                if (!Guid.TryParse(headersList.FirstOrDefault(), out siteRefID))
                                {
                                    throw new DeviceNotFoundException("Site specified in Site-ID header could not be found");
                                }
                            }

                            else
                            {
                                Forbidden(context, "Permission level insufficient", "You must be Enterprise Admin and System Administrator in order to change site!");
                                return;
                            }

                        }

                        //User provisioned with an account 
                        else
                        {
                            siteRefID = model.SiteRefId;
                        }

                    }

                    //user account isn't provisioned but other resource.
                    else
                    {
                        siteRefID = model.SiteRefId;

                    }


                }
            }
            catch (ArgumentNullException ex)
            {
                BadRequest(context, "Missing Site-ID header for system call on multi-site system", "Site-ID header is required when authenticating as a service!");
                return;
            }
            catch (DeviceNotFoundException ex)
            {
                NotFound(context, ex.Message);
                return;
            }
            //Safeguard against making a Repository call on unrecognized siteRef
            if (LookUpManager.Sites.Find(c => c.ID == siteRefID) == null)
            {
                NotFound(context, "Provided Site-ID does not exist!");
                return;
            }
            using (new AssociatedSiteSwap(siteRefID))
            {
                await Next.Invoke(context);
            }
        }

        internal static void LoadEnterprise()
        {
            var enterprise = Enterprise.Get();
            mIsMultiTenant = enterprise.UseSiteBasedSecurity;
        }

        #region Private Members

        private void NotFound(IOwinContext context, string message)
        {
            context.Response.StatusCode = 404;
            context.Response.ReasonPhrase = "Not Found";
            context.Response.ContentType = "application/json";
            context.Response.Write("{\"message\":\"" + message + "\"}");
        }

        private void BadRequest(IOwinContext context, string reason, string message)
        {
            context.Response.StatusCode = 400;
            context.Response.ReasonPhrase = reason;
            context.Response.ContentType = "application/json";
            context.Response.Write("{\"message\":\"" + message + "\"}");
        }

        private void Unauthorized(IOwinContext context, string reason, string message)
        {
            context.Response.StatusCode = 401;
            context.Response.ReasonPhrase = reason;
            context.Response.ContentType = "application/json";
            context.Response.Write("{\"message\":\"" + message + "\"}");
        }

        private void Forbidden(IOwinContext context, string reason, string message)
        {
            context.Response.StatusCode = 403;
            context.Response.ReasonPhrase = reason;
            context.Response.ContentType = "application/json";
            context.Response.Write("{\"message\":\"" + message + "\"}");
        }
        #endregion
        #region static Members
        private static bool mIsMultiTenant = false;
        #endregion

    }

    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException()
        {
        }

        public DeviceNotFoundException(string message)
            : base(message)
        {
        }

        public DeviceNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
