namespace Mi.GridComponent
{
    /// <summary>
    /// A combo box item: the text shown and the record type name behind it (written for this build
    /// from its caller, FormDocumentCleanup's record type list, which reads Name back).
    /// </summary>
    public class CBI
    {
        public CBI(string text, string name)
        {
            Text = text;
            Name = name;
        }

        public string Text { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
