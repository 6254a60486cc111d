/*
 * WCF duplex contract for driving a phone within one session, with events returned through
 * IPhoneConnectorCallback. SessionMode.Required makes every client hold a session. OpenPhone and
 * GetPhoneState are the only operations that can start one, so on a fresh session calls to the
 * others marked IsInitiating = false fail until one of these is called. No operation is one-way,
 * so each call waits for the service's reply.
 */
using System.ServiceModel;

namespace jaltaRen.MiAudioLib.ServiceContracts
{
    [ServiceContract(
        Name = "MiAudio.PhoneConnector",
        Namespace = "http://vendor.example/PhoneConnector",
        CallbackContract = typeof(IPhoneConnectorCallback),
        SessionMode = SessionMode.Required)]
    public interface IPhoneConnector
    {
        [OperationContract(IsInitiating = true)]
        void OpenPhone(string dn, string strIPPBX, string strRegCode, string strReplacementCode, bool useQoS, int phoneId);

        [OperationContract(IsInitiating = false)]
        void CloseAllPhones();

        /// <summary>
        /// None of the close operations sets IsTerminating, so closing a phone leaves the session
        /// open.
        /// </summary>
        [OperationContract(IsInitiating = false)]
        void ClosePhone();

        [OperationContract(IsInitiating = false)]
        void CloseSpecifiedPhone(string dn, string strIPPBX);

        [OperationContract(IsInitiating = false)]
        void ConnectAudioDevices(int iSpeakerID, int iMicID);

        [OperationContract(IsInitiating = false)]
        void DisconnectAudioDevices();

        [OperationContract(IsInitiating = false)]
        void PlayAudio(string strFilename);

        [OperationContract(IsInitiating = false)]
        void RecordAudio(string strFilename);

        [OperationContract(IsInitiating = false)]
        void DisconnectMic();

        [OperationContract(IsInitiating = false)]
        void SetOnHookSwitch(bool bOnHook);

        [OperationContract(IsInitiating = false)]
        void PressButton(ePhoneButtons button);

        [OperationContract(IsInitiating = false)]
        void DialString(string digitsToDial);

        [OperationContract(IsInitiating = false)]
        void StopAudio();

        [OperationContract(IsInitiating = false)]
        void StopRecord();

        [OperationContract(IsInitiating = false)]
        PhoneStatusState GetCurrentState();

        /// <summary>
        /// IsInitiating is not set here and defaults to true, so unlike the other operations
        /// GetPhoneState can begin a session.
        /// </summary>
        [OperationContract]
        PhoneState GetPhoneState();
    }
}
