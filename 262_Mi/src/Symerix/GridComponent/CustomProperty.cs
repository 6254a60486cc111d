namespace Symerix.GridComponent
{
    /// <summary>
    /// One custom field of a contact as the custom properties window lists it: its name, its value
    /// as text and the CLR type name the value is parsed back to (written for this build from its
    /// caller, CustomPropertiesView). Two properties are equal when their names are, so adding a
    /// name that is already listed is refused as "exists".
    /// </summary>
    public class CustomProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Type { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as CustomProperty;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
