#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.pr {
    using System;
    
    // No client of this service is in the program: its answers are read as plain objects.
    
    public class AddRevocationCompletedEventArgs : SoapCompletedEventArgs<object> {
        internal AddRevocationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class ReadRevocationCompletedEventArgs : SoapCompletedEventArgs<object> {
        internal ReadRevocationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class RemoveRevocationCompletedEventArgs : SoapCompletedEventArgs<object> {
        internal RemoveRevocationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
