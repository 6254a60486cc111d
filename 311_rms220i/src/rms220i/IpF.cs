/*
 * Packs a run of indexed records from v into one batch of Upsert requests, posts it to the
 * organization service, and writes one entry per returned result. Oz prepares the context.
 * SOAPRequestMessage concatenates one CreateRequest fragment per index and wraps them with ItA.o.
 * IG walks the result list in order.
 */
using System;

namespace rms220i
{
    internal class IpF : ItA, RY, ItN
    {
        /**************************************************************************
        *RecordPreview Begin
        **************************************************************************/
        public string Fl()
        {
            string previewRecordSOAPRequest = "";
            return previewRecordSOAPRequest;
        }

        /**************************************************************************
        *UpdateRecord Begin
        **************************************************************************/
        public void Oz(MxH ss)
        {
            base.T(ss);

            IHN.V(IHN.Q, v);
            IHN.V("_persist_serverversion", v);
            IHN.V("entitycount", v);
            IHN.V("entitystartindex", v);
            IHN.P(IHN.e, v);
            IHN.P(IHN.Z, v);
            IHN.P(IHN.lV, v);

            // The client and URL are fetched before the try block, so failures there escape
            // unwrapped.
            IDe client = GetClient();
            string url = v.tq(IHN.Q);
            try
            {
                string request = SOAPRequestMessage(v);
                client.nJ(url + @"/XRMServices/2011/Organization.svc", request);
            }
            catch (DY ax)
            {
                throw ax;
            }
            catch (Exception ax)
            {
                throw IMv.H("CoreException", MqD.w(ax));
            }
        }

        /// <summary>
        /// Expects an HNz&lt;IIv&gt; and writes one entry per result, in list order.
        /// </summary>
        public void IG(object bData)
        {
            HNz<IIv> results = (HNz<IIv>)bData;
            for (int index = 0; index < results.br(); index++)
            {
                IIv result = results.hC(index);
                if (result.a)
                {
                    i.hr("success", "true");
                }
                else
                {
                    i.hr("success", "false");
                    i.hr("errorcode", result.p);
                    i.hr("errormessage", result.x);
                }
                i.te();
            }
        }

        protected internal virtual IIK GetUIData()
        {
            IIK pd = IIK.a(this);

            return pd;
        }

        protected internal virtual IDe GetClient()
        {
            IDe client = IDe.w(v, GetUIData(), M);

            return client;
        }

        protected internal virtual string SOAPRequestMessage(MwY data)
        {
            // Both values fall back to 0 through AC.R. For example, start 2 and count 3 give
            // indices 2, 3 and 4, while a count of 0 wraps an empty batch.
            int entitycount = AC.R(data.tq("entitycount"), 0);
            int startIndex = AC.R(data.tq("entitystartindex"), 0); //0 should be default value
            int endIndex = startIndex + entitycount;

            string requests = "";
            for (int index = startIndex; index < endIndex; index++)
            {
                // All four lists are read at the same index, so they must line up record by
                // record.
                string enName = ItA.S(data.bC(IHN.t, index));
                string entityId = data.bC(IHN.e, index);
                string entityName = data.bC(IHN.Z, index);
                string entityLogical = data.bC(IHN.lV, index);
                requests = requests + CreateRequest(entityId, enName, entityName, entityLogical);
            }

            string complete = ItA.o(requests);
            return complete;
        }

        /// <summary>
        /// The template's {1} gets prefix (read under IHN.Z) and its {2} gets name (from IHN.t
        /// through ItA.S), which is the reverse of the parameter order.
        /// </summary>
        private string CreateRequest(string id, string name, string prefix, string entityLogical)
        {
            string localSchema = "";
            localSchema = AC.kL(ItA.b, id, prefix, name, "UpsertRequest", "Upsert", entityLogical);
            return localSchema;
        }
    }
}
