namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades {
    using System.Data;
    using WebServiceProxies.ma;

    /// <summary>
    /// Reassigns the value stored in a class of restriction row.
    /// </summary>
    public class ClassOfRestrictionFacade : MixmlConnectorFacade {
        public ClassOfRestrictionFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode)
            : base(aIpAddress, aUsername, aPassword, aIsInGdmMode) {
        }

        /// <summary>
        /// Updates an existing COR using:
        /// 1. the Number of the COR we are changing and
        /// 2. the Number of the new COR we are assigning to the group
        /// </summary>
        public void UpdateCoR(string aNumber, string aCORforGroup) {
            // Does nothing when no row has this number. Only the first match is updated.
            var row = SearchTableFor("SX2K_COR", new SearchPair("Number", aNumber));
            if (row.Count > 0) {
                var existingCOR = row[0];
                var updatedCOR = EditCriteria(existingCOR, aCORforGroup);
                mMixmlNode.UpdateRow("SX2K_COR", existingCOR, updatedCOR);
            }
        }

        private static DataRow EditCriteria(DataRow existingCOR, string CORforGroup) {
            // Column 1 is changed on the fetched row itself, so the existing and updated rows
            // passed to UpdateRow are the same object.
            existingCOR[1] = CORforGroup;
            return existingCOR;
        }
    }
}
