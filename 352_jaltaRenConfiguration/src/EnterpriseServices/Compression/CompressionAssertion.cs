/*
 * Adds a compression step to a WSE 3.0 policy pipeline. The assertion reads a compression mode, a
 * compression level and a size threshold from attributes on its policy element. It passes those
 * three values to every output filter it creates, on both the client and the service side. Input
 * filters are built with no settings. ReadXml has to run before any output filter is created;
 * otherwise the filters get the enums' default values and a threshold of zero.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

namespace jaltaRen.Configuration.EnterpriseServices.Compression
{
   public class CompressionAssertion : PolicyAssertion
   {
      CompressionMode _compressionMode;
      CompressionLevel _compressionLevel;
      int _threshold;

      public CompressionAssertion()
      {
      }

      public CompressionAssertion(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold)
      {
         _compressionMode = compressionMode;
         _compressionLevel = compressionLevel;
         _threshold = threshold;
      }

      public override void ReadXml(XmlReader reader, IDictionary<string, Type> extensions)
      {
         // The three attributes are read and checked in a fixed order, so a missing
         // compressionMode is reported even when the other two are also missing.
         string compressionMode = reader.GetAttribute("compressionMode");

         if (String.IsNullOrEmpty(compressionMode))
            throw new Exception("'compressionMode' attribute expected on the CompressionAssertion in Policy");

         // Parsing ignores case, but a value that names no CompressionMode member makes Enum.Parse
         // throw rather than fall back to a default.
         _compressionMode = (CompressionMode)Enum.Parse(typeof(CompressionMode), compressionMode, true);

         string compressionLevel = reader.GetAttribute("compressionLevel");

         if (String.IsNullOrEmpty(compressionLevel))
            throw new Exception("'compressionLevel' attribute expected on the CompressionAssertion in Policy");

         _compressionLevel = (CompressionLevel)Enum.Parse(typeof(CompressionLevel), compressionLevel, true);

         string threshold = reader.GetAttribute("threshold");

         if (String.IsNullOrEmpty(threshold))
            throw new Exception("'threshold' attribute expected on the CompressionAssertion in Policy");

         // Parsed with the invariant culture, so the number reads the same whatever the server
         // locale is. Text that is not a number throws FormatException, and a value outside the
         // Int32 range throws OverflowException.
         _threshold = Convert.ToInt32(threshold, System.Globalization.CultureInfo.InvariantCulture);

         // Advances the reader one node past the element whose attributes were just read.
         reader.Read();
      }

      public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
      {
         // Incoming messages get a filter with no arguments, so the mode, level and threshold
         // affect only outgoing messages.
         return new CompressionInputFilter();
      }

      public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
      {
         return new CompressionOutputFilter(_compressionMode, _compressionLevel, _threshold);
      }

      public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
      {
         return new CompressionInputFilter();
      }

      public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
      {
         return new CompressionOutputFilter(_compressionMode, _compressionLevel, _threshold);
      }
   }
}
