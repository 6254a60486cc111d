/*
 * Shared base for the CRM operations. CommonSetup builds the request item _input from the caller's
 * inputs and the _connection settings, and decides whether the CRM 4.0 services are used. It also
 * loads case-sensitive table names and turns an incoming rows@next value into paging attributes.
 * CommonSetup must run before ConvertMSCRMType or GetTableName, since _input, _useCRMV4 and
 * _caseSensitiveTableNames are only set there. The static helpers translate between user-facing
 * picklist labels and stored values, using newline-separated entries of tab-separated fields.
 */
using System;
using MelmeTro.Mscrmv2;
using MelmeTro;
using CertificateValidation;

namespace MelmeTro.DynamicscrmadoOps
{
    public class Core
    {
        public static string MultiPrimaryKeySplitter = ",";
        public static string MultiPrimaryKeyValueSplitter = "|";

        /// <summary>
        /// Null until CommonSetup creates it; derived operations then add request attributes to it.
        /// </summary>
        protected internal RSBItem _input = null;
        /// <summary>
        /// False until CommonSetup runs; true selects the CRM 4.0 type table and request shapes.
        /// </summary>
        protected internal bool _useCRMV4 = false;
        /// <summary>
        /// Null before CommonSetup, in which case GetTableName simply lowercases the name it is
        /// given.
        /// </summary>
        protected internal string[] _caseSensitiveTableNames = null;

        //
        // adds the standard inputs so the user can
        // override the default of a resource
        //
        protected internal void CommonSetup(
                   RSBContext ctx, bool skipAuthenticationSettings)
        {
            // A new item is created on each call, so attributes from an earlier setup are not
            // reused. The caller's input item is passed along with it to StringHelper.N.
            _input = ctx.CreateItem();
            StringHelper.N(ctx.GetInputItem(), _input, false);

            RSBLanguageService ls =
                (RSBLanguageService)ctx.GetService(
                            "language.service");

            RSBItem connection = ls.GetItem("_connection");
            String crmVersion = Mscrmv2Ops.Core.GetCRMVersion(connection);

            // Connection attributes
            Connection.SetupConnection(ctx, _input, crmVersion, skipAuthenticationSettings);

            // The same flag is also handed to SetupConnection above, so skipping affects both
            // steps.
            if (!skipAuthenticationSettings)
            {
                Connection.SetupAuthentication(ctx, _input, connection, crmVersion);
            }

            String attrValue = connection.GetAttr(AttributeNames.xp);
            if (!StringHelper.Hc(attrValue))
            {
                _input.SetAttr(AttributeNames.xp, attrValue);
            }

            Connection.SetupDefaultPrecision(ctx, _input, connection);
            // Any version string outside the seven listed online, 2011 and 2013 values counts as
            // CRM 4.0. An unrecognised version therefore also yields true.
            _useCRMV4 = !crmVersion.Equals(Connection.Attribute_CRMVersion_CRMOnline) &&
                    !crmVersion.Equals(Connection.Attribute_CRMVersion_CRMOnlineWLID) &&
                    !crmVersion.Equals(Connection.Attribute_CRMVersion_CRMOnlineOffice365) &&
                    !crmVersion.Equals(Connection.Attribute_CRMVersion_CRM2011IFD) &&
                    !crmVersion.Equals(Connection.Attribute_CRMVersion_CRM2011) &&
                    !crmVersion.Equals(Connection.Attribute_CRMVersion_CRM2013) &&
                    !crmVersion.Equals(Connection.Attribute_CRMVersion_CRM2013IFD);
            // A CRM 2011 connection can still be forced onto the 4.0 services through the
            // usev4services attribute, which is read from _input. After this,
            // SetupCaseSensitiveTableNames runs, and it needs _input to be populated.
            if (crmVersion.Equals(Connection.Attribute_CRMVersion_CRM2011) &&
                    StringHelper.Hc(_input.GetAttr("usev4services"), false))
            {
                _useCRMV4 = true;
            }
            //
            // Set the CaseSensitiveTable fields
            //
            SetupCaseSensitiveTableNames();

            //
            // Page
            //
            if (!StringHelper.Hc(ctx.GetInput("rows@next")))
            {
                // Reached only when rows@next is supplied. The value is read with "\r\n" as the
                // separator argument: entry 0 is the rows returned so far, entry 1 the page count,
                // entry 2 an optional cookie.
                RSBItem query = ls.GetItem("_query");

                // default or user page size
                int pagesize = -1;
                // -1 marks pagesize or limit as not configured; the page shrink below needs both
                // to be positive.
                int limit = -1;
                if (!StringHelper.Hc(connection.GetAttr("pagesize")))
                {
                    pagesize = StringHelper.Ug(connection.GetAttr("pagesize"));
                }
                if (!StringHelper.Hc(query.GetAttr("limit")))
                {
                    limit = StringHelper.Ug(query.GetAttr("limit"));
                }

                // extract fields from incoming next
                string[] next = StringHelper.Hr(ctx.GetInput("rows@next"), "\r\n");

                // uses rows returned as cose for issuing a new statement
                int rowsReturnd = StringHelper.Ug(next[0]);

                if (limit > 0 && pagesize > 0)
                {
                    // Shrinks the last page so the total does not pass the limit. With limit 250,
                    // pagesize 100 and 200 rows returned, remaining is 50 and pagesize becomes
                    // "50". With 100 returned, remaining is 150, which is not below 100, so
                    // pagesize stays. At or past the limit, nothing changes.
                    int remaining = limit - rowsReturnd;
                    if (remaining > 0)
                    {
                        if (remaining < pagesize)
                        {
                            _input.SetAttr("pagesize", "" + remaining);
                        }
                    }
                }

                // setup next
                _input.SetAttr("resultsreturned", "" + rowsReturnd);
                _input.SetAttr("pagecount", next[1] == null ? "" : next[1]);
                // The cookie is optional: fewer than three entries, or a null third entry, give an
                // empty cookiestring.
                _input.SetAttr("cookiestring", next.Length > 2 ? next[2] == null ? "" : next[2] : "");
            }
        }
        //
        // this does not handle all conversions for 
        // aggregate functions, enums, lookups, expand, etc.
        //
        protected internal String ConvertMSCRMType(String type)
        {
            // Reads _useCRMV4, so before CommonSetup it always uses the 2011 table.
            if (_useCRMV4)
            {
                return ConvertCrm4Type(type);
            }
            else
            {
                return ConvertCrm2011Type(type);
            }
        }

