using System;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

namespace jaltaRen.Configuration.EnterpriseServices.Compression {

    /// <summary>
    /// Informaci嫕 de policy relevante a la compression.
    /// </summary>
    public class CompressionPolicy: Policy {

        static readonly CompressionMode defaultMode;
        static readonly CompressionLevel defaultLevel;
        /// <summary>
        /// CompressionOutputFilter compares this against the length in characters of the body's
        /// inner XML.
        /// </summary>
        const int defaultThreshold = 800000;

        /// <summary>
        /// The defaults are assigned first, so a missing or unparsable setting leaves GZip and Fast
        /// in place.
        /// </summary>
        static CompressionPolicy() {
            defaultMode = CompressionMode.GZip;
            defaultLevel = CompressionLevel.Fast;

            try {
                string sMode = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.CompressionMode;
                string sLevel = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.CompressionLevel;
                // Enum names are parsed case-insensitively; for example, "gzip" yields
                // CompressionMode.GZip. If only the level fails to parse, the mode parsed here is
                // kept and the level stays Fast.
                defaultMode = (CompressionMode)Enum.Parse(typeof(CompressionMode), sMode, true);
                defaultLevel = (CompressionLevel)Enum.Parse(typeof(CompressionLevel), sLevel, true);
            } catch (Exception) {
                // jaltaRen.Configuration.EnterpriseServices.Properties.Settings could not be read. Use default values,
            }
        }

        /// <summary>
        /// Crea una instancia de la policy con los valores por default. El algoritmo de compression es GZip,
        /// el nivel es Fast y el l顛ite es 800000 caracteres del mensaje soap.
        /// </summary>
        public CompressionPolicy()
        : this(defaultMode, defaultLevel, defaultThreshold) { }

        /// <summary>
        /// Crea una instancia de la policy con el algoritmo de compression, el nivel y el l顛ite en el tama隳 total de 
        /// la respuesta soap ( headers y body ) especificados.
        /// </summary>
        /// <param name="compressionMode">Tipo de algoritmo de compression. El valor por default es GZip.</param>
        /// <param name="compressionLevel">Nivel de compression. El valor por default es Fast.</param>
        /// <param name="threshold">L顛ite en tama隳 ( en caracteres ) del mensaje de respuesta soap para ser comprimido. El valor por default es 800000.</param>
        public CompressionPolicy(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold) : base( ) {
            CompressionAssertion assertion =
                new CompressionAssertion(compressionMode, compressionLevel, threshold);
            // This single assertion supplies the output filters for both the client side and the
            // service side.
            this.Assertions.Add(assertion);
        }
    }
}
