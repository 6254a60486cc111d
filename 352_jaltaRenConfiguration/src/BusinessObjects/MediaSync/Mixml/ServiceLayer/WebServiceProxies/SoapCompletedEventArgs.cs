namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies {
    using System;
    using System.ComponentModel;

    /// <summary>
    /// What the proxies' *CompletedEventArgs share: the results of an asynchronous call, its
    /// first result read as the operation's return type.
    /// </summary>
    public class SoapCompletedEventArgs<T> : AsyncCompletedEventArgs {
        
        private readonly object[] results;
        
        internal SoapCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public T Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((T)(this.results[0]));
            }
        }
    }
}