        protected internal String GetTableName(String inputTableName)
        {
            // Returns the configured spelling of the first listed name that ListHelper.HW matches
            // against the input. With no match, or no list, the input is lowercased.
            if (_caseSensitiveTableNames != null)
            {
                for (int i = 0; i < _caseSensitiveTableNames.Length; i++)
                {
                    if (ListHelper.HW(_caseSensitiveTableNames[i], inputTableName))
                    {
                        return _caseSensitiveTableNames[i];
                    }

                }
            }
            return inputTableName.ToLower();
        }

        //
        // The inputed type names are the column types and not the type names.
        //
        private String ConvertCrm2011Type(String type)
        {
            // Each test lowercases type, so matching ignores case. The result is a local type
            // name: lookups, picklists, ids and owners become string, float becomes double, money
            // becomes decimal. For example, "Float" gives "double". An unknown type throws
            // ConnectorException.
            if (type.ToLower().Equals("boolean"))
            {
                return "bool";
            }
            else if (type.ToLower().Equals("calendarrules"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("customer"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("datetime"))
            {
                return "datetime";
            }
            else if (type.ToLower().Equals("decimal"))
            {
                return "decimal";
            }
            else if (type.ToLower().Equals("float"))
            {
                return "double";
            }
            else if (type.ToLower().Equals("integer"))
            {
                return "int";
            }
            else if (type.ToLower().Equals("internal"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("lookup"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("memo"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("money"))
            {
                return "decimal";
            }
            else if (type.ToLower().Equals("owner"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("partylist"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("picklist"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("primarykey"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("state"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("status"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("string"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("uniqueidentifier"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("virtual"))
            {
                return "string";
            }
            else
            {
                throw new ConnectorException(
                       "Unable to resolve the type '" +
                         type + "'.");
            }

        }

        private String ConvertCrm4Type(String type)
        {
            // Same scheme as the 2011 table with the 4.0 type set. It adds bigint (long),
            // entityname, managedproperty and double, and lacks calendarrules and internal, which
            // throw here.
            if (type.ToLower().Equals("uniqueidentifier"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("picklist"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("primarykey"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("bigint"))
            {
                return "long";
            }
            else if (type.ToLower().Equals("money"))
            {
                return "decimal";
            }
            else if (type.ToLower().Equals("memo"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("virtual"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("decimal"))
            {
                return "decimal";
            }
            else if (type.ToLower().Equals("float"))
            {
                return "double";
            }
            else if (type.ToLower().Equals("boolean"))
            {
                return "bool";
            }
            else if (type.ToLower().Equals("string"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("lookup"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("entityname"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("state"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("datetime"))
            {
                return "datetime";
            }
            else if (type.ToLower().Equals("integer"))
            {
                return "int";
            }
            else if (type.ToLower().Equals("owner"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("status"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("managedproperty"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("customer"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("partylist"))
            {
                return "string";
            }
            else if (type.ToLower().Equals("double"))
            {
                return "double";
            }
            else
            {
                throw new ConnectorException(
                       "Unable to resolve the type '" +
                         type + "'.");
            }
        }

        private void SetupCaseSensitiveTableNames()
        {
            String cSTableNames = _input.GetAttr("CaseSensitiveTableNames");

            _caseSensitiveTableNames =
                ListHelper.X(cSTableNames, ",", false);

            // it should be noted that when users supplyed a comma
            // list they may include spaces betweent the table names
            // so here we clear them out
            for (int i = 0; i < _caseSensitiveTableNames.Length; i++)
            {
                // Trims each entry so one such as " Contact" becomes "Contact" before GetTableName
                // compares against it.
                _caseSensitiveTableNames[i] = 
                    _caseSensitiveTableNames[i].Trim();
            }

        }

        public static String GetPropertyCommitValue(
                        String propertyName,
                        String propertyType,
                        String propertyValue,
                        String propertyValues,
                        String externalValue)
        {
            String returnValue = propertyValue;

            // With no allowed values, or no value to check, the value passes through unchanged.
            // The same happens for any column type other than the six handled below.
            if (StringHelper.Hc(propertyValues) || StringHelper.Hc(propertyValue))
            {
                return returnValue;
            }

            // values holds the entries of propertyValues, with "\n" given as the separator
            // argument.
            String[] values =
                TextHelper.UM(propertyValues, "\n");

            if (values != null && values.Length > 0)
            {
                String Column_Type = propertyType.ToLower();

                if (Column_Type.Equals("lookup") ||
                     Column_Type.Equals("owner") ||
                     Column_Type.Equals("customer"))
                {
                    bool found = false;

                    for (int i = 0; i < values.Length; i++)
                    {
                        // Only propertyValue is lowercased, so an entry matches only if it is
                        // itself lowercase. The matched entry is returned as stored.
                        if (propertyValue.ToLower().Equals(values[i]))
                        {
                            found = true;
                            returnValue = values[i];
                            break;
                        }
                    }

                    if (!found)
                    {
                        throw new ConnectorException(
                                "The value of " + propertyName +
                                    " should be one of the values present "
                                        + "in the following list: "
                                            + propertyValues.Replace('\n', ','));
                    }
                }
                else if (Column_Type.Equals("picklist") ||
                           Column_Type.Equals("status") ||
                             Column_Type.Equals("state"))
                {
                    bool found = false;
                    string keys = "";
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (StringHelper.Hc(values[i]))
                        {
                            continue;
                        }
                        // Each entry is label, tab, value, optionally followed by tab and an
                        // external key. For example, with entries "Active\t0" and "Inactive\t1",
                        // propertyValue "inactive" returns "1".
                        String[] avalues = values[i].Split('\t');
                        // Two-field entries, or any entry when externalValue is null, match on the
                        // label alone, ignoring case.
                        if (avalues.Length == 2 || externalValue == null)
                        {
                            // keys collects every checked label with a trailing comma, to list the
                            // allowed labels in the error below.
                            keys += avalues[0] + ",";
                            if (propertyValue.ToLower().Equals(
                                            avalues[0].ToLower()))
                            {
                                found = true;
                                returnValue = avalues[1];
                                break;
                            }
                        }
                        else if (avalues.Length == 3)
                        {
                            keys += avalues[0] + ",";
                            // A three-field entry also needs externalValue to equal its lowercased
                            // third field. externalValue itself is not lowercased, so it must
                            // already be lowercase to match.
                            if (propertyValue.ToLower().Equals(avalues[0].ToLower())
                                    && externalValue.Equals(avalues[2].ToLower()))
                            {
                                found = true;
                                returnValue = avalues[1];
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        throw new ConnectorException(
                                "The value of " + propertyName +
                                    " should be one of the values present "
                                        + "in the following list: "
                                            + TextHelper.J(keys, 0, keys.Length - 1));
                    }
                }
            }

            return returnValue;
        }

        public static String GetPropertyDisplayValue(
                               String propertyType,
                               String returnValue,
                               String propertyValues)
        {
            // Inverse of the picklist branch of GetPropertyCommitValue: it finds the entry whose
            // value field equals returnValue, ignoring case, and returns its label. For example,
            // "1" with entry "Inactive\t1" gives "Inactive".
            String displayValue = returnValue;

            if (StringHelper.Hc(propertyValues))
            {
                return displayValue;
            }

            String[] values =
                TextHelper.UM(propertyValues, "\n");

            if (values != null && values.Length > 0)
            {
                String Column_Type = propertyType.ToLower();

                if (Column_Type.Equals("picklist") ||
                     Column_Type.Equals("status") ||
                        Column_Type.Equals("state"))
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (StringHelper.Hc(values[i]))
                        {
                            continue;
                        }

                        String[] avalues = values[i].Split('\t');
                        // Any third field is ignored here. A missing match is not an error:
                        // returnValue comes back unchanged.
                        if ((avalues.Length == 2 || avalues.Length == 3) &&
                                returnValue.ToLower().Equals(
                                        avalues[1].ToLower()))
                        {
                            displayValue = avalues[0];
                            break;
                        }
                    }
                }
            }
            return displayValue;
        }
    }
}
