/*
 * Holds, in mutable public fields, the values needed to describe one attribute and optionally its
 * option set. The constructors fill the naming and type fields, AppendLanguageSuffix derives a
 * language-specific variant of the names, and SetOptionSetInfo attaches option-set data and
 * position indexes afterwards.
 */
namespace rms220i {
    internal sealed class Itv
    {
        /// <summary>
        /// attributeXml, requiredLevel, sourceEntity and optionSetXml have no initializer and stay
        /// null until a constructor or SetOptionSetInfo assigns them.
        /// </summary>
        public string attributeXml;
        public string requiredLevel;
        public string sourceEntity;
        public string optionSetXml;
        public string deleteOldOptionSet = "false";
        public string schemaName        = "";
        public string sourceType        = "";
        public string optionItems       = "";
        public string langCode          = "";
        public string displayName       = "";
        public string logicalName       = "";
        public string baseLogicalName   = "";
        public string languageSuffix    = "";
        public string optimisticLock    = "";
        public string attributeTypeName = "";
        public string optionSetName     = "";
        public string dependencyxml     = "";
        public bool handled             = false;
        /// <summary>
        /// index, jndex and optionSetIndex stay -1 until SetOptionSetInfo stores the caller's
        /// positions.
        /// </summary>
        public int index                = -1;
        public int jndex                = -1;
        public int optionSetIndex       = -1;


        /// <summary>
        /// The only constructor that sets attributeXml and requiredLevel. Unlike the other two, it
        /// leaves baseLogicalName at its empty default.
        /// </summary>
        public Itv(string sourceType, string schemaName, string displayName, string logicalName, string langCode, string attributeTypeName, string attributeXml,
            string requiredLevel, string dependencyxml)
        {
            this.sourceType        = sourceType;
            this.displayName       = displayName;
            this.logicalName       = logicalName;
            this.attributeXml      = attributeXml;
            this.schemaName        = schemaName;
            this.langCode          = langCode;
            this.attributeTypeName = attributeTypeName;
            this.requiredLevel     = requiredLevel;
            this.dependencyxml     = dependencyxml;
        }

        /// <summary>
        /// Copies logicalName into baseLogicalName so the unsuffixed name survives a later
        /// AppendLanguageSuffix.
        /// </summary>
        public Itv(string sourceType, string schemaName, string displayName, string logicalName, string langCode, string attributeTypeName, string dependencyxml)
        {
            this.schemaName        = schemaName;
            this.attributeTypeName = attributeTypeName;
            this.sourceType        = sourceType;
            this.displayName       = displayName;
            this.logicalName       = logicalName;
            this.langCode          = langCode;
            this.baseLogicalName   = this.logicalName;
            this.dependencyxml     = dependencyxml;
        }

        /// <summary>
        /// Same as the seven-argument form, plus optimisticLock.
        /// </summary>
        public Itv(string sourceType, string schemaName, string displayName, string logicalName, string langCode, string attributeTypeName, string optimisticLock,
            string dependencyxml)
        {
            this.schemaName = schemaName;
            this.attributeTypeName = attributeTypeName;
            this.sourceType = sourceType;
            this.displayName = displayName;
            this.logicalName = logicalName;
            this.optimisticLock = optimisticLock;
            this.langCode = langCode;
            this.baseLogicalName = this.logicalName;
            this.dependencyxml = dependencyxml;
        }


        /// <summary>
        /// logicalName is combined with langCode through the {0}_{1} pattern, while displayName and
        /// dependencyxml are combined with vc. baseLogicalName takes the name as it was just before
        /// the call, so a second call stores the already-suffixed name, not the original.
        /// </summary>
        public void AppendLanguageSuffix(string langCode, string vc)
        {
            this.languageSuffix = langCode;
            this.baseLogicalName = this.logicalName;
            this.logicalName = AC.kL("{0}_{1}", new string[] { this.logicalName, langCode });
            this.displayName = AC.kL("{0}_{1}", new string[] { this.displayName, vc });
            this.dependencyxml = AC.kL("{0}_{1}", new string[] { this.dependencyxml, vc });
        }

        /// <summary>
        /// Overwrites all seven option-set fields at once. The parameters arrive as optionSetIndex,
        /// jndex, index, all ints, so swapping two of them at a call site still compiles.
        /// </summary>
        public void SetOptionSetInfo(string deleteOldOptionSet, string optionItems, int optionSetIndex, int jndex, int index, string optionSetName, string optionSetXml)
        {
            this.deleteOldOptionSet = deleteOldOptionSet;
            this.optionItems = optionItems;
            this.optionSetIndex = optionSetIndex;
            this.jndex = jndex;
            this.index = index;
            this.optionSetName = optionSetName;
            this.optionSetXml = optionSetXml;
        }

    }
}
