/*
 * Declares the WCF contracts over which the router sends reporting data and receives data-change
 * notifications. IDataService is a duplex contract: a connecting client supplies an
 * IDataServiceCallback, and the service pushes DataResponse objects to it through OnDataChanged.
 * IRouterDataService sends device, condition and callback reporting data as one-way calls, so the
 * caller gets no result and does not wait for the service to finish.
 */
namespace Elderix.Routing.Common.Reporting.Data
{
    using global::Elderix.Routing.Common.Reporting.Conditions;
    using global::Elderix.Routing.Common.Reporting.Voice;
    using global::Elderix.Routing.Common.Reporting.Voice.Callbacks;
    using jaltaRen.Framework.Common.WCF;
    using System;
    using System.ServiceModel;

    #region Data Service and Callback Contracts

    [ServiceContract(CallbackContract = typeof(IDataServiceCallback), Namespace = "http://www.jaltaren.com")]
    public interface IDataService : IClusteredService
    {
        bool IsConnected { get; }
    }

    [ServiceContract]
    public interface IRouterDataService
    {
        /// <summary>
        /// WCF exposes only members marked OperationContract, so these events are raised locally by
        /// the implementing object and never cross the wire.
        /// </summary>
        event EventHandler<DataEventArgs> DataChanged;
        event EventHandler<EventArgs> Connected;
        event EventHandler<EventArgs> Disconnected;

        [OperationContract(IsOneWay = true)]
        void SendDeviceReportingData(DeviceReportingDataRequest request);

        [OperationContract(IsOneWay = true)]
        void SendConditionReportingData(ConditionReportingDataRequest request);

        [OperationContract(IsOneWay = true)]
        void SendCallbackQueueReportingData(CallbackQueueReportingDataRequest request);

        [OperationContract(IsOneWay = true)]
        void SendCallbackAgentEventReportingData(CallbackAgentEventReportingDataRequest request);

        [OperationContract(IsOneWay = true)]
        void SendDeviceData(DeviceDataEventArgs args);
    }

    [ServiceContract(Namespace = "http://www.jaltaren.com")]
    public interface IRouterDataServiceCallback : IDataServiceCallback
    {
        event System.EventHandler<DataEventArgs> DataChanged;
    }

    public interface IDataServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnDataChanged(DataResponse aResponse);
    }

    #endregion
}
