/*
 * Declares no members; its private constructor blocks outside instantiation.
 */
using System.Data.Common;

using System.Xml.Xsl;


namespace App.SapSchemaGenerator {
   internal class ProcessHelper {
      private ProcessHelper() {
      }
   }
} // End App.SapSchemaGenerator.
