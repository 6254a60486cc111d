/*
 * Reads key/value settings out of one area of a client configuration into a string dictionary.
 * Callers supply pattern strings for the area and delimiters, the separator character between key
 * and value, and whether a trailing comma is included.
 */
using System.Collections.Generic;
using Ccmwa.Models;
using Ccmwa.Infrastructure;

namespace Ccmwa.Infrastructure {
    public interface IClientConfigurationLoader {

        Dictionary<string, string> loadConfigValues(ClientConfiguration clientConfig,
            bool includeTrailingComma,
            string configAreaPattern,
            string delimeterPattern,
            string configArea,
            string keyValPairDelimeterPattern,
            char keyValPairDelimeter
        );

        /// <summary>
        /// Same inputs, plus a record-set delimiter and key for repeated records.
        /// </summary>
        Dictionary<string, string> loadConfigRecordSet(ClientConfiguration clientConfig,
            string recordsetDelimeter,
            string recordsetKey,
            bool includeTrailingComma,
            string configAreaPattern,
            string delimeterPattern,
            string configArea,
            string keyValPairDelimeterPattern,
            char keyValPairDelimeter
        );
    }
}
