/*
 * Describes one entity's attributes by parsing the XML text that ExecuteDescribeEntity returns,
 * and either emits output rows on the RSBContext or fills a logical-name-to-type table. Exec and
 * GetMetadataFromHashTable both read and store the pricing precision input, then pass the response
 * to _buildOutput, which picks one of two readers by useCRMV4. Each reader walks the attribute
 * nodes and routes readable attributes into _tempAttributeTable or _entityAttributes, then adjusts
 * Depth on matching "_name" entries. Finally it replays every _tempAttributeTable entry through
 * the twelve-argument _outputAttribute, where _isInstance decides the destination.
 */
using System;

using CertificateValidation;
using MelmeTro;
using nsoftware.IPWorks;


namespace MelmeTro.Mscrmv2Ops
{
	/// <summary>
	/// Holds state for one parse in instance fields: PricingDecimalPrecision, _isInstance and three
	/// AttributeTable objects. The tables are created with the instance and nothing in this class
	/// resets them, so their entries last as long as the instance does.
	/// </summary>
	public class DescribeEntity : Core, RSBOperation
    {
        #region Main class for DescribeEntity operation

        /// <summary>
        /// Return information of this operation.
        /// </summary>
         public string Info()
         {
             // Assembles the operation descriptor in a fixed order: the rsb:info header, the
             // shared namespace and common inputs, the entityset input, four shared fragments,
             // then the metadata output and the closing tag.
             InfoBuilder sb = new InfoBuilder();
             sb.Uf("<rsb:info" +
                     "                    desc='Returns information about a specific entity and its columns in MSCRM.'>");
             sb.Uf(Core.NS);
             sb.Uf(Core.InCommon);
             // The only input declared here; the PricingDecimalPrecision value that Exec reads
             // comes in through the shared fragments or common inputs, not through a line of its
             // own.
             sb.Uf("<input name='entityset'       />");
             sb.Uf(CommonInfoFragments.T);
             sb.Uf(CommonInfoFragments.N);
             sb.Uf(CommonInfoFragments.e);
             sb.Uf(CommonInfoFragments.M);
             sb.Uf("");
             sb.Uf(Core.OutMetadata);
             sb.Uf("</rsb:info>");
             string info = sb.HU();

             return info;
         }

        /// <summary>
        /// Execute operation to return attribute list information of a specific entity in MSCRM. 
        /// Output of result is based on schema supported by MelmeTro.
        /// </summary>
         public void Exec(RSBContext ctx)
         {
             // Common and authentication setup run first, before any input is read and before
             // ExecuteDescribeEntity is called, which relies on that setup.
             this.SetupCommon(ctx);
             this.SetupAuthentication(ctx);
             // False makes the twelve-argument _outputAttribute write context outputs and push one
             // item per attribute, instead of filling _entityMetadataTable.
             this._isInstance = false;

             // The precision is required: when Hc returns true for the raw input, the operation
             // stops with a ConnectorException before any request is sent.
             string precision = ctx.GetInput(Core.Attribute_PricingDecimalPrecision);
             if (CertificateValidation.StringHelper.Hc(precision))
             {
                 throw new CertificateValidation.ConnectorException("The PricingDecimalPrecision attribute is null or empty.");
             }
             // Stored before parsing because GetDecimalPrecisionOfType reads this field whenever a
             // Money attribute reports PrecisionSource "1".
             this.PricingDecimalPrecision = CertificateValidation.StringHelper.Ug(precision);
             // ExecuteDescribeEntity runs first and returns the response text, which _buildOutput
             // then parses; all results leave through the context, so Exec returns nothing.
             this._buildOutput(ctx, this.ExecuteDescribeEntity(ctx));
         }

        
        /// <summary>
        /// Get attribute information of a entity from metadata hash table.
        /// </summary>
        protected internal AttributeTable GetMetadataFromHashTable(RSBContext ctx)
        {
            // True sends every attribute into _entityMetadataTable, keyed by logical name with the
            // type as value, and nothing is pushed to the context; the input check below matches
            // Exec's.
            this._isInstance = true;
            string precision = ctx.GetInput(Core.Attribute_PricingDecimalPrecision);
            if (CertificateValidation.StringHelper.Hc(precision))
            {
                throw new CertificateValidation.ConnectorException("The PricingDecimalPrecision attribute is null or empty.");
            }
            this.PricingDecimalPrecision = CertificateValidation.StringHelper.Ug(precision);
            this._buildOutput(ctx, this.ExecuteDescribeEntity(ctx));

            // Returns the same table instance the class holds, so entries added by earlier calls
            // on this object are still in it.
            return this._entityMetadataTable;
        }

        /// <summary>
        ///  Parse XML to build results.
        /// </summary>
        private void _buildOutput(RSBContext t, string d)
        {
            // Only RSBException is wrapped with the "Parse response XML error" message;
            // ConnectorExceptions from the readers and any other exception type pass through
            // unchanged.
            try
            {
                EXMLp l = new EXMLp();
                l.dq(d);

                // True selects the reader rooted at _XPathBody2 (the EntityMetadata response
                // layout); false selects the reader that searches the Results key/value pairs
                // under _XPathBody.
                if (this.useCRMV4)
                {
                    this._buildOutputFromV2Metadata(t,l);
                }
                else
                {
                    this._buildOutputFromV4Metadata(t, l);
                }
            }
            catch (RSBException s)
            {
                throw new CertificateValidation.ConnectorException("Parse response XML error. Error: " + CertificateValidation.StringHelper.Hg(s));
            }
        }
        
