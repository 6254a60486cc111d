/*
 * Adds users to a SharePoint group from a request's parallel multi-valued inputs, one user entry
 * per loginname value. The client and request live in fields so that ReadBack can copy the first
 * user entry's values back into the request once the group call succeeds. A client failure is
 * logged along with the exchange and rethrown as ActionException. In that case neither the
 * read-back nor the normal exchange log happens.
 */
using nsoftware.InSP;
namespace SharePointOperations
{
    class AddUsersToRole : IOperation
    {
        SharePointClient cs;
        RequestContext context;


        public void AddUsersToRole2(RequestContext cmd)
        {
            context = cmd;
            cs = new SharePointClient();
            // Connector options are copied onto the new client before any entries are built. In
            // REST mode the client is also switched to the platform HTTP client.
            SharePointConnectorConfig.PopulateOptionsG(cmd, cs);

            if (CommonHelper.IsRestMode())
            {
                CommonHelper.SetCamlMode(cmd, null);
                cs.Config("UsePlatformHTTPClient=true");
            }
            try
            {
                int i = 0;
                // The number of loginname values alone sets how many entries are created. For
                // example, three loginnames and one email give three entries, with an email only
                // on entry 0. Extra name, email or notes values past the loginname count are
                // ignored.
                while (i < cmd.GetCount("loginname"))
                {
                    // The setters below address entries by the loop index i, and one entry is
                    // added on each pass.
                    cs.AddUserEntry();
                    if (cmd.GetCount("loginname") > i)
                    {
                        cs.SetUserLoginName(i, cmd.GetValue("loginname", i));
                    }
                    if (cmd.GetCount("name") > i)
                    {
                        cs.SetUserLoginName(i, cmd.GetValue("name", i));
                    }
                    if (cmd.GetCount("email") > i)
                    {
                        cs.SetUserEmail(i, cmd.GetValue("email", i));
                    }
                    if (cmd.GetCount("notes") > i)
                    {
                        cs.SetUserNotes(i, cmd.GetValue("notes", i));
                    }
                    i++;
                }
                // All the entries collected in the loop are sent to the role's group in a single
                // call.
                cs.AddUsersToGroup(cmd.GetValue("role"));
            }
            catch (nsoftware.InSP.InSPException ex)
            {
                SharePointConnectorConfig.LogExchangeAndErrorG(cmd, cs, ex);
                // Callers see ActionException, and the read-back below is skipped.
                throw new ActionException(ex);
            }

            this.ReadBack(cmd);
            SharePointConnectorConfig.LogExchangeG(cmd, cs);
        }

        /// <summary>
        /// Only entry 0 is read back, so when several users are given, the outputs describe the
        /// first one. A null email or notes value is written as an empty string.
        /// </summary>
        private void ReadBack(RequestContext cmd)
        {
            cmd.SetValue("name", cs.GetUserName(0));
            cmd.SetValue("loginname", cs.GetUserLoginName(0));
            cmd.SetValue("email", cs.GetUserEmail(0) ?? "");
            cmd.SetValue("notes", cs.GetUserNotes(0) ?? "");
            cmd.SetValue("role", cmd.GetValue("role") ?? "");
            cmd.WriteResult();
        }

        

        /// <summary>
        /// The descriptor splices in the shared connector, CAML-mode and command-mode inputs from
        /// resource strings around this operation's own inputs and outputs.
        /// </summary>
        public string GetInfoXml()
        {
            string ret =
            "<mirorel:info desc='Adds usres to a group on the SharePoint site.'>" +
            ResourceStrings.FormatConnectorInfo(SharePointConnectorConfig.ConnectorPrefix) +
            SharePointConnectorConfig.AllInputsDescription +
            "<input name=loginname#         desc='The login name of the user.' required='true' />" +
            "<input name=name#              desc='The name of the role to be added.'/>" +
            "<input name=email#             desc='The email address of the user.' />" +
            "<input name=notes#             desc='Optional notes concerning the user.' />" +
            "<input name=role               desc='The name of the role to add users to.' required='true' />" +
            ResourceStrings.CamlModeInput +
            ResourceStrings.CommandModeInputs +
            "<output name=name              desc='The name of the role to be added.'/>" +
            "<output name=loginname         desc='The login name of the user.' />" +
            "<output name=email             desc='The email address of the user.' />" +
            "<output name=notes             desc='Optional notes concerning the user.' />" +
            "<output name=role              desc='The name of the role to add users to.' />" +
            "</mirorel:info>";

            return ret;
        }
    }
}
