/*
 * Copies an RfcConnection's settings into a request property row. ApplyConnectionProperties first
 * passes both objects to RfcMetadataLoader.N. It then walks a fixed list of setting names in
 * order, writing each value with properties.qg unless StringUtil.jc on it is true. Most settings
 * go out under their own names, but SystemID, the Snc settings and Charset are written under
 * different keys, and a non-empty RFCUrl also adds a ConnectionType of SOAP.
 * RfcTableBase.InitializeConnection calls this method last, after StringUtil.m has run on the same
 * row.
 */
using System;
using System.Data.Common;
using System.Text.RegularExpressions;

using System.Xml.Xsl;


namespace App.SapSchemaGenerator {
   /// <summary>
   /// This class configures a connection for this component.
   /// </summary>
   internal class ConnectionPropertyMapper {
      /// <summary>
      /// This method configures a connection for this component.
      /// </summary>
      public static void ApplyConnectionProperties(IDataRow properties, RfcConnection connection) {
         // Runs ahead of every copy below, so each qg call in this method comes after whatever N
         // does with this row and connection.
         RfcMetadataLoader.N(properties, connection);
         // Properties unique to the component.
         bool empty = StringUtil.jc(connection.GetConnectionProperty("Client"));
         // Every block has this shape: skip the setting when StringUtil.jc is true for its value,
         // otherwise fetch it a second time and write it. A skipped setting causes no write for
         // its key here.
         if (!empty) {
            properties.qg("Client", connection.GetConnectionProperty("Client"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("User"));
         if (!empty) {
            properties.qg("User", connection.GetConnectionProperty("User"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("Password"));
         if (!empty) {
            properties.qg("Password", connection.GetConnectionProperty("Password"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("Host"));
         if (!empty) {
            properties.qg("Host", connection.GetConnectionProperty("Host"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("Destination"));
         if (!empty) {
            properties.qg("Destination", connection.GetConnectionProperty("Destination"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("GatewayHost"));
         if (!empty) {
            properties.qg("GatewayHost", connection.GetConnectionProperty("GatewayHost"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("GatewayService"));
         if (!empty) {
            properties.qg("GatewayService", connection.GetConnectionProperty("GatewayService"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("SystemNumber"));
         if (!empty) {
            properties.qg("SystemNumber", connection.GetConnectionProperty("SystemNumber"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("Group"));
         if (!empty) {
            properties.qg("Group", connection.GetConnectionProperty("Group"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("MessageServer"));
         if (!empty) {
            properties.qg("MessageServer", connection.GetConnectionProperty("MessageServer"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("MessageServerService"));
         if (!empty) {
            properties.qg("MessageServerService", connection.GetConnectionProperty("MessageServerService"));
         }
         // Read as SystemID and written as SystemId; the five Snc settings below are likewise
         // renamed to upper-case SNC keys, so SncQop becomes SNCQOP.
         empty = StringUtil.jc(connection.GetConnectionProperty("SystemID"));
         if (!empty) {
            properties.qg("SystemId", connection.GetConnectionProperty("SystemID"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("SncMode"));
         if (!empty) {
            properties.qg("SNCMode", connection.GetConnectionProperty("SncMode"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("SncName"));
         if (!empty) {
            properties.qg("SNCName", connection.GetConnectionProperty("SncName"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("SncQop"));
         if (!empty) {
            properties.qg("SNCQOP", connection.GetConnectionProperty("SncQop"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("SncPartnerName"));
         if (!empty) {
            properties.qg("SNCPartnerName", connection.GetConnectionProperty("SncPartnerName"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("SncLibPath"));
         if (!empty) {
            properties.qg("SNCLibPath", connection.GetConnectionProperty("SncLibPath"));
         }
         // Also skipped when the value is "default" in any letter case, such as "Default". The ||
         // short-circuits, so ToLower runs only once StringUtil.jc has returned false. A kept
         // value is written under the lower-case key "charset".
         empty = StringUtil.jc(connection.GetConnectionProperty("Charset")) || connection.GetConnectionProperty("Charset").ToLower().Equals("default");
         if (!empty) {
            properties.qg("charset", connection.GetConnectionProperty("Charset"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("UseDelimiter"));
         if (!empty) {
            properties.qg("UseDelimiter", connection.GetConnectionProperty("UseDelimiter"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("ConnectionType"));
         if (!empty) {
            string connectionType = connection.GetConnectionProperty("ConnectionType");
            properties.qg("ConnectionType", connectionType);
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("EndianType"));
         if (!empty) {
            properties.qg("EndianType", connection.GetConnectionProperty("EndianType"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("ReadTableFunction"));
         if (!empty) {
            properties.qg("ReadTableFunction", connection.GetConnectionProperty("ReadTableFunction"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("RFCUrl"));
         if (!empty) {
            properties.qg("RFCUrl", connection.GetConnectionProperty("RFCUrl"));
            // This is a second write to ConnectionType, placed after the ConnectionType block, so
            // whenever RFCUrl is set the last value written for that key is "SOAP".
            properties.qg("ConnectionType", "SOAP");
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("Language"));
         if (!empty) {
            properties.qg("Language", connection.GetConnectionProperty("Language"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("UseUnicodeRFC"));
         if (!empty) {
            properties.qg("UseUnicodeRFC", connection.GetConnectionProperty("UseUnicodeRFC"));
         }
         // These settings, like the ones before them, are passed on as the text the connection
         // returns; nothing here parses or validates them.
         empty = StringUtil.jc(connection.GetConnectionProperty("RecordToFile"));
         if (!empty) {
            properties.qg("RecordToFile", connection.GetConnectionProperty("RecordToFile"));
         }
         empty = StringUtil.jc(connection.GetConnectionProperty("LogSapData"));
         if (!empty) {
            properties.qg("LogSapData", connection.GetConnectionProperty("LogSapData"));
         }
      }
   }
} // End App.SapSchemaGenerator.
