using Csla;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// The caller-location rows of tblConfig_ANI (an area code and the place it names), as the
    /// upgrade steps address their columns.
    /// </summary>
    internal static class AddressInformation
    {
        public static class Properties
        {
            public static readonly PropertyInfo<string> ANI = new PropertyInfo<string>("ANI", "ANI", string.Empty) { FieldName = "ANI", FieldType = typeof(string) };
        }
    }
}
