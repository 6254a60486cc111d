#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma {
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The answer of every ma command: its result, and the tuple(s), view description or count it
    /// returns.
    /// </summary>
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class CmdResponse {
        
        public Result result { get; set; }
        
        [SoapElement(IsNullable=true)]
        public string errorString { get; set; }
        
        [SoapElement(IsNullable=true)]
        public string viewId { get; set; }
        
        [SoapElement(IsNullable=true)]
        public Field[] tuple { get; set; }
        
        [SoapElement(IsNullable=true)]
        public Field[][] tupleList { get; set; }
        
        public int returnedN { get; set; }
        
        [SoapElement(IsNullable=true)]
        public ViewDesc viewDesc { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class Field {
        
        [SoapElement(IsNullable=true)]
        public string fieldName { get; set; }
        
        [SoapElement(IsNullable=true)]
        public string value { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class ViewDesc {
        
        [SoapElement(IsNullable=true)]
        public string viewName { get; set; }
        
        [SoapElement(IsNullable=true)]
        public FieldDesc[] fieldDescList { get; set; }
    }
    
    /// <summary>
    /// One field of a view: the one descriptor that is set gives its type.
    /// </summary>
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class FieldDesc {
        
        [SoapElement(IsNullable=true)]
        public StringFieldDesc stringFieldDesc { get; set; }
        
        [SoapElement(IsNullable=true)]
        public Utf8FieldDesc utf8FieldDesc { get; set; }
        
        [SoapElement(IsNullable=true)]
        public IntFieldDesc intFieldDesc { get; set; }
        
        [SoapElement(IsNullable=true)]
        public UnsignedIntFieldDesc unsignedIntFieldDesc { get; set; }
        
        [SoapElement(IsNullable=true)]
        public EnumFieldDesc enumFieldDesc { get; set; }
        
        [SoapElement(IsNullable=true)]
        public BoolFieldDesc boolFieldDesc { get; set; }
        
        [SoapElement(IsNullable=true)]
        public PairFieldDesc pairFieldDesc { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class StringFieldDesc {
        
        [SoapElement(IsNullable=true)]
        public string fieldName { get; set; }
        
        public boolType isKey { get; set; }
        
        public boolType isWritable { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class Utf8FieldDesc {
        
        [SoapElement(IsNullable=true)]
        public string fieldName { get; set; }
        
        public boolType isKey { get; set; }
        
        public boolType isWritable { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class IntFieldDesc {
        
        [SoapElement(IsNullable=true)]
        public string fieldName { get; set; }
        
        public boolType isKey { get; set; }
        
        public boolType isWritable { get; set; }
        
        [SoapElement(IsNullable=true)]
        public int? maxValue { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/ma")]
    public class UnsignedIntFieldDesc {
        
        [SoapElement(IsNullable=true)]
        public string fieldName { get; set; }
        
        public boolType isKey { get; set; }
        
        public boolType isWritable { get; set; }
    }
    
    public class deleteTupleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal deleteTupleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class getCardinalityCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal getCardinalityCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class getFirstTupleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal getFirstTupleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class getMetaDataCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal getMetaDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class getNextTupleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal getNextTupleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class getTupleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal getTupleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class insertTupleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal insertTupleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class searchFirstNTuplesCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal searchFirstNTuplesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class searchNextNTuplesCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal searchNextNTuplesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class updateTupleCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal updateTupleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
