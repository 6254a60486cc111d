namespace jaltaRen.RDL
{
    public partial class EntityList
    {
        /// <summary>
        /// Builds a fresh list only from stored-procedure datasets. It returns null, not an empty
        /// list, when there are none. Unlike the other loads, this one does not read this instance.
        /// </summary>
        public EntityList Load(RDLDocument rdl)
        {
            EntityList list = null;

            foreach (DataSets ds in rdl.DataSetField)
            {
                if (ds.Query.CommandType == CommandType.StoredProcedure)
                {
                    foreach (Field field in ds.Fields)
                    {
                        Entity e = new Entity();
                        e.ColumnWidth = 56.1;
                        e.DeviceType = 0;
                        // The dataset name doubles as the device label and the table, so
                        // UniqueDeviceNames groups these fields by dataset.
                        e.DisplayDeviceType = ds.Name;
                        e.DisplayMediaServerFamily = "unknown";
                        e.DisplayName = field.Name;
                        e.displayStatType = "unknown";
                        e.displayStreamType = "unknown";
                        e.EntityType = eEntityType.Standard;
                        e.HasDependency = false;
                        e.MediaServerFamily = 0;
                        e.ReadOnly = false;
                        e.RequiredSDC = "unknown";
                        e.SourceDataColumn = field.Name;
                        e.Field = field.Name;
                        e.SourceDataTable = ds.Name;
                        e.SourceDataType = "unknown";
                        e.StatType = StatType.Misc;
                        e.StreamType = StreamType.None;

                        if (list == null)
                            list = new EntityList();
                        list.Add(e);
                    }
                }
            }

            return list;
        }
    }
}
