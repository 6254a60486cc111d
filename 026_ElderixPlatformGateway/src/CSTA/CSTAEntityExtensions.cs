/*
 * Gives each CSTA data-path and data-collection message a parameterless constructor that fills its
 * nested reference properties with fresh, empty objects, so callers can set sub-fields such as
 * Extensions without null checks. XmlSerializer calls these constructors before it reads any
 * elements, so when a child element is missing from incoming XML, the empty default stays in place
 * rather than null. Strings, byte arrays, numeric fields and nullable enum fields are left
 * untouched. DisplayAttributeList gets no constructor here.
 */
using System.Collections.Generic;
using Elderix.PlatformGateway.CSTA;

namespace Elderix.PlatformGateway.CSTA {
    //--------------------------------------------------------------------------
    public partial class DisplayAttributeList : EntityBase<DisplayAttributeList>
    {
    }

    //--------------------------------------------------------------------------
    public partial class SendBroadcastDataResponse : EntityBase<SendBroadcastDataResponse>
    {
        public SendBroadcastDataResponse()
        {
            // Extensions is the only reference member of this response, so it is the only object
            // created. The other response classes below follow the same one-line pattern.
            this.Extensions = new CSTACommonArguments();
        }
    }

    //--------------------------------------------------------------------------
    public partial class SendData : EntityBase<SendData>
    {
        public SendData()
        {
            // IoData, IoRegisterReqID and IoCause are not set. IoData stays null, and IoCause
            // returns its getter default with IoCauseSpecified false until a value is assigned.
            this.Extensions = new CSTACommonArguments();
            this.DisplayAttributes = new DisplayAttributeList();
            this.IoCrossRefID = new IOCrossRefID();
        }
    }

    //--------------------------------------------------------------------------
    public partial class SendDataResponse : EntityBase<SendDataResponse>
    {
        public SendDataResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }
    }

    //--------------------------------------------------------------------------
    public partial class SendMulticastData : EntityBase<SendMulticastData>
    {
        public SendMulticastData()
        {
            this.Extensions = new CSTACommonArguments();
            this.DisplayAttributes = new DisplayAttributeList();
            // An empty list lets callers Add cross-reference IDs directly, and the list stays
            // non-null even with zero entries. During deserialization, XmlSerializer adds the
            // ioCrossRefID items into this existing list.
            this.IoCrossRefIDList = new List<IOCrossRefID>();
        }
    }

    //--------------------------------------------------------------------------
    public partial class SendMulticastDataResponse : EntityBase<SendMulticastDataResponse>
    {
        public SendMulticastDataResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class StartDataPath : EntityBase<StartDataPath>
    {
        public StartDataPath()
        {
            this.Extensions = new CSTACommonArguments();
            // Only Object and Extensions are created. DataPathDirection and DataPathType stay
            // unset, so their Specified flags read false and the getters return their fallback
            // values until a caller assigns them.
            this.Object = new CSTAObject();
        }
    }

    //--------------------------------------------------------------------------
    public partial class StartDataPathResponse : EntityBase<StartDataPathResponse>
    {
        public StartDataPathResponse()
        {
            this.Extensions = new CSTACommonArguments();
            // NumberOfCharactersToCollect and Timeout start at 0 with their Specified flags false.
            // XmlSerializer therefore leaves those elements out of the XML unless a caller sets
            // the matching flag to true.
            this.IoCrossRefID = new IOCrossRefID();
        }
    }

    //--------------------------------------------------------------------------
    public partial class StopDataPath : EntityBase<StopDataPath>
    {
        public StopDataPath()
        {
            this.Extensions = new CSTACommonArguments();
            // IoRegisterRequestID stays null; only the cross-reference object and Extensions are
            // created. SuspendDataPath below does the same.
            this.IoCrossRefID = new IOCrossRefID();
        }
    }

    //--------------------------------------------------------------------------
    public partial class StopDataPathResponse : EntityBase<StopDataPathResponse>
    {
        public StopDataPathResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }
    }

    //--------------------------------------------------------------------------
    public partial class SuspendDataPath : EntityBase<SuspendDataPath>
    {
        public SuspendDataPath()
        {
            this.Extensions = new CSTACommonArguments();
            this.IoCrossRefID = new IOCrossRefID();
        }
    }

    //--------------------------------------------------------------------------
    public partial class SuspendDataPathResponse : EntityBase<SuspendDataPathResponse>
    {
        public SuspendDataPathResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class DataCollected : EntityBase<DataCollected>
    {
        public DataCollected()
        {
            this.Extensions = new CSTACommonArguments();
            // Both DigitsData and TelTonesData are created here. After deserialization, a null
            // check on either one cannot show which kind of data a message carried, so check their
            // contents instead. Dcollcause stays unset, so DcollcauseSpecified is false until it
            // is assigned.
            this.ConnectionInformation = new ConnectionInformation();
            this.TelTonesData = new TelTonesData();
            this.DigitsData = new DigitsData();
        }
    }

    //--------------------------------------------------------------------------
    public partial class DataCollectedResponse : EntityBase<DataCollectedResponse>
    {
        public DataCollectedResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class DataCollectionResumed : EntityBase<DataCollectionResumed>
    {
        public DataCollectionResumed()
        {
            // DcollCrossRefID is a string and stays null, so only Extensions is created. The
            // suspended and resume classes below do the same.
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class DataCollectionResumedResponse : EntityBase<DataCollectionResumedResponse>
    {
        public DataCollectionResumedResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class DataCollectionSuspended : EntityBase<DataCollectionSuspended>
    {
        public DataCollectionSuspended()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class DataCollectionSuspendedResponse : EntityBase<DataCollectionSuspendedResponse>
    {
        public DataCollectionSuspendedResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class ResumeDataCollection : EntityBase<ResumeDataCollection>
    {
        public ResumeDataCollection()
        {
            this.Extensions = new CSTACommonArguments();
        }
    }

    //--------------------------------------------------------------------------
    public partial class ResumeDataCollectionResponse : EntityBase<ResumeDataCollectionResponse>
    {
        public ResumeDataCollectionResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }

    }

    //--------------------------------------------------------------------------
    public partial class StartDataCollection : EntityBase<StartDataCollection>
    {
        public StartDataCollection()
        {
            this.Extensions = new CSTACommonArguments();
            this.DigitsReportingCriteria = new DigitsReportingCriteria();
            // The new CallObject has a null Item. A caller must still assign a ConnectionID or a
            // DeviceID before it serializes as a call or device element. DataCollType stays unset,
            // so its getter falls back to digits while DataCollTypeSpecified is false.
            this.Object = new CallObject();
        }

    }
}
