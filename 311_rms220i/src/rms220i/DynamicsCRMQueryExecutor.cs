/*
 * Builds request entries and authentication settings for statements. MLF and MLx take an MxH
 * statement, run base.g and base.Q, then pass values read from the statement to cgv.bt. MLx passes
 * cgv to the statement's Ob and then adds one row for each item it collected through Fk; MLg plugs
 * into MLx's Ib hook to assemble an "AssociateRequest" body. MLw and its subclass MLY fill an MwY
 * settings object from the statement and its IDataConnection with environment, grant-type, scope
 * and resource entries. MLs.N passes a long list of present connection properties into settings,
 * renaming some of them on the way.
 */
using rms220i;
using EvdeFen.Sql;
using System;
using System.Data.Common;

namespace rms220i {
    /// <summary>
    /// Handles an "Assign" statement: the Id, assigneeId, assignee type and entity set are passed
    /// to cgv.bt, and cgv then goes to the statement's hX together with cgy.Iz().
    /// </summary>
    internal class MLF : MLN, RY
    {

        public string Fl()
        {
            string uDMLSQL = "";
            return uDMLSQL;
        }

        /// <summary>
        /// Runs base.g, then base.Q, then the Q overload with "Assign" and bj.bbz; only a DY thrown
        /// inside the try block is passed to i, while exceptions from these three calls propagate.
        /// </summary>
        public void Oz(MxH pStatement)
        {
            base.g(pStatement);
            base.Q();

            this.Q("Assign", bj.bbz);

            try
            {

                cgv.bt("Id", pStatement.th("Id"));
                cgv.bt("assigneeId", pStatement.th("assigneeId"));
                // notMatched holds the negation of AC.tx, so each branch runs on a match. Example:
                // "systemuser" becomes "User", "team" becomes "Team", and any other value reaches
                // cgv.bt unchanged.
                string assigneeType = pStatement.th("assigneetype");
                bool notMatched = !AC.tx("systemuser", assigneeType);
                if (!notMatched)
                {
                    assigneeType = "User";
                }
                else
                {
                    notMatched = !AC.tx("team", assigneeType);
                    if (!notMatched)
                    {
                        assigneeType = "Team";
                    }
                }
                cgv.bt("assigneetype", assigneeType);
                // The statement's "table" value goes through D.f before it is stored as
                // "entityset".
                cgv.bt("entityset", this.D.f(pStatement.th("table")));

                ((MxM)pStatement).hX(cgy.Iz(), cgv);

            }
            catch (DY error)
            {
                i(error);
            }
        }
    }



    /// <summary>
    /// Runs the request from cgy through Ob, then adds one statement row for each item collected
    /// through Fk.
    /// </summary>
    internal class MLx : MLN, RY, us
    {
        /// <summary>
        /// Receives every item passed to Fk; RunRequest reads them by index after Ob returns.
        /// </summary>
        private MsC relatedItems = new MsC();

        /// <summary>
        /// base.g and base.Q sit outside the try, so their exceptions propagate; a DY raised inside
        /// RunRequest is passed to i instead.
        /// </summary>
        public void Oz(MxH pStatement)
        {
            base.g(pStatement);
            base.Q();
            try
            {
                this.RunRequest(pStatement, base.cgy);
            }
            catch (DY error)
            {
                i(error);
            }
        }


        private void RunRequest(MxH pStatement, MLj request)
        {
            // Ib must run before Ob because MLg's override writes "requestname" and "requestbody"
            // into cgv, which Ob then receives together with this instance.
            Ib(pStatement);

            ((MxM)pStatement).Ob(request.rJ(), cgv, this);

            // For each collected item, a row is taken from ((Mws)pStatement.tk()).f(), given the
            // item's N() value through i, and followed by one te call; with no collected items
            // only Ob runs.
            for (int index = 0; index < this.relatedItems.a(); index++)
            {
                MxL relatedItem = (MxL)this.relatedItems.L(index);
                MxL row = ((Mws)pStatement.tk()).f();
                row.i(relatedItem.N());
                pStatement.te();
            }
        }

        public string Fl()
        {
            string uDMLSQL = "";

            return uDMLSQL;
        }


        /// <summary>
        /// The cast to Mws throws InvalidCastException for any other MwY type; the f() result is
        /// appended to relatedItems in arrival order.
        /// </summary>
        public void Fk(MwY attrBody)
        {
            MxL mxItem = ((Mws)attrBody).f();
            this.relatedItems.Add(mxItem);
        }


