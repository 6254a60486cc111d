/*
 * Defines metadata and login operations that each take an MxH context, read their inputs from it
 * and write output rows back through context.hr calls followed by context.te. IMe formats a
 * RetrieveEntity SOAP body for an entity name taken from this.v and passes it, with the
 * organization service address under the configured URL, to request.nJ. IG sorts attribute and
 * relationship items into four MsK maps, and x then merges those maps and emits one row per column
 * in q. IMR and IMb reuse this flow and only swap the IDe factory used in Ie. IMo gets SPNEGO
 * security data over HTTP, choosing NTLM or Kerberos from the connection's AuthScheme and retrying
 * with Kerberos when NTLM fails, while IMu gets federated token data by posting a token request to
 * an endpoint read from the context and parsing the response.
 */
using System;
using System.Data.Common;
using System.Resources;
using System.Windows;
using System.Runtime.InteropServices;
using CData.Sql;
using rms220i;

#pragma warning disable 0108
namespace rms220i {
   internal class IMe : ItA, RY, ItN
    {
        public string Fl()
        {
            string result = "";
            return result;
        }

        protected internal MsK K = new MsK();
        /// <summary>
        /// Final column set: x emits one output row per entry, so every column that should appear
        /// must end up here, either directly from IG or through the W merge in x.
        /// </summary>
        protected internal MsK q = new MsK();
        /// <summary>
        /// Columns from items whose D value matches "active", keyed by meta.o; x resolves each one
        /// against q through its X value and then stores it in q.
        /// </summary>
        protected internal MsK W = new MsK();
        /// <summary>
        /// Relationship items keyed by their s value; x looks them up by column.A to build the
        /// References value.
        /// </summary>
        protected internal MsK s = new MsK();
        /// <summary>
        /// Set in Oz before the request runs; IG adds columns from the meta.cil branch only when
        /// this is true.
        /// </summary>
        protected internal bool cit = false;

        /// <summary>
        /// SOAP body template with a single {0} placeholder for the LogicalName parameter, which P
        /// fills with the value stored under IHN.e; it asks for both attributes and relationships,
        /// the two item kinds IG accepts.
        /// </summary>
        static string RetrieveEntityTemplate = "\n" + 
         @"  <soap:Body>
    <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
      <request i:type=""a:RetrieveEntityRequest"" xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"">
        <a:Parameters xmlns:b=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
          <a:KeyValuePairOfstringanyType>
            <b:key>EntityFilters</b:key>
            <b:value i:type=""c:EntityFilters"" xmlns:c=""http://schemas.microsoft.com/xrm/2011/Metadata"">Attributes Relationships</b:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <b:key>MetadataId</b:key>
            <b:value i:type=""c:guid"" xmlns:c=""http://schemas.microsoft.com/2003/10/Serialization/"">00000000-0000-0000-0000-000000000000</b:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <b:key>RetrieveAsIfPublished</b:key>
            <b:value i:type=""c:boolean"" xmlns:c=""http://www.w3.org/2001/XMLSchema"">false</b:value>
          </a:KeyValuePairOfstringanyType>
          <a:KeyValuePairOfstringanyType>
            <b:key>LogicalName</b:key>
            <b:value i:type=""c:string"" xmlns:c=""http://www.w3.org/2001/XMLSchema"">{0}</b:value>
          </a:KeyValuePairOfstringanyType>
        </a:Parameters>
        <a:RequestId i:nil=""true"" />
        <a:RequestName>RetrieveEntity</a:RequestName>
      </request>
    </Execute>
  </soap:Body>
</soap:Envelope>";

        /// <summary>
        /// Runs the whole metadata retrieval: T runs first, the three IHN.V calls take this.v with
        /// the keys later read for the URL, the entity name and the persisted server version, and
        /// cit is set before the request is made. DY exceptions pass through unchanged; any other
        /// failure is rethrown as a CoreException built from MqD.w(ex).
        /// </summary>
        public void Oz(MxH context)
        {
            T(context);
            
            IHN.V(IHN.Q, this.v);
            IHN.V(IHN.e, this.v);
            IHN.V("_persist_serverversion", this.v);

            // In the shown code cit only ever moves from false to true, so an instance that once
            // had it set keeps it.
            bool flag = AC.tt(this.v.tq(IHN.h), true);
            if (flag)
            {
                cit = true;
            }
            string url = this.v.tq(IHN.Q);

            string body = P(context);

            IIK handler = V();
            IDe request = Ie(handler);
            try
            {
                // x runs only after nJ returns without throwing, and it relies on IG having
                // received every item by then.
                request.nJ(url + "/XRMServices/2011/Organization.svc", body);
                x(context);
            }
            catch (DY)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw IMv.H("CoreException", MqD.w(ex));
            }
        }

