#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    public enum Result {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Success")]
        MimaRCSuccess,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-General-Failure")]
        MimaRCGeneralFailure,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-ViewId")]
        MimaRCInvalidViewId,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Insert-Tuple-Failed")]
        MimaRCInsertTupleFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Update-Tuple-Failed")]
        MimaRCUpdateTupleFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Delete-Tuple-Failed")]
        MimaRCDeleteTupleFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Cardinality-Failed")]
        MimaRCGetCardinalityFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-First-Tuple-Failed")]
        MimaRCGetFirstTupleFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Tuple-Failed")]
        MimaRCGetTupleFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Meta-Data-Failed")]
        MimaRCGetMetaDataFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Search-First-N-Tuples-Failed")]
        MimaRCSearchFirstNTuplesFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Search-Next-N-Tuples-Failed")]
        MimaRCSearchNextNTuplesFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-Parameter")]
        MimaRCInvalidParameter,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Record-Not-Found")]
        MimaRCRecordNotFound,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Operation-Not-Supported")]
        MimaRCOperationNotSupported,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Tuple-Field-Size-Discrepancy")]
        MimaRCTupleFieldSizeDiscrepancy,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Failed-To-Match-Tuple-Field-Name")]
        MimaRCFailedToMatchTupleFieldName,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-EventId")]
        MimaRCInvalidEventId,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-SrvcId")]
        MimaRCInvalidSrvcId,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-CommId")]
        MimaRCInvalidCommId,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-Filter")]
        MimaRCInvalidFilter,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Not-Started-Yet")]
        MimaRCNotStartedYet,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Start-FrameWk-Failed")]
        MimaRCStartFrameWkFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Mem-Alloc-Failed")]
        MimaRCMemAllocFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Bind-To-DS-Failed")]
        MimaRCBindToDSFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Register-To-DS-Failed")]
        MimaRCRegisterToDSFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Subscribe-To-DS-Failed")]
        MimaRCSubscribeToDSFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Init-Failed")]
        MimaRCInitFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Already-Init")]
        MimaRCAlreadyInit,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Points-To-Zero")]
        MimaRCPointsToZero,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-No-Adapter")]
        MimaRCNoAdapter,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Not-Supported")]
        MimaRCNotSupported,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Id-Out-Of-Range")]
        MimaRCIdOutOfRange,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-No-Data")]
        MimaRCNoData,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Int-Field-Blank")]
        MimaRCIntFieldBlank,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Not-Bool-Field")]
        MimaRCNotBoolField,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Failed-To-Release")]
        MimaRCFailedToRelease,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Data-Server-Failed")]
        MimaRCDataServerFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Empty-Struct")]
        MimaRCEmptyStruct,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Struct-Not-Clean")]
        MimaRCStructNotClean,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Zero-Num-Fields")]
        MimaRCZeroNumFields,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-ESM-DB-Error")]
        MimaRCESMDBError,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Data-Server-Timeout")]
        MimaRCDataServerTimeout,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Data-Server-Returned-Failure")]
        MimaRCDataServerReturnedFailure,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Unknown-Error")]
        MimaRCUnknownError,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Command-Options-Missing")]
        MimaRCCommandOptionsMissing,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-DispatchedThread-Timed-out-in-MnLib")]
        MimaRCDispatchedThreadTimedoutinMnLib,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Default-Tuple-Failed")]
        MimaRCGetDefaultTupleFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Record-By-Key-Failed")]
        MimaRCGetRecordByKeyFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Field-Map-Failed")]
        MimaRCGetFieldMapFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Get-Field-Id-Failed")]
        MimaRCGetFieldIdFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Field-Descriptor-Null")]
        MimaRCFieldDescriptorNull,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Invalid-Session-ID")]
        MimaRCInvalidSessionID,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MimaRC-Security-Violation")]
        MimaRCSecurityViolation,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    public enum SearchOperator {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Equal-To")]
        EqualTo,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Not-Equal-To")]
        NotEqualTo,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Greater-Than")]
        GreaterThan,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Less-Than")]
        LessThan,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    public enum boolType {
        
        /// <remarks/>
        No,
        
        /// <remarks/>
        Yes,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void deleteTupleCompletedEventHandler(object sender, deleteTupleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void getCardinalityCompletedEventHandler(object sender, getCardinalityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void getFirstTupleCompletedEventHandler(object sender, getFirstTupleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void getMetaDataCompletedEventHandler(object sender, getMetaDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void getNextTupleCompletedEventHandler(object sender, getNextTupleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void getTupleCompletedEventHandler(object sender, getTupleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void insertTupleCompletedEventHandler(object sender, insertTupleCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void searchFirstNTuplesCompletedEventHandler(object sender, searchFirstNTuplesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void searchNextNTuplesCompletedEventHandler(object sender, searchNextNTuplesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void updateTupleCompletedEventHandler(object sender, updateTupleCompletedEventArgs e);
}

#pragma warning restore 1591