        /// <summary>
        /// The default hook calls base.g and base.Q again with the same statement; MLg replaces it
        /// with its own request assembly and does not call these.
        /// </summary>
        protected internal virtual void Ib(MxH pStatement)
        {
            base.g(pStatement);
            base.Q();
        }
    }




    /// <summary>
    /// Adds the "AssociateRequest" assembly by overriding Ib. Fl and Oz are declared with new, so
    /// they hide the MLx members, and a call through an MLx reference reaches the MLx versions.
    /// </summary>
    internal class MLg : MLx, RY, us
    {


        public new string Fl()
        {
            string uDMLSQL = "";

            return uDMLSQL;
        }

        public new void Oz(MxH pStatement)
        {
            base.Oz(pStatement);
        }


        protected internal override void Ib(MxH pStatement)
        {
            base.Q("AssociateRequest", bj.bbz);

            // The target and relationship names go to IHN.V and the two related-entity names go to
            // IHN.P, each paired with pStatement.tt().
            IHN.V("targetid", pStatement.tt());
            IHN.V("targetlogicalname", pStatement.tt());
            IHN.V("relationshipname", pStatement.tt());
            IHN.P("relatedentityid", pStatement.tt());
            IHN.P("relatedentitylogicalname", pStatement.tt());

            string targetId = L(pStatement.th("targetid"));
            string targetLogicalName = pStatement.th("targetlogicalname");
            string relationshipName = pStatement.th("relationshipname");

            // The parameters object uses indexed slots: slot 0 holds the Target lookup (its id
            // passed through L, plus its logical name), slot 1 holds the Relationship name, and
            // slot 2 holds the RelatedEntities collection.
            MwY parameters = pStatement.tr();
            parameters.Ot("paramname", "Target", 0);
            parameters.Ot("paramtype", "Lookup", 0);
            parameters.Ot("paramvalue", targetId, 0);
            parameters.Ot("paramlogicalname", targetLogicalName, 0);

            parameters.Ot("paramname", "Relationship", 1);
            parameters.Ot("paramtype", "Relationship", 1);
            parameters.Ot("paramvalue", relationshipName, 1);

            // relatedCount comes from ty on "relatedentityid". Each index reads its id through hI
            // and L and writes relatedid, relatedname and relatedLogicalname at that index; for
            // example, two related ids give writes at indexes 0 and 1.
            int relatedCount = pStatement.ty("relatedentityid");
            parameters.Ot("paramname", "RelatedEntities", 2);
            parameters.Ot("paramtype", "EntityReferenceCollection", 2);

            for (int index = 0; index < relatedCount; index++)
            {
                string relatedName = pStatement.hI("relatedentityname", index);
                string relatedId = L(pStatement.hI("relatedentityid", index));
                string relatedLogicalName = pStatement.th("relatedentitylogicalname").ToLower();

                parameters.Ot("relatedid", relatedId, index);
                parameters.Ot("relatedname", relatedName, index);
                parameters.Ot("relatedLogicalname", relatedLogicalName, index);
            }
            // The string result from MzI.H fills {0} in the b:Parameters template given to AC.kL,
            // and the formatted text becomes "requestbody".
            string parametersXml = MzI.H(parameters);

            cgv.bt("requestname", "AssociateRequest");
            cgv.bt("requestbody",
                AC.kL("\n         <b:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">             {0}\n         </b:Parameters>", new string[] { parametersXml })
            );
        }
    }




    /// <summary>
    /// Assembles the settings for a statement. In creates the settings from statement.tr() and
    /// passes them to AC.hu; L then adds the environment, qe.T, error paths, grant type and scope.
    /// </summary>
    internal class MLw
    {
        /// <summary>
        /// These single-entry arrays are static, so every instance shares them; both go to AC.hd in
        /// L.
        /// </summary>
        private static string[] errorDescriptionPaths = new[] { "/json/error_description" };
        private static string[] errorCodePaths = new[] { "/json/error_codes" };
        public virtual MwY In(MxH statement)
        {
            MwY settings = statement.tr();
            // Both steps run before L, so a subclass that calls base.In gets the fully prepared
            // settings back.
            AC.hu(statement.tt(), settings, true);
            MwY result = this.L(statement, settings);
            return result;
        }




