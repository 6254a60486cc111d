using System;

using jaltaRen.Configuration.EnterpriseServices.Client.CallRecording;


namespace jaltaRen.Configuration.EnterpriseServices.Client.CallRecording
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StopRecordingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] mResults;

        internal StopRecordingCompletedEventArgs(object[] aResults, System.Exception aException, bool aCancelled, object aUserState) : 
                base(aException, aCancelled, aUserState) {
            this.mResults = aResults;
        }
        
        public jaltaRen.Configuration.EnterpriseServices.CallRecording.StopRecordingResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((jaltaRen.Configuration.EnterpriseServices.CallRecording.StopRecordingResponse)(this.mResults[0]));
            }
        }
    }

}
