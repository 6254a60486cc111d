namespace MultimediaExtension.ViewModels
{
    using Ignite.Extensibility.UI;
    using System.Collections.Generic;

    /// <summary>
    /// Represents the dial pad view model
    /// </summary>
    public class DialPadViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing variable for this notification
        /// </summary>
        private string mDigit;

        /// <summary>
        /// Backing variable for this notification
        /// </summary>
        private string mText;

        /// <summary>
        /// Gets or sets the digit.
        /// </summary>
        /// <value>The digit.</value>
        public string Digit
        {
            get { return this.mDigit; }
            set { this.SetPropertyValue(value, ref this.mDigit, "Digit"); }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return this.mText; }
            set { this.SetPropertyValue(value, ref this.mText, "Text"); }
        }

        /// <summary>
        /// Holds one dial pad key: Digit and Text are set once here, through the notifying setters.
        /// </summary>
        public DialPadViewModel(string digit, string text) : base(false)
        {
            Digit = digit;
            Text = text;
        }

        /// <summary>
        /// Gets the automatic update property names.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            // Returns null, the same as the contact history view model; the meaning of null is
            // decided by ViewModelBase.
            return null;
        }
    }
}