        /// <summary>
        /// Runs in a fixed order: AzureEnvironment, qe.T, AC.hd, d for the grant type, then B for
        /// the scope. If "connection" holds another type, the cast throws InvalidCastException; if
        /// it holds null, the GetConnectionProperty call throws NullReferenceException.
        /// </summary>
        public virtual MwY L(MxH statement, MwY settings)
        {
            IDataConnection connection = (IDataConnection)statement.tt("connection");

            // The connection's AzureEnvironment value is combined with "GLOBAL" through AC.tB and
            // stored in settings under the same name.
            string azureEnvironment = AC.tB(connection.GetConnectionProperty("AzureEnvironment"), "GLOBAL");
            settings.bt("AzureEnvironment", azureEnvironment);

            qe.T(settings, connection);

            AC.hd(settings, errorDescriptionPaths, errorCodePaths);
            this.d(statement, settings);
            this.B(connection, settings);

            return settings;
        }

        /// <summary>
        /// Ih, V, o and c all return null here; MLY overrides Ih to read its value from the
        /// connection.
        /// </summary>
        public virtual string Ih()
        {
            return null;
        }
        public virtual string V()
        {
            return null;
        }
        public virtual string o()
        {
            return null;
        }
        public virtual string c()
        {
            return null;
        }

        /// <summary>
        /// Does anything only for the "AzurePassword" scheme. A separate request object gets qe.T
        /// and the connection's user, and IAA.H picks the grant. When IAA.H returns true, GrantType
        /// is "saml_1" and the assertion goes to AC.hu with false; otherwise GrantType is
        /// "password". Any other scheme leaves settings untouched.
        /// </summary>
        public void d(MxH statement, MwY settings)
        {
            IDataConnection connection = (IDataConnection)statement.tt("connection");
            if (AC.tx(connection.GetConnectionProperty("authscheme"), "AzurePassword"))
            {
                MwY assertion = statement.tr();
                MwY request = statement.tr();
                qe.T(request, connection);
                request.bt("user", connection.GetConnectionProperty("user"));

                if (IAA.H(request, assertion, connection))
                {
                    settings.bt("GrantType", "saml_1");
                    AC.hu(assertion, settings, false);
                }
                else
                {
                    settings.bt("GrantType", "password");
                }
            }
        }

        public void B(IDataConnection connection, MwY settings)
        {
            // The scheme is AC.tB of an entry from settings and the connection's authscheme. For
            // "AzureADOpenID", an absent IAg.ckz throws DY "300"; otherwise the scope comes from
            // AC.tB of the connection's scope and "openid offline_access", and the endpoint
            // version is set to "2.0".
            string authScheme = AC.tB(settings.tq(""), connection.GetConnectionProperty("authscheme"));
            if (AC.tx(authScheme, "AzureADOpenID"))
            {
                if (AC.OJ(connection.GetConnectionProperty(IAg.ckz)))
                {
                    throw new DY("300",
                        "When connecting using the AzureADOpenID Authentication, the AzureTenant must be specified!");
                }
                string scope = connection.GetConnectionProperty("scope");
                settings.bt("scope", AC.tB(scope, "openid offline_access"));
                settings.bt("oauthendpointversion", "2.0");
            }
        }
        /// <summary>
        /// Requires oauthjwtcert; if AC.OJ finds it absent, DY "300" is thrown before any DFF
        /// exists. The generator receives Q(2), then w with the cert type, cert, password and
        /// subject (AC.tB with "*"), and its H() result passes through AC.Ft, AC.OX and AC.Ov in
        /// that order.
        /// </summary>
        public static string T(IDataConnection connection)
        {
            int certType = AC.Fz(connection.GetConnectionProperty("OAuthJWTCertType"));
            string cert = connection.GetConnectionProperty("oauthjwtcert");
            string certPassword = connection.GetConnectionProperty("OAuthJWTCertPassword");
            string subject = AC.tB(connection.GetConnectionProperty("OAuthJWTSubject"), "*");
            string text;

            if (AC.OJ(cert))
            {
                throw new DY("300",
                    "To connect with Azure AD Certificate Authentication, JWT connection properties are required.");
            }


            text = null;
            DFF generator = new DFF(null, new object());
            generator.Q(2);
            generator.w(certType, cert, certPassword, subject);
            text = generator.H();


            string result = AC.Ov(AC.OX(
                AC.Ft(
                    text)));


            return result;
        }
    }



    /// <summary>
    /// Extends MLw.In with OAuth scope or resource parameters built from the resource that Ih reads
    /// from the connection.
    /// </summary>
    internal class MLY : MLw
    {
        /// <summary>
        /// Assigned only in In; Ih dereferences it, so calling Ih before In has run throws
        /// NullReferenceException.
        /// </summary>
        private IDataConnection connection;

