namespace Elderix.DralelioConfig.Areas.HelpPage
{
    /// <summary>
    /// A sample shown as plain text, for a media type whose content can't be shown as it is (HelpPageConfig's BSON).
    /// </summary>
    public class TextSample
    {
        public TextSample(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override string ToString() => Text;
    }
}
