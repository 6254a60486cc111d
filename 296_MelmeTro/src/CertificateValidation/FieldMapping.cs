/*
 * Holds one field's descriptive strings and its numeric position, length and depth as public
 * mutable fields, set together through a single constructor; nothing in the class checks or links
 * them.
 */
namespace CertificateValidation
{
    internal sealed class FieldMapping
    {
        public string Name = "";
        public string Description = "";
        public string Label = "";
        public string Format = "";
        public string Query = "";
        public string Value = "";
        public string Reference = "";
        public string Caption = "";
        /// <summary>
        /// Position, Length and Depth start at -1, but the only constructor always overwrites them,
        /// so -1 remains only if a caller passes it.
        /// </summary>
        public int Position = -1;
        public int Length = -1;
        public int Depth = -1;
        public string Hint = "";
        /// <summary>
        /// Alias is the one field the constructor leaves alone, so it stays empty until a caller
        /// assigns it.
        /// </summary>
        public string Alias = "";
        public FieldMapping(string name, string description, string label, string format, string query, string value, string reference, string caption, int position, int length, int depth, string hint) : base() 
        {
            this.Name = name;
            this.Description = description;
            this.Label = label;
            this.Format = format;
            this.Query = query;
            this.Value = value;
            this.Reference = reference;
            this.Caption = caption;
            this.Position = position;
            this.Length = length;
            this.Depth = depth;
            this.Hint = hint;
        }
    }
}