        public override MwY In(MxH statement)
        {
            MwY settings = base.In(statement);
            // base.In runs before connection is assigned, so none of MLw's steps may reach the
            // overridden Ih.
            this.connection = (IDataConnection)statement.tt("connection");


            string endpointVersion = settings.tq(IHN.Vm);
            string resource = this.Ih();
            MCx scope = new MCx();
            scope.kC(resource);


            // When the version equals IHN.mh, scope.kC receives the resource, then "/" if the
            // resource lacks a trailing slash, then ".default" for grant type "CLIENT" or
            // "user_impersonation offline_access" otherwise. An empty resource makes the
            // last-character check throw IndexOutOfRangeException, and a null resource throws
            // NullReferenceException.
            if (AC.tx(endpointVersion, IHN.mh))
            {
                bool missingSlash = resource[resource.Length - 1] != '/';
                if (missingSlash)
                {
                    scope.kC("/");
                }

                string grantType = this.connection.GetConnectionProperty("oauthgranttype");

                bool notClient = !AC.tx(grantType, "CLIENT");
                if (!notClient)
                {
                    scope.kC(".default");
                }
                else
                {
                    scope.kC("user_impersonation offline_access");
                }

                settings.bt("oauthparam:scope", scope.ToString());
            }
            else
            {
                // Any other version sends the resource itself with response_mode "query" and no
                // scope entry.
                settings.bt("oauthparam:resource", resource);
                settings.bt("oauthparam:response_mode", "query");
            }
            // Written on both branches, after endpointVersion has already been read from settings.
            settings.bt("oauthendpointversion", "2.0");
            return settings;
        }



        public override string Ih()
        {
            string result = this.connection.GetConnectionProperty(IHN.X);

            return result;
        }

    }