        /// <summary>
        /// Parse XML to build results from the key/value pairs of the Execute response.
        /// </summary>
        private void _buildOutputFromV4Metadata(RSBContext t, EXMLp l)
        {
            // Scans the key/value pairs under Results for the one whose key equals
            // "EntityMetadata" (case-sensitive). XPath indexes start at 1, so index 0 after the
            // loop means no match; for example, a match on the third pair gives index 3.
            l.z(DescribeEntity._XPathBody);
            int count = l.ff();
            int index = 0;
            for (int i = 1; i <= count; i++)
            {
                l.z(DescribeEntity._XPathBody + "/KeyValuePairOfstringanyType[" + i + "]/key");
                if ((l.fk()).Equals("EntityMetadata"))
                {
                    index = i;
                    break;
                }
            }
            // The missing EntityMetadata pair is reported as an empty entity set rather than as a
            // parse error.
            if (index == 0)
            {
                throw new CertificateValidation.ConnectorException("Cannot find any attribute in the entityset.");
            }

            // All per-attribute paths below hang off this one. With index 3 it reads
            // ".../Results/KeyValuePairOfstringanyType[3]/value/Attributes", and each attribute is
            // then addressed as AttributeMetadata[i] under it.
            string xpath = DescribeEntity._XPathBody + @"/KeyValuePairOfstringanyType[" + index + "]/value/Attributes";
            l.z(xpath);
            int length = l.ff();
            // The entity's primary id name is read once here; the fourteen-argument
            // _outputAttribute compares each attribute's logical name to it, ignoring case, to set
            // the key flag.
            l.z(DescribeEntity._XPathBody + "/KeyValuePairOfstringanyType[" + index + "]/value/PrimaryIdAttribute");
            string primaryIdAttribute = l.fk();

            for (int i = 1; i <= length; i++)
            {
                string attributeDescription = "";
                string attributeDisplayName = "";
                string entityLogicalName = "";

                string attribtueSchemaName = "";
                string attributeLogicalName = "";

                string isValidForCreate = "";
                string isValidForRead = "";
                string isValidForUpdate = "";
                
                string attributeType = "";
                string attributeReadonly = "";
                string attributeValues = "";

                // -1 means "not set": the twelve-argument _outputAttribute skips precision, scale
                // and size outputs that equal -1. Size starts at 0 in this reader, unlike the V2
                // reader, which starts it at -1.
                int scaleInt = -1;
                int precisionInt = -1;
                
                int sizeInt = 0;
                
                string lookupDescription = "";
                string decValue;
                string valuesDesc;

                attributeValues = "";
                
                l.z(xpath + "/AttributeMetadata[" + i + "]/EntityLogicalName");
                entityLogicalName = (string)l.fk();

                
                l.z(xpath + "/AttributeMetadata[" + i + "]/LogicalName");
                attributeLogicalName = (string)l.fk();
                l.z(xpath + "/AttributeMetadata[" + i + "]/SchemaName");
                // The schema name is kept only when it equals the logical name ignoring case;
                // otherwise the logical name is used. LogicalName "accountid" with SchemaName
                // "AccountId" gives "AccountId", while "new_x" with "New_Y" gives "new_x".
                if (attributeLogicalName.ToLower().Equals(l.fk().ToLower()))
                {
                    attribtueSchemaName = (string)l.fk();
                }
                else
                {
                    attribtueSchemaName = attributeLogicalName;
                }

                
                l.z(xpath + "/AttributeMetadata[" + i + "]/AttributeType");
                attributeType = (string)l.fk();

                
                l.z(xpath + "/AttributeMetadata[" + i + "]/IsValidForCreate");
                isValidForCreate = (string)l.fk();

                l.z(xpath + "/AttributeMetadata[" + i + "]/IsValidForRead");
                isValidForRead = (string)l.fk();

                l.z(xpath + "/AttributeMetadata[" + i + "]/IsValidForUpdate");
                isValidForUpdate = (string)l.fk();

                // Read-only only when both flags are exactly the string "false". Create "true"
                // with update "false" gives "false"; a value such as "False" is not matched, so
                // that attribute also counts as writable.
                attributeReadonly = (isValidForCreate.Equals("false") && isValidForUpdate.Equals("false")) ? "true" : "false";

                // Description and display name are optional: any exception while reading the label
                // leaves an empty string, and the attribute is still processed.
                try
                {
                    l.z(xpath + "/AttributeMetadata[" + i + "]/Description/UserLocalizedLabel/Label");
                    attributeDescription = (string)l.fk();
                }
                catch (Exception)
                {
                    attributeDescription = "";
                }

                try
                {
                    l.z(xpath + "/AttributeMetadata[" + i + "]/DisplayName/UserLocalizedLabel/Label");
                    attributeDisplayName = (string)l.fk();
                }
                catch (Exception)
                {
                    attributeDisplayName = "";
                }

                // Precision applies to Money, Decimal and Double. PrecisionSource is read only for
                // Money; the other two keep "0", so GetDecimalPrecisionOfType returns their raw
                // Precision.
                if (attributeType.Equals("Money") || attributeType.Equals("Decimal") || attributeType.Equals("Double"))
                {
                    try
                    {
                        l.z(xpath + "/AttributeMetadata[" + i + "]/Precision");
                        precisionInt = CertificateValidation.StringHelper.Ug((string)l.fk());
                        string precisionSource = "0";
                        if (attributeType.Equals("Money"))
                        {
                            l.z(xpath + "/AttributeMetadata[" + i + "]/PrecisionSource");
                            precisionSource = (string)l.fk();
                        }

                        precisionInt = this.GetDecimalPrecisionOfType(precisionInt, this.PricingDecimalPrecision, precisionSource);
                    }
                    catch (Exception ex)
                    {
                        throw new CertificateValidation.ConnectorException("Get " + attributeLogicalName + " type's precision error. ERROR: " + CertificateValidation.StringHelper.Hg(ex));
                    }
                }

                // When Hc returns true for MaxValue or MinValue, a per-type default is
                // substituted: the Int64 bounds for BigInt, the Int32 bounds for Integer, and
                // "1000000000"/"0" for Double, Money and Decimal.
                if (attributeType.Equals("BigInt") || attributeType.Equals("Double") || attributeType.Equals("Money") ||
                    attributeType.Equals("Decimal") || attributeType.Equals("Integer"))
                {
                    try
                    {
                        l.z(xpath + "/AttributeMetadata[" + i + "]/MaxValue");
                        decValue = (string)l.fk();

                        l.z(xpath + "/AttributeMetadata[" + i + "]/MinValue");
                        valuesDesc = (string)l.fk();

                        if (attributeType.Equals("BigInt"))
                        {
                            if (CertificateValidation.StringHelper.Hc(decValue))
                            {
                                decValue = "9223372036854775807";
                            }
                            if (CertificateValidation.StringHelper.Hc(valuesDesc))
                            {
                                valuesDesc = "-9223372036854775808";
                            }
                        }
                        else if (attributeType.Equals("Double") || attributeType.Equals("Money") || attributeType.Equals("Decimal"))
                        {
                            if (CertificateValidation.StringHelper.Hc(decValue))
                            {
                                decValue = "1000000000";
                            }
                            if (CertificateValidation.StringHelper.Hc(valuesDesc))
                            {
                                valuesDesc = "0";
                            }
                        }
                        else if (attributeType.Equals("Integer"))
                        {
                            if (CertificateValidation.StringHelper.Hc(decValue))
                            {
                                decValue = "2147483647";
                            }
                            if (CertificateValidation.StringHelper.Hc(valuesDesc))
                            {
                                valuesDesc = "-2147483648";
                            }
                        }
                        // Integer and BigInt keep precisionInt at -1, so only the digit count is
                        // used: Integer defaults "2147483647" and "-2147483648" both count 10
                        // characters once the sign is dropped, giving scale 10.
                        scaleInt = this.GetScaleOfDecimalType(decValue, valuesDesc, precisionInt);
                    }
                    catch (Exception ex)
                    {
                        throw new CertificateValidation.ConnectorException("Get " + attributeLogicalName + "  type's scale error. ERROR: " + CertificateValidation.StringHelper.Hg(ex));
                    }
                }

                // MaxLength sets the size for Memo and String; a read or conversion failure is
                // swallowed, which leaves size at its starting 0.
                if (attributeType.Equals("Memo") || attributeType.Equals("String"))
                {
                    try
                    {
                        l.z(xpath + "/AttributeMetadata[" + i + "]/MaxLength");
                        sizeInt = CertificateValidation.StringHelper.Ug((string)l.fk());
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attributeType.Equals("Uniqueidentifier"))
                {
                    // The type is compared with the exact casing "Uniqueidentifier"; the V2 reader
                    // checks "UniqueIdentifier" and "PrimaryKey" instead.
                    sizeInt = DescribeEntity.Guid_Length;
                }
                else if (attributeType.Equals("Status"))
                {
                    sizeInt = DescribeEntity._StatusSize;
                }
                else if (attributeType.Equals("State"))
                {
                    sizeInt = DescribeEntity._StateSize;
                }

                // AttributeOf is optional; a missing node leaves an empty string, which decides
                // below whether the attribute is emitted or kept in _entityAttributes.
                string attributeOf = "";
                try
                {
                    l.z(xpath + "/AttributeMetadata[" + i + "]/AttributeOf");
                    attributeOf = (string)l.fk();
                }
                catch (Exception)
                {
                    attributeOf = "";
                }

                // Lookup targets produce two strings. For targets account and contact, targetsDesc
                // is "account, contact" (used in the description of the "_LogicalName" column) and
                // attributeValues is "account\ncontact\n".
                if (attributeType.Equals("Owner") || attributeType.Equals("Lookup") || attributeType.Equals("Customer"))
                {
                    try
                    {
                        l.z(xpath + "/AttributeMetadata[" + i + "]/Targets");
                        int targetsCount = l.ff();
                        string targetsDesc = "";
                        for (int j = 1; j <= targetsCount; j++)
                        {
                            if (j != 1)
                            {
                                targetsDesc += ", ";
                            }
                            l.z(xpath + "/AttributeMetadata[" + i + "]/Targets/string[" + j + "]");
                            targetsDesc += l.fk();

                            attributeValues = attributeValues + l.fk() + "\n";
                        }
                        lookupDescription = string.Format(Core.DescriptionForEnumValue, attribtueSchemaName + "_LogicalName", targetsDesc);
                    }
                    catch (Exception)
                    {
                        lookupDescription = "";
                    }
                }
                else if (attributeType.Equals("Picklist") || attributeType.Equals("Status") || attributeType.Equals("State"))
                {
                    try
                    {
                        l.z(xpath + "/AttributeMetadata[" + i + "]/OptionSet/Options");
                        int optionCount = l.ff();
                        string valuesList = "";
                        for (int j = 1; j <= optionCount; j++)
                        {
                            if (j != 1)
                            {
                                valuesList += ", ";
                            }
                            l.z(xpath + "/AttributeMetadata[" + i + "]/OptionSet/Options/OptionMetadata[" + j + "]/Label/UserLocalizedLabel/Label");
                            valuesList += (string)l.fk();

                            attributeValues = attributeValues + l.fk() + "\t";
                            l.z(xpath + "/AttributeMetadata[" + i + "]/OptionSet/Options/OptionMetadata[" + j + "]/Value");
                            attributeValues += (string)l.fk();

                            if (attributeType.Equals("Status"))
                            {
                                l.z(xpath + "/AttributeMetadata[" + i + "]/OptionSet/Options/OptionMetadata[" + j + "]/State");
                                attributeValues = attributeValues + "\t" + (string)l.fk();
                            }
                            attributeValues += "\n";
                        }
                        attributeDescription = attributeDescription + " " + string.Format(Core.DescriptionForEnumValue, attribtueSchemaName, valuesList);
                    }
                    catch (Exception)
                    {
                        attributeValues = "";
                    }
                }

                // Attributes whose IsValidForRead is not exactly "true" are dropped. Readable
                // attributes for which Hc returns true on AttributeOf go into _tempAttributeTable
                // for output; the rest go into _entityAttributes, with AttributeOf as Alias, and
                // are not emitted directly.
                if (isValidForRead.Equals("true"))
                {
                    if (CertificateValidation.StringHelper.Hc((string)attributeOf))
                    {
                        this._outputAttribute(t, 
                            entityLogicalName, attributeReadonly, attributeLogicalName, attribtueSchemaName, attributeType, 
                            attributeDescription, attributeDisplayName, scaleInt, precisionInt, sizeInt, attributeValues, 
                            lookupDescription, primaryIdAttribute);
                    }
                    else
                    {
                        FieldMapping ef = new FieldMapping(entityLogicalName, attributeReadonly, "false", attributeLogicalName, attribtueSchemaName, attributeType, attributeDescription, attributeDisplayName,
                            scaleInt, precisionInt, sizeInt, attributeValues);
                        ef.Alias = attributeOf;

                        this._entityAttributes.UM(attributeLogicalName, ef);
                    }
                }
            }// end of for i.


            // for the _name attributes.
            RecordEnumerator effectiveAttributeEnum = this._entityAttributes.HW();
            string attributeName_Agg;
            while (effectiveAttributeEnum.Uy())
            {
                attributeName_Agg = (string)effectiveAttributeEnum.Ug();

                if (!attributeName_Agg.EndsWith("name"))
                {
                    continue;
                }

                // This lookup uses the key just returned by the enumerator, so the entry is always
                // present.
                FieldMapping attr_asso = (FieldMapping)this._entityAttributes.Uf(attributeName_Agg);

                if (this._tempAttributeTable.ContainsKey(attr_asso.Alias + "_name"))
                {
                    FieldMapping nameAttr = (FieldMapping)this._tempAttributeTable.Uf(attr_asso.Alias + "_name");
                    if (attr_asso.Depth > nameAttr.Depth)
                    {
                        nameAttr.Depth = attr_asso.Depth;
                    }
                }
                
            }

            // Final pass: every entry of _tempAttributeTable goes through the twelve-argument
            // _outputAttribute, in the order its enumerator returns them, with FieldMapping
            // properties passed by position.
            effectiveAttributeEnum = this._tempAttributeTable.HW();
            while (effectiveAttributeEnum.Uy())
            {
                attributeName_Agg = (string)effectiveAttributeEnum.Ug();

                FieldMapping mMelmeTroEntityMetadataObjectClass = (FieldMapping)this._tempAttributeTable.Uf(attributeName_Agg);
                this._outputAttribute(t, mMelmeTroEntityMetadataObjectClass.Name, mMelmeTroEntityMetadataObjectClass.Description, 
                    mMelmeTroEntityMetadataObjectClass.Label, mMelmeTroEntityMetadataObjectClass.Format, 
                    mMelmeTroEntityMetadataObjectClass.Query, mMelmeTroEntityMetadataObjectClass.Value, mMelmeTroEntityMetadataObjectClass.Reference,
                    mMelmeTroEntityMetadataObjectClass.Caption, mMelmeTroEntityMetadataObjectClass.Position, mMelmeTroEntityMetadataObjectClass.Length, 
                    mMelmeTroEntityMetadataObjectClass.Depth, mMelmeTroEntityMetadataObjectClass.Hint);
            }
        }

        /// <summary>
        ///  Parse XML to build results.
        ///  1. This function is used by the Metadata service of CRM version 4.0.
        /// </summary>
        private void _buildOutputFromV2Metadata(RSBContext t, EXMLp l)
        {
            // This layout has no key/value search: the primary key and the attribute list sit
            // directly under _XPathBody2, so a missing EntityMetadata element does not trigger the
            // "Cannot find any attribute" error.
            l.z(DescribeEntity._XPathBody2 + "/PrimaryKey");
            string primaryIdAttribute = (string)l.fk();

            l.z(DescribeEntity._XPathBody2 + @"/Attributes");
            int length = l.ff();
            
            for (int i = 1; i <= length; i++)
            {
                string attributeDescription = "";
                string attributeDisplayName = "";
                string entityLogicalName = "";

                string attribtueSchemaName = "";
                string attributeLogicalName = "";

                string isValidForCreate = "";
                string isValidForRead = "";
                string isValidForUpdate = "";
                
                string attributeType = "";
                string attributeReadonly = "";
                string attributeValues = "";

                int scaleInt = -1;
                int precisionInt = -1;
                
                // Starts at -1 so attributes of types that are given no size below have their size
                // output omitted.
                int sizeInt = -1;
                
                string lookupDescription = "";
                string decValue;
                string valuesDesc;

                bool isNameField = false;

                // isNameField becomes true when, for any index below the count returned by l.fr,
                // l.C returns a value equal to "type" ignoring case.
                l.z(DescribeEntity._XPathBody2 +  "/Attributes/Attribute[" + i + "]");
                isNameField = false;
                int attributesCount = l.fr();
                for (int aIndex = 0; aIndex < attributesCount; aIndex++)
                {
                    if (l.C(aIndex).ToLower().Equals("type"))
                    {
                        isNameField = true;
                    }
                }
                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/EntityLogicalName");
                entityLogicalName = (string)l.fk();

                
                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/LogicalName");
                attributeLogicalName = (string)l.fk();
                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/SchemaName");
                if (attributeLogicalName.ToLower().Equals(l.fk().ToLower()))
                {
                    attribtueSchemaName = (string)l.fk();
                }
                else
                {
                    attribtueSchemaName = attributeLogicalName;
                }

                
                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/AttributeType/Value");
                attributeType = (string)l.fk();

                
                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/ValidForCreate");
                isValidForCreate = (string)l.fk();

                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/ValidForRead");
                isValidForRead = (string)l.fk();

                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/ValidForUpdate");
                isValidForUpdate = (string)l.fk();

                attributeReadonly = (isValidForCreate.Equals("false") && isValidForUpdate.Equals("false")) ? "true" : "false";

                try
                {
                    l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Description/UserLocLabel/Label");
                    attributeDescription = (string)l.fk();
                }
                catch (Exception)
                {
                    attributeDescription = "";
                }

                try
                {
                    l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/DisplayName/UserLocLabel/Label");
                    attributeDisplayName = (string)l.fk();
                }
                catch (Exception)
                {
                    attributeDisplayName = "";
                }

                // Precision and scale are read only when isNameField is true; otherwise both stay
                // -1 and are omitted from the output. This reader checks Float where the other
                // checks Double, and it has no BigInt case.
                if (isNameField)
                {
                    if (attributeType.Equals("Money") || attributeType.Equals("Decimal") || attributeType.Equals("Float"))
                    {
                        try
                        {
                            l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Precision");
                            precisionInt = CertificateValidation.StringHelper.Ug((string)l.fk());
                            string precisionSource = "0";
                            if (attributeType.Equals("Money"))
                            {
                                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/PrecisionSource");
                                precisionSource = (string)l.fk();
                            }

                            precisionInt = this.GetDecimalPrecisionOfType(precisionInt, this.PricingDecimalPrecision, precisionSource);
                        }
                        catch (Exception ex)
                        {
                            throw new CertificateValidation.ConnectorException("Get " + attributeLogicalName + " type's precision error. ERROR: " + CertificateValidation.StringHelper.Hg(ex));
                        }
                    }

                    // No defaults are filled in here: when both MaxValue and MinValue are empty,
                    // GetScaleOfDecimalType finds scale 0 and throws, and that exception is
                    // re-wrapped as the scale error for this attribute.
                    if (attributeType.Equals("Money") || attributeType.Equals("Decimal") || attributeType.Equals("Float") ||
                        attributeType.Equals("Integer"))
                    {
                        try
                        {
                            l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/MaxValue");
                            decValue = (string)l.fk();

                            l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/MinValue");
                            valuesDesc = (string)l.fk();
                            scaleInt = this.GetScaleOfDecimalType(decValue, valuesDesc, precisionInt);
                        }
                        catch (Exception ex)
                        {
                            throw new CertificateValidation.ConnectorException("Get " + attributeLogicalName + "  type's scale error. ERROR: " + CertificateValidation.StringHelper.Hg(ex));
                        }
                    }
                }
                    
                if (attributeType.Equals("Memo") || attributeType.Equals("String"))
                {
                    try
                    {
                        l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/MaxLength");
                        sizeInt = CertificateValidation.StringHelper.Ug((string)l.fk());
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attributeType.Equals("UniqueIdentifier") || attributeType.Equals("PrimaryKey"))
                {
                    sizeInt = DescribeEntity.Guid_Length;
                }
                else if (attributeType.Equals("Status"))
                {
                    sizeInt = DescribeEntity._StatusSize;
                }
                else if (attributeType.Equals("State"))
                {
                    sizeInt = DescribeEntity._CrmV4StateSize;
                }

                if (attributeType.Equals("Owner") || attributeType.Equals("Lookup") || attributeType.Equals("Customer"))
                {
                    try
                    {
                        l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Targets");
                        int targetsCount = l.ff();
                        string targetsDesc = "";
                        for (int j = 1; j <= targetsCount; j++)
                        {
                            if (j != 1)
                            {
                                targetsDesc += ", ";
                            }
                            l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Targets/Target[" + j + "]");
                            targetsDesc += l.fk();

                            attributeValues = attributeValues + l.fk() + "\n";
                        }
                        lookupDescription = string.Format(Core.DescriptionForEnumValue, attribtueSchemaName + "_LogicalName", targetsDesc);
                    }
                    catch (Exception)
                    {
                        lookupDescription = "";
                    }
                }
                else if (attributeType.Equals("Picklist") || attributeType.Equals("Status") || attributeType.Equals("State"))
                {
                    try
                    {
                        l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Options");
                        int optionCount = l.ff();
                        string valuesList = "";
                        string attributeOptionName = "Option";
                        if (attributeType.Equals("Status"))
                        {
                            attributeOptionName = "StatusOption";
                        }
                        else if (attributeType.Equals("State"))
                        {
                            attributeOptionName = "StateOption";
                        }
                        for (int j = 1; j <= optionCount; j++)
                        {
                            if (j != 1)
                            {
                                valuesList += ", ";
                            }
                            l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Options/" + attributeOptionName + "[" + j + "]/Label/UserLocLabel/Label");
                            valuesList += (string)l.fk();

                            attributeValues = attributeValues + l.fk() + "\t";
                            l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Options/" + attributeOptionName + "[" + j + "]/Value");
                            attributeValues += (string)l.fk();

                            if (attributeType.Equals("Status"))
                            {
                                l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/Options/" + attributeOptionName + "[" + j + "]/State");
                                attributeValues = attributeValues + "\t" + (string)l.fk();
                            }
                            attributeValues += "\n";
                        }
                        attributeDescription = attributeDescription + " " + string.Format(Core.DescriptionForEnumValue, attribtueSchemaName, valuesList);
                    }
                    catch (Exception)
                    {
                    }
                }

                string attributeOf = "";
                try
                {
                    l.z(DescribeEntity._XPathBody2 + "/Attributes/Attribute[" + i + "]/AttributeOf");
                    attributeOf = (string)l.fk();
                }
                catch (Exception)
                {
                    attributeOf = "";
                }

                if (isValidForRead.Equals("true"))
                {
                    // Readable returnedtypecode attributes of query entities are reported as
                    // String of size _ReturnedTypeCodeSize. The match uses the display name, not
                    // the logical name, ignores case for "userquery" but needs exact "savedquery",
                    // and must run before output.
                    if ((entityLogicalName.ToLower().Equals("userquery") || entityLogicalName.Equals("savedquery")) && (attributeDisplayName.ToLower().Equals("returnedtypecode")))
                    {
                        attributeType = "String";
                        sizeInt = DescribeEntity._ReturnedTypeCodeSize;
                    }

                    if (CertificateValidation.StringHelper.Hc((string)attributeOf))
                    {
                        this._outputAttribute(t, 
                            entityLogicalName, attributeReadonly, attributeLogicalName, attribtueSchemaName, attributeType, 
                            attributeDescription, attributeDisplayName, scaleInt, precisionInt, sizeInt, attributeValues, 
                            lookupDescription, primaryIdAttribute);

                    }
                    else
                    {
                        FieldMapping ef = new FieldMapping(entityLogicalName, attributeReadonly, "false", attributeLogicalName, attribtueSchemaName, attributeType, attributeDescription, attributeDisplayName,
                            scaleInt, precisionInt, sizeInt, attributeValues);
                        ef.Alias = attributeOf;

                        this._entityAttributes.UM(attributeLogicalName, ef);
                    }
                }
            }// end of for i.


            // for the _name attributes.
            RecordEnumerator effectiveAttributeEnum = this._entityAttributes.HW();
            string attributeName_Agg;
            while (effectiveAttributeEnum.Uy())
            {
                attributeName_Agg = (string)effectiveAttributeEnum.Ug();

                if (!attributeName_Agg.EndsWith("name"))
                {
                    continue;
                }

                FieldMapping attr_asso = (FieldMapping)this._entityAttributes.Uf(attributeName_Agg);

                if (this._tempAttributeTable.ContainsKey(attr_asso.Alias + "_name"))
                {
                    FieldMapping nameAttr = (FieldMapping)this._tempAttributeTable.Uf(attr_asso.Alias + "_name");
                    if (nameAttr.Name.ToLower().Equals("userquery") || nameAttr.Name.Equals("savedquery"))
                    {
                        if (nameAttr.Caption.ToLower().Equals("returnedtypecode"))
                        {
                            continue;
                        }
                    }

                    nameAttr.Depth = attr_asso.Depth;
                }
                
            }

            // Emits every collected entry through the twelve-argument overload, which is where
            // _isInstance takes effect.
            effectiveAttributeEnum = this._tempAttributeTable.HW();
            while (effectiveAttributeEnum.Uy())
            {
                attributeName_Agg = (string)effectiveAttributeEnum.Ug();
                FieldMapping mMelmeTroEntityMetadataObjectClass = (FieldMapping)this._tempAttributeTable.Uf(attributeName_Agg);

                this._outputAttribute(t, mMelmeTroEntityMetadataObjectClass.Name, mMelmeTroEntityMetadataObjectClass.Description, 
                    mMelmeTroEntityMetadataObjectClass.Label, mMelmeTroEntityMetadataObjectClass.Format, 
                    mMelmeTroEntityMetadataObjectClass.Query, mMelmeTroEntityMetadataObjectClass.Value, mMelmeTroEntityMetadataObjectClass.Reference,
                    mMelmeTroEntityMetadataObjectClass.Caption, mMelmeTroEntityMetadataObjectClass.Position, mMelmeTroEntityMetadataObjectClass.Length, 
                    mMelmeTroEntityMetadataObjectClass.Depth, mMelmeTroEntityMetadataObjectClass.Hint);
            }
        }
       
        /// <summary>
        /// output a single attribute to the oringal output from DescribeEntity operation.
        /// </summary>
        private void _outputAttribute(RSBContext t, string eLN,  string attributeReadonly,  string isPrimaryKey,  string attributeLogicalName, 
			string attributeSchemaName,  string attributeType,  string attributeDescription,  string attributeDisplayName,  int precisionInt, 
			int scaleInt,  int sizeInt,  string attributeValues)
        {
            // In metadata mode only the attributeLogicalName → attributeType pair is recorded and
            // no item is pushed; the other arguments are ignored.
            if (this._isInstance)
            {
                this._entityMetadataTable.UM(attributeLogicalName, attributeType);
            }
            else
            {
                t.SetOutput(Core.Attribute_EntitySet, eLN);
                t.SetOutput(Core.Attribute_AttributeReadonly, attributeReadonly);
                t.SetOutput(Core.Attribute_Key, isPrimaryKey);
                t.SetOutput(Core.Attribute_AttributeLogicalName, attributeLogicalName);
                t.SetOutput(Core.Attribute_AttributeSchemaName, attributeSchemaName);
                t.SetOutput(Core.Attribute_AttributeType, attributeType);
                t.SetOutput(Core.Attribute_AttributeDescription, attributeDescription);
                t.SetOutput(Core.Attribute_AttributeDisplayName, attributeDisplayName);
                // Precision, scale and size are written only when they differ from -1. Values are
                // written only when Hc returns false for them, so lookups with no targets and
                // non-enum attributes carry no values output.
                if (precisionInt != -1)
                {
                    t.SetOutput(Core.Attribute_AttributePrecision, "" + precisionInt);
                }

                if (scaleInt != -1)
                {
                    t.SetOutput(Core.Attribute_AttributeScale, "" + scaleInt);
                }

                if (sizeInt != -1)
                {
                    t.SetOutput(Core.Attribute_AttributeSize, "" + sizeInt);
                }

                if (!CertificateValidation.StringHelper.Hc(attributeValues))
                {
                    t.SetOutput(Core.Attribute_AttributeValues, attributeValues);
                }

                // Each call pushes exactly one item, so the output has one row for each
                // _tempAttributeTable entry.
                t.PushItem();
            }
        }

        /// <summary>
        /// output a single lookup attribute to the oringal output from DescribeEntity operation.
        /// </summary>
        private void _outputAttribute(RSBContext t, string eLN, string attributeReadonly, string attributeLogicalName,
            string attributeSchemaName, string attributeType, string attributeDescription, string attributeDisplayName, int precisionInt,
            int scaleInt, int sizeInt, string attributeValues, string valuesDesc, string primaryIdAttribute)
        {
            
            // Owner, Lookup and Customer attributes expand into three entries keyed by logical
            // name plus the ID, LogicalName and Name suffixes. The ID entry gets Guid_Length as
            // size. The logical-name entry gets the target list as values, valuesDesc as
            // description and _EntityReferenceLogicalNameSize. The name entry keeps the incoming
            // size.
            if ((attributeType.Equals("Owner") || attributeType.Equals("Lookup") || attributeType.Equals("Customer")))
            {
                FieldMapping mMelmeTroEntityMetadataObjectClass = new FieldMapping(eLN, attributeReadonly, "false",
                    attributeLogicalName + Core.Attribute_Suffix_EntityReference_ID,
                    attributeSchemaName + Core.Attribute_Suffix_EntityReference_SchemaName_ID, attributeType,
                    attributeDescription, attributeDisplayName, -1, -1, DescribeEntity.Guid_Length, "");

                this._tempAttributeTable.UM(attributeLogicalName + Core.Attribute_Suffix_EntityReference_ID,
                    mMelmeTroEntityMetadataObjectClass);

                FieldMapping mMelmeTroEntityMetadataObjectClass2 = new FieldMapping(eLN, attributeReadonly, "false",
                    attributeLogicalName + Core.Attribute_Suffix_EntityReference_LogicalName,
                    attributeSchemaName + Core.Attribute_Suffix_EntityReference_SchemaName_LogicalName, attributeType,
                    valuesDesc, "", -1, -1, DescribeEntity._EntityReferenceLogicalNameSize, attributeValues);

                this._tempAttributeTable.UM(attributeLogicalName + Core.Attribute_Suffix_EntityReference_LogicalName,
                    mMelmeTroEntityMetadataObjectClass2);

                FieldMapping mMelmeTroEntityMetadataObjectClass3 = new FieldMapping(eLN, attributeReadonly, "false",
                    attributeLogicalName + Core.Attribute_Suffix_EntityReference_Name,
                    attributeSchemaName + Core.Attribute_Suffix_EntityReference_SchemaName_Name, attributeType,
                    "", "", -1, -1, sizeInt, "");

                this._tempAttributeTable.UM(attributeLogicalName + Core.Attribute_Suffix_EntityReference_Name,
                    mMelmeTroEntityMetadataObjectClass3);
            }
            else if (attributeType.Equals("PartyList"))
            {
                FieldMapping mMelmeTroEntityMetadataObjectClass = new FieldMapping(eLN, attributeReadonly, "false",
                    attributeLogicalName + Core.Attribute_Suffix_EntityCollection_ID,
                    attributeSchemaName + Core.Attribute_Suffix_EntityCollection_SchemaName_ID, attributeType,
                    attributeDescription, attributeDisplayName, -1, -1, -1, "");

                this._tempAttributeTable.UM(attributeLogicalName + Core.Attribute_Suffix_EntityCollection_ID,
                    mMelmeTroEntityMetadataObjectClass);

                FieldMapping mMelmeTroEntityMetadataObjectClass2 = new FieldMapping(eLN, attributeReadonly, "false",
                    attributeLogicalName + Core.Attribute_Suffix_EntityCollection_LogicalName,
                    attributeSchemaName + Core.Attribute_Suffix_EntityCollection_SchemaName_LogicalName, attributeType,
                    "", "", -1, -1, -1, attributeValues);

                this._tempAttributeTable.UM(attributeLogicalName + Core.Attribute_Suffix_EntityCollection_LogicalName,
                    mMelmeTroEntityMetadataObjectClass2);

                FieldMapping mMelmeTroEntityMetadataObjectClass3 = new FieldMapping(eLN, attributeReadonly, "false",
                    attributeLogicalName + Core.Attribute_Suffix_EntityCollection_Name,
                    attributeSchemaName + Core.Attribute_Suffix_EntityCollection_SchemaName_Name, attributeType,
                    "", "", -1, -1, -1, "");

                this._tempAttributeTable.UM(attributeLogicalName + Core.Attribute_Suffix_EntityCollection_Name,
                    mMelmeTroEntityMetadataObjectClass3);
            }
            else
            {
                // Plain attributes give one entry keyed by logical name. The key flag compares the
                // logical name with primaryIdAttribute ignoring case, so "AccountId" against
                // "accountid" gives "true".
                string isPrimaryKeyField = attributeLogicalName.ToLower().Equals(primaryIdAttribute.ToLower()) ? "true" : "false";
                FieldMapping mMelmeTroEntityMetadataObjectClass = new FieldMapping(eLN, attributeReadonly, isPrimaryKeyField, attributeLogicalName,
                    attributeSchemaName, attributeType, attributeDescription, attributeDisplayName, precisionInt, scaleInt,
                    sizeInt, attributeValues);

                this._tempAttributeTable.UM(attributeLogicalName, mMelmeTroEntityMetadataObjectClass);
            }
        }

        /// <summary>
        /// Get expected precision for double, decimal and money attributes.
        /// </summary>
        private int GetDecimalPrecisionOfType(int rawPrecision, int pricingDecimalPrecision, string precisionSource)
        {
            int expectedPrecision;
            // PrecisionSource "1" takes the operation's PricingDecimalPrecision input, "2" gives
            // 4, and any other value keeps the metadata Precision. For example, a Money attribute
            // with source "1" and input 3 reports 3 whatever its own Precision is.
            if (precisionSource.Equals("1"))
            {
                expectedPrecision = pricingDecimalPrecision;
            }
            else if (precisionSource.Equals("2"))
            {
                expectedPrecision = 4;
            }
            else
            {
                expectedPrecision = rawPrecision;
            }

            return expectedPrecision;
        }

        /// <summary>
        /// Get expected scale of a decimal sqltype attribute(double, decimal and money). 
        /// </summary>
        private int GetScaleOfDecimalType(string maxValue, string minValue, int precision)
        {
            // Scale is the longer character count of maxValue and minValue, not counting a leading
            // "-", plus precision when it is positive. Max "1000000000", min "0" and precision 2
            // give 10 + 2 = 12; a decimal point in either value counts as a character.
            int scale = 0;
            if (maxValue.StartsWith("-"))
            {
                scale = maxValue.Length - 1;
            }
            else
            {
                scale = maxValue.Length;
            }

            if (minValue.StartsWith("-"))
            {
                if (minValue.Length - 1 > scale)
                {
                    scale = minValue.Length - 1;
                }
            }
            else
            {
                if (minValue.Length > scale)
                {
                    scale = minValue.Length;
                }
            }

            // Empty bounds give 0 here, and the method throws rather than report a zero scale.
            if (scale <= 0)
            {
                throw new CertificateValidation.ConnectorException("Invalid type's scale.");
            }

            if (precision > 0)
            {
                scale += precision;
            }

            return scale;
        }
        #endregion


        #region Private constants and variables
        
        // Pricing decimal precision read from the input.
        private int PricingDecimalPrecision = 0;

        // Xpath to the Results tag of the Execute response.
        private static string _XPathBody = "/Envelope/Body/ExecuteResponse/ExecuteResult/Results";

        // Xpath to the Response tag of metadata service's return.
        private static string _XPathBody2 = "/Envelope/Body/ExecuteResponse/Response/EntityMetadata";

        /// <summary>
        /// Size given to unique identifiers, primary keys and the ID entry of each lookup
        /// expansion.
        /// </summary>
        private static int Guid_Length = 38;

        // Size of the returnedtypecode attribute of saved and user queries.
        private static int _ReturnedTypeCodeSize = 60;

        // Size of the logical name of an entity reference.
        private static int _EntityReferenceLogicalNameSize = 120;

        // Size of Status type attribute.
        private static int _StatusSize = 1;
        
        // Size of State type attribute in the metadata service's return.
        private static int _CrmV4StateSize = 20;

        // Size of State type attribute should be 1.
        private static int _StateSize = 1;

        // entityMetadata hashtable to store the type of each attribute
        // when the operation only collects metadata.
        private AttributeTable _entityMetadataTable = new AttributeTable();

        // entityMetadata hashtable to store temp attributes.
        private AttributeTable _tempAttributeTable = new AttributeTable();

        // entityMetadata hashtable to store entity attributes.
        private AttributeTable _entityAttributes = new AttributeTable();

        // indicate whether current operation only collects attribute types.
        private bool _isInstance = false;
        #endregion
	}
}
