namespace jaltaRen.CustomControls
{
    using System;
    using System.Data;

    /// <summary>
    /// The forecastable devices, queues and queue groups by id and name (written for this build from
    /// its callers: the forecasting server's GetForecastingDevices and the historical data form's
    /// lists, sorted by QueueName and QueueGroupName).
    /// </summary>
    [Serializable]
    public class DeviceDataset : DataSet
    {
        public DeviceDataset()
        {
            DataSetName = "DeviceDataset";
            Tables.Add(new QueuesDataTable());
            Tables.Add(new QueueGroupsDataTable());
        }

        public QueuesDataTable Queues
        {
            get { return (QueuesDataTable)Tables["Queues"]; }
        }

        public QueueGroupsDataTable QueueGroups
        {
            get { return (QueueGroupsDataTable)Tables["QueueGroups"]; }
        }

        public class QueuesDataTable : DataTable
        {
            public QueuesDataTable() : base("Queues")
            {
                PrimaryKey = new[] { Columns.Add("QueueId", typeof(Guid)) };
                Columns.Add("QueueName", typeof(string));
            }

            public DataRow AddQueuesRow(Guid queueId, string queueName)
            {
                return Rows.Add(queueId, queueName);
            }
        }

        public class QueueGroupsDataTable : DataTable
        {
            public QueueGroupsDataTable() : base("QueueGroups")
            {
                PrimaryKey = new[] { Columns.Add("QueueGroupId", typeof(Guid)) };
                Columns.Add("QueueGroupName", typeof(string));
            }

            public DataRow AddQueueGroupsRow(Guid queueGroupId, string queueGroupName)
            {
                return Rows.Add(queueGroupId, queueGroupName);
            }
        }
    }
}