    /// <summary>
    /// N passes connection properties into settings one at a time, each only when AC.OJ reports it
    /// present, and renames some keys on the way.
    /// </summary>
    internal class MLs
    {
        public static void N(MxH statement, IDataConnection connection, MwY settings)
        {
            if (!AC.OJ(connection.GetConnectionProperty(IHN.g)))
            {
                settings.bt(IHN.g, connection.GetConnectionProperty(IHN.g));
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.R)))
            {
                settings.bt(IHN.R, connection.GetConnectionProperty(IHN.R));
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.X)))
            {
                settings.bt(IHN.X, connection.GetConnectionProperty(IHN.X));
            }
            if (!AC.OJ(connection.GetConnectionProperty("authscheme")))
            {
                // The scheme is upper-cased, and "KERBEROSDELEGATION" is replaced by
                // "PROPRIETARY". Example: "KerberosDelegation" becomes "PROPRIETARY", while "ntlm"
                // becomes "NTLM".
                string authScheme = connection.GetConnectionProperty("authscheme").ToUpper();
                bool flag = authScheme.Equals("KERBEROSDELEGATION");
                if (flag)
                {
                    authScheme = "PROPRIETARY";
                }
                settings.bt("", authScheme);
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.f)))
            {
                settings.bt(IHN.f, connection.GetConnectionProperty(IHN.f));
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.cij)))
            {
                settings.bt(IHN.cij, connection.GetConnectionProperty(IHN.cij));
            }

            if (!AC.OJ(connection.GetConnectionProperty("RecordToFile")))
            {
                settings.bt("RecordToFile", connection.GetConnectionProperty("RecordToFile"));
            }

            if (!AC.OJ(connection.GetConnectionProperty(IHN.s)))
            {
                settings.bt(IHN.s, connection.GetConnectionProperty(IHN.s));
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.J)))
            {
                settings.bt(IHN.J, connection.GetConnectionProperty(IHN.J));
            }
            // The statement's IHN.D value takes precedence; the connection's value is used only
            // when the statement has none, and nothing is written when both are absent.
            string connectionValue = connection.GetConnectionProperty(IHN.D);
            string statementValue = statement.th(IHN.D);
            if (!AC.OJ(statementValue))
            {
                settings.bt(IHN.D, statementValue);
            }
            else if (!AC.OJ(connectionValue))
            {
                settings.bt(IHN.D, connectionValue);
            }
            if (!AC.OJ(connection.GetConnectionProperty("GetLookUpFields")))
            {
                settings.bt("getlookupfields", connection.GetConnectionProperty("getlookupfields"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("defaultprecision")))
            {
                // Stored under IHN.N, the same key that a "_persist_pricingprecision" match in the
                // IHN.H loop writes later, so that later write comes last.
                settings.bt(IHN.N, connection.GetConnectionProperty("defaultprecision"));
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.Ae)))
            {
                settings.bt(IHN.Ae, connection.GetConnectionProperty(IHN.Ae));
            }
            if (!AC.OJ(connection.GetConnectionProperty(IHN.At)))
            {
                settings.bt(IHN.At, connection.GetConnectionProperty(IHN.At));
            }
            if (!AC.OJ(connection.GetConnectionProperty("PageSize")))
            {
                settings.bt("PageSize", connection.GetConnectionProperty("PageSize"));
            }

            // Skipped when the lower-cased value is "default", so "Default" is not passed through
            // either.
            if (!AC.OJ(connection.GetConnectionProperty("charset")) &&
                !connection.GetConnectionProperty("charset").ToLower().Equals("default"))
            {
                settings.bt("charset", connection.GetConnectionProperty("charset"));
            }

            if (!AC.OJ(connection.GetConnectionProperty("oauthserverurl")))
            {
                settings.bt("oauthserverurl", connection.GetConnectionProperty("oauthserverurl"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("callback_url")))
            {
                settings.bt("callback_url", connection.GetConnectionProperty("callback_url"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("oauthclientid")))
            {
                settings.bt("oauthclientid", connection.GetConnectionProperty("oauthclientid"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("oauthclientsecret")))
            {
                settings.bt("oauthclientsecret", connection.GetConnectionProperty("oauthclientsecret"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("callback_url")))
            {
                settings.bt("callback_url", connection.GetConnectionProperty("callback_url"));
            }
            // The _persist_ token properties are written before the plain oauthaccesstoken and
            // oauthrefreshtoken properties, so when both kinds are present, the plain value is
            // written last.
            if (!AC.OJ(connection.GetConnectionProperty("_persist_oauthaccesstoken")))
            {
                settings.bt("oauthaccesstoken", connection.GetConnectionProperty("_persist_oauthaccesstoken"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("_persist_oauthrefreshtoken")))
            {
                settings.bt("oauthrefreshtoken", connection.GetConnectionProperty("_persist_oauthrefreshtoken"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("oauthaccesstoken")))
            {
                settings.bt("oauthaccesstoken", connection.GetConnectionProperty("oauthaccesstoken"));
            }
            if (!AC.OJ(connection.GetConnectionProperty("oauthrefreshtoken")))
            {
                settings.bt("oauthrefreshtoken", connection.GetConnectionProperty("oauthrefreshtoken"));
            }

            // A present property listed in IHN.H is stored under a mapped key when it matches one
            // of the seven _persist_ names below, and under its own name otherwise.
            for (int index = 0; index < IHN.H.Length; index++)
            {
                string propertyName = IHN.H[index];
                if (!AC.OJ(connection.GetConnectionProperty(propertyName)))
                {
                    if (AC.tx(propertyName, "_persist_pricingprecision"))
                    {
                        settings.bt(IHN.N, connection.GetConnectionProperty(propertyName));
                    }
                    else if (AC.tx(propertyName, "_persist_languagecode"))
                    {
                        settings.bt("languageCode", connection.GetConnectionProperty(propertyName));
                    }
                    else if (AC.tx(propertyName, "_persist_sessionsecuritydata"))
                    {
                        settings.bt(IHN.AP, connection.GetConnectionProperty(propertyName));
                    }
                    else if (AC.tx(propertyName, "_persist_sessionassertionid"))
                    {
                        settings.bt(IHN.AW, connection.GetConnectionProperty(propertyName));
                    }
                    else if (AC.tx(propertyName, "_persist_sessionprooftoken"))
                    {
                        settings.bt(IHN.AY, connection.GetConnectionProperty(propertyName));
                    }
                    else if (AC.tx(propertyName, "_persist_sessioncrmticket"))
                    {
                        settings.bt(IHN.AZ, connection.GetConnectionProperty(propertyName));
                    }
                    else if (AC.tx(propertyName, "_persist_sessionexpiredtime"))
                    {
                        settings.bt(IHN.lh, connection.GetConnectionProperty(propertyName));
                    }
                    else
                    {
                        settings.bt(propertyName, connection.GetConnectionProperty(propertyName));
                    }
                }
            }
            string connectionObject = connection.GetConnectionProperty("connectionobject");
            if (!AC.OJ(connectionObject))
            {
                settings.bt("", connectionObject);
            }

            // qe.T runs last, after every entry above has been written.
            qe.T(settings, connection);
        }
    }
}
