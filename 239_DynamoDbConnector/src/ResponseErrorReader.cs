namespace DynamoDbConnector
{
    /// <summary>
    /// Reads the Error element of a service response and keeps its code and message.
    /// </summary>
    internal sealed class ResponseErrorReader : ResponseHandlerBase
    {
        // have we entered an Error element?
        private bool inError;

        // inside the Code element?
        private bool inCode;

        // inside the Message element?
        private bool inMessage;

        /// <summary>
        /// The Code text is accumulated across AppendText calls, so a value split into several text
        /// chunks is joined here until Reset clears it.
        /// </summary>
        private TextBuilder errorCode = new TextBuilder();

        private TextBuilder errorMessage = new TextBuilder();

        public ResponseErrorReader(object owner) : base(null, owner)
        {
            mb();
        }

        /// <summary>
        /// Clears the flags and both buffers so a reply without an Error element reports no error
        /// and empty code and message; always returns 0.
        /// </summary>
        public int Reset()
        {
            f();

            I(true);

            H(true);

            inError = false;

            inCode = false;

            inMessage = false;

            this.errorCode.x();
            errorMessage.x();

            int result = 0;
            return result;
        }

        public bool HasError()
        {
            // Stays true from the opening Error tag until Reset, because EndElement never clears
            // it.
            bool result = inError;
            return result;
        }

        public string ErrorCode()
        {
            string result = this.errorCode.k();
            return result;
        }

        public string ErrorMessage()
        {
            string result = errorMessage.k();
            return result;
        }

        /// <summary>
        /// Text outside Error, or inside Error but outside Code and Message, is dropped.
        /// </summary>
        public override void AppendText(string text)
        {

            // inside an Error element append the value.
            if (inError)
            {
                // Code is checked before Message, so text arriving while both flags are set goes
                // only to the code.
                if (inCode)
                {
                    this.errorCode.M(text);
                }
                else if (inMessage)
                {
                    errorMessage.M(text);
                }
            }
        }

        /// <summary>
        /// Closing Error leaves inError set, so HasError still reports the error after parsing
        /// ends.
        /// </summary>
        public override void EndElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
        {
            if (inError)
            {
                if (u(localName, "Code") == 0)
                {

                    // we only stop referring to the values when the node is closed
                    inCode = false;
                }
                else if (u(localName, "Message") == 0)
                {

                    // we only stop referring to the values when the node is closed
                    inMessage = false;
                }
            }
        }

        public override void StartElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
        {
            // A second Error element only sets the flag again; its code and message text is
            // appended to what the first one left.
            if (u(localName, "Error") == 0)
            {
                inError = true;
            }
            else if (inError)
            {
                // Code and Message are recognised only after Error has opened; the same names
                // elsewhere in the reply are ignored.
                if (u(localName, "Code") == 0)
                {
                    inCode = true;
                }
                else if (u(localName, "Message") == 0)
                {
                    inMessage = true;
                }
            }
        }
    }
}
