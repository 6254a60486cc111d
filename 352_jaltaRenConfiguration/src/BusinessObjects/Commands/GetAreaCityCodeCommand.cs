/*
 * Looks up one AreaCityCode by its ID through a CSLA command: the constructor stores the ID and
 * execution loads the matching row.
 */
using System;
using System.Linq;

using Csla;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class GetAreaCityCodeCommand : CommandBase
    {
        private readonly Guid areaId;

        public GetAreaCityCodeCommand(Guid aId)
        {
            areaId = aId;
        }

        public AreaCityCode areaCode { get; private set; }


        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            // Filters on ID and takes the first match; when no row matches, areaCode is left null
            // instead of an exception being thrown.
            areaCode = new AreaCityCodeCollection().Where(AreaCityCode.Properties.ID, areaId).Load().FirstOrDefault();
        }
    }
}
