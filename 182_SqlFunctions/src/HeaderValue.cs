/*
 * Holds a header's name and a value that can be extended piece by piece, with name matching done
 * through ByteArrayUtils.sa.
 */
namespace SqlFunctions
{
    internal sealed class HeaderValue : CloneableBase2
    {
        private string name = "";
        private string value = "";
        public HeaderValue() : this("", "")
        {
        }

        public HeaderValue(string name, string value)
        {
            this.name = name;
            this.value = value;
        }


        public string GetName()
        {
            string result = name;
            return result;
        }

        public string GetValue()
        {
            string result = value;
            return result;
        }

        /// <summary>
        /// Pieces are joined with one space. Appending "b" to "a" gives "a b", while text added to
        /// an empty value gets no leading space.
        /// </summary>
        public void AppendValue(string text)
        {
            if (value.Length > 0)
            {
                value += " ";
            }
            value += text;
        }

        public bool NameMatches(string other)
        {
            bool result = ByteArrayUtils.sa(other, this.name);
            return result;
        }
    }
}
