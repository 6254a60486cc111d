/*
 * Lists the entities of the CRM organization, with one output item per entity giving its entity
 * set and display name. Exec authenticates and calls the inherited ExecuteListEntities.
 * GetElementEnd then sends each reply element to getEntities for CRM 4.0 layouts or to
 * listEntities for 2011 layouts. Both collect the schema and logical names in fields and, when an
 * entity's element closes, output the entity set and push an item unless includeEntity filters the
 * logical name out. For 2011, an envelope that ends without any key/value pair element leaves an
 * errorMessage, which Exec turns into a ConnectorException.
 */
using System;
using MelmeTro.Mscrm20;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops
{
    public class ListEntities : Core, RSBOperation
    {
        #region "Constructors"
        public ListEntities()
            : base()
        {

        }
        #endregion

        #region "Constants"

        /// <summary>
        /// 2011 paths; metadata is read only from pairs whose key text is exactly 'EntityMetadata'.
        /// All paths are lower case because they are compared with lower-cased element paths.
        /// </summary>
        private static string entitiesPath = "/envelope/body/executeresponse/executeresult/results/keyvaluepairofstringanytype";
        private static string entityKeyPath = entitiesPath + "/key";
        private static string entityDescriptionPath = entitiesPath + "/value/entitymetadata";
        private static string entitySchemaNamePath = entityDescriptionPath + "/schemaname";
        private static string entityLogicalNamePath = entityDescriptionPath + "/logicalname";

        /// <summary>
        /// 4.0 paths, rooted at the crmmetadata element that holds one entity; both layouts also
        /// check the display-name path.
        /// </summary>
        private static string xmlTakePath = "/envelope/body/executeresponse/response/crmmetadata/crmmetadata";
        private static string schemaNamePath = xmlTakePath + "/schemaname";
        private static string logicalNamePath = xmlTakePath + "/logicalname";
        private static string xmlDisplayNamePath = xmlTakePath + "/displayname/loclabels/loclabel/label";

        //filter
        static string[] entitiesV4 = { "authorizationserver", "businessprocessflowinstance", "calendarrule", "complexcontrol", "imagedescriptor", "integrationstatus",
			                             "multientitysearch", "multientitysearchentities", "partnerapplication",  "postregarding", "postrole",
			                             "sqlencryptionaudit", "systemapplicationmetadata", "traceassociation", "traceregarding","userapplicationmetadata"};
        /// <summary>
        /// These names are excluded only for 2011 connections; includeEntity checks the list above
        /// first, for every version.
        /// </summary>
        static string[] entitiesV2011 = { "lookupmapping","organizationui" ,"principalattributeaccessmap"          ,"principalentitymap"        ,
										  "principalobjectaccessreadsnapshot", "recordcountsnapshot",
										  "subscription"                              ,"subscriptionclients"               ,"subscriptionmanuallytrackedobject" ,
										  "subscriptionsyncinfo"                      ,"subscriptiontrackingdeletedobject" ,
										  "teamtemplate"                              ,
										  "workflowwaitsubscription"} ;

        #endregion

        #region "Local Variables"

        string schemaName = "";
        string logicalName = "";
        /// <summary>
        /// Set once any 2011 key/value pair element opens; if it is never set, the end of the
        /// envelope records a parse error.
        /// </summary>
        internal bool envelopeSeen = false;
        /// <summary>
        /// True from an EntityMetadata key until its key/value pair element ends, so metadata under
        /// other keys is ignored.
        /// </summary>
        internal bool isEntityMetadataKey = false;
        RSBContext ctx;
        #endregion

        #region "Methods"

        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info                    desc='Returns the names of all entities in MSCRM.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InCommon);
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf(CertificateValidation.CommonInfoFragments.M);
            builder.Uf("");
            builder.Uf("<output name=entityset        desc='The entity set that contains the entity.' />");
            builder.Uf("</rsb:info>");
            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            this.ctx = ctx;
            SetupCommon(ctx);
            SetupAuthentication(ctx);
            // Exec throws only if the parse left errorMessage set; otherwise GetElementEnd has
            // already pushed the items.
            ExecuteListEntities(ctx);
            if (!CertificateValidation.StringHelper.Hc(errorMessage))
            {
                throw new CertificateValidation.ConnectorException(errorMessage);
            }
        }

        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
            if (useCRMV4)
            {
                //get attributes in CRM SDK 4.0
                getEntities(xpath, elementName, elementValue);
            }
            else
            {
                //get attributes in CRM SDK 2011
                listEntities(xpath, elementName, elementValue);
            }
        }

        private void getEntities(string xpath, string elementName, string elementValue)
        {
            string lowerCase = xpath.ToLower();

            if (lowerCase.Equals(schemaNamePath))
            {
                schemaName = elementValue;
            }
            else if (lowerCase.Equals(logicalNamePath))
            {
                logicalName = elementValue;
            }
            else if (lowerCase.Equals(xmlDisplayNamePath))
            {
                ctx.SetOutput(Core.Attribute_DisplayName, elementValue);
            }
            else if (lowerCase.Equals(xmlTakePath))
            {
                // The item is emitted when the crmmetadata element closes, after its schema and
                // logical names have been seen.
                if (includeEntity(logicalName))
                {
                    // The schema name is used when it differs from the logical name only in letter
                    // case: 'Account' and 'account' give 'Account', while 'Foo' and 'bar' give
                    // 'bar'.
                    if (schemaName.ToLower().Equals(logicalName.ToLower()))
                    {
                        ctx.SetOutput(MelmeTro.Mscrm20.Core.Attribute_EntitySet, schemaName);
                    }
                    else
                    {
                        ctx.SetOutput(Core.Attribute_EntitySet, logicalName);
                    }
                    ctx.PushItem();
                    // Names are cleared only after a push; a filtered entity's names remain until
                    // the next entity overwrites them.
                    schemaName = "";
                    logicalName = "";
                }
            }
        }

        private void listEntities(string xpath, string elementName, string elementValue)
        {
            string lowerCase = xpath.ToLower();

            // The key element closes before its value, so the flag is raised in time for the
            // metadata that follows; its text must equal 'EntityMetadata' exactly, case included.
            if (lowerCase.Equals(entityKeyPath) && elementValue.Equals("EntityMetadata"))
            {
                isEntityMetadataKey = true;
            }
            else
            {
                if (lowerCase.Equals(entitiesPath))
                {
                    // The end of the pair closes the window, so later pairs with other keys are
                    // not read.
                    isEntityMetadataKey = false;
                }
                else if (isEntityMetadataKey)
                {

                    if (lowerCase.Equals(entitySchemaNamePath))
                    {
                        schemaName = elementValue;
                    }
                    else if (lowerCase.Equals(entityLogicalNamePath))
                    {
                        logicalName = elementValue;
                    }
                    else if (lowerCase.Equals(xmlDisplayNamePath))
                    {
                        ctx.SetOutput(Core.Attribute_DisplayName, elementValue);
                    }
                    else if (lowerCase.Equals(entityDescriptionPath))
                    {
                        if (includeEntity(logicalName))
                        {
                            if (schemaName.ToLower().Equals(logicalName.ToLower()))
                            {
                                ctx.SetOutput(Core.Attribute_EntitySet, schemaName);
                            }
                            else
                            {
                                ctx.SetOutput(Core.Attribute_EntitySet, logicalName);
                            }

                            ctx.PushItem();
                            schemaName = "";
                            logicalName = "";
                        }
                    }
                }
            }
            // This check exists only in the 2011 branch: the error is recorded when the envelope
            // closes and no key/value pair element ever opened.
            if (lowerCase.Equals(Core.XPATH_ENVELOPE) && !envelopeSeen)
            {
                errorMessage = "Parse XML failed.";
            }
        }

        protected internal override void GetElementStart(string xpath, string elementName)
        {
            if (xpath.ToLower().Equals(entitiesPath))
            {
                envelopeSeen = true;
            }
        }

        /// <summary>
        /// Returns false as soon as TextHelper.UT matches the logical name against a list entry;
        /// the 2011-only list is checked only when useCRMV4 is false.
        /// </summary>
        private bool includeEntity(string logical)
        {
            for (int i = 0; i < entitiesV4.Length; i++)
            {
                if (CertificateValidation.TextHelper.UT(logical, entitiesV4[i]))
                {
                    return false;
                }
            }
            if (!useCRMV4)
            {
                for (int i = 0; i < entitiesV2011.Length; i++)
                {
                    if (CertificateValidation.TextHelper.UT(logical, entitiesV2011[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
