/*
 * Reads one JSON item into a Record. ParseFeed parses the text, and when the root node is named
 * json, ParseProperties copies each remaining child's converted value into the record under the
 * child's name. Conversion strips surrounding double quotes and turns /Date(n)/ values into
 * DateTimeValue text, the reverse of JsonFormatter.FormatJsonDate. Any failure comes out as one
 * RSBException with code rsb:feed_parser.
 */
using System;
using MelmeTro;
namespace CertStore{
    internal sealed class JsonFeedParser {
        private static string MetadataName = "__metadata";
        /// <summary>
        /// The same constant that JsonFormatter subtracts, so parsing and writing dates mirror each
        /// other.
        /// </summary>
        private static long EpochTicks = 621355968000000000L;
        private static string DatePrefix = "/Date(";
        public JsonFeedParser() {
        }
        /// <summary>
        /// Skips the __metadata child and any child whose HG() is above zero; only the remaining
        /// children reach the record.
        /// </summary>
        private void ParseProperties(Record record, JsonNode node) {
            ItemList children = node.HH();
            int index = 0;
            for (; index < children.GI(); index++) {
                JsonNode child = (JsonNode) children.Gk(index);
                string name = child.Gz();
                if (StringUtil.Gq(name, JsonFeedParser.MetadataName)) {
                    continue;
                }
                if (child.HG() > 0) {
                    continue;
                }
                string value = ConvertValue(child.HE());
                record.GH(name, value);
            }
        }
        public void ParseFeed(Record record, string json) {
            try {
                JsonParser parser = new JsonParser(null, new object());
                parser.Gx(true);
                parser.GM(json);
                JsonNode root = parser.Gu("/");
                string rootName = root.Gz();
                if (StringUtil.Gq(rootName, "json")) {
                    this.ParseProperties(record, root);
                }
            }catch (System.Exception) {
                throw new MelmeTro.RSBException("rsb:feed_parser", "MelmeTro feed parser could not parse an item in the feed.");
            }
        }
        /// <summary>
        /// Quotes are stripped only when the value has at least two characters and both ends are
        /// double quotes, so "abc" becomes abc. For /Date(1000)/, start is 0 and end is 10; 1000 is
        /// multiplied by 10000 and added to EpochTicks. If IdentifierUtil.GD throws, ticks stays at
        /// EpochTicks. The first ) in the value is used, so conversion happens only when it comes
        /// after the prefix.
        /// </summary>
        private static string ConvertValue(string raw) {
            string value = raw;
            if (value != null) {
                if (value.Length > 1) {
                    char first = value[0];
                    char last = value[value.Length - 1];
                    if (first == '"' && last == '"') {
                        value = StringUtil.s(value, 1, value.Length - 1);
                    }
                }
                int start = value.IndexOf(DatePrefix);
                if (start > -1) {
                    int end = value.IndexOf(")");
                    if (end > start) {
                        value = StringUtil.s(value, start + DatePrefix.Length, end);
                        long ticks = EpochTicks;
                        try {
                            ticks += IdentifierUtil.GD(value) * 10000L;
                        }catch (System.Exception) {}
                        value = new DateTimeValue(ticks).ToString();
                    }
                }
            }
            return value;
        }
    }
}
