/*
 * Typed IQ response whose Data getter does more than cast: each read writes the stored DSIQ to
 * XML, reads that into a second DSIQ, marks the copy's rows as modified and merges it back into
 * the stored set with DataSetUtil.MergeEx. Reading therefore changes the stored set, and every
 * read repeats the whole pass. Failures are logged, and the stored set, or null, is still
 * returned.
 */
using System;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using System.Text;
using System.IO;
using jaltaRen.Framework.Common.Data;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
 
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetIQDataResponse"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSIQ))]
    public class GetIQDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data. Note: The DataSet returned is merged and accepted changes to preserve the original state.
        /// </summary>
        [DataMemberAttribute]
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSIQ Data
        {
            get
            {
                DSIQ d = base.Data as DSIQ;   //returned dataSet.
                try
                {
                    StringBuilder builder = new StringBuilder();
                    StringWriter writer = new StringWriter(builder);
                    // IgnoreSchema writes current column values only, so row states and original
                    // versions do not reach the copy.
                    base.Data.WriteXml(writer, XmlWriteMode.IgnoreSchema);

                    DSIQ orig = new DSIQ();    //original IQ data including adjustments

                    StringReader reader = new StringReader(builder.ToString());
                    orig.ReadXml(reader, XmlReadMode.Auto);  //read original IQ data from output...
                    // Rows read from XML arrive as Added; accepting changes makes them Unchanged,
                    // which DataRow.SetModified requires, since it throws for rows in other
                    // states.
                    orig.AcceptChanges();

                    //mark all rows as changed...original changes are preserved because Merge is next...
                    foreach (DataTable t in orig.Tables)
                        DataSetUtil.ForEachRowInTable(orig, t.TableName, lRow => lRow.SetModified());

                    // Merges into d, the same object base.Data holds, not into a new set.
                    DataSetUtil.MergeEx(d, orig);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "GetIQDataResponse: Error getting DSIQ: {0}", e);
                }
                return d;
            }
            set
            {
                base.Data = value;
            }
        }
        
        public override void CreateDataSet()
        {
            Data = new DSIQ();
        }
    }
}
