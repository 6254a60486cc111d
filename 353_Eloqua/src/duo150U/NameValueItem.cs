/*
 * Holds a name, a value and an enabled flag, and only the value can change after construction.
 * Constructors without the flag set it to true, and the parameterless one also sets the name and
 * value to "".
 */
namespace duo150U { 
    internal class NameValueItem	{
        private string name;
        private string value;
        private bool enabled;

        public NameValueItem() : this("", "", true) {
        }
        public NameValueItem(string itemName, string itemValue) : this(itemName, itemValue, true) {
        }
        public NameValueItem(string itemName, string itemValue, bool isEnabled) : base() {
            name = itemName;
            value = itemValue;
            enabled = isEnabled;
        }
        public    string GetName() { 
            string result = name;
            return result;
        }
        public    string GetValue() { 
            string result = value;
            return result;
        }
        public    bool IsEnabled() { 
            bool result = enabled;
            return result;
        }
        public    void SetValue(string newValue) { 
            value = newValue;
        }
    }
}
