/*
 * Wraps a DataTable of key/value rows as one connection provider's settings, reading and writing
 * typed values through ProviderInfoUtil and exporting them as XML. The table passed to the
 * constructor becomes SourceTable, and every property after that reads or writes that same table
 * instance, which the caller still holds. ToXElement turns the four known keys into attributes of
 * a Connection element and every other row into a child element.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace jaltaRen.Configuration.BusinessObjects.ProviderInfo
{
    [System.Serializable]
    public class ProviderInfo : IProviderInfo
    {
        #region Static Members
        public const string ProviderTypeNameKey = "ProviderTypeName";
        public const string PhoneNumberKey = "PhoneNumber";
        public const string ProcessIncomingKey = "ProcessIncoming";
        public const string GroupIdKey = "GroupId";

        /// <summary>
        /// Keys that ToXElement writes as attributes; rows with these keys are skipped when
        /// building child elements so they do not appear twice.
        /// </summary>
        private readonly List<string> mXmlHeaders = new List<string> { ProviderTypeNameKey, PhoneNumberKey, ProcessIncomingKey, GroupIdKey };
        #endregion

        public ProviderInfo(DataTable dataTable, string pName) 
        {
            AssertContainsBasicValues(dataTable);

            Name = pName;
        }

        #region Properties
        
        public string Name { get; set; }

        public DataTable SourceTable { get; set; }

        /// <summary>
        /// The provider type is stored as the table's name, not as a row.
        /// </summary>
        public string ProviderType
        {
            get { return SourceTable.TableName; }
            set { SourceTable.TableName = value; }
        }

        public string PhoneNumber
        {
            get { return ProviderInfoUtil.GetValueFor(SourceTable, PhoneNumberKey); }
            set { ProviderInfoUtil.SetValueOn(SourceTable, PhoneNumberKey, value); }
        }

        public bool ProcessIncomming
        {
            get
            {
                // A missing or unparseable value is written into the table as "False" before
                // parsing, so reading this property can change SourceTable; a stored "yes" is
                // overwritten and false is returned.
                if (!ProviderInfoUtil.HasValueFor(SourceTable, ProcessIncomingKey))
                    ProviderInfoUtil.AddRowToTable(SourceTable, ProcessIncomingKey, ProcessIncomingKey, "False");

                bool temp;
                if (!bool.TryParse(ProviderInfoUtil.GetValueFor(SourceTable, ProcessIncomingKey), out temp))
                    ProviderInfoUtil.SetValueOn(SourceTable, ProcessIncomingKey, "False");

                return bool.Parse(ProviderInfoUtil.GetValueFor(SourceTable, ProcessIncomingKey));
            }
            set
            {
                ProviderInfoUtil.SetValueOn(SourceTable, ProcessIncomingKey, value.ToString());
            }
        }

        public string GroupId
        {
            get { return ClientContext.AssociatedSite.ToString(); }
        }

        #endregion

        public XElement ToXElement()
        {
            return
                new XElement(
                    "Connection",
                    new XAttribute(ProviderTypeNameKey, ProviderType),
                    new XAttribute(PhoneNumberKey, PhoneNumber),
                    new XAttribute(GroupIdKey, GroupId),
                    new XAttribute(ProcessIncomingKey, ProcessIncomming.ToString()), 
                    SourceTable.AsEnumerable()
                            .Where(row => !mXmlHeaders.Contains((string) row["Key"]))
                            .Select(row => new XElement((string) row["Key"], (string) row["Value"])));
        }

        private void AssertContainsBasicValues(DataTable dataTable)
        {
            SourceTable = dataTable;
        }
    }
}
