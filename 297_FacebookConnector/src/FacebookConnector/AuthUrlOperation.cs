/*
 * Produces the Facebook authorization URL. Execute copies the CallbackUrl and Permissions inputs
 * into the request arguments as callback_url and scope. It then passes those arguments, an
 * AuthorizationUrl and this object to the host's G call. Afterwards it reads what AddResult stored
 * in cuq, and only the first stored row's facebook:url becomes the url output. GetDescription
 * returns the rsb:info block that declares the two inputs read here and the URL output.
 */
namespace FacebookConnector
{
    using System;

    /// <summary>
    /// Builds the auth url for a user.
    /// </summary>
    internal class AuthUrlOperation : ProcedureBase, IApiCommand, IRowSink
    {
        public void Execute(IOperationContext context)
        {
            // cut keeps the context so the output step after the host call writes to the same
            // context. cuu holds the value from context.EI(), which every argument step writes
            // into and which is then handed to G.
            cut = context;
            cuu = context.EI();

            // Map the inputs to the names the request expects
            cuu.EM("callback_url", context.Jd("CallbackUrl"));
            cuu.EM("scope", context.Jd("Permissions"));

            // Add inputs from this connection
            ParameterBinder.l(context, cuu, false);

            try
            {
                ((IOperationHost)context).G(new AuthorizationUrl(), cuu, this);
            }
            catch (System.Exception e)
            {
                // Any exception from the host call, whatever its type, reaches the caller wrapped
                // in ApiException.
                throw new ApiException(e);
            }

            // Add output
            IDataRow result;
            // When cuq.Ed() is not above zero, no url output is set and Execute returns normally.
            // Entries after index 0 are never read.
            if (cuq.Ed() > 0)
            {
                result = (IDataRow)cuq.EX(0);
                cut.Js("url", result.Jz("facebook:url"));
                cut.EM();
            }
        }

        public string GetDescription()
        {
            LineBuilder buffer = new LineBuilder();
            buffer.EC("<rsb:info" +
                "    desc='Gets an AuthURL from Facebook. You will request the auth token from this URL.'>");
            buffer.EC("<input name='CallbackUrl' description='The URL the user will be redirected to after authorizing your application. This value must match the Site URL and App Domain in the Facebook app settings.'/>");
            buffer.EC("<input name='Permissions' description='A comma-separated list of permissions to request from the user. Please check the Facebook API for a list of available permissions.'" +
                "  default='read_stream,publish_stream,create_event,user_photos,friends_photos,user_groups,friends_groups,user_events,friends_events,user_status,friends_status,user_videos,friends_videos,user_likes,friends_likes,user_about_me,friends_about_me,user_birthday,friends_birthday,user_education_history,friends_education_history,user_hometown,friends_hometown,user_interests,friends_interests,user_location,friends_location,user_relationships,friends_relationships,user_relationship_details,friends_relationship_details,user_religion_politics,friends_religion_politics,user_website,friends_website,user_work_history,friends_work_history,read_insights,read_mailbox,manage_pages,user_activities,friends_activities,user_checkins,friends_checkins,read_page_mailboxes,manage_notifications'/>");
            buffer.EC("<output name='URL' desc='The authorization URL, entered into a Web browser to obtain the verifier token and authorize your app.'/>");
            buffer.EC("</rsb:info>");
            string result = buffer.El();
            return result;
        }


        /// <summary>
        /// Appends each row to cuq, the list Execute inspects once the host call that received this
        /// object has returned.
        /// </summary>
        public void AddResult(IDataRow row)
        {
            cuq.Add(row);
        }
    }
}
