/*
 * Defines transport, proxy-mode, filter-operator and download-content enumerations for the
 * enterprise services client, and a generic delegate type for a call that takes a Request-derived
 * message and returns a Response-derived one.
 */
#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Client {
    public enum ProxyTransport {
        
        None,
        
        Webservice,
        
        Remoting,
        
        WCFTcp,
        
        WCFNamedPipe,
        
        WCFDualHttp,
        
        /// <summary>
        /// Names other versions give the in-process call (no transport).
        /// </summary>
    }
    
    public enum FilterTermComparisonOperator {
        
        None,
        
        Equals,
        
        NotEqual,
        
        LessThan,
        
        GreaterThan,
        
        Contains,
        
        StartsWith,
        
        EndsWith,
    }
    
    public enum FilterTermLogicalOperator {
        
        None,
        
        And,
        
        Or,
    }
}

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications {
    public enum DownloadContentType {
        
        WorflowFile,
        
        PromptFile,
        
        WorkflowFolder,
        
        PromptFolder,
        
        RecordingFile,
        
        /// <summary>
        /// None is 5 here, not 0, so default(DownloadContentType) is WorflowFile; the members after
        /// it carry explicit values 6 to 12 that continue the count without a gap.
        /// </summary>
        None,
        MusicOnHold = 6,
        VoiceFiles = 7,
        SoundAndAVFiles = 8,
        VxmlFilesNSoundFilesWithAVFiles = 9,
        PromptFiles = 10,
        All = 11,
        MasterIvrWorkflowFolder = 12,
        
    }
}

namespace jaltaRen.Configuration.EnterpriseServices.Client {
    public enum ProxyMode {
        
        Server,
        
        Proxy,
        
        Client,
    }
    
    /// <summary>
    /// TRequest is contravariant and TResponse covariant, so a ServiceCall&lt;Request,
    /// DerivedResponse&gt; can be assigned to a ServiceCall&lt;DerivedRequest, Response&gt;
    /// variable when both derive from the Messages base types.
    /// </summary>
    public delegate TResponse ServiceCall<in TRequest, out TResponse>(TRequest request) where TRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request where TResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response;
}

#pragma warning restore 1591
