/*
 * A queue group whose constructors set the inherited _QueueGroupData and _DataLayer to a
 * voice-callback data object instead of the one QueueGroup uses.
 */
using Microsoft.VisualBasic;
using ConfigurationData = jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
    public class IQueueVoiceCallbackQueueGroup :
        QueueGroup
    {
        public IQueueVoiceCallbackQueueGroup(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _QueueGroupData = new ConfigurationData.IQueueVoiceCallBackQueueGroup(_ConnString);
            _DataLayer = _QueueGroupData;
        }
        /// <summary>
        /// Takes an int key, unlike the Guid keys of the other groups here; getIndividual runs
        /// after both references are set.
        /// </summary>
        public IQueueVoiceCallbackQueueGroup(int vintIQueueVoiceCallbackQueueGroupID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _QueueGroupData = new ConfigurationData.IQueueVoiceCallBackQueueGroup(_ConnString);
            _DataLayer = _QueueGroupData;
            getIndividual(vintIQueueVoiceCallbackQueueGroupID);
        }
    }
}
