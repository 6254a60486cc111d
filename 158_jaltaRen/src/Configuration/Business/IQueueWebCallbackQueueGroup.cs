/*
 * A queue group whose constructors set the inherited _QueueGroupData and _DataLayer to a
 * web-callback data object instead of the one QueueGroup uses.
 */
using Microsoft.VisualBasic;
using ConfigurationData = jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
    public class IQueueWebCallbackQueueGroup :
        QueueGroup
    {
        public IQueueWebCallbackQueueGroup(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _QueueGroupData = new ConfigurationData.IQueueWebCallBackQueueGroup(_ConnString);
            _DataLayer = _QueueGroupData;
        }
        /// <summary>
        /// Takes an int key, unlike the Guid keys of the other groups here; getIndividual runs
        /// after both references are set.
        /// </summary>
        public IQueueWebCallbackQueueGroup(int vintIQueueWebCallbackQueueGroupID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _QueueGroupData = new ConfigurationData.IQueueWebCallBackQueueGroup(_ConnString);
            _DataLayer = _QueueGroupData;
            getIndividual(vintIQueueWebCallbackQueueGroupID);
        }
    }
}