        /// <summary>
        /// Sorts one item into the maps: IHe items become Itv columns, IHR items go into s, and any
        /// other object is ignored. One IHe can land in more than one map, for example in both W
        /// and q, or in both K and q.
        /// </summary>
        public void IG(object item)
        {
            if (item is IHe)
            {
                IHe meta = (IHe)item;
                // When meta.T is set, the column already in q under meta.r gets f = "true"; if no
                // such column exists yet, nothing happens, so this reaches only columns added by
                // earlier items.
                if (meta.T)
                {
                    if(q.ContainsKey(meta.r))
                    {
                        Itv column = (Itv)q.i(meta.r);
                        column.f = "true";
                    }
                }
                if(AC.tx(meta.D, "active"))
                {
                    Itv column = new Itv(meta.X, null, meta.G, meta.o, null, null, meta.A, meta.D, meta.E);
                    W.a(meta.o, column);
                }
                if(AC.tx(meta.I, "true"))
                {
                    if(!AC.OJ(meta.F))
                    {
                        Itv column = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.F, meta.E);

                        column.k("false", meta.J, meta.i, meta.cin, meta.y, meta.cim.ToString(), meta.h);
                        column.p = meta.P;
                        this.K.a(meta.o, column);

                        // The column also goes into q with chv = true only when the IHN.l setting
                        // passes AC.tt, the type matches "Virtual" and the name equals meta.F plus
                        // "name", e.g. F "abc" with o "abcname". x later writes chv columns with
                        // IHN.m = "true" and IHN.O = column.E.
                        if(AC.tt(i.th(IHN.l),false) && AC.tx(meta.V, "Virtual") && AC.tx(meta.o, meta.F + "name"))
                        {
                            column.chv = true;
                            q.a(meta.o, column);
                        }
                    }
                    else
                    {
                        // Owner, lookup and customer attributes expand into three q entries keyed
                        // meta.o + "_" + the IHN.lO, IHN.lg or IHN.lX suffix. Each has its own M
                        // pair and ItK value, with -1 for the two arguments that other branches
                        // fill from meta.cin and meta.y.
                        if(AC.tx(meta.V, "owner") || AC.tx(meta.V, "lookup") || AC.tx(meta.V, "customer"))
                        {
                            Itv firstColumn = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            firstColumn.k("false", meta.J, ItK.d, -1, -1, meta.cim.ToString(), meta.h);
                            firstColumn.M(IHN.lO, IHN.lU);
                            q.a(meta.o + "_" + IHN.lO, firstColumn);

                            Itv secondColumn = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            secondColumn.M(IHN.lg, IHN.lR);
                            secondColumn.k("false", meta.J, ItK.N, -1, -1, meta.cim.ToString(), meta.h);
                            q.a(meta.o + "_" + IHN.lg, secondColumn);

                            Itv thirdColumn = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            thirdColumn.M(IHN.lX, IHN.lQ);
                            thirdColumn.k("false", meta.J, ItK.a, -1, -1, meta.cim.ToString(), meta.h);
                            q.a(meta.o + "_" + IHN.lX, thirdColumn);
                        }
                        else if(AC.tx(meta.V, "Partylist"))
                        {
                            // Partylist attributes also expand into three entries, suffixed
                            // IHN.li, IHN.lf and IHN.lc, but every one of them keeps meta.i.
                            Itv firstColumn = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            firstColumn.k("false", meta.J, meta.i, -1, -1, meta.cim.ToString(), meta.h);
                            firstColumn.M(IHN.li, IHN.lb);
                            q.a(meta.o + "_" + IHN.li, firstColumn);

                            Itv secondColumn = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            secondColumn.M(IHN.lf, IHN.lk);
                            secondColumn.k("false", meta.J, meta.i, -1, -1, meta.cim.ToString(), meta.h);
                            q.a(meta.o + "_" + IHN.lf, secondColumn);

                            Itv thirdColumn = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            thirdColumn.M(IHN.lc, IHN.lD);
                            thirdColumn.k("false", meta.J, meta.i, -1, -1, meta.cim.ToString(), meta.h);
                            q.a(meta.o + "_" + IHN.lc, thirdColumn);
                        }
                        else if(!AC.OJ(meta.cil))
                        {
                            // Items with cil set are added only when cit was set in Oz; otherwise
                            // they are dropped.
                            if(cit)
                            {
                                Itv column = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                                column.k("false", meta.J, meta.i, meta.cin, meta.y, meta.cim.ToString(), meta.h);
                                column.p = meta.P;
                                q.a(meta.o, column);
                            }
                        }
                        else
                        {
                            // The type is rewritten to "MultiPicklist" before the column is built,
                            // and the change also stays on meta itself.
                            if(AC.tx("MultiSelectPicklistAttributeMetadata", meta.C))
                            {
                                meta.V = "MultiPicklist";
                            }
                            Itv column = new Itv(meta.X, meta.V, meta.G, meta.o, meta.Q, meta.q.ToString(), meta.E);
                            column.k("false", meta.J, meta.i, meta.cin, meta.y, meta.cim.ToString(), meta.h);
                            column.p = meta.P;
                            q.a(meta.o, column);
                        }
                    }
                }
            }
            else if (item is IHR)
            {
                IHR relationship = (IHR)item;
                this.s.a(relationship.s, relationship);
            }
        }

        /// <summary>
        /// Virtual factory for the request object; IMR and IMb override it to use IDe.U instead of
        /// IDe.w, and the rest of the flow is shared.
        /// </summary>
        protected internal virtual IDe Ie(IIK handler)
        {
            IDe request = IDe.w(this.v, handler, M);
            return request;
        }

        /// <summary>
        /// Formats the template with the IHN.e value from this.v; a subclass can override this to
        /// send a different body.
        /// </summary>
        protected internal virtual string P(MxH context)
        {
            string body;
            body = AC.kL(IMe.RetrieveEntityTemplate, this.v.tq(IHN.e));
            
            return body;
        }

        protected internal virtual IIK V()
        {
            IIK handler = IIK.d(this);
            return handler;
        }

        /// <summary>
        /// Merges the maps in three passes and emits rows: first it widens q columns from K, then
        /// it resolves W into q, then it writes each q column to context. The order matters because
        /// the last pass reads the chw values and the W entries that the first two passes put into
        /// q.
        /// </summary>
        protected internal void x(MxH context)
        {
            MsR enumerator = this.K.B();
            while (enumerator.kA())
            {
                string key = (string)enumerator.kG();
                // For a K key ending in "name", the matching q entry is column.E + "_name", and
                // its chw becomes the larger of the two; e.g. K 200 over q 100 leaves q at 200,
                // while K 50 leaves it at 100.
                if (key.EndsWith("name"))
                {
                    Itv column = (Itv)this.K.i(key);
                    if(this.q.ContainsKey(column.E + "_name"))
                    {
                        Itv target = (Itv)this.q.i(column.E + "_name");
                        if(column.chw > target.chw)
                        {
                            target.chw = column.chw;
                        }
                    }
                }
            }

            enumerator = this.W.B();
            while (enumerator.kA())
            {
                string key = (string)enumerator.kG();
                Itv column = (Itv)this.W.i(key);
                if(column == null)
                {
                    break;
                }
                // With a single part, the W column copies its type and size fields from the q
                // column named by that part and is then stored in q under its own key; if q has no
                // such column, it is not added.
                string[] parts = AC.hM(column.X, true, ";");
                if(parts.Length == 1)
                {
                    if(this.q.ContainsKey(parts[0]))
                    {
                        Itv source = (Itv)this.q.i(parts[0]);
                        column.D = source.D;
                        column.q = source.q;
                        column.chu = source.chu;
                        column.chw = source.chw;
                        column.T = source.T;
                        column.j = source.j;
                        this.q.a(key, column);
                    }
                }
                else
                {
                    // With more than one part, the column is typed "String" and stored in q under
                    // its key.
                    for(int m = 0; m < parts.Length; m++)
                    {
                        column.D = "String";
                        this.q.a(key, column);
                    }
                }
            }

            enumerator = this.q.B();
            while (enumerator.kA())
            {
                string reference = null;
                string key = (string)enumerator.kG();
                Itv column = (Itv)this.q.i(key);
                // A References value is built only when s holds a relationship for column.A and
                // the column is either the IHN.li or IHN.lO expansion of an owner, lookup or
                // customer attribute, or a Uniqueidentifier. For H "x" and a "y" it reads [x]=
                // followed by the two fixed bracketed names, [y] and [Id], joined by dots.
                if (this.s.ContainsKey(column.A))
                {
                    if(AC.tx(column.D, "owner") || AC.tx(column.D, "lookup") || AC.tx(column.D, "customer"))
                    {
                        if (AC.tx(column.u, IHN.li) || AC.tx(column.u, IHN.lO))
                        {
                            IHR relationship = (IHR)this.s.i(column.A);
                            reference = AC.kL("[{0}]=[{1}].[{2}].[{3}].[{4}]", relationship.H, "CData", "DynamicsCRM", relationship.a, "Id");
                        }
                    }
                    else if(AC.tx(column.D, "Uniqueidentifier"))
                    {
                        IHR relationship = (IHR)this.s.i(column.A);
                        reference = AC.kL("[{0}]=[{1}].[{2}].[{3}].[{4}]", relationship.H, "CData", "DynamicsCRM", relationship.a, "Id");
                    }
                }

                // Columns where AC.OJ(column.X) is false get the full row; the others get a
                // shorter row with IHN.Vl fixed at "true" and the X value written as
                // mappingattribute.
                if(!AC.OJ(column.X))
                {
                    context.hr(IHN.Vl, column.f);
                    context.hr(IHN.e, column.Y);
                    context.hr(IHN.VN, column.D);
                    context.hr(IHN.Vs, column.g);
                    context.hr(IHN.VJ, column.l);
                    context.hr(IHN.VD, column.t);
                    context.hr(IHN.Vf, column.u);
                    context.hr("datasourcecolumnname", column.A);
                    context.hr(IHN.Vt, column.q);
                    context.hr(IHN.Ve, column.C);
                    // -1 marks an unset j, T or chw value; such fields are left out of the row
                    // instead of being written as "-1".
                    if(column.j != -1)
                    {
                        context.hr(IHN.VP, ""+column.j);
                    }
                    if(column.T != -1)
                    {
                        context.hr(IHN.VW, ""+column.T);
                    }
                    if(column.chw != -1)
                    {
                        context.hr(IHN.VY, "" + column.chw);
                    }
                    if(!AC.OJ(column.chu))
                    {
                        context.hr(IHN.VZ, column.chu);
                    }
                    if (!AC.OJ(column.i))
                    {
                        context.hr(IHN.Vi, column.i);
                    }
                    if(!AC.OJ(column.p))
                    {
                        context.hr(IHN.lA, column.p);
                    }
                    if(!AC.OJ(reference))
                    {
                        context.hr("References",reference);
                    }
                    if(column.chv)
                    {
                        context.hr(IHN.m,"true");
                        context.hr(IHN.O,column.E);
                    }
                    context.hr("iscustomizable",column.o);
                }
                else
                {
                    context.hr(IHN.Vl, "true");
                    context.hr(IHN.e, column.Y);
                    context.hr(IHN.VN, column.D);
                    if(!AC.OJ(column.chu))
                    {
                        context.hr(IHN.VZ, column.chu);
                    }
                    if(column.j != -1)
                    {
                        context.hr(IHN.VP, ""+column.j);
                    }
                    if(column.T != -1)
                    {
                        context.hr(IHN.VW, "" + column.T);
                    }
                    if(column.chw != -1)
                    {
                        context.hr(IHN.VY, "" + column.chw);
                    }
                    context.hr(IHN.VJ, column.l);
                    context.hr(IHN.VD, column.t);
                    context.hr("datasourcecolumnname", column.A);
                    context.hr("mappingattribute", column.X);
                    context.hr("iscustomizable",column.o);
                }
                // te is called once per q entry after its hr calls, just as IMo and IMu call it
                // after writing their single row.
                context.te();
            }
        }
    }

   /// <summary>
   /// Same retrieval as IMe; only Ie changes, so the request is built with IDe.U.
   /// </summary>
   internal class IMR : IMe, RY, ItN
    {
        protected internal override IDe Ie(IIK handler)
        {
            IDe request = IDe.U(this.v, handler, M);
            return request;
        }
    }

   /// <summary>
   /// Same retrieval as IMe; only Ie changes, so the request is built with IDe.U.
   /// </summary>
   internal class IMb : IMe, RY, ItN
    {
        protected internal override IDe Ie(IIK handler)
        {
            IDe request = IDe.U(this.v, handler, M);
            return request;
        }
    }

   /// <summary>
   /// Login step that produces SPNEGO security data and an identifier for the connection, written
   /// as one row.
   /// </summary>
   internal class IMo : ItA, RY
    {
          /// <summary>
          /// Result of GetLoginData: Identifier comes from IDR.R and SecurityData from the HTTP
          /// exchange.
          /// </summary>
          internal sealed class LoginData
         {
              public string SecurityData;
              public string Identifier;
         }

        public string Fl()
        {
            string result = "";
            return result;
        }

        /// <summary>
        /// Writes Identifier under IHN.lh and SecurityData under IHN.AP. AH exceptions are rethrown
        /// unchanged; any other exception becomes a CoreException whose message includes AC.Fr(e).
        /// </summary>
        public void Oz(MxH context)
        {
            T(context);

            
            try
            {
                LoginData login = GetLoginData(context);
                context.hr(IHN.lh, login.Identifier);
                context.hr(IHN.AP, login.SecurityData);
                context.te();
            }
            catch(Exception e)
            {
                if(e is AH)
                {
                    throw (AH)e;
                }
                else
                {
                    throw IMv.H("CoreException","Failed to login CRM Server: {0}",AC.Fr(e));
                }
            }
        }

        LoginData GetLoginData(MxH context)
        {
            // The three required inputs are checked in this order, so the first missing one
            // decides which error is thrown.
            string URL = context.th("crmurl");
            if(AC.OJ(URL))
            {
                throw IMv.H("CoreException","The URL attribute is null or empty.");
            }
            string user = context.th("user");
            if(AC.OJ(user))
            {
                throw IMv.H("CoreException","The user attribute is null or empty");
            }
            string password = context.th("password");
            if(AC.OJ(password))
            {
                throw IMv.H("CoreException","The password attribute is null or empty");
            }

            LoginData login = new LoginData();
            string[] ids = IDR.R();
            // Only the second element of the array returned by IDR.R is used.
            login.Identifier = ids[1];

            // The log lines below need both a logfile value and a verbosity of at least 3 or 5.
            string fl = context.th("logfile");
            int verbosity = AC.R(context.th("verbosity"), 0);
            string cnid = context.th("connectionid");
            
            // The HTTP settings are applied before HN wraps http, and the NTLM and Kerberos
            // branches below keep adding settings to the same http object after that.
            Hv http = new Hv(context.tt());
            http.Tw(user);
            http.ay(AC.OA(password));
            http.l("none");
            http.Na("application/soap+xml");
            http.Tc(URL + "/XRMServices/2011/Organization.svc");

            // Each internalconfig entry is passed to http.d, the same call later used for the NTLM
            // and Kerberos key=value settings.
            for(int n = 0; n < context.ty("internalconfig"); n++)
            {
                http.d(context.hI("internalconfig", n));
            }

            HN client = new HN(http);
            Exception tmpe = null;
            try
            {
                if (AC.OJ(context.th("")))
                {
                    bool kerb = false;
                    try
                    {
                        // Kerberos is chosen only when the connection's AuthScheme matches
                        // "Kerberos"; otherwise NTLM is tried first.
                        IDataConnection conn = (IDataConnection)context.tt("connection");
                        if (conn != null)
                        {
                            String authScheme = conn.GetConnectionProperty("AuthScheme");
                            if (AC.tx(authScheme, "Kerberos"))
                            {
                                kerb = true;
                            }
                        }
                        if (!kerb)
                        {
                            // UseNTLMV2=True is added unless UseNTLMv1 is set on the connection.
                            if (!AC.tt(conn.GetConnectionProperty("UseNTLMv1"), false))
                            {
                                http.d("UseNTLMV2=True");
                            }
                            login.SecurityData = client.T("SpnegoSecurityData");
                            f(client.x());
                        }
                        else
                        {
                            // Each Kerberos connection property that is set is forwarded as a
                            // key=value setting, and several keys are renamed, e.g.
                            // KerberosServiceKDC becomes KerberosTGSKDCHost and
                            // KerberosTicketCache becomes KerberosCredentialsCacheFile.
                            String Kerberos_KDC = conn.GetConnectionProperty("KerberosKDC");
                            if (!AC.OJ(Kerberos_KDC))
                            {
                                http.d("KerberosKDC=" + Kerberos_KDC);
                            }
                            String Kerberos_SPN = conn.GetConnectionProperty("KerberosSPN");
                            if (!AC.OJ(Kerberos_SPN))
                            {
                                http.d("KerberosSPN=" + Kerberos_SPN);
                            }
                            String Kerberos_CredentialsCacheFile = conn.GetConnectionProperty("KerberosTicketCache");
                            if (!AC.OJ(Kerberos_CredentialsCacheFile))
                            {
                                http.d("KerberosCredentialsCacheFile=" + Kerberos_CredentialsCacheFile);
                            }
                            String Kerberos_KeytabFile = conn.GetConnectionProperty("KerberosKeytabFile");
                            if (!AC.OJ(Kerberos_KeytabFile))
                            {
                                http.d("KerberosKeytabFile=" + Kerberos_KeytabFile);
                            }
                            String Kerberos_TGSKDCHost = conn.GetConnectionProperty("KerberosServiceKDC");
                            if (!AC.OJ(Kerberos_TGSKDCHost))
                            {
                                http.d("KerberosTGSKDCHost=" + Kerberos_TGSKDCHost);
                            }
                            String Kerberos_TGSRealm = conn.GetConnectionProperty("KerberosServiceRealm");
                            if (!AC.OJ(Kerberos_TGSRealm))
                            {
                                http.d("KerberosTGSRealm=" + Kerberos_TGSRealm);
                            }

                            login.SecurityData = client.T("SpnegoSecurityData=Kerberos");
                            f(client.x());
                        }
                    }
                    catch (Exception e)
                    {
                        // The first error is kept in tmpe. After an NTLM failure the request is
                        // tried once more with Kerberos, while a failure on the Kerberos path is
                        // not retried.
                        tmpe = e;
                        if (!kerb)
                        {
                            if (verbosity >= 5 && fl != null)
                            {
                                DA.f(fl).x(5, "[Connection: " + cnid + "] Switch to the Kerberos authentication.");
                            }
                            login.SecurityData = client.T("SpnegoSecurityData=Kerberos");
                            f(client.x());
                        }
                    }
                }
                else
                {
                    client.H();
                }
                // When RecordToFile is set, the received SecurityData and that value are passed to
                // AC.a.
                string recfl = context.th("RecordToFile");
                if(!AC.OJ(recfl))
                {
                    AC.a(login.SecurityData,recfl);
                }
                if(verbosity >= 3 && fl != null)
                {
                    DA.f(fl).x(3, "[Connection: " + cnid + "] SPNEGO DATA received.");
                }
               
                // SecurityData must yield exactly five parts from AC.tz with ";", and any other
                // count is treated as a failed login.
                string[] parts = AC.tz(login.SecurityData, ";");
                if(parts.Length != 5)
                {
                    throw IMv.H("CoreException","Failed to login CRM Server: unexpected SPNEGO response. This can be caused by invalid connection settings.");
                }
            }
            catch(Exception e)
            {
                // This catch also receives the exception from the five-part check and rewraps it.
                // When the NTLM attempt failed first, both errors are logged at verbosity 3, and a
                // first error containing "Connection refused" gives the invalid connection string
                // message instead of the generic one.
                if (tmpe != null)
                {
                    string initialError = AC.Fr(tmpe);
                    if (verbosity >= 3 && fl != null)
                    {
                        DA.f(fl).x(3, "[Connection: " + cnid + "] Getting SPNEGO DATA with NTLM is failed. Error: " + AC.Fr(tmpe));
                        DA.f(fl).x(3, "[Connection: " + cnid + "] Getting SPNEGO DATA with Kerberos is failed. Error: " + AC.Fr(e));
                    }
                    if (initialError.Contains("Connection refused"))
                    {
                        throw new DY("CoreException", "The connection string is invalid: Check the URL and the CRM Version properties.", e);
                    }
                }
                throw new DY("CoreException", "Failed to login CRM Server: unexpected SPNEGO response. This can be caused by invalid connection settings.", e);
            }
            finally
            {
                // client.u runs on every path, whether the login succeeded or failed.
                client.u();
            }
            return login;
        }
    }

   /// <summary>
   /// Federated login step that produces security data, token info and token data along with an
   /// identifier.
   /// </summary>
   internal class IMu : ItA, RY
    {
          /// <summary>
          /// Result of GetFederatedLoginData: Identifier comes from IDR.R, and the other three
          /// fields are copied from the token helper.
          /// </summary>
          internal sealed class FederatedLoginData
         {
              public string SecurityData;
              public string Identifier;
              public string TokenInfo;
              public string TokenData;
         }

        public string Fl()
        {
            string result = "";
            return result;
        }

        /// <summary>
        /// Writes the four values as one row; unlike IMo.Oz it does not call T first, but it
        /// handles exceptions the same way.
        /// </summary>
        public void Oz(MxH context)
        {
            try
            {
                FederatedLoginData login = GetFederatedLoginData(context);
                context.hr(IHN.lh, login.Identifier);
                context.hr(IHN.AP, login.SecurityData);
                context.hr(IHN.AY, login.TokenInfo);
                context.hr(IHN.AW, login.TokenData);
                context.te();
            }
            catch(Exception e)
            {
                if(e is AH)
                {
                    throw (AH)e;
                }
                else
                {
                    throw IMv.H("CoreException","Failed to login CRM Server: {0}", AC.Fr(e));
                }
            }
        }

        FederatedLoginData GetFederatedLoginData(MxH context)
        {
            // URL, user, password and the IHN.b endpoint are required and are checked in this
            // order.
            string URL = context.th(IHN.Q);
            if(AC.OJ(URL))
            {
                throw IMv.H("CoreException","The URL attribute is null or empty.");
            }
            string user = context.th(IHN.g);
            if(AC.OJ(user))
            {
                throw IMv.H("CoreException","The user attribute is null or empty");
            }
            string password = context.th(IHN.R);
            if(AC.OJ(password))
            {
                throw IMv.H("CoreException","The password attribute is null or empty");
            }
            string stsendpoint = context.th(IHN.b);
            if(AC.OJ(stsendpoint))
            {
                throw IMv.H("CoreException","The urnAddress or ralranorEndpoint could not be obtained.");
            }


            FederatedLoginData login = new FederatedLoginData();
            login.Identifier = IDR.R()[1];

            // Both the IHN.b and the IHN.c values must be present, and a missing one raises the
            // same error.
            string ralranorAddress = context.th(IHN.b);
            string urnAddress = context.th(IHN.c);

            if(AC.OJ(ralranorAddress) || AC.OJ(urnAddress))
            {
                throw IMv.H("CoreException","The urnAddress or ralranorEndpoint could not be obtained.");
            }

            Ite tokenHelper = new Ite();
            MwY settings = context.tr();
            MsK values = new MsK();

            // settings comes from context.tr and is passed to AC.hu together with context.tt() and
            // false before IDe.h uses it.
            AC.hu(context.tt(), settings, false);

            // The token request body is built from the credentials, the discovery service address
            // under URL and the two endpoints. IDe.h then sends it to the IHN.b address with a
            // SOAP content type and the IHN.AN and IHN.As values.
            string requestBody = tokenHelper.t(user,password,URL + "/XRMServices/2011/Discovery.svc",ralranorAddress,urnAddress,true);
            
            string response = IDe.h(settings,ralranorAddress,requestBody,"application/soap+xml",null,context.th(IHN.AN),AC.R(context.th(IHN.As), 0),M);
            
            // The chq, g and x fields are read only after P has processed the response together
            // with urnAddress.
            tokenHelper.P(response,urnAddress,false);

            login.SecurityData = tokenHelper.chq;
            login.TokenData = tokenHelper.g;
            login.TokenInfo = tokenHelper.x;

            try
            {
                f(values);
            }
            catch(Exception)
            {}
            return login;
        }
    }
}
