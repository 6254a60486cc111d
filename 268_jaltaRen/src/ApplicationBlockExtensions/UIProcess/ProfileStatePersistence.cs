using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Keeps the state of each task in the signed-in user's profile, under "CurrentStateForTask"
    /// and the task id, as a Base64 binary serialization; saving writes the profile to its store.
    /// The client shell's navigation graphs name it as their state persistence.
    /// </summary>
    public class ProfileStatePersistence : IStatePersistence
    {
        private const string cStateKeyPrefix = "CurrentStateForTask";

        /// <summary>
        /// Raised by Load with the task, whether its saved state could be read (a task with no
        /// saved state starts fresh and counts as read) and this provider.
        /// </summary>
        public event Action<Guid, bool, ProfileStatePersistence> TaskLoadEvent;

        public void Save(State aState)
        {
            Profile lProfile = Authentication.Instance.CurrentPrincipal.Profile;
            using (MemoryStream lStream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(lStream, aState);
                lProfile.SetValue(cStateKeyPrefix + aState.TaskId, Convert.ToBase64String(lStream.ToArray()));
            }
            lProfile.Save();
        }

        /// <summary>
        /// The saved state of the task, or null when the profile has none for it.
        /// </summary>
        public State Load(Guid aTaskId)
        {
            string lValue = Authentication.Instance.CurrentPrincipal.Profile.GetValue(cStateKeyPrefix + aTaskId);
            if (string.IsNullOrEmpty(lValue))
            {
                TaskLoadEvent?.Invoke(aTaskId, true, this);
                return null;
            }
            State lState;
            try
            {
                using (MemoryStream lStream = new MemoryStream(Convert.FromBase64String(lValue)))
                {
                    // States saved by other builds of the client still load: assembly versions are ignored.
                    BinaryFormatter lFormatter = new BinaryFormatter { Binder = new WeakNameBinder() };
                    lState = (State)lFormatter.Deserialize(lStream);
                }
            }
            catch (Exception) when (TaskLoadEvent != null)
            {
                // A listener is told the saved state could not be read; the task starts fresh.
                TaskLoadEvent(aTaskId, false, this);
                return null;
            }
            TaskLoadEvent?.Invoke(aTaskId, true, this);
            return lState;
        }
    }
}
