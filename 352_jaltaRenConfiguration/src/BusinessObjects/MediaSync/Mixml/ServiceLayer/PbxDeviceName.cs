using System;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
    /// <summary>
    /// A device's (agent, group, hunt group, path...) name as the PBX directory writes it,
    /// "Last, First", and as the database keeps it, a first and a last name or one name.
    /// FromPbx reads the directory form, FromDb the database form; PbxName gives the directory
    /// form back and ToString the database form.
    /// </summary>
    [Serializable]
    public sealed class PbxDeviceName
    {
        private const string cSeparator = ",";

        private PbxDeviceName(string aFirstName, string aLastName)
        {
            FirstName = (aFirstName ?? string.Empty).Trim();
            LastName = (aLastName ?? string.Empty).Trim();
        }

        public string FirstName { get; private set; }

        public string LastName { get; private set; }

        /// <summary>
        /// "Last, First", or the one name when only one part is set.
        /// </summary>
        public string PbxName
        {
            get { return Join(LastName, cSeparator + " ", FirstName); }
        }

        /// <summary>
        /// A name read from the PBX directory: "Last, First", or one name taken as the last name.
        /// </summary>
        public static PbxDeviceName FromPbx(string aPbxName)
        {
            string lName = aPbxName ?? string.Empty;
            int lComma = lName.IndexOf(cSeparator, StringComparison.Ordinal);
            return lComma < 0
                ? new PbxDeviceName(string.Empty, lName)
                : new PbxDeviceName(lName.Substring(lComma + 1), lName.Substring(0, lComma));
        }

        /// <summary>
        /// A name from the database's first and last name columns.
        /// </summary>
        public static PbxDeviceName FromDb(string aFirstName, string aLastName)
        {
            return new PbxDeviceName(aFirstName, aLastName);
        }

        /// <summary>
        /// A name from a database name column: the last word is the last name, the words before it
        /// the first name; one word is the last name.
        /// </summary>
        public static PbxDeviceName FromDb(string aName)
        {
            string lName = (aName ?? string.Empty).Trim();
            int lSpace = lName.LastIndexOf(' ');
            return lSpace < 0
                ? new PbxDeviceName(string.Empty, lName)
                : new PbxDeviceName(lName.Substring(0, lSpace), lName.Substring(lSpace + 1));
        }

        public bool IsNullOrEmpty()
        {
            return FirstName.Length == 0 && LastName.Length == 0;
        }

        /// <summary>
        /// True when both name parts are the same but for case.
        /// </summary>
        public bool LikeMatches(PbxDeviceName aOther)
        {
            return aOther != null
                   && string.Equals(FirstName, aOther.FirstName, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(LastName, aOther.LastName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// "First Last", or the one name when only one part is set.
        /// </summary>
        public override string ToString()
        {
            return Join(FirstName, " ", LastName);
        }

        private static string Join(string aFirst, string aSeparator, string aSecond)
        {
            if (aFirst.Length == 0) return aSecond;
            if (aSecond.Length == 0) return aFirst;
            return aFirst + aSeparator + aSecond;
        }
    }
}
