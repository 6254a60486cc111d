/*
 * Server-side command that sets the app type of one computer and saves it only if the stored value
 * differs. The computer is found by ID when a non-empty ID was given, and otherwise by name.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class ComputerAppTypeDataCommand : CommandBase
    {
        public AppType AppTypeValue { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        
        public ComputerAppTypeDataCommand(Guid id, AppType appTypeValue)
        {
            AppTypeValue = appTypeValue;
            ID = id;
        }

        public ComputerAppTypeDataCommand(string name, AppType appTypeValue)
        {
            AppTypeValue = appTypeValue;
            Name = name;
        }

        [ForceRunServer]
        protected override void DataPortal_Execute()
        {
            Computer lCpu;

            // The name constructor leaves ID at Guid.Empty, which selects the lookup by name.
            if (ID != Guid.Empty)
            {
                lCpu = Computer.GetByID(ID);
            }
            else
            {
                lCpu = ComputerCollection.GetAll().Load()
                    .Find(Name);
            }
            
            // A computer that is not found is ignored, and an unchanged app type causes no save.
            if (lCpu != null && lCpu.AppTypeValue != AppTypeValue)
            {
                lCpu.AppTypeValue = AppTypeValue;
                lCpu.ForceSave();
            }
        }
    }
}
