/*
 * Adds a table-read operation on top of RfcTableBase. GetHelpText returns a fixed rsb:info markup
 * block describing the table input and the row outputs. ExecuteRead connects, then hands the
 * prepared property row to the request runner.
 */
using System.Data.Common;

using System.Xml.Xsl;


namespace App.SapSchemaGenerator {
   /// <summary>
   /// Reads table rows.
   /// </summary>
   internal class RfcReadTableExecutor : RfcTableBase, IMetadataReader {

      public string GetHelpText() {
         TextBuilder builder = new TextBuilder();
         builder.oT("<rsb:info" + "                     desc='Reads rows using the RFC_READ_TABLES.'" + ">");
         builder.oT("<input name='table'           desc='The name of the table.' />");
         builder.oT("<input name='*'               desc='Inputs may vary for various operations.' />");
         builder.oT("<output name='id'             desc='Id of the returned row.' />");
         builder.oT("<output name='*'              desc='Rows may be returned with many values.' />");
         builder.oT("</rsb:info>");
         string result = builder.ToString();
         return result;
      }

      public void ExecuteRead(IRequestContext context) {
         this.InitializeConnection(context);
         // Needs InitializeConnection to have set Properties and Connection first. The cast on the
         // next line throws InvalidCastException unless the context is a RequestRunner.
         Properties.qg("ConnectionGuid", Connection.nI());
         ((RequestRunner)context).SM(new DefaultRowReader(), this.Properties);
      }
   }
} // End App.SapSchemaGenerator.
