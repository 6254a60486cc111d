/*
 * Runs a FetchXML query with paging and emits one output item per result row. Exec reads the
 * paging inputs into fields and calls the inherited ExecuteFetch; the first parse of the SOAP
 * reply only captures the embedded result text into xmlbuffer. Exec then parses xmlbuffer a second
 * time with a new contentXML, whose events reach the same overrides, now matching /resultset
 * paths. GetElementStart records the more-records flag and the paging cookie, and GetElementEnd
 * writes each column value and pushes a row when its result element closes.
 */
using System;
using MelmeTro.Mscrm20;
using CertificateValidation;
namespace MelmeTro.Mscrmv2Ops
{
    public class ExecuteFetch : Core, RSBOperation
    {

        #region "Local Variables"

        /// <summary>
        /// Holds the fetch result text found in the first parse; the second parse in Exec runs over
        /// this text.
        /// </summary>
        string xmlbuffer = "";
        /// <summary>
        /// Attribute types fetched once through DescribeEntity when no cache: input resolves a
        /// column; later columns read this table directly.
        /// </summary>
        private CertificateValidation.AttributeTable entityCache = null;
        private string cookiestring = "";
        /// <summary>
        /// Seeded from the resultsreturned input and increased only for rows pushed while hasmore
        /// is set.
        /// </summary>
        private int resultsreturned = 0;
        /// <summary>
        /// Row limit taken from the top input; -1 means there is no limit.
        /// </summary>
        private int top = 0;
        /// <summary>
        /// Page being read, seeded from the pagecount input; the next-page marker reports pagecount
        /// + 1.
        /// </summary>
        private int pagecount = 1;
        private bool hasmore = false;
        private RSBContext ctx;
        #endregion

        #region "Constructors"
        public ExecuteFetch()
            : base()
        {

        }
        #endregion

        #region "Constants"


        private static string takeElementPath = "/envelope/body/fetchresponse/fetchresult";

        private static string executeFetchResult = "/envelope/body/executeresponse/executeresult/results/keyvaluepairofstringanytype/value";

        /// <summary>
        /// Second-pass paths, relative to the root of the embedded result document rather than the
        /// SOAP envelope.
        /// </summary>
        private static string resultsetPath = "/resultset";
        private static string resultPath = resultsetPath + "/result";

        #endregion

        #region "Methods"

        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info                      desc='Returns information about all entities and their columns in MSCRM.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InCommon);
            builder.Uf("<input name='fetchXML'         desc='The XML to fetch.' required='true' />");
            builder.Uf("<input name='pagesize'         desc='Determines what the return number of entity per page.' default='50'/>");
            builder.Uf("<input name='pagecount'        desc='The page number of results currently being read.' />");
            builder.Uf("<input name='resultsreturned'  desc='Number of results already returned.' />");
            builder.Uf("<input name='cookiestring'     desc='A cookie string pertaining to the next set of results." + "' />");
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf(CertificateValidation.CommonInfoFragments.M);
            builder.Uf("");
            builder.Uf("<output name='*'             desc='Output varies depending on the type of entity.' />");

            builder.Uf("</rsb:info>");
            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            this.ctx = ctx;

            SetupCommon(ctx);
            SetupAuthentication(ctx);

            // Each paging input replaces its field's default only when the Hc test on the raw
            // input is false; otherwise resultsreturned stays 0, cookiestring stays empty and
            // pagecount stays 1.
            if (!CertificateValidation.StringHelper.Hc(this.ctx.GetInput(Core.Attribute_ResultsReturned)))
            {
                resultsreturned = CertificateValidation.StringHelper.Ug(this.ctx.GetInput(Core.Attribute_ResultsReturned));
            }
            if (!CertificateValidation.StringHelper.Hc(this.ctx.GetInput(Core.Attribute_CookieString)))
            {
                cookiestring = this.ctx.GetInput(Core.Attribute_CookieString);
            }
            if (!CertificateValidation.StringHelper.Hc(this.ctx.GetInput(Core.Attribute_PageCount)))
            {
                pagecount = CertificateValidation.StringHelper.Ug(this.ctx.GetInput(Core.Attribute_PageCount));
            }

            string tempPageSize = ctx.GetInput(Core.Attribute_PageSize);
            // When Hc holds for the page-size input, Core.Default_PageCount is passed instead,
            // turned into a string by concatenation.
            if (CertificateValidation.StringHelper.Hc(tempPageSize))
            {
                tempPageSize = Core.Default_PageCount + "";
            }

            string tempTop = this.ctx.GetInput(Core.Attribute_Top);
            if (!CertificateValidation.StringHelper.Hc(tempTop))
            {
                top = CertificateValidation.StringHelper.Ug(tempTop);
            }
            else
            {
                // A value of -1 switches off the top check in GetElementEnd.
                top = -1;
            }
            // Page size, page number and cookie are passed to the inherited call as strings, which
            // is why pagecount is concatenated with an empty string.
            ExecuteFetch(ctx, tempPageSize, pagecount + "", cookiestring);

