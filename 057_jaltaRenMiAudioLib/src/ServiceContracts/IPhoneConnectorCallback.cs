/*
 * Callback contract that the service uses to push phone changes to the client over the duplex
 * session opened through IPhoneConnector. All eleven operations are one-way, so the service does
 * not wait for the client to handle an event, and nothing the client returns or throws reaches the
 * service.
 */
using System.ServiceModel;

namespace jaltaRen.MiAudioLib.ServiceContracts
{
    public interface IPhoneConnectorCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnPhoneStateChanged(PhoneStateChangedEventArgs newPhoneState);
        [OperationContract(IsOneWay = true)]
        void OnDisplayChanged(DisplayChangedEventArgs newDisplay);
        [OperationContract(IsOneWay = true)]
        void OnHookSwitchStateChanged(bool newHookState);
        [OperationContract(IsOneWay = true)]
        void OnLampStateChanged(ePhoneButtons button, eLampState newState);
        /// <summary>
        /// Both IDs are nullable, matching the SpeakerID and MicrophoneID fields of
        /// PhoneStatusState.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnAudioDeviceChanged(int? speakerID, int? micID);
        [OperationContract(IsOneWay = true)]
        void OnPlayingAudioFile(string audioFile);
        [OperationContract(IsOneWay = true)]
        void OnPlayingAudioFileFinished();
        [OperationContract(IsOneWay = true)]
        void OnRecordingAudio(string audioFile);
        [OperationContract(IsOneWay = true)]
        void OnRecordingAudioFinished();
        [OperationContract(IsOneWay = true)]
        void OnMicConnectionStateChanged(bool isMicOn);
        [OperationContract(IsOneWay = true)]
        void OnRXTXChannelStateChanged(bool isRXOpen, bool isTXOpen);
    }
}
