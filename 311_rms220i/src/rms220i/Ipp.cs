/*
 * Sends one Update request for a single record, built from v, to the organization service through
 * the client's nF, and reports the single result. Oz builds the request, the UI data and the
 * client before its try block, so only errors from the send are caught. DY exceptions pass through
 * and others are wrapped as CoreException.
 */
using System;

namespace rms220i
{
    internal class Ipp : ItA, RY, ItN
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
            T(ss);

            IHN.V(IHN.Q, v);
            IHN.V("_persist_serverversion", v);
            IHN.V(IHN.AU, v);
            IHN.V(IHN.e, v);
            IHN.V(IHN.Z, v);

            string request = this.SOAPRequestMessage(ss);
            IIK uiData = GetUIData();
            IDe client = GetClient(uiData);
            try
            {
                string url = v.tq(IHN.Q);
                // Sends with nF, whereas IDz, IpF and IpM send with nJ.
                client.nF(url + @"/XRMServices/2011/Organization.svc", request);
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
        /// Expects a single IIv, not a list.
        /// </summary>
        public void IG(object bData)
        {
            IIv result = (IIv)bData;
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
        /**************************************************************************
        *UpdateRecord End
        **************************************************************************/

        protected internal string SOAPRequestMessage(MxH ss)
        {
            // The values come from v, not from ss. IHN.e fills LogicalName and IHN.AU fills Id.
            // IHN.Z is inserted unescaped inside b:Attributes, so it must already be the attribute
            // key/value XML.
            string gId = v.tq(IHN.AU);
            string entitySet = v.tq(IHN.e);
            string entityName = v.tq(IHN.Z);

            string completeSchema1 = @"
  <soap:Body>
      <Update xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"">
         <entity xmlns:b=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
            <b:Attributes xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
{1}
            </b:Attributes>
            <b:EntityState i:nil=""true""/>
            <b:FormattedValues xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
            <b:Id>{2}</b:Id>
            <b:LogicalName>{0}</b:LogicalName>
            <b:RelatedEntities xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic""/>
         </entity>
      </Update>
   </soap:Body>
</soap:Envelope>";

            string completeSchema;

            completeSchema = AC.kL(completeSchema1, entitySet, entityName, gId);
            return completeSchema;
        }

        /// <summary>
        /// Not virtual, unlike GetClient; subclasses choose only the client factory and receive
        /// this UI data.
        /// </summary>
        protected internal IIK GetUIData()
        {
            IIK pd = IIK.V(this);
            return pd;
        }

        /// <summary>
        /// The default client comes from IDe.w; IpA and IpN override this with IDe.U.
        /// </summary>
        protected internal virtual IDe GetClient(IIK uiData)
        {
            IDe client = IDe.w(v, uiData, M);
            return client;
        }
    }
}