            if (!CertificateValidation.StringHelper.Hc(xmlbuffer))
            {
                // contentXML is replaced because GetElementStart reads its entries from
                // contentXML, so the second pass must use the parser that reads xmlbuffer; that
                // parser is built with this operation passed in.
                contentXML = new nsoftware.IPWorks.EXMLp(this);
                contentXML.q(false);
                contentXML.set_Source(xmlbuffer);
            }
        }

        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
            string xpath1 = xpath.ToLower();
            // The first pass looks for the fetch result at a different SOAP path for each CRM
            // version and keeps only that element's text.
            if (useCRMV4)
            {
                if (xpath1.Equals(takeElementPath))
                {
                    xmlbuffer = elementValue;
                }
            }
            else
            {
                if (xpath1.Equals(executeFetchResult))
                {
                    xmlbuffer = elementValue;
                }
            }
            if (xpath1.Equals(resultPath))
            {
                // A row is skipped once a top limit is set and already reached: with top 10 and
                // resultsreturned 10, nothing more is pushed, while top -1 never skips.
                if (!(top != -1 && top <= resultsreturned))
                {
                    if (hasmore)
                    {
                        resultsreturned++;
                        // rows@next packs the next offset, the next page and the cookie on three
                        // lines. With resultsreturned 49 on input and pagecount 1, the first such
                        // row gives '50', '2' and the cookie.
                        ctx.SetOutput("rows@next", resultsreturned + "\r\n" + (pagecount + 1) + "\r\n" + cookiestring);
                    }
                    ctx.PushItem();
                }
            }
            else if (xpath1.StartsWith(resultPath))
            {
                string outputType = "";
                // Column names without a dot go through a type lookup so that reference columns
                // can be renamed below.
                if (elementName.IndexOf(".") == -1)
                {
                    if (entityCache == null)
                    {
                        // Type hints come first from cache: inputs keyed by the column name, then
                        // from the same keys with the reference or collection ID suffix, and only
                        // then from entity metadata.
                        outputType = ctx.GetInput("cache:" + elementName);
                        if (CertificateValidation.StringHelper.Hc(outputType))
                        {
                            string id = ctx.GetInput("cache:" + elementName + MelmeTro.Mscrm20.Core.Attribute_Suffix_EntityReference_ID);
                            string collectionId = ctx.GetInput("cache:" + elementName + MelmeTro.Mscrm20.Core.Attribute_Suffix_EntityCollection_ID);
                            if (!CertificateValidation.StringHelper.Hc(id))
                            {
                                outputType = id.ToLower();
                            }
                            else if (!CertificateValidation.StringHelper.Hc(collectionId))
                            {
                                outputType = collectionId.ToLower();
                            }
                            else
                            {
                                DescribeEntity describeEntity = new DescribeEntity();
                                try
                                {
                                    // If describing the entity throws, the type stays empty and
                                    // the column is written under its plain name; entityCache is
                                    // still null, so the next column tries again.
                                    entityCache = describeEntity.GetMetadataFromHashTable(ctx);
                                    outputType = ((string)entityCache.Uf(elementName.ToLower()));
                                }
                                catch (Exception ex)
                                {
                                    outputType = "";
                                }
                            }
                        }
                        else
                        {
                            outputType = outputType.ToLower();
                        }
                    }
                    else
                    {
                        outputType = ((string)entityCache.Uf(elementName.ToLower()));
                    }

                }
                else
                {
                    // Dotted names are passed to StringHelper.M with '.' and '_' and keep an empty
                    // type.
                    elementName = CertificateValidation.StringHelper.M(elementName, ".", "_");
                }

                // Lookup, customer and owner columns are written under the column name plus the
                // entity-reference ID suffix; every other column keeps its own name.
                if (!CertificateValidation.StringHelper.Hc(outputType) && (outputType.Equals("lookup") || outputType.Equals("customer") || outputType.Equals("owner")))
                {
                    ctx.SetOutput(elementName + MelmeTro.Mscrm20.Core.Attribute_Suffix_EntityReference_ID, elementValue);
                }
                else
                {
                    ctx.SetOutput(elementName, elementValue);
                }
            }
        }

        protected internal override void GetElementStart(string xpath, string elementName)
        {
            string xpath1 = xpath.ToLower();
            if (xpath1.Equals(resultsetPath))
            {
                // The resultset element's entries set hasmore, where only the value '1' counts as
                // true, and paging-cookie replaces the cookie; other entries are ignored.
                int count = contentXML.RecordCount;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (contentXML.get_XPath(i).Equals("morerecords"))
                        {
                            hasmore = (contentXML.get_Value(i).Equals("1") ? true : false);
                        }
                        else if (contentXML.get_XPath(i).Equals("paging-cookie"))
                        {
                            cookiestring = contentXML.get_Value(i);
                        }
                    }
                }
            }
            else if (xpath1.StartsWith(resultPath))
            {
                // Only elements below a result have their entries written, each as
                // elementName_entryName; the result element itself does not.
                if (xpath.Length > resultPath.Length)
                {
                    int count = contentXML.RecordCount;
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            ctx.SetOutput(elementName + "_" + contentXML.get_XPath(i), contentXML.get_Value(i));
                        }
                    }
                }
            }
        }

        #endregion

    }
}
