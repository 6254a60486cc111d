#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.em {
    using System;
    
    // No client of this service is in the program: its answers are read as plain objects.
    
    public class searchFirstNTuplesCompletedEventArgs : SoapCompletedEventArgs<object> {
        internal searchFirstNTuplesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class searchNextNTuplesCompletedEventArgs : SoapCompletedEventArgs<object> {
        internal searchNextNTuplesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
